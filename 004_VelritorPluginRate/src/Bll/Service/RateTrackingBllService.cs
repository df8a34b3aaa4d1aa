/*
 * Loads rate tracking entrusts and same-business follow-up information through
 * CommonService.Request under codes A0551R403 and A0541K646. The paged methods pass a page index,
 * a page size and a ref pageParam for paging details, and turn a null response into an empty
 * result.
 */
using Allemex.Communication.VO.P8.A0551R403;
using Velritor.Plugin.Rate.Bll.Service;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541K646;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public class RateTrackingBllService: IRateTrackingBllService
    {
        public ResponseA0551R403 LoadA0551R403(RequestA0551R403 request)
        {
            return CommonService.Request<ResponseA0551R403>(request, "A0551R403");
        }

        /// <summary>
        /// 获得信息的反馈
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public List<RateTrackingEntrustVO> RetriveRateTrackingEntursts(RequestA0551R403 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // Starting with an empty list means a null response yields an empty list instead of
            // null.
            List<RateTrackingEntrustVO> list = new List<RateTrackingEntrustVO>();
            ResponseA0551R403 response = CommonService.Request<ResponseA0551R403>(request, "A0551R403", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                list = response.TrackListVO;
            }
            return list;
        }
        public ResponseA0541K646 GetSameBusinessFollowUpInfo(RequestA0541K646 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0541K646 response = CommonService.Request<ResponseA0541K646>(request, "A0541K646", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                return response;
            }
            else
            {
                // A null response becomes an empty response object, so callers always get an
                // instance.
                return new ResponseA0541K646();
            }

        }
    }
}
