/*
 * Declares one query that turns a RequestA0551C418 into a list of CURPOSGRP rows. It takes the
 * ints pageJump and recPerPage and a ref ResponseMsgBodyComb that the implementation may update
 * for the caller.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C418;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ICurrentHoldPositionBllService
    {
        /// <summary>
        /// 查询当前持仓
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<CURPOSGRP> GetCurrentHoldPositionList(RequestA0551C418 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
