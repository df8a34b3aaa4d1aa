using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H200
{
    /// <summary>
    /// 基金交易确认期限查询接
    /// </summary>
    public class RequestA0541H200 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 基金交易来源标识
        /// </summary> 
        public string FndsTxnDnMtdCd { get; set; }
    }
}
