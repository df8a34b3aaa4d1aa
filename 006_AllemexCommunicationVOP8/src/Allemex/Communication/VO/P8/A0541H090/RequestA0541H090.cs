using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H090
{
    /// <summary>
    /// P8 A0541H090000E0 지수변경/주식원장 조회 요청 VO
    /// </summary>
    public class RequestA0541H090 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 구동표시여부
        /// </summary>
        public String DrivInd { get; set; }

        /// <summary>
        /// 고객ID
        /// </summary>
        public String CstID { get; set; }

        /// <summary>
        /// 고객명
        /// </summary>
        public String CstNm { get; set; }

        /// <summary>
        /// 직원ID건순명
        /// </summary>
        public String EMPEIDLANDNM { get; set; }

        /// <summary>
        /// 발행시작일자
        /// </summary>
        public String IssuStDt { get; set; }

        /// <summary>
        /// 발행종료일자
        /// </summary>
        public String IssuEdDt { get; set; }

        /// <summary>
        /// 채권유형코드그룹
        /// </summary>
        public List<BondTpCdVo> BondTpCdGrp { get; set; }

        /// <summary>
        /// 시장코드그룹
        /// </summary>
        public List<MktCdVo> MktCdGrp { get; set; }

        /// <summary>
        /// 발행기관그룹
        /// </summary>
        public List<IssuInstVo> IssuInstGRP { get; set; }

        /// <summary>
        /// 금융상품EC코드
        /// </summary>
        public String FnMkImtECD { get; set; }

        /// <summary>
        /// 분할표시유형코드
        /// </summary>
        public String DstrShowTpCd { get; set; }

        /// <summary>
        /// 채권약칭명
        /// </summary>
        public String BondShrtNm { get; set; }

        /// <summary>
        /// 순환시작일자
        /// </summary>
        public String CycStDt { get; set; }

        /// <summary>
        /// 순환종료일자
        /// </summary>
        public String CycTmDt { get; set; }

        /// <summary>
        /// 낙찰확인상태표시
        /// </summary>
        public String WinBidCfmStInd { get; set; }

        /// <summary>
        /// 거래상태코드그룹
        /// </summary>
        public List<TsInstCdVo> TsInstCdGrp { get; set; }
    }
}
