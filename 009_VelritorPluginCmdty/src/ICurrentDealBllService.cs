/*
 * Declares a paged list query for a RequestA0551C420 that yields TODYDEALGRP rows. The ints
 * pageJump and recPerPage travel with the request, and pageParam is passed by ref so the
 * implementation can write back into it.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C420;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ICurrentDealBllService
    {
        /// <summary>
        /// 查询当日成交导航查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<TODYDEALGRP> GetCurrentDealList(RequestA0551C420 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
