/*
 * Wraps the order, market and investor-group service calls behind INDCService. Each method builds
 * or amends a request, sends it through CommonService.Request with a service code, and turns the
 * reply into lists for the caller. Query methods map reply rows into model entities and derive
 * display fields such as percentages, remaining quantities and sort numbers. The two save methods
 * catch exceptions, report them through ExManager with a message window, and return false; the
 * order and market queries let request exceptions propagate. Several requests take customer and
 * user fields from Environments.Instance, so the current company and user must be set before
 * calling.
 */
using Velritor.Frame.CommonControl;
using Velritor.plugin.Smbsncd.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H105;
using Allemex.Communication.VO.P8.A0541H107;
using Allemex.Communication.VO.P8.A0541H108;
using Allemex.Communication.VO.P8.A0541H110;
using Allemex.Communication.VO.P8.A0541R008;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Velritor.plugin.Smbsncd.Bll
{
    public class NDCService : INDCService
    {
        public NDCService()
        { }

        /// <summary>
        /// 根据条件查询订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<OrderDataEntity> GetORDRGRP(RequestA0541H110 request)
        {
            // The caller's request object is changed in place: EnqrInd and CstBidOrdrSrcCd are
            // overwritten before sending, so any values the caller set there are replaced.
            request.EnqrInd = "2";
            request.CstBidOrdrSrcCd = "0";
            List<OrderDataEntity> list = new List<OrderDataEntity>();
            ResponseA0541H110 response = CommonService.Request<ResponseA0541H110>(request, "A0541H110");
            // As in the paged overload, a response with a null group yields an empty list;
            // exceptions from the request are not caught.
            if (response != null && response.ORDRGrp != null && response.ORDRGrp.Count > 0)
            {
                foreach (var a in response.ORDRGrp)
                {
                    // Each group row is mapped into a new entity. When the row has ISSUPo entries,
                    // only the first one is then converted onto that same entity, so later entries
                    // are ignored.
                    OrderDataEntity ode = Mapper.Map<ORDRGRP, OrderDataEntity>(a);
                    if (a.ISSUPo != null && a.ISSUPo.Count > 0)
                    {
                        a.ISSUPo.First().ConvertT<OrderDataEntity>(ode, true);
                    }
                    list.Add(ode);
                }
            }
            return list;
        }

        /// <summary>
        /// Status codes excluded by GetMarketList: reply rows whose InvtPltfrmPDAncStCd matches any
        /// entry are dropped before mapping. As a public instance field, the array can differ per
        /// service instance.
        /// </summary>
        public string[] ArrayFilterKeyInvtPltfrmPDAncStCd = new string[] { "101", "104" };

        /// <summary>
        /// 根据条件查询订单列表(分页)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump">第几页</param>
        /// <param name="recPerPage">每页几笔</param>
        /// <param name="pageParam">抓取数据的页将返回的响应参数</param>
        /// <returns></returns>
        public List<OrderDataEntity> GetORDRGRP(RequestA0541H110 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<OrderDataEntity> list = new List<OrderDataEntity>();

            // Unlike the unpaged overload, EnqrInd is left as the caller set it, and CstID is
            // forced to the current company.
            request.CstBidOrdrSrcCd = "0";
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            // pageJump and recPerPage go into the paged request. pageParam is passed by ref, so it
            // carries the page information returned with the reply back to the caller.
            ResponseA0541H110 response = CommonService.Request<ResponseA0541H110>(request, "A0541H110", pageJump, recPerPage, ref pageParam);
            if (response != null && response.ORDRGrp != null && response.ORDRGrp.Count > 0)
            {
                foreach (var a in response.ORDRGrp)
                {
                    OrderDataEntity ode = Mapper.Map<ORDRGRP, OrderDataEntity>(a);
                    if (a.ISSUPo != null && a.ISSUPo.Count > 0)
                    {
                        a.ISSUPo.First().ConvertT<OrderDataEntity>(ode, true);
                    }
                    // IvsCmnt is read as a fraction and shown as a percentage capped at 100:
                    // "0.35" gives "35", and "1.5" is capped to 1 and gives "100". Text that does
                    // not parse leaves IvsCmntDesc unset. Negative values are not capped, so
                    // "-0.2" gives "-20".
                    double s = 0;
                    if (double.TryParse(ode.IvsCmnt, out s))
                    {
                        if (s > 1)
                        {
                            s = 1;
                        }
                        ode.IvsCmntDesc = (s * 100).ToString();
                    }
                    list.Add(ode);
                }
            }
            return list;
        }

        /// <summary>
        /// 修改的保存操作
        /// </summary>
        /// <param name="rcrdMgTpCd">发行状态</param>
        /// <param name="smBsnCtfOfDepQnAncID"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool SaveOrderListA0541H108(string rcrdMgTpCd, string smBsnCtfOfDepQnAncID, List<Allemex.Communication.VO.P8.A0541H108.ORDRVo> list)
        {
            // The result is true whenever the request returns without throwing; the reply itself
            // is not inspected.
            bool r = true;
            try
            {
                ResponseA0541H108 response = CommonService.Request<ResponseA0541H108>(new RequestA0541H108()
                {
                    RcrdMgTpCd = rcrdMgTpCd,
                    SmBsnCtfOfDepQnAncID = smBsnCtfOfDepQnAncID,
                    CstBidOrdrSrcCd = "0",
                    ORDRGRP = list
                }, "A0541H108");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订单提交保存失败", new ExceptonMessageWindow());
                r = false;
            }
            return r;
        }

        /// <summary>
        /// 点击查询按钮
        /// </summary>
        /// <param name="rcrdMgTpCd">分页行使0 报价行使1</param>
        /// <param name="smBsnCtfOfDepQnAncID">查询条件id</param>
        /// <param name="list">需要保存的订单</param>
        /// <param name="ordrgrplist">查询得到的订单列表</param>
        /// <returns></returns>
        public bool SaveOrderList(string rcrdMgTpCd, string smBsnCtfOfDepQnAncID, List<Allemex.Communication.VO.P8.A0541H107.ORDRVo> list, out List<OrdrGRP> ordrgrplist)
        {
            bool r = true;
            // Assigned before the try so the out parameter holds an empty list even when the
            // request throws.
            ordrgrplist = new List<OrdrGRP>();
            try
            {
                // Sent under service code "A0541H117" with the H107 request type. The current
                // company and user fill the customer and employee fields.
                ResponseA0541H107 response = CommonService.Request<ResponseA0541H107>(new RequestA0541H107()
                {
                    RcrdMgTpCd = rcrdMgTpCd,
                    SmBsnCtfOfDepQnAncID = smBsnCtfOfDepQnAncID,
                    CstBidOrdrSrcCd = "0",
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    CstNm = Environments.Instance.CurCompany.CompanyNm,
                    EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm,
                    EMPENM = Environments.Instance.CurUser.EntpOprNm,
                    ORDRGRP = list
                }, "A0541H117");
                // A null reply makes this line throw, which lands in the catch and yields false.
                ordrgrplist = response.OrdrGRP;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订单提交查询失败", new ExceptonMessageWindow());
                r = false;
            }
            return r;
        }

        /// <summary>
        /// 获取行情信息和可用量信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<SMBSNCTFOFDEPOFRANCVoEx> GetMarketList(RequestA0541H105 request)
        {
            List<SMBSNCTFOFDEPOFRANCVoEx> list = new List<SMBSNCTFOFDEPOFRANCVoEx>();
            // Exceptions from this request are not caught here.
            var response = CommonService.Request<ResponseA0541H105>(request, "A0541H105");
            if (response != null && response.SMBSNCTFOFDEPOFRANCGRP != null && response.SMBSNCTFOFDEPOFRANCGRP.Count > 0)
            {
                // Rows with an excluded status code are dropped first. If none remain, mapping is
                // skipped and an empty list is returned.
                List<SMBSNCTFOFDEPOFRANCVo> bSnCtfOfDepOfRancVoEx = response.SMBSNCTFOFDEPOFRANCGRP
                    .Where(a => !ArrayFilterKeyInvtPltfrmPDAncStCd.Contains(a.InvtPltfrmPDAncStCd))
                    .ToList();
                if (bSnCtfOfDepOfRancVoEx.Count > 0)
                {
                    list = Mapper.Map<SMBSNCTFOFDEPOFRANCVo, SMBSNCTFOFDEPOFRANCVoEx>(bSnCtfOfDepOfRancVoEx);
                    // Only mapped rows with a positive CstPlnIssuMaxNumDoubleEx are kept, so the
                    // Sort numbers below run without gaps over the rows that remain.
                    list = list.Where(a => a.CstPlnIssuMaxNumDoubleEx > 0).ToList(); // 可投金额大于0

                    int sort = 1;
                    foreach (var a in list)
                    {
                        double outCrspdAmt2 = 0;
                        double outCstPlnIssuMaxNum = 0;

                        // Unparseable text leaves the value at 0. RemainQuantity is the plan
                        // maximum minus CrspdAmt2, floored at 0: a maximum of "500" with an amount
                        // of "120" gives 380, and an amount of "700" gives 0. If either parsed
                        // value is negative, RemainQuantity is not set.
                        double.TryParse(a.CrspdAmt2, out outCrspdAmt2);
                        double.TryParse(a.CstPlnIssuMaxNum, out outCstPlnIssuMaxNum);

                        if (outCrspdAmt2 >= 0 && outCstPlnIssuMaxNum >= 0)
                        {
                            double remain = outCstPlnIssuMaxNum - outCrspdAmt2; //买单数量 - 认筹数量
                            if (remain < 0)
                            {
                                remain = 0;
                            }
                            a.RemainQuantity = remain;
                        }
                        // Sort numbers start at 1 and follow the order of the filtered list.
                        a.Sort = sort;
                        sort++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 投资人分组查询
        /// </summary>
        /// <returns></returns>
        public List<CntprGroup> GetCntprGroupList()
        {
            List<CntprGroup> list = new List<CntprGroup>();
            try
            {
                // The tenancy ID is fixed. Any failure is reported and an empty list is returned,
                // and a reply with no Cntpr rows also gives an empty list.
                var response = CommonService.Request<ResponseA0541R008>(new RequestA0541R008()
                {
                    MultiTenancyId = "CN000"
                }, "A0541R008");
                if (response != null && response.Cntpr != null && response.Cntpr.Count > 0)
                {
                    // The reply's own list object is returned, not a copy.
                    list = response.Cntpr;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "投资人查询失败", new ExceptonMessageWindow());
            }
            return list;
        }
    }
}
