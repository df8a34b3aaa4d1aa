/*
 * Lists large-amount entries page by page as A0551E652 and reads one entry's detail as A0551E653.
 * The short Select overload delegates to the paged one.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E652;
using Allemex.Communication.VO.P8.A0551E653;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class LargeQuotaSelectBllService : ILargeQuotaSelectBllService
    {
        public List<BigAmtGroup> Select(RequestA0551E652 request)
        {
            // This local starts null and is dropped after the call, so callers of this overload
            // get no paging data. The call asks for page 1 with recPerPage 1000.
            ResponseMsgBodyComb pageParam = null;
           return Select(request, 1, 1000, ref pageParam);
        }

        public List<BigAmtGroup> Select(RequestA0551E652 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            var response = CommonService.Request<ResponseA0551E652>(request,
                "A0551E652",
                pageJump,
                recPerPage,
                ref pageParam);
            // A null response yields null, not an empty list.
            if (response != null)
            {
                return response.BigAmtGroup;
            }
            return null;
        }

        /// <summary>
        /// 查询单笔限提明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E653 SelectSingle(RequestA0551E653 request)
        {
            return CommonService.Request<ResponseA0551E653>(request, "A0551E653");
        }
    }
}
