/*
 * Forwards sign-up and account queries to the back end. Some methods take a ready-made request and
 * return the whole reply; others build the request from their arguments. The paged reads pass
 * pageJump, recPerPage and a ref ResponseMsgBodyComb straight to CommonService.Request, so callers
 * keep paging state between calls. A null reply gives null from the methods that return a list or
 * field.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A00411169;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541ET70;
using Allemex.Communication.VO.P8.A0541ET74;
using Allemex.Communication.VO.P8.A0541ET87;
using Allemex.Communication.VO.P8.A0651C003;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Services {
    public class SignSeachMangeBllService : ISignSeachMangeBllService {
        /// <summary>
        /// 香港电投签约查询界面
        /// </summary>
        public ResponseA0541ET04 SignSearch(RequestA0541ET04 request) {
            return CommonService.Request<ResponseA0541ET04>(request, "A0541ET04");
        }

        /// <summary>
        /// Like SignSearch, this passes the caller's request through and returns the whole
        /// A00411169 reply.
        /// </summary>
        public ResponseA00411169 SignSeachA00411169(RequestA00411169 request) {
            return CommonService.Request<ResponseA00411169>(request, "A00411169");
        }

        public ResponseA0651C003 ServiceA0651C003(RequestA0651C003 request) {
            return CommonService.Request<ResponseA0651C003>(request, "A0651C003");
        }



        /// <summary>
        /// Returns only the BalAccInfGrp list. Paging data comes back to the caller through
        /// pageParam.
        /// </summary>
        public List<BalAccInfGrpVO> RetriveSignAccount(RequestA0541ET70 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam) {
            var response = CommonService.Request<ResponseA0541ET70>(request, "A0541ET70", pageJump, recPerPage, ref pageParam);
            return response?.BalAccInfGrp;
        }

        /// <summary>
        /// All five keys go into the ET74 request, and the full reply is returned.
        /// </summary>
        public ResponseA0541ET74 RetriveAccountDetails(string pdId, string cstId, string accId, string ccyCd, string cshExCd) {
            var request = new RequestA0541ET74() {
                PDID = pdId,
                CstID = cstId,
                AccID = accId,
                CcyCd = ccyCd,
                CshExCd = cshExCd
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET74.ResponseA0541ET74>(
                request, "A0541ET74");

            return response;
        }

        /// <summary>
        /// Same paging pattern as RetriveSignAccount, returning only FrCltMrgnInfGRP.
        /// </summary>
        public List<FrCltMrgnInfGrpVO> RetriveFnmktFrzAmts(RequestA0541ET87 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam) {
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET87.ResponseA0541ET87>(
                request, "A0541ET87", pageJump, recPerPage, ref pageParam);

            return response?.FrCltMrgnInfGRP;
        }

        /// <summary>
        /// Returns only P9FileIndxNo from the reply, or null when there is no reply.
        /// </summary>
        public string ExportSignAccount(Allemex.Communication.VO.P8.A0541ET71.RequestA0541ET71 request) {
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET71.ResponseA0541ET71>(request, "A0541ET71");
            return response?.P9FileIndxNo;
        }

        /// <summary>
        /// Sends the new contact address for one customer and employee; nothing is returned.
        /// </summary>
        public void UpdateAddress(string empeLandId, string cstId, string address) {
            Allemex.Communication.VO.P8.A0541ETB0.RequestA0541ETB0 request = new Allemex.Communication.VO.P8.A0541ETB0.RequestA0541ETB0();
            request.EMPEIDLANDNM = empeLandId;
            request.CstID = cstId;
            request.CtcAdr = address;
            CommonService.Request<Allemex.Communication.VO.P8.A0541ETB0.ResponseA0541ETB0>(request, "A0541ETB0");
        }
    }
}
