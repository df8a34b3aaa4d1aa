/*
 * Carries one request body as a mutable data object: it inherits from RequestMsgBodyEntity and
 * adds scalar fields, all held as strings, plus four lists of nested group objects. Nothing here
 * checks, converts or fills any value, so callers set each property before the object is used, and
 * every list stays null until assigned.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541MR22
{
    public class RequestA0541MR22 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Date, amount and rate values are typed as string, so their format is whatever the caller
        /// supplies; this class parses nothing.
        /// </summary>
        public string QtnIttDt { get; set; }
        public string IntRtCPrcCntntCd { get; set; }
        public string ValDt { get; set; }
        public string CptlTxnExDat { get; set; }
        public string StubLoCd { get; set; }
        public string BuyPrcPntDif { get; set; }
        public string SellPrcPntDif { get; set; }
        public string NmlPnpCcyCd { get; set; }
        public string BOPNmlPnAmt { get; set; }
        public string AmrzInd { get; set; }
        public string AmrzTpCd { get; set; }
        public string AmrzPnpPctg { get; set; }
        public string AmrzPnAmt { get; set; }
        /// <summary>
        /// From here down to CntprID, fields come in DrwSd and PySd pairs that share the same
        /// suffix.
        /// </summary>
        public string DrwSdIntRtTpCd { get; set; }
        public string PySdIntRtTpCd { get; set; }
        public string DrwSdFixIR { get; set; }
        public string PySdFixIR { get; set; }
        public string DrwSdAcMns { get; set; }
        public string PySdAcMns { get; set; }
        public string DrwSdFtIRFctrCeft { get; set; }
        public string PySdFtIRFctrCeft { get; set; }
        public string DrwSdFtIRNm { get; set; }
        public string PySdFtIRNm { get; set; }
        public string DrwSdRsetDrcCd { get; set; }
        public string PySdRsetDrcCd { get; set; }
        public string DrwSdRsetDlayDys { get; set; }
        public string PySdRsetDlayDys { get; set; }
        public string DrwSdRsetFrqCd { get; set; }
        public string PySdRsetFrqCd { get; set; }
        public string DrwSdIntArRlCd { get; set; }
        public string PySdIntArRlCd { get; set; }
        public string DrwSdIntArDyExDyAdjIn { get; set; }
        public string PySdIntArDyExDyAdjIn { get; set; }
        public string DrwSdIntClMtdCd { get; set; }
        public string PySdIntClMtdCd { get; set; }
        public string DrwSdIntPyFrqCd { get; set; }
        public string PySdIntPyFrqCd { get; set; }
        public string DrwSdPyHolRlCd { get; set; }
        public string PySdPyHolRlCd { get; set; }
        public string CntprID { get; set; }
        /// <summary>
        /// None of the list properties has an initializer, so each is null rather than empty on a
        /// new instance and must be assigned before items are added. This property has the same
        /// name as its element type.
        /// </summary>
        public List<FrCltIntRtWkCldInsnGRP> FrCltIntRtWkCldInsnGRP { get; set; }
        public List<FrCltIntRtEpsInsnGRP> FrCltIntRtEpsInsnGRP { get; set; }
        public List<CashFlowGroup> CashFlowGroup { get; set; }
        public List<IntRtClcCfgVO> IntRtClcCfgGroup { get; set; }
    }
}
