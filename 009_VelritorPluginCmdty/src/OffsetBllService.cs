/*
 * Sends order-change requests through CommonService.Request and returns only the batch identifier
 * string from each response, not the response object. The two methods differ only in request type
 * and code string.
 */
using  Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C406;
using Allemex.Communication.VO.P8.A0551C523;

namespace Velritor.Plugin.Cmdty
{
    public class OffsetBllService: IOffsetBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:交易员通过此接口对锌提盘指令进行依次更改的操作
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>创建的指令批次号</returns>
        public string ChangeOrder(RequestA0551C406 request)
        {
           // Only BulkCmdtyTxnInsnID leaves this method; all other response fields are dropped.
           ResponseA0551C406 response= CommonService.Request<ResponseA0551C406>(request,"A0551C406");
           return response.BulkCmdtyTxnInsnID;
        }
        #endregion 描述信息

        #region 描述信息
        /// <summary>
        /// 描述信息:对接场外成交数据
        /// </summary>   
        /// <param name="request">请求参数</param>
        public string ChangeOrderExternal(RequestA0551C523 request)
        {
            // Follows the same steps as ChangeOrder, using the external request type and its own
            // code string.
            ResponseA0551C523 response = CommonService.Request<ResponseA0551C523>(request, "A0551C523");
            return response.BulkCmdtyTxnInsnID;
        }
        #endregion 描述信息

    }
}
