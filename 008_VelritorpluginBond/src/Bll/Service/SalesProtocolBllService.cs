/*
 * Runs distribution agreement queries through CommonService: a paged list from A0541H038 and a
 * single detail from A0541H037.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H026;
using Allemex.Communication.VO.P8.A0541H038;
using Allemex.Communication.VO.P8.A0541H072;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 代销协议
    /// </summary>
   public class SalesProtocolBllService : ISalesProtocolBllService
    {
        public List<DstrAgrmGrpVO> SearchData(RequestA0541H038 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // Starting with an empty list means a null response yields an empty list rather than
            // null. A non-null response returns its DstrAgrmGrp as it is.
            List<DstrAgrmGrpVO> result = new List<DstrAgrmGrpVO>();
            // pageParam goes by ref, so the caller gets back any paging data the call sets.
            ResponseA0541H038 response = CommonService.Request<ResponseA0541H038>(request, "A0541H038", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                result = response.DstrAgrmGrp;
            }

            return result;
        }

        public Allemex.Communication.VO.P8.A0541H037.ResponseA0541H037 SearchDetail(Allemex.Communication.VO.P8.A0541H037.RequestA0541H037 request, ResponseMsgBodyComb pageParam)
        {
           return CommonService.Request<Allemex.Communication.VO.P8.A0541H037.ResponseA0541H037>(request, "A0541H037");
        }
    }
}
