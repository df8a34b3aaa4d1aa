/*
 * Requests rate entrust lists and same-business information through CommonService.Request using
 * the A0551R402 and A0541K638 transaction codes. The paged overloads pass a page index and page
 * size and receive paging details through pageParam.
 */
using Allemex.Communication.VO.P8.A0541K638;
using Allemex.Communication.VO.P8.A0551R402;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using System.Collections.Generic;
using Allemex.Common;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public class RateAgentBllService:IRateAgentBllService
    {
        public ResponseA0551R402 LoadA0551R402(RequestA0551R402 request)
        {
            return CommonService.Request<ResponseA0551R402>(request, "A0551R402");
        }

        public List<RateEntrustVO> RetriveRateEntursts(RequestA0551R402 request)
        {
            ResponseMsgBodyComb pageParam = null;
            // The unpaged overload asks for page 1 with up to 1000 records and discards the
            // returned paging details.
            return RetriveRateEntursts(request, 1, 1000, ref pageParam);
        }

        public ResponseA0541K638 GetSameBusinessInfo(RequestA0541K638 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0541K638 response = CommonService.Request<ResponseA0541K638>(request, "A0541K638", pageJump, recPerPage, ref pageParam);
            // A null response becomes an empty response object, so callers always get an instance.
            if (response != null)
            {
                return response;
            }
            else
            {
                return new ResponseA0541K638();
            }

        }

        public List<RateEntrustVO> RetriveRateEntursts(RequestA0551R402 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {

            ResponseA0551R402 response = CommonService.Request<ResponseA0551R402>(request , "A0551R402", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                // Null is returned both when the response is null and when the list is not a
                // List<RateEntrustVO>, so callers must check for it.
                return response.ItmEnqrListVO as List<RateEntrustVO>;
            }
            else
            {
                return null;
            }
        }
    }
}
