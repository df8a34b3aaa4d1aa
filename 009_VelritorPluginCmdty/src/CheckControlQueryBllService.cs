/*
 * Sends a paged review-record query through CommonService.Request and returns just the ApvlGRP
 * list, typed as VogrpsIn items, with paging state flowing back through the ref parameter.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0551C401;

namespace Velritor.Plugin.Cmdty
{
    public class CheckControlQueryBllService : ICheckControlQueryBllService
    {
        #region 描述信息
        /// <summary>
        /// 描述信息:查询复审记录
        /// </summary>
        /// <param name="request">请求对象</param>
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">每页显示记录数</param>
        /// <param name="pageParam">分页参数</param>
        /// <returns>复审记录列表</returns>
        public List<VogrpsIn> GetCheckControlQueryList(RequestA0551C401 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // OrderTransactionBllService.ApplyOrderTradeVolume sends the same code string without
            // paging and returns the whole response instead of one list.
            ResponseA0551C401 response = CommonService.Request<ResponseA0551C401>(request, "A0551C401", pageJump, recPerPage, ref pageParam);
           
            // A null response means a null return, not an empty list.
            if (response == null)
            {
                return null;
            }
            else
            {
                return response.ApvlGRP;
            }         
        }
        #endregion 描述信息
    }
}
