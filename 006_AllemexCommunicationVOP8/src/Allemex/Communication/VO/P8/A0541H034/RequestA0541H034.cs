using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 고객주문 조회 request 정의
    /// </summary>
    public class RequestA0541H034 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 낙찰 확정 상태 지시자
        /// </summary>
        public string WinBidCfmStInd
        {
            get; set;
        }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get; set;
        }

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm
        {
            get; set;
        }

        /// <summary>
        /// 시장코드
        /// </summary>
        public string MktCd
        {
            get; set;
        }

        /// <summary>
        /// 채권유형코드
        /// </summary>
        public string BondTpCd
        {
            get; set;
        }

        /// <summary>
        /// 발행기관ID
        /// </summary>
        public string IssuInsID
        {
            get; set;
        }

        /// <summary>
        /// 발행기관명
        /// </summary>
        public string IssuInstNm
        {
            get; set;
        }

        /// <summary>
        /// 발행시작일자
        /// </summary>
        public string IssuStDt
        {
            // Kept as a string, so no date format or start-before-end order is enforced here.
            get; set;
        }

        /// <summary>
        /// 발행종료일자
        /// </summary>
        public string IssuEdDt
        {
            get; set;
        }

        /// <summary>
        /// 채권종류코드
        /// </summary>
        public string BondTplCd
        {
            get; set;
        }

        /// <summary>
        /// 호가접수시작시간
        /// </summary>
        public string CtcStTm
        {
            // Plain string with no check on format or on its order against CtcEdTm.
            get; set;
        }

        /// <summary>
        /// 호가접수종료시간
        /// </summary>
        public string CtcEdTm
        {
            get; set;
        }
        
        /// <summary>
        /// 채권유형코드그룹
        /// </summary>
        public List<BondTpCdVO> BondTpCdGrp
        {
            // Auto-property with no initializer, so this group stays null until a caller assigns a
            // list; it sits beside the single BondTpCd and nothing here picks which one applies.
            get; set;
        }

        /// <summary>
        /// 시장코드그룹
        /// </summary>
        public List<MktCdVO> MktCdGrp
        {
            // Null by default as well; both MktCd and this group can be set at once, with no check
            // between them.
            get; set;
        }

        /// <summary>
        /// 발행기관그룹
        /// </summary>
        public List<IssuInstVO> IssuInstGrp
        {
            // Null unless assigned; IssuInsID and IssuInstNm can be filled alongside this group.
            get; set;
        }

        /// <summary>
        /// 금융상품시장ECD
        /// </summary>
        public string FnMkImtECD
        {
            get; set;
        }
    }
}
