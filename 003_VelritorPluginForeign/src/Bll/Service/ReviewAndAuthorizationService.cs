/*
 * Wraps back-end calls for a personal physical-gold trade query and for a review flow: loading a
 * paged list of items awaiting review, loading their details, and approving or refusing them. Each
 * method sends its request with a fixed transaction code through CommonService.Request, and the
 * class keeps no state between calls. Approval returns the raw response, while refusal is reduced
 * to a bool.
 */
using Allemex.Communication.VO.P8.A0541ET61;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class ReviewAndAuthorizationService : IReviewAndAuthorizationService
    {
        /// <summary>
        /// 个人实物黄金交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0541ET61.ResponseA0541ET61 LoadA0541ET61(Allemex.Communication.VO.P8.A0541ET61.RequestA0541ET61 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0541ET61.ResponseA0541ET61>(request, "A0541ET61");
        }

        /// <summary>
        /// 查询待审核列表
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA03.ResponseA0551EA03 LoadA0551EA03(Allemex.Communication.VO.P8.A0551EA03.RequestA0551EA03 request, int pageJump, int recPerPage, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // There is no default-paging overload, so callers must choose the page and page size;
            // any paging data comes back through pageParam.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA03.ResponseA0551EA03>(request, "A0551EA03", pageJump, recPerPage, ref pageParam);
        }

        /// <summary>
        /// 查询待审核详细列表
        /// </summary>
        /// <param name="request">列表</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA04.ResponseA0551EA04 LoadA0551EA04(Allemex.Communication.VO.P8.A0551EA04.RequestA0551EA04 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA04.ResponseA0551EA04>(request, "A0551EA04");
        }

        /// <summary>
        /// 交易审核拒绝
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public bool ReviewAndAuthorizationRefuse(Allemex.Communication.VO.P8.A0551EA12.RequestA0551EA12 request)
        {
            // Only the success flag is read from this response, and the rest of it is dropped.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA12.ResponseA0551EA12>(request, "A0551EA12");
            // Only an RqsMsgIDNo of exactly "1" counts as success, and any other value yields
            // false. A null response also yields false.
            if (result != null && result.RqsMsgIDNo == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 交易审核批准
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA11.ResponseA0551EA11 ReviewAndAuthorizationPass(Allemex.Communication.VO.P8.A0551EA11.RequestA0551EA11 request)
        {
            // Unlike the refusal above, the whole response is returned, null included, so the
            // caller decides what counts as success.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA11.ResponseA0551EA11>(request, "A0551EA11");
        }
    }
}
