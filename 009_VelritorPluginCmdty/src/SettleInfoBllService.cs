/*
 * Sends the settlement-info request to service A0551C429 through CommonService and hands back the
 * typed response without any local processing.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C429;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 清算参考服务类
    /// </summary>
    public class SettleInfoBllService : ISettleInfoBllService
    {
        #region ISettleInfoBllService 成员

        /// <summary>
        /// 查询清算信息
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public ResponseA0551C429 GetSettleInfoList(RequestA0551C429 request)
        {
            return CommonService.Request<ResponseA0551C429>(request, "A0551C429");
        }

        #endregion
    }
}
