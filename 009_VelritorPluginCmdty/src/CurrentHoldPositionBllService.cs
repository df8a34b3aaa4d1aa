/*
 * Pages through current holdings via CommonService.Request and returns the CurposGRP list, with
 * paging state returned through the ref parameter.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0551C418;
using Allemex.Communication.Msg;

namespace Velritor.Plugin.Cmdty
{
    public class CurrentHoldPositionBllService: ICurrentHoldPositionBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:查询当前持仓Service
        /// </summary>
        public List<CURPOSGRP> GetCurrentHoldPositionList(RequestA0551C418 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
           // Request may write new paging values into pageParam, which the caller sees after this
           // returns.
           ResponseA0551C418 response = CommonService.Request<ResponseA0551C418>(request, "A0551C418", pageJump, recPerPage, ref pageParam);
           
           // A null response yields null, not an empty list.
           if (response == null)
            {
                return null;
            }
            else
            {
                return response.CurposGRP;
            }
           
        }
        #endregion 描述信息
    }
}
