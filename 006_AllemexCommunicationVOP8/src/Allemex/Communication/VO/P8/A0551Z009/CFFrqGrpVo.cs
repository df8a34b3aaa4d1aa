using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z009
{
    /// <summary>
    /// One cash-flow frequency row. Its target prices reuse the A0551Z004 Pricegroup type, so
    /// changing that type also changes how this message serializes.
    /// </summary>
    public class CFFrqGrpVo
    {
        /// <summary>
        /// ARM일련번호
        /// </summary>
        public string ARMdSN { get; set; }

        /// <summary>
        /// CF주기코드
        /// </summary>
        public string CFSmyFrqCd { get; set; }

        /// <summary>
        /// 거래시작일자
        /// </summary>
        public string TxnSrtDt { get; set; }

        /// <summary>
        /// 거래종료일자
        /// </summary>
        public string TxnTmDt { get; set; }

        /// <summary>
        /// 목표가격그룹
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551Z004.Pricegroup> TrgtPrcGroup { get; set; }
    }
}
