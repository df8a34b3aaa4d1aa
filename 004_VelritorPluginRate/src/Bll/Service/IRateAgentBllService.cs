/*
 * Rate-entrust retrieval. It offers a raw A0551R402 load, two RetriveRateEntursts overloads
 * yielding RateEntrustVO lists with or without paging, and a paged same-business lookup.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K638;
using Allemex.Communication.VO.P8.A0551R402;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateAgentBllService
    {
        ResponseA0551R402 LoadA0551R402(RequestA0551R402 request);

        List<RateEntrustVO> RetriveRateEntursts(RequestA0551R402 request);

        /// <summary>
        /// The paged overload returns its page descriptor through ref pageParam.
        /// </summary>
        List<RateEntrustVO> RetriveRateEntursts(RequestA0551R402 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        ResponseA0541K638 GetSameBusinessInfo(RequestA0541K638 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
    }
}
