/*
 * A single call that queries approval status through the A0551R419 message pair.
 */
using Allemex.Communication.VO.P8.A0551R419;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IQueryApprovalInfoService
    {
        //查询审批情况
        ResponseA0551R419 QueryApprovalInfo(RequestA0551R419 request);
    }
}
