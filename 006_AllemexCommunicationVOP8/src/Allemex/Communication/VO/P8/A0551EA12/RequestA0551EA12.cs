namespace Allemex.Communication.VO.P8.A0551EA12
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 외환거래조회 Request
    /// </summary> 
    public class RequestA0551EA12 : RequestMsgBodyEntity
    {

        /// <summary>
        /// 외환거래ID
        /// </summary> 
        public string FxTnARID { get; set; }


        /// <summary>
        /// 거래추적ID
        /// </summary> 
        public string TxnTrID { get; set; }


        /// <summary>
        /// 신청직원명
        /// </summary> 
        public string AplyEmpeNm { get; set; }


        /// <summary>
        /// 예외부사유
        /// </summary> 
        public string AdtNPsRsn { get; set; }


        /// <summary>
        /// 직원ID
        /// </summary> 
        public string EMPEIDLANDNM { get; set; }


    }
}
