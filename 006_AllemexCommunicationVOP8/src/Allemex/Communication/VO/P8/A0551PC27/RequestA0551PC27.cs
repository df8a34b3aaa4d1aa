using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PC27
{
    /// <summary>
    /// RequestA0551PC27.cs
    /// 账户盈亏查询
    /// </summary>
    public class RequestA0551PC27 : RequestMsgBodyEntity
    {


    }
}
