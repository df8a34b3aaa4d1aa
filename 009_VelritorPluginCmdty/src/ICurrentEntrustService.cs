using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C416;
using Allemex.Communication.VO.P8.A0551C524;
using Allemex.Communication.VO.P8.A0551C525;
using Allemex.Communication.VO.P8.A0551C574;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ICurrentEntrustService
    {
        /// <summary>
        /// 当日挂单查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<TODYPDORDGRP> GetCurrentEntrustList(RequestA0551C416 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="request"></param>
        void WithDrawOrder(RequestA0551C524 request);

        /// <summary>
        /// 取消挂起
        /// </summary>
        /// <param name="request"></param>
        void CancelHangOrder(RequestA0551C524 request);

        /// <summary>
        /// 激活挂起订单
        /// </summary>
        /// <param name="request"></param>
        void ActiveHangedOrder(RequestA0551C525 request);

        /// <summary>
        /// 更新当日挂单备注
        /// </summary>
        /// <param name="request"></param>
        void UpdateCurrentEntrustRmk(RequestA0551C574 request);
    }
}
