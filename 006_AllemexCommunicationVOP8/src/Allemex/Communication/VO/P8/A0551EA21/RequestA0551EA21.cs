/*
 * Request body for A0551EA21 with a single exchange-rate query flag, MnpltInd.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA21
{
    public class RequestA0551EA21 : RequestMsgBodyEntity
    {
        /// <remarks>환율조회여부</remarks>
        public string MnpltInd { get; set; }
    }
}
