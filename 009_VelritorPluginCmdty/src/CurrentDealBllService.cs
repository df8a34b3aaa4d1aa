/*
 * Pages through the day's deals via CommonService.Request and returns the TodydealGRP list,
 * passing paging state back through the ref parameter.
 */
using System.Collections.Generic;
using  Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C420;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// The class has no access modifier, so it is internal and code outside its assembly cannot
    /// name it directly.
    /// </summary>
    class CurrentDealBllService: ICurrentDealBllService
    {
           #region 描述信息
        /// <summary>
        /// 描述信息:交易员查询当日成交情况业务
        /// </summary>
        /// <param name="request">查询参数请求对象</param>
        /// <param name="pageJump">页数</param>
        /// <param name="recPerPage">条数</param>
        /// <returns>当日成交单对象</returns>
        public List<TODYDEALGRP> GetCurrentDealList(RequestA0551C420 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0551C420 response = CommonService.Request<ResponseA0551C420>(request, "A0551C420", pageJump, recPerPage, ref pageParam);

            // A null response gives a null result, so callers must check before use.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.TodydealGRP;
            }
        }
        #endregion 描述信息
    }
}
