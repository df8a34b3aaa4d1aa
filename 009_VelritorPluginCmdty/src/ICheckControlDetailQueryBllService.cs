/*
 * Declares one list query. For a RequestA0551C207 it returns ApvlGRP rows, taking pageJump and
 * recPerPage as ints. It also takes a ResponseMsgBodyComb by ref, so the implementation can update
 * or replace the caller's copy.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C207;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ICheckControlDetailQueryBllService
    {
        /// <summary>
        /// 查询风控明细
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<ApvlGRP> GetCheckControlDetailQueryList(RequestA0551C207 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
