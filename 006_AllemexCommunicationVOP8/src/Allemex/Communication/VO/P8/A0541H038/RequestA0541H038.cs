using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H038
{
    /// <summary>입찰참여기준조회 모델
    ///</summary>
    public class RequestA0541H038 : RequestMsgBodyEntity
    {
        /// <summary>종목코드
        ///</summary>
        public string BondCd { get; set; }

        /// <summary>종목약종명
        ///</summary>
        public string BondShrtNm { get; set; }

        /// <summary>종목정식명
        ///</summary>
        public string BondFullNm { get; set; }

        /// <summary>종목종류
        ///</summary>
        public string BondTpCd { get; set; }

        /// <summary>발행기관코드
        ///</summary>
        public string IssuInsID { get; set; }

        /// <summary>발행기관명
        ///</summary>
        public string IssuInstNm { get; set; }

        /// <summary>발행기관약칭명
        ///</summary>
        public string IssuInstShrtNm { get; set; }

        /// <summary>기간
        ///</summary>
        public string TrmYr { get; set; }

        /// <summary>낙찰확정상태
        ///</summary>
        public string WinBidCfmStInd { get; set; }

        /// <summary>기초자산
        ///</summary>
        public string TsInstCd { get; set; }

        /// <summary>기간일수
        ///</summary>
        public string TrmDys { get; set; }

        /// <summary>수익구조
        ///</summary>
        public string FnMkImtECD { get; set; }

        /// <summary>조회시작일자
        ///</summary>
        public string DtRngStDt { get; set; }

        /// <summary>조회종료일자
        ///</summary>
        public string DtRngEdDt { get; set; }

        /// <summary>채권종류s그룹
        ///</summary>
        public List<BondTpCdVO> BondTpCdGrp { get; set; }

        /// <summary>시장코드s그룹
        ///</summary>
        public List<MktCdVO> MktCdGrp { get; set; }

        /// <summary>발행기관s그룹
        ///</summary>
        public List<IssuInstVO> IssuInstGrp { get; set; }

        /// <summary>기초자산s그룹
        ///</summary>
        public List<TsInstCdVO> TsInstCdGrp { get; set; }

        /// <summary>공시표시구분
        ///</summary>
        public string DstrShowTpCd { get; set; }

        /// <summary>참여상한금액
        ///</summary>
        public string TrmUpLmVal { get; set; }

        /// <summary>참여하한금액
        ///</summary>
        public string TrmLwrLmtVal { get; set; }

        /// <summary>공시표시구분s그룹
        ///</summary>
        public List<DstrShowTpVO> DstrShowTpcdGrp { get; set; }

        /// <summary>업체명
        ///</summary>
        public string CstNm { get; set; }

        /// <summary>업체ID
        ///</summary>
        public string CstID { get; set; }

        /// <summary>직원ID_랜명
        ///</summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>직원ID
        ///</summary>
        public string PDID { get; set; }

        ///<summary>
        ///new A0541H038
        /// </summary>
        public RequestA0541H038()
        {
            // Only PDID starts as an empty string. Every other string field and every group list
            // in this request stays null until a caller sets it, so code that reads those fields
            // must handle null. Code that reads PDID on a new instance gets an empty string rather
            // than null. The group lists are not created here, so a caller has to assign a list
            // before adding items to it.
            PDID = string.Empty;
        }
    }
}
