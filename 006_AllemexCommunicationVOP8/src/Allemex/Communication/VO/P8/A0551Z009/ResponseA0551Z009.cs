using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z009
{
    /// <summary>
    /// One consultation report with its grouped details. Any group list can be null when the
    /// payload leaves it out, so check each one before iterating.
    /// </summary>
    public class ResponseA0551Z009: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 국제투자상담보고서일련번호
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 입력일자
        /// </summary>
        public string InptDt { get; set; }

        /// <summary>
        /// 투자상담STS
        /// </summary>
        public string Tms { get; set; }

        /// <summary>
        /// 파일경로명
        /// </summary>
        public string FileRteNm { get; set; }

        /// <summary>
        /// CF상세그룹
        /// </summary>
        public List<CFDtlGrpVo> CFDtlGroup { get; set; }

        /// <summary>
        /// CF빈도그룹
        /// </summary>
        public List<CFFrqGrpVo> CFFrqGroup { get; set; }

        /// <summary>
        /// 수발선물거래그룹
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551Z004.FwdTxnGroup> FwdTxnGroup { get; set; }

        /// <summary>
        /// 수발화거래그룹
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551Z004.PdWtTxnGroup> PdWtTxnGroup { get; set; }

        /// <summary>
        /// The trade group types come from A0551Z004, which ties this response's shape to that
        /// namespace.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551Z004.PdWtPrtflTxnGroup> PdWtPrtflTxnGroup { get; set; }
    }
}
