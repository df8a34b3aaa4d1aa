/*
 * Wraps the price-confirmation transactions: each method sends its request to CommonService under
 * a fixed transaction code and returns the reply. GetCustomerComfirmedPriceInfo replaces a null
 * reply with an empty object. ConfirmTransaction reduces the reply to an integer, and
 * CancelTransaction drops the reply. The peer-side methods return their replies unchanged, null
 * included. The class keeps no state between calls.
 */
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551R408;
using Allemex.Communication.VO.P8.A0551R411;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K636;
using Allemex.Communication.VO.P8.A0541K635;
using Allemex.Communication.VO.P8.A0541K637;
using Allemex.Communication.VO.P8.A0541K643;
using System;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 客户确认交易价格
    /// </summary>
    public class CustomerConfirmedPurchasePriceBllService : ICustomerConfirmedPurchasePriceBllService
    {
        /// <summary>
        /// 获取客户确认交易价格信息
        /// </summary>
        public ResponseA0551R408 GetCustomerComfirmedPriceInfo(RequestA0551R408 request)
        {
            ResponseA0551R408 response = CommonService.Request<ResponseA0551R408>(request, "A0551R408");

            if (response != null)
            {
                return response;
            }
            else
            {
                return new ResponseA0551R408();
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="request">参数</param>
        public int ConfirmTransaction(RequestA0551R411 request)
        {
            // SndMsgRpInd is read as text and converted: "1" gives 1, while a null reply, a null
            // field or a blank field all give 0.
            var row =CommonService.Request<ResponseA0551R411>(request, "A0551R411");
			if (row != null && !string.IsNullOrWhiteSpace(row.SndMsgRpInd))
			{
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the int range; neither is caught here.
                return Convert.ToInt32(row.SndMsgRpInd);
			}
            return 0;
        }

        /// <summary>
        /// 撤消
        /// </summary>
        public void CancelTransaction(RequestA0551R404 request)
        {
            // The reply is discarded, so the method hands the caller nothing to inspect.
            CommonService.Request<ResponseA0551R404>(request, "A0551R404");
		}
        
		/// <summary>
		/// 获取合并标的物信息
		/// </summary>
		 public ResponseA0541ET04 GetA0541ET04Info(RequestA0541ET04 request)
		{
			// Unlike GetCustomerComfirmedPriceInfo, there is no empty-object substitution here.
			ResponseA0541ET04 response = CommonService.Request<ResponseA0541ET04>(request, "A0541ET04");

			return response;
		}

        /// <summary>
        /// Passes the request through under code A0541K636; the reply, null included, goes back
        /// unchanged.
        /// </summary>
        public ResponseA0541K636 GetPeerCustomerComfirmedPriceInfo(RequestA0541K636 request)
        {
            ResponseA0541K636 response = CommonService.Request<ResponseA0541K636>(request, "A0541K636");
            return response;
        }

        /// <summary>
        /// 对手确认交易
        /// </summary>
        public ResponseA0541K643 ConfirmTransactionPeerCustomer(RequestA0541K643 request)
        {
            ResponseA0541K643 response = CommonService.Request<ResponseA0541K643>(request, "A0541K643");
            return response;
        }

        /// <summary>
        /// 对手发起交易（请求平仓交易）
        /// </summary>
        public ResponseA0541K637 SubmitPeerCustomer(RequestA0541K637 request)
        {
            ResponseA0541K637 response = CommonService.Request<ResponseA0541K637>(request, "A0541K637");
            return response;
        }

        /// <summary>
        /// 平盘对手发起交易
        /// </summary>
        public ResponseA0541K635 InitiateTransactionOnOriginalPeerCustomer(RequestA0541K635 request)
        {
            ResponseA0541K635 response = CommonService.Request<ResponseA0541K635>(request, "A0541K635");
            return response;
        }
    }
}
