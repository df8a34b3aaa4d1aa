using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PF01
{
    /// <summary>
    /// RequestA0551PF01.cs
    /// 客户当前客户市况节点查询
    /// </summary>
    public class RequestA0551PF01 : RequestMsgBodyEntity
    {


    }
}
