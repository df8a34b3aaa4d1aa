/*
 * Pages through historical deals via CommonService.Request and returns the SevndydealGRP list,
 * handing paging state back through the ref parameter.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C422;
using Allemex.Communication.VO.P8.A0551C508;

namespace Velritor.Plugin.Cmdty
{
    public class ExpireTradeBllService : IExpireTradeBllService
    {
        #region
        /// <summary>
        /// 描述信息:历史交易情况Service
        /// </summary>
        public List<SEVNDYDEALGRP> GetExpireTradeList(RequestA0551C422 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // Request may update pageParam, and the caller reads it after this returns.
            ResponseA0551C422 response = CommonService.Request<ResponseA0551C422>(request, "A0551C422", pageJump, recPerPage, ref pageParam);

            // A null response becomes a null result rather than an empty list.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.SevndydealGRP;
            }            
        }
        #endregion
    }
}
