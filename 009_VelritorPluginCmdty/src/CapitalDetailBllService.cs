/*
 * Fetches capital details by passing the request to CommonService.Request with the code string
 * that matches its type name, and returns the whole response unchanged.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C482;

namespace Velritor.Plugin.Cmdty
{
    public class CapitalDetailBllService : ICapitalDetailBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:资金情况查询
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        public ResponseA0551C482 GetCapitalDetailList(RequestA0551C482 request)
        {
            return CommonService.Request<ResponseA0551C482>(request, "A0551C482");
        }
        #endregion 描述信息
    }
}
