/*
 * Response body that extends Msg.ResponseMsgBodyEntity with order-level string fields and two
 * nested lists whose element types come from the A0541H022 namespace. The type has no behavior:
 * every scalar is text, and neither list is initialized.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541H022;

namespace Allemex.Communication.VO.P8.A0541H023
{
    public class ResponseA0541H023 : Msg.ResponseMsgBodyEntity
    {
        public string CstEntrstOrdrRcrdId { get; set; }

        public string BondBidInvIssuInfId { get; set; }

        public string TxnNumUnCd { get; set; }

        /// <summary>
        /// Kept as a string with no parsing or range check here; callers that need a number convert
        /// it themselves.
        /// </summary>
        public string TaxRate { get; set; }

        public string CstNm { get; set; }

        public string CstID { get; set; }

        public string FnMkTnOpntId { get; set; }

        public string FnMkTnOpntNm { get; set; }

        public string EmpeIdLandNm { get; set; }

        public string EmpeNm { get; set; }

        public string MoveTelNo { get; set; }

        public string EmpeCtcPsnIdLandNm { get; set; }

        public string EmpeCtcPsnNm { get; set; }

        public string CstCtcTel { get; set; }

        public string CstBidOrdrStCd { get; set; }

        public string AdlFldOrdrStCd { get; set; }

        public string CstBidOrdrSrcCd { get; set; }

        public string FnMkTnVrtyCd { get; set; }

        public string AdlFldHpnInd { get; set; }

        public string DstrMtdCd { get; set; }

        public string PstcrptRmrk { get; set; }

        public string TrdrId { get; set; }

        public string TrdrNm { get; set; }

        public string BondInvtBsnPlsuBidNum { get; set; }

        public string BondInvtBsnPAIuBidNum { get; set; }

        public string BondInvtBsnPOrrBidNum { get; set; }

        public string OvrlsttnTrckNo { get; set; }

        /// <summary>
        /// The date and time come as two separate strings and are never combined or checked here.
        /// </summary>
        public string CstDlvDt { get; set; }

        public string CstDlvTm { get; set; }

        public string SbmTm { get; set; }

        /// <summary>
        /// Null until assigned because there is no initializer, so enumerating it without a null
        /// check throws.
        /// </summary>
        public List<FX> FxGroup { get; set; }

        /// <summary>
        /// Starts null, the same as FxGroup.
        /// </summary>
        public List<BW> BwGroup { get; set; }
    }
}
