/*
 * Implements trader management by filling a request object and sending it through
 * CommonService.Request with a service code such as "A0541ET13". Each method then returns either a
 * group list taken from the response or the whole response. Select, DeleteTrader and AbleTrader
 * read the logged-in user's EmpeIdLandNm from Environments.Instance.CurUser, so a current user
 * must be set before they are called. The class keeps no fields, so the methods share no state and
 * need no call order. The unpaged Select passes its work on to the paged overload.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET10;
using Allemex.Communication.VO.P8.A0541ET11;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Communication.VO.P8.A0541ET52;
using Allemex.Communication.VO.P8.A0541ET54;
using Allemex.Communication.VO.P8.A0541ET59;
using Allemex.Communication.VO.P8.A0541ET91;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Services
{
    public class TraderManagementBllService : ITraderManagementBllService
    {
        /// <summary>
        /// 查询交易员
        /// </summary>
        /// <param name="empeIdLandNm"></param>
        /// <param name="entpOprNm"></param>
        /// <param name="relations"></param>
        /// <param name="entpOprStCd"></param>
        /// <returns></returns>
        public List<Allemex.Communication.VO.P8.A0541ET13.TraderInfo> Select(string empeIdLandNm, string entpOprNm, System.Collections.ObjectModel.ObservableCollection<object> relations, string entpOprStCd)
        {
            // Sends page 1 with 1000 records per page. Any paging info written back into this
            // local pageParam is dropped when the method returns.
            ResponseMsgBodyComb pageParam = null;
            return Select(empeIdLandNm, entpOprNm, relations, entpOprStCd, 1, 1000, ref pageParam);
        }

        /// <summary>
        /// 查询交易员
        /// </summary>
        /// <param name="empeIdLandNm"></param>
        /// <param name="entpOprNm"></param>
        /// <param name="relations"></param>
        /// <param name="entpOprStCd"></param>
        /// <returns></returns>
        public List<Allemex.Communication.VO.P8.A0541ET13.TraderInfo> Select(string empeIdLandNm, string entpOprNm,
            System.Collections.ObjectModel.ObservableCollection<object> relations, string entpOprStCd,
            int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // The filter strings are copied into the request exactly as given, with no trimming
            // and no null check.
            RequestA0541ET13 requestBody = new RequestA0541ET13();
            requestBody.EmpeIdLandNm = empeIdLandNm;
            requestBody.EntpOprNm = entpOprNm;
            requestBody.EntpOprStCd = entpOprStCd;
            // LandNMGRP always holds exactly one entry: the logged-in user's EmpeIdLandNm. This is
            // separate from the empeIdLandNm filter argument.
            LandNmVo landVo = new LandNmVo();
            landVo.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            requestBody.LandNMGRP = new List<LandNmVo>() { landVo };
            // RelaCoGrp is assigned only when relations is non-null and has items. A null or empty
            // collection leaves the field untouched.
            if (relations != null && relations.Count > 0)
            {
                List<RelaCoPo> relagroup = new List<RelaCoPo>();
                foreach (var relation in relations)
                {
                    // Only CompanyInfo items are used, and any other object is skipped. For
                    // example, [CompanyInfo{CompanyId="C1"}, "x"] gives one RelaCoPo with CstId
                    // "C1". A collection with no CompanyInfo gives an empty list that is still
                    // assigned.
                    if (relation is CompanyInfo)
                    {
                        relagroup.Add(new RelaCoPo() { CstId = ((CompanyInfo)relation).CompanyId });
                    }
                }
                requestBody.RelaCoGrp = relagroup;
            }
            // pageParam is passed by ref, so the caller gets back whatever paging info the service
            // call writes into it.
            ResponseA0541ET13 response = CommonService.Request<ResponseA0541ET13>(requestBody, "A0541ET13", pageJump, recPerPage, ref pageParam);
            // A null response makes the method return null rather than an empty list, so callers
            // must check for both.
            if (response != null)
                return response.TraderGrp;
            return null;
        }

        public List<Allemex.Communication.VO.P8.A0541ET54.TraderInfo> RetriveTraders(string empeIdLandNm, string cstId)
        {
            RequestA0541ET54 requestBody = new RequestA0541ET54();
            requestBody.EmpeIdLandNM = empeIdLandNm;
            requestBody.CstId = cstId;
            ResponseA0541ET54 response = CommonService.Request<ResponseA0541ET54>(requestBody, "A0541ET54");
            // Returns the ET54 TraderInfo list, which is a different type from the ET13 TraderInfo
            // that Select returns.
            return response.TraderGrp;
        }

        /// <summary>
        /// 获取交易员详细信息
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        public ResponseA0541ET12 RetriveTraderDetail(string traderId)
        {
            RequestA0541ET12 requestBody = new RequestA0541ET12();
            requestBody.TrdrId = traderId;
            // Returns the whole ET12 response, not a list pulled out of it.
            return CommonService.Request<ResponseA0541ET12>(requestBody, "A0541ET12");
        }

        /// <summary>
        /// 添加交易员
        /// </summary>
        /// <param name="request"></param>
        public void AddTrader(RequestA0541ET09 request)
        {
            ResponseA0541ET09 response = CommonService.Request<ResponseA0541ET09>(request, "A0541ET09");
        }

        /// <summary>
        /// 修改交易员
        /// </summary>
        /// <param name="request"></param>
        public void UpdateTrader(RequestA0541ET10 request)
        {
            ResponseA0541ET10 response = CommonService.Request<ResponseA0541ET10>(request, "A0541ET10");
        }

        /// <summary>
        /// 删除交易员
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        public bool DeleteTrader(string traderId)
        {
            // The request carries both the target trader id and the logged-in user's EmpeIdLandNm.
            RequestA0541ET11 requestBody = new RequestA0541ET11();
            requestBody.TrdrId = traderId;
            requestBody.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            CommonService.Request<ResponseMsgBodyEntity>(requestBody, "A0541ET11");
            // The response is not read, so true only means that the Request call returned without
            // throwing.
            return true;
        }

        /// <summary>
        /// 启用交易员
        /// </summary>
        /// <param name="traderId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool AbleTrader(string traderId, string loginUser, string loginId, string status)
        {
            // CrtPsnInf always holds a single entry built from the loginUser and loginId
            // arguments. EMPEIDLANDNM in the request comes from the environment's current user
            // instead.
            List<CrtPsnInfo> crtPsnInfList = new List<CrtPsnInfo>();
            CrtPsnInfo crtPsnInfo = new CrtPsnInfo();
            crtPsnInfo.EmpeIdLandNm = loginUser;
            crtPsnInfo.TrdrIdntRlId = loginId;
            crtPsnInfList.Add(crtPsnInfo);
            RequestA0541ET52 request = new RequestA0541ET52();
            request.TrdrId = traderId;
            request.CrtPsnInf = crtPsnInfList;
            // The caller's status string is sent unchanged as EntpOprStcd.
            request.EntpOprStcd = status;
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            CommonService.Request<ResponseMsgBodyEntity>(request, "A0541ET52");
            // As in DeleteTrader, true comes back without the response being read.
            return true;
        }

        /// <summary>
        /// 获取自己所属的帐户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<RelationCorp> GetRelaCoGrp(string userId)
        {
            RequestA0541ET19 request = new RequestA0541ET19();
            // userId is sent as EmpeIdLandNm, and a null response returns null.
            request.EmpeIdLandNm = userId;
            ResponseA0541ET19 response = CommonService.Request<ResponseA0541ET19>(request, "A0541ET19");
            if (response != null)
                return response.RelaCoGrp;
            return null;
        }

        /// <summary>
        /// 获取交易员帐户集
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        public List<RelaCoInfo> GetRelaCoInfoGrp(string traderId)
        {
            RequestA0541ET59 request = new RequestA0541ET59();
            // The trader id is sent in the EmpeIdLandNM field. A null response returns null.
            request.EmpeIdLandNM = traderId;
            ResponseA0541ET59 response = CommonService.Request<ResponseA0541ET59>(request, "A0541ET59");
            if (response != null)
                return response.RelaCoGrp;
            return null;
        }
        
        public List<PDInfoGrpVO> GetRealTraderRoles(string userId)
        {
            RequestA0541ET91 request = new RequestA0541ET91();
            // userId is sent as EMPEIDLANDNM, and the response's PDInfoGrp list is returned
            // directly.
            request.EMPEIDLANDNM = userId;
            ResponseA0541ET91 response = CommonService.Request<ResponseA0541ET91>(request, "A0541ET91");
            return response.PDInfoGrp;
        }

    }
}
