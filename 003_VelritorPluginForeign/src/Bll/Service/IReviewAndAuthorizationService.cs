using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET61;
using Allemex.Communication.VO.P8.A0551EA03;
using Allemex.Communication.VO.P8.A0551EA04;
using Allemex.Communication.VO.P8.A0551EA11;
using Allemex.Communication.VO.P8.A0551EA12;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 复核&授权服务
    /// </summary>
    public interface IReviewAndAuthorizationService
    {
        /// <summary>
        /// 交易列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        ResponseA0551EA03 LoadA0551EA03(RequestA0551EA03 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 交易详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA04 LoadA0551EA04(RequestA0551EA04 request);

        /// <summary>
        /// 复核与授权交易通过
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA11 ReviewAndAuthorizationPass(RequestA0551EA11 request);

        /// <summary>
        /// 复核与授权交易退回
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        bool ReviewAndAuthorizationRefuse(RequestA0551EA12 request);

        /// <summary>
        /// 定制化外汇交易查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541ET61 LoadA0541ET61(RequestA0541ET61 request);

    }
}
