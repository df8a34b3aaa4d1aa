/*
 * Declares one list query mapping a RequestA0551C422 to SEVNDYDEALGRP rows. The ints pageJump and
 * recPerPage go in with it, and pageParam is a ref argument, so the implementation may reassign or
 * modify the caller's ResponseMsgBodyComb.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C422;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface  IExpireTradeBllService
    {
        /// <summary>
        /// 查询过期买卖接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<SEVNDYDEALGRP> GetExpireTradeList(RequestA0551C422 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
