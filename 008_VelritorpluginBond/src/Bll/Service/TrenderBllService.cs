/*
 * Serves the bidding area through CommonService: a live issue-period query on A0541H003, order
 * submit or save on A0541H022, a query on A0541H017, and a trader search on A0541ET13. The trader
 * search is the only method that reshapes data; it copies each returned trader into a
 * TraderInfoEntity list. The issue-period query and the trader search read the current company or
 * user from Environments.Instance, so that environment must be set before they run.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H017;
using Allemex.Communication.VO.P8.A0541H022;
using Allemex.Communication.VO.P8.A0541ET13;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 投标专区
    /// </summary>
    public class TrenderBllService : ITrenderBllService
    {
        /// <summary>
        /// 发行期实时查询投标
        /// </summary>
        /// <param name="bondBidInvIssu_Inf_ID"></param>
        /// <param name="fnMkImt_ECD"></param>
        /// <param name="BidInv_Dt"></param>
        /// <returns></returns>

        public ResponseA0541H003 GetBoodTrender(string bondBidInvIssu_Inf_ID, string fnMkImt_ECD, string BidInv_Dt)
        {
            // Unlike FirstHalfBllService.SelectA0541H003, this takes the market code and bid date
            // from the caller along with the issue ID. Customer and operator fields come from the
            // environment.
            RequestA0541H003 request = new RequestA0541H003
            {
                BondBidInvIssuInfID = bondBidInvIssu_Inf_ID,
                FnMkImtEcd = fnMkImt_ECD,
                BidInvDt = BidInv_Dt,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
            };
            return CommonService.Request<ResponseA0541H003>(request, "A0541H003");
        }
        /// <summary>
        /// 委托提交及暂存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public string SubmitOrSaveOrder(RequestA0541H022 request)
        {
           string  respMsg = "";
            // The order is sent on A0541H022, the same code
            // MyBondEntrustBllService.ReCallBondEnturst uses for resending. The response object is
            // not read.
            CommonService.Request<ResponseA0541H022>(request, "A0541H022");
            return respMsg;
        }

        public ResponseA0541H017 GetBodInfo(RequestAO541H017 request)
        {
            // The request passes straight through to A0541H017, with nothing added from the
            // environment.
            return CommonService.Request<ResponseA0541H017>(request, "A0541H017");
        }

        #region =============== 交易员信息查询按角色关联=============
        /// <summary>
        ///  交易员信息查询按角色关联
        /// </summary>
        /// <param name="empeIdLandNm"></param>接触机构柜员号
        /// <param name="entpOprNm"></param>交易员姓名
        /// <param name="relaValue"></param>角色关联值 默认固收投行交易员 001012-001 
        /// <returns></returns>
        public List<Velritor.plugin.Bod.Model.TraderInfoEntity>  Select(string empeIdLandNm, string entpOprNm, string relaValue) 
        {
            // relaValue is sent as the CstId of a single RelaCoPo in RelaCoGrp, so each call
            // queries one role link. The caller's empeIdLandNm and entpOprNm fill the matching
            // request fields.
            RequestA0541ET13 request = new RequestA0541ET13()
            {
                EmpeIdLandNm = empeIdLandNm,
                EntpOprNm = entpOprNm,
                RelaCoGrp = new List<RelaCoPo>() {
                     new RelaCoPo()
                        {
                            CstId = relaValue
                        }
                    },

            };
            // LandNMGRP carries the logged-in user's EmpeIdLandNm, separate from the empeIdLandNm
            // argument set above, so the two can differ within one request.
            LandNmVo landNmVo = new LandNmVo() { EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm };
            request.LandNMGRP = new List<LandNmVo>() { landNmVo };
             // The list is created before the call, so an empty TraderGrp gives an empty list.
             // Nothing is returned on an exception, because it is rethrown.
             List<Velritor.plugin.Bod.Model.TraderInfoEntity> list = new List<plugin.Bod.Model.TraderInfoEntity>();
            // Any exception, including a null response or a null TraderGrp, is passed on to
            // the caller.
            try
            {
                ResponseA0541ET13 response = CommonService.Request<ResponseA0541ET13>(request, "A0541ET13");
                foreach (TraderInfo traderInfo in response.TraderGrp)
                {
                    Velritor.plugin.Bod.Model.TraderInfoEntity traderInfoEntity = new plugin.Bod.Model.TraderInfoEntity();
                    // Affiliate, Card and Country have no source in TraderInfo and are set to
                    // empty strings.
                    traderInfoEntity.Affiliate = "";
                    traderInfoEntity.Appellation = traderInfo.IdvNmSalutCd;
                    traderInfoEntity.Card = "";
                    traderInfoEntity.Country = "";
                    traderInfoEntity.Email = traderInfo.EmailAdr;
                    // Only the first CrtInf entry is read; an empty CrtInf gives an empty string.
                    traderInfoEntity.Founder = traderInfo.CrtInf != null && traderInfo.CrtInf.Any() ? traderInfo.CrtInf.First().EmpeIdLandNm : "";//创建人 客户经理需传值过来
                    traderInfoEntity.IdentificationNum = traderInfo.CrdtNo;
                    traderInfoEntity.IdentificationType = traderInfo.CrdtTpcd;//不确定
                    traderInfoEntity.Name = traderInfo.EntpOprNm;
                    traderInfoEntity.NamePy = traderInfo.UsrNmCpaFullnm;
                    traderInfoEntity.Phone = traderInfo.MoveTelno;
                    traderInfoEntity.Post = traderInfo.ExtUsrPost;
                    traderInfoEntity.Status = traderInfo.EntpOprStcd;
                    traderInfoEntity.Tel = traderInfo.WrkTelno;
                    traderInfoEntity.TraderId = traderInfo.TrdrId;
                    traderInfoEntity.TraderType = traderInfo.TrdrIdntRlId;
                    traderInfoEntity.EmpeIdLandNm = traderInfo.EmpeIdLandNm;
                    // User and EmpeIdLandNm both take the trader's EmpeIdLandNm.
                    traderInfoEntity.User = traderInfo.EmpeIdLandNm;
                    traderInfoEntity.RelaCoGrp = traderInfo.RelaCoGrp;
                    list.Add(traderInfoEntity);
                }
            }
            catch (Exception) { throw; }
            return list;
        }

        #endregion =============== 交易员信息查询按角色关联 =============
    }
}
