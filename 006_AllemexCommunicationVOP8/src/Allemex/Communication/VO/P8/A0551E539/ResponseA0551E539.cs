namespace Allemex.Communication.VO.P8.A0551E539
{
    /// <summary>订单信息查询回复 </summary>
    public class ResponseA0551E539 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>  处理状态</summary>
        public string PROCSTATUS { get; set; }
    }
}
