using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C418
{
    /// <summary>
    /// One position row in the reply to a current-positions query. As with trade rows, every value
    /// is a string and none is validated, so lots, average price and profit or loss need parsing by
    /// the caller.
    /// </summary>
    public class CURPOSGRP
    {
		/// <summary>
		/// CmdtyARID
		/// </summary>	
        public string CmdtyARID { get; set; }

		/// <summary>
		/// ASPDTpCd
		/// </summary>	
        public string ASPDTpCd { get; set; }

		/// <summary>
		/// FnMkTnDrcCd
		/// </summary>	
        public string FnMkTnDrcCd { get; set; }

		/// <summary>
		/// ActPosNm
		/// </summary>	
        public string ActPosNm { get; set; }

		/// <summary>
		/// PosLot
		/// </summary>	
        public string PosLot { get; set; }

		/// <summary>
		/// PosNm
		/// </summary>	
        public string PosNm { get; set; }

		/// <summary>
		/// PosAvPrc
		/// </summary>	
        public string PosAvPrc { get; set; }

		/// <summary>
		/// PosPftLoss
		/// </summary>	
        public string PosPftLoss { get; set; }

		/// <summary>
		/// CmdtyARVrtyID
		/// </summary>	
        public string CmdtyARVrtyID { get; set; }

		/// <summary>
		/// VrtyNm
		/// </summary>	
        public string VrtyNm { get; set; }

		/// <summary>
		/// ArNm
		/// </summary>	
        public string ArNm { get; set; }

		/// <summary>
		/// CanRvsClPstTxnNum
		/// </summary>	
        public string CanRvsClPstTxnNum { get; set; }

		/// <summary>
		/// CstAcmMrgnFndsCst
		/// </summary>	
        public string CstAcmMrgnFndsCst { get; set; }

		/// <summary>
		/// FlrOTCIndCd
		/// </summary>	
        public string FlrOTCIndCd { get; set; }

		/// <summary>
		/// BIOInd
		/// </summary>	
        public string BIOInd { get; set; }

		/// <summary>
		/// PdOrdTpCd
		/// </summary>	
        public string PdOrdTpCd { get; set; }

		/// <summary>
		/// PrcUnCd
		/// </summary>	
        public string PrcUnCd { get; set; }

        /// <summary>
        /// The parameterless constructor lets a JSON deserializer create the row before filling it.
        /// </summary>
        public CURPOSGRP()
        {
        }
    }
}
