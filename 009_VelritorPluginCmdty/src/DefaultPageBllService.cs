/*
 * Sends a position query with the code string matching its type and returns the whole response;
 * FinancialPositionBllService.GetFinancialPositionList makes the identical call with the same
 * types.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C428;

namespace Velritor.Plugin.Cmdty
{
    public class DefaultPageBllService: IDefaultPageBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:头寸查询
        /// </summary>
        /// <param name="request">领域对象</param>
        /// <returns>子请求响应领域对象</returns>
         public ResponseA0551C428 GetCapitalDeital(RequestA0551C428 request)
        {
             return CommonService.Request<ResponseA0551C428>(request,"A0551C428");
         }
        #endregion 描述信息
    }
}
