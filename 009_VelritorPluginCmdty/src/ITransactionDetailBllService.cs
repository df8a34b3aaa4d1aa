using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C426;
using Allemex.Communication.VO.P8.A0551C502;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ITransactionDetailBllService
    {
        /// <summary>
        /// 查询成交明细
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<TNARGRP> GetTransactionDetailList(RequestA0551C426 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 申请滚仓
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        bool RequestCarryOver(RequestA0551C502 request);
    }
}
