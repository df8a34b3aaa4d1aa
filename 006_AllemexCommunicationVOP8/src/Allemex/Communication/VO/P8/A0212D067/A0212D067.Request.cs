using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// 请求报文
    /// </summary>
    public class RequestA0212D067:
        RequestMsgBodyEntity
    {
        /// <summary>
        /// 计量单位标识
        /// </summary>
        public string CtrID { get; set; }
    }
}
