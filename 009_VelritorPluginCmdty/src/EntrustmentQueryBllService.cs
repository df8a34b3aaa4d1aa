/*
 * Pages through entrustment request records via CommonService.Request and returns the TxninsnGRP
 * list, with paging state returned through the ref parameter.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0551C424;

namespace Velritor.Plugin.Cmdty
{
    public class EntrustmentQueryBllService : IEntrustmentQueryBllService
    {
        #region 描述信息
        /// <summary>
        ///描述信息:查询委托请求记录表数据Service
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<TXNINSNGRP> GetEntrustmentList(RequestA0551C424 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageJump and recPerPage go to Request as page number and page size; pageParam is
            // ref, so updated paging values reach the caller.
            ResponseA0551C424 response = CommonService.Request<ResponseA0551C424>(request, "A0551C424", pageJump, recPerPage, ref pageParam);

            // A null response is returned as null.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.TxninsnGRP;
            }             
        }
        #endregion 描述信息
    }
}
