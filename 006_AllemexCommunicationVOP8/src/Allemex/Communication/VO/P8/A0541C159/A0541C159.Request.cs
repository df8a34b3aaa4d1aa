using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541C159
{
    /// <summary>
    /// 请求报文
    /// </summary>
    public class RequestA0541C159:
        RequestMsgBodyEntity
    {
        /// <summary>
        /// 债券代码
        ///     CRed076(077)
        /// </summary>
        public string BondCd { get; set; }
    }
}
