/*
 * Request message body whose only field is the MULTITENANCYID string.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PD01
{
    /// <summary>
    /// RequestA0551PD01.cs
    /// 客户当前客户市况节点查询
    /// </summary>
    public class RequestA0551PD01 : RequestMsgBodyEntity
    {
        public string MULTITENANCYID { get; set; }

    }
}
