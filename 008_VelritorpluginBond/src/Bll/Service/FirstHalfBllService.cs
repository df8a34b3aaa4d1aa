/*
 * Implements the pre-listing bond disclosure queries as thin wrappers over CommonService. Each
 * method builds a request object for one service code, sends it, and returns the typed response
 * unchanged. There is no shared state. The only outside input is the current company and user,
 * which InsertA0541H074 and SelectA0541H003 read from Environments.Instance, so that environment
 * must be set first. SelectA0541H090 is the only paged call and passes its paging arguments
 * straight through. DownloadReport hands a target file to CommonService.Download instead of
 * returning data.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H004;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Communication.VO.P8.A0541H070;
using Allemex.Communication.VO.P8.A0541H071;
using Allemex.Communication.VO.P8.A0541H072;
using Allemex.Communication.VO.P8.A0541H073;
using Allemex.Communication.VO.P8.A0541H074;
using Allemex.Communication.VO.P8.A0541H090;
using Allemex.Core.Logger;
using System;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 债券上市前公示
    /// </summary>
    public class FirstHalfBllService : IFirstHalfBllService
    {
        /// <summary>
        /// 预览债券详情
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ResponseA0541H004 SelectA0541H004(string code)
        {
            // Only BondCd is set, so the lookup goes by bond code. SelectA0541H004ByShortNm sends
            // the same service code with the short name instead.
            var request = new RequestA0541H004 { BondCd = code };
            return CommonService.Request<ResponseA0541H004>(request, "A0541H004");
        }
        /// <summary>
        /// 预览债券详情
        /// </summary>
        /// <param name="shortNm"></param>
        /// <returns></returns>
        public ResponseA0541H004 SelectA0541H004ByShortNm(string shortNm)
        {
            // Only BondShrtNm is set and BondCd is left unset here, so the two methods differ only
            // in which key the request carries.
            var request = new RequestA0541H004 { BondShrtNm = shortNm };
            return CommonService.Request<ResponseA0541H004>(request, "A0541H004");
        }

        /// <summary>
        /// 客户参与申购情况
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdId"></param>
        /// <param name="adlFldHpnInd"></param>
        /// <param name="bondBidInvIssuInfId"></param>
        /// <param name="cstID"></param>
        /// <returns></returns>
        public ResponseA0541H023 SelectA0541H023(string cstEntrstOrdrRcrdId, string adlFldHpnInd, string bondBidInvIssuInfId, string cstID)
        {
            // This matches the request that MyBondEntrustBllService.RetriveBondEnturstDetail
            // sends. All four identifiers come from the caller and none is read from the
            // environment.
            var request = new RequestA0541H023()
            {
                CstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId,
                AdlFldHpnInd = adlFldHpnInd,
                BondBidInvIssuInfId = bondBidInvIssuInfId,
                CstID = cstID
            };
            return CommonService.Request<ResponseA0541H023>(request, "A0541H023");
        }

        /// <summary>
        /// 债券上市前公示 全量上传 数据下载
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        /// <returns></returns>
        public ResponseA0541H035 SelectA0541H035(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID)
        {
            // The constructor takes the issue ID first and the order record ID second, matching
            // this method's parameter order.
            RequestA0541H035 request = new RequestA0541H035(bondBidInvIssuInfID, cstEntrstOrdrRcrdID);
            return CommonService.Request<ResponseA0541H035>(request, "A0541H035");
        }

        /// <summary>
        /// 上传债券签单文件查询
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        /// <returns></returns>
        public ResponseA0541H050 SelectA0541H050(string cstEntrstOrdrRcrdID)
        {
            // Keyed only by the customer order record ID; no issue or customer identifier is sent.
            RequestA0541H050 request = new RequestA0541H050(cstEntrstOrdrRcrdID);
            return CommonService.Request<ResponseA0541H050>(request, "A0541H050");
        }
        /// <summary>
        /// 合格以上投资者非公开发行债券代销结果查询
        /// </summary>
        /// <param name="RlTmInd"></param>
        /// <param name="BondBidInvIssuInfID"></param>
        /// <param name="lvl1HlfDstrOfrRcrdID"></param>
        /// <returns></returns>
        public ResponseA0541H070 SelectA0541H070(string RlTmInd, string BondBidInvIssuInfID, string lvl1HlfDstrOfrRcrdID)
        {
            // The three caller arguments map one-to-one onto the request. RlTmInd is passed
            // through exactly as given.
            RequestA0541H070 request = new RequestA0541H070 { RlTmInd = RlTmInd, BondBidInvIssuInfID = BondBidInvIssuInfID, Lvl1HlfDstrOfrRcrdID = lvl1HlfDstrOfrRcrdID };
            return CommonService.Request<ResponseA0541H070>(request, "A0541H070");
        }
        /// <summary>
        /// 合格以上投资者非公开发行债券一手市场代销情况查询  更新客户代销明细情况
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H071 InsertA0541H071(RequestA0541H071 request)
        {
            // The caller builds the whole request. Unlike InsertA0541H074, nothing from the
            // environment is added here.
            return CommonService.Request<ResponseA0541H071>(request, "A0541H071");
        }
        /// <summary>
        /// 查询受托方清算路径信息
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <param name="cstId"></param>
        /// <param name="cstNm"></param>
        /// <returns></returns>
        public ResponseA0541H072 SelectA0541H072(string bondBidInvIssuInfID,string cstId,string cstNm)
        {
            // Customer ID and name come from the caller rather than the current company, so this
            // can query a customer other than the logged-in one.
            RequestA0541H072 request = new RequestA0541H072
            {
                CstID = cstId,
                CstNm= cstNm,
                BondBidInvIssuInfID = bondBidInvIssuInfID
            };
            return CommonService.Request<ResponseA0541H072>(request, "A0541H072");
        }
        /// <summary>
        /// 查询委托方客户账户开立情况
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <param name="cstId"></param>
        /// <param name="cstNm"></param>
        /// <returns></returns>
        public ResponseA0541H073 SelectA0541H073(string bondBidInvIssuInfID,string cstId,string  cstNm)
        {
            // Built like SelectA0541H072 but sent to A0541H073; the same three caller values fill
            // the request.
            RequestA0541H073 request = new RequestA0541H073
            {
                BondBidInvIssuInfID = bondBidInvIssuInfID,
                CstID = cstId,
                CstNm = cstNm
            };
            return CommonService.Request<ResponseA0541H073>(request, "A0541H073");
        }
        /// <summary>
        /// 债券非公开发行全部完成代销清算通知
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        /// <param name="cstEntrstDstrDlRcrdID"></param>
        /// <param name="lvl1HlfDstrOfrRcrdID"></param>
        public void InsertA0541H074(string cstEntrstOrdrRcrdID,string cstEntrstDstrDlRcrdID,string lvl1HlfDstrOfrRcrdID)
        {
            // The parameter lvl1HlfDstrOfrRcrdID goes into the field Lvl1HlfDstrOrdrRcrdID. The
            // customer and operator fields are read from Environments.Instance, so CurCompany and
            // CurUser must be set before this runs, or a NullReferenceException follows.
            RequestA0541H074 request = new RequestA0541H074
            {
                CstEntrstOrdrRcrdID = cstEntrstOrdrRcrdID,
                CstEntrstDstrDlRcrdID = cstEntrstDstrDlRcrdID,
                Lvl1HlfDstrOrdrRcrdID = lvl1HlfDstrOfrRcrdID,
                //直接取客户信息 ，不必传入
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
            };
            // The response is discarded, so callers get no result. Whatever CommonService.Request
            // does on failure is what they see.
            CommonService.Request<ResponseA0541H074>(request, "A0541H074");
        }
        /// <summary>
        /// 查询非公开发行债券承销合同签署情况
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ResponseA0541H090 SelectA0541H090(RequestA0541H090 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so any paging data that CommonService.Request writes
            // back reaches the caller. pageJump and recPerPage are forwarded unchanged.
            return CommonService.Request<ResponseA0541H090>(request, "A0541H090", pageJump, recPerPage, ref pageParam);
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="f9FileIndexNo"></param>
        /// <param name="file"></param>
        public void DownloadReport(string f9FileIndexNo, string file)
        {
            // Download failures are logged and rethrown, so the caller can tell whether the file
            // was written.
            try
            {
                // The file index number becomes P9BusId of a P1030C009 request, and file is handed
                // to CommonService.Download along with it.
                RequestP1030C009 request = new RequestP1030C009 { P9BusId = f9FileIndexNo };
                CommonService.Download(request, "P1030C009", file);
            }
            catch (Exception ex)
            {
                // The log tag reads ResearchReportBllService DownloadReport, so search the logs by
                // that text rather than by this class name.
                LogHelper.Error("ResearchReportBllService DownloadReport", ex);
                throw ex;
            }
        }
        /// <summary>
        /// 发行期查询
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <returns></returns>
        public ResponseA0541H003 SelectA0541H003(string bondBidInvIssuInfID)
        {
            // Uses the same service code as TrenderBllService.GetBoodTrender, but only the issue
            // ID comes from the caller; market code and bid date are not set. Customer and
            // operator fields come from the current environment.
            var request = new RequestA0541H003()
            {
                BondBidInvIssuInfID = bondBidInvIssuInfID,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm

            };
            return CommonService.Request<ResponseA0541H003>(request, "A0541H003");
        }
    }
}
