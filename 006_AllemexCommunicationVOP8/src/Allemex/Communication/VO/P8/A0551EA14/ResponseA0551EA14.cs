namespace Allemex.Communication.VO.P8.A0551EA14
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차통화환전정전파 Response
    /// </summary> 
    public class ResponseA0551EA14 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// List
        /// </summary> 
        public System.Collections.Generic.List<SetlAccGroup> AccGroup { get; set; }


        /// <summary>
        /// List
        /// </summary> 
        public System.Collections.Generic.List<PdGroup> PdGroup { get; set; }


    }
}
