/*
 * Sends trader-authority and process-authority requests to the back end and returns lists or whole
 * replies. Each method fills a request object from its arguments and calls CommonService.Request
 * with the matching service code. It returns part of the reply, or null when the reply is null.
 * The two list reads, RetriveTraderAuths and RetriveProcess, each have a short overload and a full
 * overload. The short one asks for page 1 with a fixed page size and a local paging object. The
 * full one passes the page number, page size and a ref ResponseMsgBodyComb through to
 * CommonService. No state is kept between calls.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Helper;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C012;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0541ET12;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Manage.Bll.Services {
    public class AuthManageBllService : IAuthManageBllService {

        /// <summary>
        /// Looks up limits by customer id only. The explicit null check gives the same result as
        /// the response?.LimitGrp form used elsewhere in this class.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET18.ProductLimitVO> RetiveProductLimit(string cstId) {
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET18.ResponseA0541ET18>(
                new Allemex.Communication.VO.P8.A0541ET18.RequestA0541ET18() { CstId = cstId },
                "A0541ET18");

            if (response != null) {
                return response.LimitGrp;
            }

            return null;
        }

        /// <summary>
        /// Asks for page 1 with up to 1000 rows. pageParam starts as null, and anything
        /// CommonService writes into it is not passed back, so callers that need later pages must
        /// use the full overload.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET17.TraderGrpVO> RetriveTraderAuths(string cstId, string userId, string userName, ObservableCollection<object> pdIds, string loginUserId) {
            ResponseMsgBodyComb pageParam = null;
            return this.RetriveTraderAuths(cstId, userId, userName, pdIds, loginUserId, 1, 1000, ref pageParam);
        }

        /// <summary>
        /// pageParam is passed by ref straight through to CommonService.Request, so a caller keeps
        /// paging state across calls by reusing the same variable.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET17.TraderGrpVO> RetriveTraderAuths(string cstId, string userId, string userName, ObservableCollection<object> pdIds, string loginUserId, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam) {
            var request = new Allemex.Communication.VO.P8.A0541ET17.RequestA0541ET17() { CstId = cstId, EmpeIdLandNm = userId, EntpOprNm = userName };
            // The product filter is added only when items are given; for a null or empty
            // collection PdGrp stays unset. Items that are not ProductInfo are skipped, so a
            // collection holding only other types yields an empty PdGrp, not an unset one.
            if (pdIds != null && pdIds.Count > 0) {
                List<PdIdGrpVO> pdIdGrp = new List<PdIdGrpVO>();
                foreach (var pdInfo in pdIds) {
                    if (pdInfo is Allemex.Common.Cache.Model.ProductInfo) {
                        pdIdGrp.Add(new PdIdGrpVO() { PdId = (pdInfo as Allemex.Common.Cache.Model.ProductInfo).PdId });
                    }
                }

                request.PdGrp = pdIdGrp;
            }
            // The login user always goes in LandNmGrp as a one-item list. This is kept separate
            // from the user being searched, which goes in EmpeIdLandNm.
            request.LandNmGrp = new List<Allemex.Communication.VO.P8.A0541ET17.LoginUserVO>() { 
                new Allemex.Communication.VO.P8.A0541ET17.LoginUserVO(){ EmpeIdLandNm = loginUserId}
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET17.ResponseA0541ET17>(
                request, "A0541ET17", pageJump, recPerPage, ref pageParam);

            if (response != null) {
                return response.TraderGrp;
            }

            return null;
        }

        /// <summary>
        /// Returns the whole ET16 reply for one authority id, not a single list from it.
        /// </summary>
        public Allemex.Communication.VO.P8.A0541ET16.ResponseA0541ET16 RetriveTraderAuthDetail(string stmAhnId) {
            var request = new Allemex.Communication.VO.P8.A0541ET16.RequestA0541ET16() {
                StmAhnId = stmAhnId
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET16.ResponseA0541ET16>(
                request, "A0541ET16");

            return response;
        }

        /// <summary>
        /// Returns the whole ET84 reply, keyed by customer, user and product.
        /// </summary>
        public Allemex.Communication.VO.P8.A0541ET84.ResponseA0541ET84 RetriveTraderProcessDetail(string cstId, string userId, string pdId) {
            var request = new Allemex.Communication.VO.P8.A0541ET84.RequestA0541ET84() {
                CstId = cstId,
                EmpeIdLandNm = userId,
                PdId = pdId
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET84.ResponseA0541ET84>(
                request, "A0541ET84");

            return response;
        }

        /// <summary>
        /// The LandNmGrp entry is taken from Environments.Instance.CurUser, not from an argument.
        /// CurUser must therefore be set before this call.
        /// </summary>
        public void AddTraderAuth(string cstId, string userId, string pdId, List<Allemex.Communication.VO.P8.A0541ET17.ProcessLimitVO> processLimitList, List<Allemex.Communication.VO.P8.A0541ET14.CmdtyARGrpVO> cmdtyARList) {
            var request = new Allemex.Communication.VO.P8.A0541ET14.RequestA0541ET14() { CstId = cstId, EmpeIdLandNm = userId, PdId = pdId, LimitGrp = processLimitList, CmdtyArGrp = cmdtyARList };
            Allemex.Communication.VO.P8.LandNmVo landNmVo = new Allemex.Communication.VO.P8.LandNmVo() {
                EMPEIDLANDNM = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm
            };
            request.LANDNMGRP = new List<Allemex.Communication.VO.P8.LandNmVo>() { landNmVo };
            CommonService.Request<Allemex.Communication.VO.P8.A0541ET14.ResponseA0541ET14>(
                request, "A0541ET14");
        }

        /// <summary>
        /// Unlike AddTraderAuth, the update identifies the record by stmAhnId and sets no
        /// LandNmGrp.
        /// </summary>
        public void ModificationTraderAuth(string stmAhnId, string cstId, string userId, string pdId, List<Allemex.Communication.VO.P8.A0541ET17.ProcessLimitVO> processLimitList, List<Allemex.Communication.VO.P8.A0541ET14.CmdtyARGrpVO> cmdtyARList) {
            var request = new Allemex.Communication.VO.P8.A0541ET15.RequestA0541ET15() {
                StmAhnId = stmAhnId,
                CstId = cstId,
                EmpeIdLandNm = userId,
                PdId = pdId,
                LimitGrp = processLimitList,
                CmdtyArGrp = cmdtyARList
            };
            CommonService.Request<Allemex.Communication.VO.P8.A0541ET15.ResponseA0541ET15>(
                request, "A0541ET15");
        }

        /// <summary>
        /// Deleting needs only the authority id. The reply is read as the generic
        /// ResponseMsgBodyEntity and is not returned.
        /// </summary>
        public void DeleteTraderAuth(string stmAhnId) {
            var request = new Allemex.Communication.VO.P8.A0541ET57.RequestA0541ET57() {
                StmAhnId = stmAhnId
            };
            var response = CommonService.Request<ResponseMsgBodyEntity>(
                request, "A0541ET57");
        }

        /// <summary>
        /// Sends the same keys that identify an update (stmAhnId, customer, user and product).
        /// Returns the ET60 LimitGrp list, or null when there is no reply.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET60.LimitGrpVerifyVO> ValidateAuthRole(string stmAhnId, string cstId, string empeIdLandNm, string pdId) {
            var request = new Allemex.Communication.VO.P8.A0541ET60.RequestA0541ET60() {
                StmAhnId = stmAhnId,
                CstId = cstId,
                EmpeIdLandNm = empeIdLandNm,
                PdId = pdId
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET60.ResponseA0541ET60>(
                request, "A0541ET60");

            return response?.LimitGrp;
        }

        /// <summary>
        /// The short form fetches page 1 with 300 rows per page, and its paging result stays local.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET67.ProcessPdGrpVO> RetriveProcess(string cstId, string empeIdLandNm, string pdId) {
            ResponseMsgBodyComb pageParam = null;
            return this.RetriveProcess(cstId, empeIdLandNm, pdId, 1, 300, ref pageParam);
        }

        public List<Allemex.Communication.VO.P8.A0541ET67.ProcessPdGrpVO> RetriveProcess(string cstId, string empeIdLandNm, string pdId, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam) {
            var request = new Allemex.Communication.VO.P8.A0541ET67.RequestA0541ET67();
            request.CstId = cstId;
            request.EmpeIdLandNm = empeIdLandNm;
            request.PdId = pdId;
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET67.ResponseA0541ET67>(
                request, "A0541ET67", pageJump, recPerPage, ref pageParam);

            return response?.PdGrp;
        }

        /// <summary>
        /// The caller builds the ET64 request; nothing comes back.
        /// </summary>
        public void DeleteProcessAuth(Allemex.Communication.VO.P8.A0541ET64.RequestA0541ET64 request) {
            CommonService.Request<Allemex.Communication.VO.P8.A0541ET64.ResponseA0541ET64>(request, "A0541ET64");
        }

        /// <summary>
        /// This request spells its properties CstID and EMPEIDLANDNM, and the reply list is PDGRP,
        /// unlike the casing used by the other requests here.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET89.ProcessPdGrp> RetriveProcessPd(string cstId, string empeIdLandNm) {
            var request = new Allemex.Communication.VO.P8.A0541ET89.RequestA0541ET89() { CstID = cstId, EMPEIDLANDNM = empeIdLandNm };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET89.ResponseA0541ET89>(request, "A0541ET89");
            return response?.PDGRP;
        }
    }
}
