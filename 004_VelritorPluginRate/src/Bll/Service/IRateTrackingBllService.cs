/*
 * Rate-tracking entrust retrieval. It offers a raw A0551R403 load, a paged conversion into
 * RateTrackingEntrustVO lists, and a paged same-business follow-up lookup. The paged calls return
 * their page descriptor through ref pageParam.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K646;
using Allemex.Communication.VO.P8.A0551R403;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateTrackingBllService
    {
        ResponseA0551R403 LoadA0551R403(RequestA0551R403 request);

        List<RateTrackingEntrustVO> RetriveRateTrackingEntursts(RequestA0551R403 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        ResponseA0541K646 GetSameBusinessFollowUpInfo(RequestA0541K646 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
    }
}
