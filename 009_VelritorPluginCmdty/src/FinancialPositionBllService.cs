/*
 * Sends the trader position query with the code string matching its type and returns the whole
 * response; DefaultPageBllService.GetCapitalDeital makes the same call.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C428;

namespace Velritor.Plugin.Cmdty
{
    public class FinancialPositionBllService: IFinancialPositionBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:查询交易员持仓信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        public ResponseA0551C428 GetFinancialPositionList(RequestA0551C428 request)
        {
           return CommonService.Request<ResponseA0551C428>(request, "A0551C428");
         }
        #endregion 描述信息

    }
}
