/*
 * Sends the risk-warning query with the code string matching its type and returns the whole
 * response, with no checks or transformation added.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C508;

namespace Velritor.Plugin.Cmdty
{
    public class RiskWarningBllService: IRiskWarningBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:风险预警信息查询
        /// </summary>
        /// <param name="request">请求参数</param>
         public ResponseA0551C508 SearchRiskWarning(RequestA0551C508 request)
        {
           return CommonService.Request<ResponseA0551C508>(request,"A0551C508");
         }
        #endregion 描述信息
    }
}
