/*
 * Wraps entrust-order calls to CommonService.Request. One paged query returns today's
 * pending-order list. Four action methods send withdraw, cancel, activate or remark-update
 * requests. The action methods type the reply as a generic ResponseMsgBodyEntity and discard it,
 * so they return nothing to the caller.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C416;
using Allemex.Communication.VO.P8.A0551C418;
using Allemex.Communication.VO.P8.A0551C420;
using Allemex.Communication.VO.P8.A0551C422;
using Allemex.Communication.VO.P8.A0551C424;
using Allemex.Communication.VO.P8.A0551C524;
using Allemex.Communication.VO.P8.A0551C525;
using Allemex.Communication.VO.P8.A0551C574;


namespace Velritor.Plugin.Cmdty
{
    public class CurrentEntrustBllService : ICurrentEntrustService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:委托当日委托单查询
        /// </summary>
        /// <param name="request">领域对象</param>     
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">条数</param>
        /// <returns>当日当前委托对象</returns>
        /// 
        public List<TODYPDORDGRP> GetCurrentEntrustList(RequestA0551C416 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is ref, so paging state written by Request reaches the caller's variable.
            ResponseA0551C416 response = CommonService.Request<ResponseA0551C416>(request, "A0551C416", pageJump, recPerPage, ref pageParam);

            // A null response gives null, not an empty list.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.TodypdordGRP;
            }
        }
        #endregion 描述信息

        #region 描述信息
        /// <summary>
        /// 描述信息:单交易即时单条办理撤单
        /// </summary>
        /// <param name="request">请求参数</param>
        public void WithDrawOrder(RequestA0551C524 request)
        {
            // The reply is discarded. This method and CancelHangOrder send the same request type
            // with the same code string, so they behave identically at this level.
            CommonService.Request<ResponseMsgBodyEntity>(request, "A0551C524");       
        }
        #endregion 描述信息

        #region 描述信息
        /// <summary>
        /// 描述信息:单交易即时单条办理撤单
        /// </summary>
        /// <param name="request">请求参数</param>
        public void CancelHangOrder(RequestA0551C524 request)
        {
            CommonService.Request<ResponseMsgBodyEntity>(request, "A0551C524");
        }
        #endregion 描述信息

        #region 描述信息
        /// <summary>
        /// 描述信息:委托指令书为挂单状态的挂单，激活为正常运行的指令
        /// </summary>
        /// <param name="request">请求对象</param>  
        public void ActiveHangedOrder(RequestA0551C525 request)
        {
            // Takes a RequestA0551C525 and sends its matching code string; only the request type
            // and code differ from the cancel methods.
            CommonService.Request<ResponseMsgBodyEntity>(request, "A0551C525");     
        }
        #endregion 描述信息

        #region 描述信息
        /// <summary>
        /// 描述信息:修改Comment备注字段
        /// </summary>
        /// <param name="request">请求对象</param>   
        public void UpdateCurrentEntrustRmk(RequestA0551C574 request)
        {
            // Sends the remark update under its own code string and ignores the reply.
            CommonService.Request<ResponseMsgBodyEntity>(request, "A0551C574");       
        }
        #endregion 描述信息

    }
}
