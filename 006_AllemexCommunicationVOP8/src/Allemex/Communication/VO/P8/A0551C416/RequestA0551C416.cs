using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C416
{
    /// <summary>
    /// Request body for today's pending orders of one customer. Every field is a string and is sent
    /// as is. Property names are the JSON field names, so renaming any of them breaks the contract
    /// with the back end.
    /// </summary>
    public class RequestA0551C416 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 阻俊ID
        /// </summary>
        public string CstID { get ; set ; }

        /// <summary>
        /// 勇栽坪
        /// </summary>
        public string EnqrCntnt { get ; set ; }

        /// <summary>
        /// 議社岬坿坪
        /// </summary>
        public string EnqrInd { get ; set ; }

        /// <summary>
        /// 巨佩呟塰
        /// </summary>
        public string LCSCd { get ; set ; }
    }
}
