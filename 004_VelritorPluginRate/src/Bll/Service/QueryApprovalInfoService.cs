/*
 * Sends the approval-info request to CommonService under code A0551R419 and returns the reply
 * unchanged, with no null substitution and no state kept.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551R419;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 查询用审批信息
    /// </summary>
    public class QueryApprovalInfoService : IQueryApprovalInfoService
    {
        /// <summary>
        /// 查询用审批信息
        /// </summary>
        public ResponseA0551R419 QueryApprovalInfo(RequestA0551R419 request)
        {
            var response = CommonService.Request<ResponseA0551R419>(request, "A0551R419");
            return response;
        }
    }
}
