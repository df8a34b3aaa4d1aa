using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551C418
{
    /// <summary>
    /// Query body for message A0551C418; same three string fields as the A0551C419 request, none
    /// checked here.
    /// </summary>
    public class RequestA0551C418 : RequestMsgBodyEntity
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
