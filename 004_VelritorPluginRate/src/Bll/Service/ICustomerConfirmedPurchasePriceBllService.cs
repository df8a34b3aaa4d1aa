/*
 * Declares the eight price-confirmation operations implemented by
 * CustomerConfirmedPurchasePriceBllService. Six of them return the reply type that matches their
 * request. ConfirmTransaction returns an int taken from its reply, and CancelTransaction returns
 * nothing.
 */
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Communication.VO.P8.A0551R408;
using Allemex.Communication.VO.P8.A0551R411;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K635;
using Allemex.Communication.VO.P8.A0541K636;
using Allemex.Communication.VO.P8.A0541K643;
using Allemex.Communication.VO.P8.A0541K637;
namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 客户确认交易价格
    /// </summary>
    public interface ICustomerConfirmedPurchasePriceBllService
    {
        /// <summary>
        /// 获取客户确认交易价格信息
        /// </summary>
        ResponseA0551R408 GetCustomerComfirmedPriceInfo(RequestA0551R408 request);

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="request">参数</param>
        int ConfirmTransaction(RequestA0551R411 request);

        /// <summary>
        /// 撤消
        /// </summary>
        void CancelTransaction(RequestA0551R404 request);

        /// <summary>
        /// 获取合并标的物信息
        /// </summary>
        ResponseA0541ET04 GetA0541ET04Info(RequestA0541ET04 request);

        /// <summary>
        /// The shown implementation returns the A0541K636 reply unchanged, with no empty-object
        /// substitution when it is null, so callers should check for null.
        /// </summary>
        ResponseA0541K636 GetPeerCustomerComfirmedPriceInfo(RequestA0541K636 request);

        /// <summary>
        /// 对手确认交易
        /// </summary>
        ResponseA0541K643 ConfirmTransactionPeerCustomer(RequestA0541K643 request);

        /// <summary>
        /// 对手发起交易（请求平仓交易）
        /// </summary>
        ResponseA0541K637 SubmitPeerCustomer(RequestA0541K637 request);

        /// <summary>
        /// 平盘对手发起交易
        /// </summary>
        ResponseA0541K635 InitiateTransactionOnOriginalPeerCustomer(RequestA0541K635 request);
    }
}
