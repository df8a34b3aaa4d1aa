/*
 * Declares a paged query that returns TXNINSNGRP rows for a RequestA0551C424. It takes pageJump
 * and recPerPage, and a ResponseMsgBodyComb passed by ref for the implementation to update.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C424;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface IEntrustmentQueryBllService
    {
        /// <summary>
        /// 委托导航查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<TXNINSNGRP> GetEntrustmentList(RequestA0551C424 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
