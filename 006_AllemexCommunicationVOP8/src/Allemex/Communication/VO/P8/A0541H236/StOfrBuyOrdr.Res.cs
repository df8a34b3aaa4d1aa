using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H236
{
    /// <summary>
    /// OrdrGrp STRUCT
    /// </summary> 
    public class OrdrGrp
    {
        /// <summary>
        /// FndsTxnOrdrRcrdID
        /// </summary>
        public string FndsTxnOrdrRcrdID { get; set; }

        /// <summary>
        /// EnqySrcCd
        /// </summary>
        public string EnqySrcCd { get; set; }

        /// <summary>
        /// EntrstCtOfTm
        /// </summary>
        public string EntrstCtOfTm { get; set; }

        /// <summary>
        /// FndsTxnOrdrStCd
        /// </summary>
        public string FndsTxnOrdrStCd { get; set; }

        /// <summary>
        /// FnMkTnOpntID
        /// </summary>
        public string FnMkTnOpntID { get; set; }

        /// <summary>
        /// FnMkTnOpntNm
        /// </summary>
        public string FnMkTnOpntNm { get; set; }

        /// <summary>
        /// FnMkTnDrcCd
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// FnMkTnVrtyCd
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// ActPrchDys
        /// </summary>
        public string ActPrchDys { get; set; }

        /// <summary>
        /// ClSpCd
        /// </summary>
        public string ClSpCd { get; set; }

        /// <summary>
        /// ValDt
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// ExDat
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// FndsTxnDclPrcDsc
        /// </summary>
        public string FndsTxnDclPrcDsc { get; set; }

        /// <summary>
        /// FndsTxnOfrModCd
        /// </summary>
        public string FndsTxnOfrModCd { get; set; }

        /// <summary>
        /// FndsTxnDcAmt
        /// </summary>
        public string FndsTxnDcAmt { get; set; }

        /// <summary>
        /// FndsTxnCfmPrcDsc
        /// </summary>
        public string FndsTxnCfmPrcDsc { get; set; }

        /// <summary>
        /// FndsTxnCfmAmt
        /// </summary>
        public string FndsTxnCfmAmt { get; set; }

        /// <summary>
        /// CcyCd
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// FndsTxnOfrDtlID
        /// </summary>
        public string FndsTxnOfrDtlID { get; set; }

        /// <summary>
        /// FndsTxnOfrRcrdID
        /// </summary>
        public string FndsTxnOfrRcrdID { get; set; }

        /// <summary>
        /// FndsTxnCfmOfrModCd
        /// </summary>
        public string FndsTxnCfmOfrModCd { get; set; }

        /// <summary>
        /// OvrlsttnTrckNo
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }

    }

}
