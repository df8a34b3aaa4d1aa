using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z008
{
    /// <summary>
    /// The report list comes back in IntlgIvsCnsltRptGroup, which can be null or empty.
    /// </summary>
    public class ResponseA0551Z008: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 국제투자상담보고서그룹
        /// </summary>
        public List<IntlgIvsCnsltRpt> IntlgIvsCnsltRptGroup { get; set; }
    }

    /// <summary>
    /// One summary row in the report list. Its IntlgIvsCnsltRptID is passed to A0551Z009 to load
    /// the full report.
    /// </summary>
    public class IntlgIvsCnsltRpt
    {
        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// IP명
        /// </summary>
        public string IPNm { get; set; }

        /// <summary>
        /// 취급기관ID
        /// </summary>
        public string HdlInsID { get; set; }

        /// <summary>
        /// 국제투자상담보고서일련번호
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 입력일자
        /// </summary>
        public string InptDt { get; set; }

        /// <summary>
        /// 외화통화코드
        /// </summary>
        public string FrnCyCcyCd { get; set; }
    }
}
