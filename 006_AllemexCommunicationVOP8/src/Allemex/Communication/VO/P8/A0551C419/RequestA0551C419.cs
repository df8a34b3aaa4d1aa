using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551C419
{
    /// <summary>
    /// Query body for message A0551C419, carrying customer ID, enquiry content and enquiry flag as
    /// strings with no checks.
    /// </summary>
    public class RequestA0551C419 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CstID
        /// </summary>	
        public string CstID { get; set; }

        /// <summary>
        /// EnqrCntnt
        /// </summary>	
        public string EnqrCntnt { get; set; }

        /// <summary>
        /// EnqrInd
        /// </summary>	
        public string EnqrInd { get; set; }

    }

}
