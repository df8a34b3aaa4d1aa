/*
 * Sends the authenticity trade-quota requests: listing, applying, deleting and fetching a single
 * entry. The two read methods take the transaction code from the request's TrnsTransactionCode,
 * while apply and delete send fixed codes. No method catches exceptions.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E662;
using Allemex.Communication.VO.P8.A0551E668;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 真实性交易配额申请及查询
    /// </summary>
    public class AuthenticityQuotaBllService : IAuthenticityQuotaBllService
    {
        /// <summary>
        /// 获取真实性交易配额列表
        /// </summary>
        /// <returns></returns>
        public List<FxtnAthLmtMgt> RetriveAuthenticityQupta(RequestA0551E568 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageJump selects the page and recPerPage its size. pageParam is passed by ref, so
            // whatever the request writes to it reaches the caller. A null response yields null
            // rather than an empty list.
            ResponseA0551E568 response = CommonService.Request<ResponseA0551E568>(request, request.TrnsTransactionCode, pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                return response.FxtnAthLmtMgtGroup;
            }
            return null;
        }

        /// <summary>
        /// 申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E564 AuthenticityApply(RequestA0551E564 request)
        {
            return CommonService.Request<ResponseA0551E564>(request, "A0551E564");
        }

        /// <summary>
        /// 删除申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E668 DeleteApply(RequestA0551E668 request)
        {
            return CommonService.Request<ResponseA0551E668>(request, "A0551E668");
        }


        /// <summary>
        /// 获取真实性交易配额信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FxtnAthLmtMgt GetApplyInfo(RequestA0551E568 request)
        {
            ResponseMsgBodyComb pageParam = new ResponseMsgBodyComb();
            // Asks for page 1 with one record per page, then returns the first record of that
            // page, or null when the returned group is empty.
            return CommonService.Request<ResponseA0551E568>(request, request.TrnsTransactionCode, 1, 1, ref pageParam).FxtnAthLmtMgtGroup.FirstOrDefault();
        }
    }
}
