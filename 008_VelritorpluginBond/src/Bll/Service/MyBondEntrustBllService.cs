/*
 * Serves the customer's own bond orders through CommonService. It gives a paged or unpaged order
 * list from A0541H026, an order detail from A0541H023, and order resending through A0541H022. The
 * unpaged list delegates to the paged one. Resending fills customer and operator fields from the
 * current environment.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H022;
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H026;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541H038;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 我的委托
    /// </summary>
    public class MyBondEntrustBllService : IMyBondEntrustBllService
    {
        /// <summary>
        /// Fetches page 1 with up to 1000 records and drops the paging data, so orders beyond the
        /// first 1000 are not returned.
        /// </summary>
        public List<BondEntrustVO> RetriveBondEntursts(RequestA0541H026 request)
        {
            // A local variable is needed because the paged overload takes pageParam by ref. Its
            // value is not read afterwards.
            ResponseMsgBodyComb pageParam = null;
            return RetriveBondEntursts(request, 1, 1000, ref pageParam);
        }

        public List<BondEntrustVO> RetriveBondEntursts(RequestA0541H026 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0541H026 response = CommonService.Request<ResponseA0541H026>(request, "A0541H026", pageJump, recPerPage, ref pageParam);
             if (response!=null)
            {
                return response.ZbGroup;
            }

            // A null response gives null, not an empty list, so callers must check for null.
            // SalesProtocolBllService.SearchData returns an empty list in the same case.
            return null;
        }
        /// <summary>
        /// 查询我的委托详情
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdId"></param>
        /// <param name="adlFldHpnInd"></param>
        /// <param name="bondBidInvIssuInfId"></param>
        /// <param name="cstID"></param>
        /// <returns></returns>
        public ResponseA0541H023 RetriveBondEnturstDetail(string cstEntrstOrdrRcrdId, string adlFldHpnInd, string bondBidInvIssuInfId, string cstID)
        {
            var request = new RequestA0541H023
            {
                CstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId,
                AdlFldHpnInd = adlFldHpnInd,
                BondBidInvIssuInfId = bondBidInvIssuInfId,
                CstID = cstID
            };
          return  CommonService.Request<ResponseA0541H023>(request, "A0541H023");
        }
        /// <summary>
        /// 重发申购相关委托单
        /// </summary>
        /// <param name="bondBidInvIssuInfId"></param>
        /// <param name="cstEntrstOrdrRcrdId"></param>
        /// <param name="rcrdMgTpCd"></param>
        /// <param name="cstBidOrdrSrcCd"></param>
        /// <param name="ovrlsttnTrckNo"></param>
        /// <param name="adlFldHpnInd"></param>
        public void ReCallBondEnturst(string bondBidInvIssuInfId, string cstEntrstOrdrRcrdId, string rcrdMgTpCd, string cstBidOrdrSrcCd, string ovrlsttnTrckNo, string adlFldHpnInd)
        {
            // Uses the same service code as TrenderBllService.SubmitOrSaveOrder. Here the record
            // type, source code and tracking number come from the caller, while CstID, CstNm and
            // EMPEIDLANDNM are read from the current company and user.
            var request = new RequestA0541H022()
            {
                BondBidInvIssuInfID = bondBidInvIssuInfId,
                CstEntrstOrdrRcrdID = cstEntrstOrdrRcrdId,
                RcrdMgTpCd = rcrdMgTpCd,
                CstBidOrdrSrcCd = cstBidOrdrSrcCd,
                OvrlsttnTrckNo = ovrlsttnTrckNo,
                AdlFldHpnInd = adlFldHpnInd,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm
            };
            CommonService.Request<ResponseA0541H022>(request, "A0541H022");
        }
    }
}
