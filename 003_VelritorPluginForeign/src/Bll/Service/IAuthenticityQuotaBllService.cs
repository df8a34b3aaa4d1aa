using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Communication.VO.P8.A0551E668;
using Allemex.Communication.VO.P8.A0551E568;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 真实性额度管理
    /// </summary>
    public interface IAuthenticityQuotaBllService
    {
        /// <summary>
        /// E568申请查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<FxtnAthLmtMgt> RetriveAuthenticityQupta(RequestA0551E568 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// E564 申请
        /// </summary>
        /// <returns></returns>
        ResponseA0551E564 AuthenticityApply(RequestA0551E564 request);

        /// <summary>
        /// 删除申请，E668
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E668 DeleteApply(RequestA0551E668 request);

        /// <summary>
        /// 真实性详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        FxtnAthLmtMgt GetApplyInfo(RequestA0551E568 request);

    }
}
