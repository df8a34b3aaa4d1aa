/*
 * Request message body carrying a single date string, TxnDt, with no format enforced here.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA27
{
    /// <summary>
    /// RequestA0551EA27.cs
    /// A05-51-EA27-日期电子化
    /// </summary>
    public class RequestA0551EA27 : RequestMsgBodyEntity
    {

        public string TxnDt { get; set; }
    }
}
