/*
 * Forwards forward and swap delivery, advance delivery, price, exhibition and detail requests to
 * CommonService.Request, one transaction code per method, with no state kept between calls. Every
 * method except QueryBondAccount returns the whole response with no null check. QueryBondAccount
 * is paged and returns only the group list, or null when the response is null. Some codes are
 * shared with other classes: A0551E565 with ExhibitionApplyBllService.Querey, and A0551E512 and
 * A0551E222 with ForeignExChangeBllService.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551E214;
using Allemex.Communication.VO.P8.A0551E225;
using Allemex.Communication.VO.P8.A0551E226;
using Allemex.Communication.VO.P8.A0551E314;
using Allemex.Communication.VO.P8.A0551E445;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E322;
using Allemex.Communication.VO.P8.A0551E325;
using Allemex.Communication.VO.P8.A0551E326;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class ForwardSwapDeliveryService: IForwardSwapDeliveryBllService
    {
        /// <summary>
        /// Forward and swap operations come in pairs whose codes differ in one digit. The pairs are
        /// 214 and 314 for delivery, 225 and 325 for advance delivery, 222 and 322 for price, and
        /// 226 and 326 for exhibition.
        /// </summary>
        public ResponseA0551E214 ForwardDelivery(RequestA0551E214 request)
        {
            return CommonService.Request<ResponseA0551E214>(request, "A0551E214");
        }

        public ResponseA0551E225 ForwardAdvanceDelivery(RequestA0551E225 request)
        {
            return CommonService.Request<ResponseA0551E225>(request, "A0551E225");
        }

        public ResponseA0551E314 SwapDelivery(RequestA0551E314 request)
        {
            return CommonService.Request<ResponseA0551E314>(request, "A0551E314");
        }

        public ResponseA0551E325 SwapAdvanceDelivery(RequestA0551E325 request)
        {
            return CommonService.Request<ResponseA0551E325>(request, "A0551E325");
        }

        public ResponseA0551E445 ForwardConfirmDeliveryDt(RequestA0551E445 request)
        {
            return CommonService.Request<ResponseA0551E445>(request, "A0551E445");
        }

        /// <summary>
        /// 保证金账户查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public List<FxTnClTxnAplyMgtVO> QueryBondAccount(RequestA0551E565 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so whatever Request assigns to it reaches the caller.
            // Unlike ExhibitionApplyBllService.Querey, a null response yields null here instead of
            // throwing.
            var response = CommonService.Request<ResponseA0551E565>(request, "A0551E565", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                return response.FxTnClTxnAplyMgtGroup;
            }
            return null;
        }

        public ResponseA0551E512 GetInquiryInfoDetail(RequestA0551E512 request)
        {
            return CommonService.Request<ResponseA0551E512>(request, "A0551E512");
        }

        public ResponseA0551E222 InquiryForwardPrice(RequestA0551E222 request)
        {
            return CommonService.Request<ResponseA0551E222>(request, "A0551E222");
        }

        public ResponseA0551E322 InquirySwapPrice(RequestA0551E322 request)
        {
            return CommonService.Request<ResponseA0551E322>(request, "A0551E322");
        }

        public ResponseA0551E226 ForwardExhibition(RequestA0551E226 request)
        {
            return CommonService.Request<ResponseA0551E226>(request, "A0551E226");
        }

        public ResponseA0551E326 SwapExhibition(RequestA0551E326 request)
        {
            return CommonService.Request<ResponseA0551E326>(request, "A0551E326");
        }
    }
}
