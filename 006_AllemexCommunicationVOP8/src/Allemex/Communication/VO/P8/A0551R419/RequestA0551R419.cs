using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0551R419
{
    /// <summary>
    /// Transaction approval request. It pairs customer and approver IDs with their display names,
    /// and links to an external workflow process through its ID and state name. The amount is a
    /// string, like every other field here, so its format is whatever the caller supplies.
    /// </summary>
    public class RequestA0551R419 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 금융시장거래내부ID
        /// </summary>
        public String FnMktInsnID { get; set; }
        /// <summary>
        /// 금융시장거래유형코드
        /// </summary>
        public String FnMkTnTpCd { get; set; }
        /// <summary>
        /// 고객ID
        /// </summary>
        public String CstID { get; set; }
        /// <summary>
        /// 고객명
        /// </summary>
        public String CstNm { get; set; }
        /// <summary>
        /// 정상화폐통화코드
        /// </summary>
        public String NmlPnpCcyCd { get; set; }
        /// <summary>
        /// 정상화폐금액
        /// </summary>
        public String BOPNmlPnAmt { get; set; }
        /// <summary>
        /// 승인자ID
        /// </summary>
        public String AprvPsnID { get; set; }
        /// <summary>
        /// 승인자명
        /// </summary>
        public String AprvPsnNm { get; set; }
        /// <summary>
        /// WorkflowExternalProcessID
        /// </summary>
        public String WFEXTRPID { get; set; }
        /// <summary>
        /// WorkflowExternalProcessStateName
        /// </summary>
        public String WFEXTRPSTNM { get; set; }
        /// <summary>
        /// 승인부서부대ID
        /// </summary>
        public String AprsUnitID { get; set; }
        /// <summary>
        /// 인수값
        /// </summary>
        public String ArgNval { get; set; }
        /// <summary>
        /// 유효구분
        /// </summary>
        public String VldInd { get; set; }
    }
}
