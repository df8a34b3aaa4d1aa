/*
 * Holds thirty-nine string properties on top of ResponseMsgBodyEntity, with auto-implemented
 * getters and setters and no logic of its own; filling and reading them is left to callers.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E325
{
    public class ResponseA0551E325 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Same name and type as the FxTnARID property on RequestA0551E323, so a value can be
        /// copied between the two without conversion.
        /// </summary>
        public string FxTnARID{ get; set; }
        public string SrcFxTnARID{ get; set; }
        public string FnMkTnTpCd{ get; set; }
        public string IPNm{ get; set; }
        public string ModRsn{ get; set; }
        public string ExStDtlUseDsc{ get; set; }
        public string DfltCcyCd{ get; set; }
        public string FrCltFxTnDfltPnyAmt{ get; set; }
        public string NrEndDlvDt{ get; set; }
        public string LclYrMoDay{ get; set; }
        public string FrCltFxTnCstNrEndPrc{ get; set; }
        public string FrCltFxTnCstDstlPrc{ get; set; }
        public string HdlInstNm{ get; set; }
        public string FxBySlDrwAccNo{ get; set; }
        public string FxBySlDepAccNo{ get; set; }
        public string AhnTrID{ get; set; }
        public string TxnTrID{ get; set; }
        public string RvwTrID{ get; set; }
        public string SetlDt{ get; set; }
        /// <summary>
        /// Like every property here this is plain text: nothing parses, trims or checks its format,
        /// and an unassigned one reads as null.
        /// </summary>
        public string ExRt{ get; set; }
        public string TxnJrnlId{ get; set; }
        public string FrCltFxTnCcy1Amt{ get; set; }
        public string FrCltFxTnCcy2Amt{ get; set; }
        public string SmyCd{ get; set; }
        public string TxnDt{ get; set; }
        public string DrwCcyExgUSDCPEgShtNm{ get; set; }
        public string DpstCcyExgUSDCPEShtNm{ get; set; }
        public string TnCcyCd{ get; set; }
        public string FxBySlDrwCcyCd{ get; set; }
        public string FxBySlDepCcyCd{ get; set; }
        public string FxBySlDrwAmt{ get; set; }
        public string FxBySlDepAmt{ get; set; }
        public string DstlDlvDt{ get; set; }
        public string Tms{ get; set; }
        public string HdlInsID{ get; set; }
        public string PyrAccNm{ get; set; }
        public string RcvPtAcNm{ get; set; }
        public string FnMktBsnTpCd{ get; set; }
        public string ChnlLrgClssCd{ get; set; }
        /// <summary>
        /// Does nothing, so all properties start null; it also supplies the public parameterless
        /// constructor that object initializers rely on.
        /// </summary>
        public ResponseA0551E325()
        {
        }
    }
}
