/*
 * Defines a response body that adds one settable string, BulkCmdtyTxnInsnID, to what
 * ResponseMsgBodyEntity inherits.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C521
{
    /// <summary>
    /// 请求电子盘交易处理结果发送及返回信息
    /// </summary> 
    public class ResponseA0551C521 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 流水号
        /// </summary> 
       	public string BulkCmdtyTxnInsnID
		{ 
			get; 
			set; 
		}
    }
}
