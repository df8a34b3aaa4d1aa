/*
 * Queries orders through CommonService.Request: a paged list as A0551E662, one order's detail as
 * A0551E663 and a recall request as A0551E661. The list and detail methods turn a null response
 * into null. The recall call returns whatever Request gives.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E661;
using Allemex.Communication.VO.P8.A0551E662;
using Allemex.Communication.VO.P8.A0551E663;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class OrderInfoQueryBllService : IOrderInfoQueryBllService
    {
        public List<OdrListVO> GetOrderInfoList(RequestA0551E662 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so whatever Request assigns to it reaches the caller.
            // Only OdrList is returned.
            var response = CommonService.Request<ResponseA0551E662>(request, "A0551E662", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                return response.OdrList;
            }
            return null;
        }
        /// <summary>
        /// 进入订单详情界面
        /// </summary>
        /// <param name="id">订单详情ID</param>
        public ResponseA0551E663 GetOrderDetail(string id)
        {
            // The order id is the only field set, in FXEtrsTxArID.
            var request = new RequestA0551E663()
            {
                FXEtrsTxArID = id
            };
            var response = CommonService.Request<ResponseA0551E663>(request, "A0551E663");
            if (response != null)
            {
                return response;
            }
            return null;
        }

        public ResponseA0551E661 AddRecallOrderInfo(RequestA0551E661 request)
        {
            return CommonService.Request<ResponseA0551E661>(request, "A0551E661");
        }
    }
}
