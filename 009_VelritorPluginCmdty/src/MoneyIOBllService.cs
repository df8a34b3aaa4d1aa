/*
 * Fetches fund transfer-in and transfer-out records by sending message code A0551C478 through
 * CommonService, either in one request or one page at a time. Both overloads turn a null response
 * into a null result and otherwise return the response's AccChgJrnlGroup. Callers must therefore
 * tell a null result (no response) apart from an empty list.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C478;



namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 出入金查询服务实现
    /// </summary>
    public class MoneyIOBllService : IMoneyIOBllService
    {
        /// <summary>
        /// 获取出入金记录(不带分页)
        /// </summary>
        /// <param name="request">请求数据</param>
        /// <returns>出入金记录列表</returns>
        public List<ACC_CHG_JRNL_GROUP> GetMoneyIOList(RequestA0551C478 request)
        {
            var response = CommonService.Request<ResponseA0551C478>(request, "A0551C478");
            if (response == null)
            {
                return null;
            }
            return response.AccChgJrnlGroup;
        }

        /// <summary>
        /// 获取出入金记录
        /// </summary>
        /// <param name="request">请求数据</param>
        /// <param name="pageJump">翻页标识</param>
        /// <param name="recPerPage">每页展示记录数</param>
        /// <param name="pageParam">请求返回的分页参数</param>
        /// <returns>出入金记录列表</returns>
        public List<ACC_CHG_JRNL_GROUP> GetMoneyIOList(RequestA0551C478 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so whatever paging state CommonService writes into it is
            // visible to the caller for the next page request.
            var response = CommonService.Request<ResponseA0551C478>(request, "A0551C478", pageJump, recPerPage, ref pageParam);
            if (response == null)
            {
                return null;
            }
            return response.AccChgJrnlGroup;
        }
    }
}
