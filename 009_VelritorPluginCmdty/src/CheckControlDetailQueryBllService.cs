/*
 * Runs a paged query through CommonService.Request and returns only the approval group list from
 * the response, with paging state coming back through the ref parameter.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0551C207;

namespace Velritor.Plugin.Cmdty
{
    public class CheckControlDetailQueryBllService : ICheckControlDetailQueryBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:查询重复审批
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">每页显示记录数</param>
        /// <param name="pageParam">分页参数</param>
        /// <returns>重复审批列表</returns>
        public List<ApvlGRP> GetCheckControlDetailQueryList(RequestA0551C207 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so whatever Request assigns to it reaches the caller's
            // variable.
            ResponseA0551C207 response = CommonService.Request<ResponseA0551C207>(request, "A0551C207", pageJump, recPerPage, ref pageParam);
            // A null response yields null rather than an empty list, so callers must null-check
            // before iterating.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.ApvlGrp;
            }         
        }
        #endregion 描述信息
    }
}
