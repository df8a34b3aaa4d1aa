/*
 * Interbank hedging queries. They cover a paged same-business search, bond code listing, bond
 * detail lookup, bond add-or-delete, and enterprise lending lookups by customer id and contract
 * id. Each paged call takes a page number and page size and returns its page descriptor through
 * ref pageParam.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0212D009;
using Allemex.Communication.VO.P8.A0212D067;
using Allemex.Communication.VO.P8.A0541C159;
using Allemex.Communication.VO.P8.A0541K640;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Communication.VO.P8.A0541K642;
using Allemex.MQ;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateHedgingQueryInterbankBllService
    {
        ResponseA0541K640 SeachSameBusHedgingInterbankInfo(RequestA0541K640 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        ResponseA0541C159 GetBondCodeItemsInfo(string bondCd, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// Details are keyed by bondCd, mktCd and fnMkImtECD together.
        /// </summary>
        ResponseA0541K642 GetBondCodeDetailsInfo(string bondCd, string mktCd, string fnMkImtECD);

        ResponseA0541K641 AddOrDeleteBondInfo(RequestA0541K641 request);

        /******************************************新增企业拆借承做信息*************************************/
        ResponseA0212D009 SeachEnterPriseHedgingInterbankInfo(string cstID, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        ResponseA0212D067 GetLoanDetailsInfo(string ctrId);
    }
}
