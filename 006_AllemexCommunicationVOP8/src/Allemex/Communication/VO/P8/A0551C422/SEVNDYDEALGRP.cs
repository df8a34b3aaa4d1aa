/*
 * Defines the row type held in ResponseA0551C422.SevndydealGRP, one instance per list entry. All
 * nineteen properties are plain strings, so any parsing or format checks fall to whatever code
 * reads them.
 */
namespace Allemex.Communication.VO.P8.A0551C422
{
    /// <summary>
    /// Has no constructor or logic, and every property stays null until assigned.
    /// </summary>
    public class SEVNDYDEALGRP
    {
        public string BulkCmdtyTxnInsnID { get; set; }
        public string BulkCmdtyTnArID { get; set; }
        public string CmdtyARID { get; set; }
        public string ASPDTpCd { get; set; }
        public string TxnPpsCd { get; set; }
        public string FnMkTnDrcCd { get; set; }
        public string BulkCmdtyCstMDlPrc { get; set; }
        public string BulkCmdtyMDlTxnNum { get; set; }
        public string CanRvsClPstTxnNum { get; set; }
        public string TxnSrtDt { get; set; }
        public string PrcDt { get; set; }
        public string ExDat { get; set; }
        public string TrdrNm { get; set; }
        public string CstAcmMrgnFndsCst { get; set; }
        public string CcyCd { get; set; }
        public string Rmrk { get; set; }
        public string FlrOTCIndCd { get; set; }
        public string BIOInd { get; set; }
        public string PdOrdTpCd { get; set; }

    }
}
