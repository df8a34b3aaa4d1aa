/*
 * Assembly-internal contract for customer-confirmed purchase prices. It reads confirmed price info
 * and confirms or cancels a transaction. A parallel set of peer-customer calls queries, confirms,
 * submits and initiates on the original peer customer.
 */
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Communication.VO.P8.A0551R408;
using Allemex.Communication.VO.P8.A0551R411;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K635;
using Allemex.Communication.VO.P8.A0541K636;
using Allemex.Communication.VO.P8.A0541K637;
using Allemex.Communication.VO.P8.A0541K643;

namespace Velritor.Plugin.Rate.Bll.Service
{
    internal interface ICustomerConfirmedPurchasePriceBllService
    {
        ResponseA0551R408 GetCustomerComfirmedPriceInfo(RequestA0551R408 request);

        /// <summary>
        /// Unlike the other members, confirmation returns a bare int instead of a response message.
        /// </summary>
        int ConfirmTransaction(RequestA0551R411 request);

        void CancelTransaction(RequestA0551R404 request);

        ResponseA0541ET04 GetA0541ET04Info(RequestA0541ET04 request);

        ResponseA0541K636 GetPeerCustomerComfirmedPriceInfo(RequestA0541K636 request);

        ResponseA0541K643 ConfirmTransactionPeerCustomer(RequestA0541K643 request);

        ResponseA0541K637 SubmitPeerCustomer(RequestA0541K637 request);

        ResponseA0541K635 InitiateTransactionOnOriginalPeerCustomer(RequestA0541K635 request);
    }
}
