using Allemex.Communication.VO.P8.A0551R419;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 查询用审批信息
    /// </summary>
    public interface IQueryApprovalInfoService
    {
        /// <summary>
        /// 查询用审批信息
        /// </summary>
        ResponseA0551R419 QueryApprovalInfo(RequestA0551R419 request);
    }
}
