using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C420
{
    /// <summary>
    /// One trade row in the reply to a today's-trades query. Every field is a string, so prices,
    /// quantities, amounts, dates and times arrive as sent and are never parsed here; any numeric
    /// or date handling belongs to the caller, which must allow for null or empty values.
    /// </summary>
    public class TODYDEALGRP
    {
		/// <summary>
		/// BulkCmdtyTxnInsnID
		/// </summary>	
        public string BulkCmdtyTxnInsnID { get; set; }

		/// <summary>
		/// BulkCmdtyTnArID
		/// </summary>	
        public string BulkCmdtyTnArID { get; set; }

		/// <summary>
		/// CmdtyARID
		/// </summary>	
        public string CmdtyARID { get; set; }

		/// <summary>
		/// ASPDTpCd
		/// </summary>	
        public string ASPDTpCd { get; set; }

		/// <summary>
		/// TxnPpsCd
		/// </summary>	
        public string TxnPpsCd { get; set; }

		/// <summary>
		/// FnMkTnDrcCd
		/// </summary>	
        public string FnMkTnDrcCd { get; set; }

		/// <summary>
		/// BulkCmdtyCstPdOrdPrc
		/// </summary>	
        public string BulkCmdtyCstPdOrdPrc { get; set; }

		/// <summary>
		/// BulkCmdtyCstMDlPrc
		/// </summary>	
        public string BulkCmdtyCstMDlPrc { get; set; }

		/// <summary>
		/// BulkCmdtyMDlTxnNum
		/// </summary>	
        public string BulkCmdtyMDlTxnNum { get; set; }

		/// <summary>
		/// CanRvsClPstTxnNum
		/// </summary>	
        public string CanRvsClPstTxnNum { get; set; }

		/// <summary>
		/// PosPftLoss
		/// </summary>	
        public string PosPftLoss { get; set; }

		/// <summary>
		/// PrcDt
		/// </summary>	
        public string PrcDt { get; set; }

		/// <summary>
		/// TrdrNm
		/// </summary>	
        public string TrdrNm { get; set; }

		/// <summary>
		/// CstAcmMrgnFndsCst
		/// </summary>	
        public string CstAcmMrgnFndsCst { get; set; }

		/// <summary>
		/// TxnPrc
		/// </summary>	
        public string TxnPrc { get; set; }

		/// <summary>
		/// PntDifVal
		/// </summary>	
        public string PntDifVal { get; set; }

		/// <summary>
		/// TxnTm
		/// </summary>	
        public string TxnTm { get; set; }

		/// <summary>
		/// FnMkTnAmt
		/// </summary>	
        public string FnMkTnAmt { get; set; }

		/// <summary>
		/// ClsposPftAndLossAmt
		/// </summary>	
        public string ClsposPftAndLossAmt { get; set; }

		/// <summary>
		/// Rmrk
		/// </summary>	
        public string Rmrk { get; set; }

		/// <summary>
		/// TxnDt
		/// </summary>	
        public string TxnDt { get; set; }

		/// <summary>
		/// SDDt
		/// </summary>	
        public string SDDt { get; set; }

		/// <summary>
		/// CcyCd
		/// </summary>	
        public string CcyCd { get; set; }

		/// <summary>
		/// FlrOTCIndCd
		/// </summary>	
        public string FlrOTCIndCd { get; set; }

        /// <summary>
        /// The explicit parameterless constructor lets a JSON deserializer create the row before it
        /// fills the properties.
        /// </summary>
        public TODYDEALGRP()
        {
        }
    }
}
