using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551E651;
using Allemex.Communication.VO.P8.A0551E652;
using Allemex.Communication.VO.P8.A0551E653;


namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 大额额度申请Bll接口
    /// </summary>
    public interface ILargeQuotaApplicationBllService
    {
        /// <summary>
        /// 大额额度申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E651 ApplicationLargeQuota(RequestA0551E651 request);
        /// <summary>
        /// 删除大额额度申请
        /// </summary>
        /// <param name="largequotaId"></param>
        /// <returns></returns>
        bool DeleteLargeQuota(string largequotaId);

        /// <summary>
        /// 签约信息查询
        /// </summary>       
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541ET04 SignSeach(RequestA0541ET04 request);
    }
}
