/*
 * Client-side business logic for interest-rate swap trades: submitting trades, reading trade
 * details back into RateTradeInfoModel, approval and risk-disclosure lookups, and Excel import and
 * export of cash-flow and fee rows. The create, draft, reverse and modify entry points stamp
 * status, management and purpose codes on the model and then call SubmitTrade. SubmitTrade may
 * export and upload a cash-flow sheet, then sends the A0551R401 or the A0541K635 request according
 * to the signed group's SmBsnInd. GetRateDetailInfo picks a detail service the same way and
 * converts each response shape. Most service calls catch their own exceptions, show them, and
 * return empty or null results.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541ET62;
using Allemex.Communication.VO.P8.A0541ET68;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0541K635;
using Allemex.Communication.VO.P8.A0541K637;
using Allemex.Communication.VO.P8.A0551PD01;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Communication.VO.P8.A0551R412;
using Allemex.Communication.VO.P8.A0551R418;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Communication.VO.P8.P1551PC03;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// 利率交易业务类
    /// </summary>
    public class RateTradeBiz
    {
        /// <summary>
        /// Edition flag read once in the constructor from the first signed rate group, "0" when no
        /// group is cached. It decides whether currency and fee-currency names come from the
        /// Chinese or the English parameter lookup, and which delete request DeleteOperate sends.
        /// It is not refreshed afterwards, so an instance created before the signed-group cache is
        /// filled keeps "0".
        /// </summary>
        private string smBsnInd = string.Empty; //0:企业版 1:内同业版
        /// <summary>
        /// 复核
        /// </summary>
        private const string REVIEW = "1002";
        /// <summary>
        /// 复核名字
        /// </summary>
        private const string REVIEW_NAME = "复核";
        /// <summary>
        /// 授权
        /// </summary>
        private const string APPROVAL = "1003";
        /// <summary>
        /// 授权名字
        /// </summary>
        private const string APPROVAL_NAME = "授权";

        #region 构造方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public RateTradeBiz()
        {
            // Only the first signed group is consulted. For example, a cache holding a single
            // group whose SmBsnInd is "1" makes smBsnInd "1", while a null or empty cache falls
            // back to "0".
            if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                smBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
            }
            else
            {
                smBsnInd = "0";
            }
        }
        #endregion

        #region 新建交易
        /// <summary>
        /// 提交交易
        /// </summary>
        /// <param name="NewTradeInfo">交易信息，委托状态，01:暂存，02:提交</param>
        /// <param name="IsUploadCashFlow">是否生成并上传现金流文件</param>
        /// <returns>交易编号</returns>
        private string SubmitTrade(RateTradeInfoModel NewTradeInfo, bool IsUploadCashFlow)
        {
            // Shared submit path for every public trade entry point; callers set
            // FnMktClntECEntrstStCd, FnMktMgTpCd and TxnPpsCd on the model first. When
            // IsUploadCashFlow is true the cash-flow rows are written to a local sheet, uploaded,
            // and the returned server path is stored on the model before the trade request is
            // built. The return value is the trade number from the service, or an empty string on
            // every validation or service failure, after a message has been shown.
            if (IsUploadCashFlow)
            {
                // Cash-flow upload requires at least one row and at most 120 rows. For example, a
                // list with 121 rows is refused with a message and nothing is exported or
                // uploaded.
                if (NewTradeInfo.CashFlowLst == null || NewTradeInfo.CashFlowLst.Count <= 0)
                {
                    ConfirmMessageBox.Show("未生成现金流,不能发起交易！");
                    return string.Empty;
                }
                else if (NewTradeInfo.CashFlowLst.Count > 120)
                {
                    ConfirmMessageBox.Show("现金流条数超过最大许可，不能发起交易！");
                    return string.Empty;
                }

                //导出现金流meta文件
                //获取当前路径
                String curPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                // The export sheet is written to an "Upload" folder beside the running executable,
                // created on first use.
                String uploadPath = Path.Combine(curPath, "Upload");
                if (!(Directory.Exists(uploadPath)))
                {
                    Directory.CreateDirectory(uploadPath);
                }
                // The local file name is fixed, so each submit overwrites the same path; the
                // finally block below removes it after the upload attempt.
                String cashFlowMetaPath = Path.Combine(uploadPath, "利率现金流.xls"); ;

                // ExportCashFlowExcel fills the string columns of each row in
                // NewTradeInfo.CashFlowLst in place, so the caller's rows carry the formatted text
                // after this call even when the later upload fails.
                if (!ExportCashFlowExcel(NewTradeInfo.CashFlowLst, cashFlowMetaPath))
                {
                    ConfirmMessageBox.Show("现金流生成失败！");
                    return string.Empty;
                }

                //上传现金流meta文件
                try
                {
                    // The server path returned by the P1030C011 upload is stored in both FileRteNm
                    // and FnMktClntEndFileRte; the interbank request below reads
                    // FnMktClntEndFileRte as its element file address.
                    String serverPath = CommonService.Upload("P1030C011", cashFlowMetaPath);
                    NewTradeInfo.FileRteNm = serverPath;
                    NewTradeInfo.FnMktClntEndFileRte = serverPath;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "现金流上传失败", new ExceptonMessageWindow());
                    return string.Empty;
                }
                finally
                {
                    // Runs on success, on the upload failure return and on any other exit, so the
                    // local sheet never outlives the submit call.
                    if (File.Exists(cashFlowMetaPath))
                    {
                        File.Delete(cashFlowMetaPath);
                    }
                }
            }
            // Reads the cache directly rather than the smBsnInd field, and indexes element 0, so
            // at least one signed group must be cached; the public entry points check this before
            // calling. Any value other than "1" takes the A0551R401 request path.
            if (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd != "1")//企业版
            {
                try
                {
                    //同业创建新交易A0551R401
                    Allemex.Communication.VO.P8.A0551R401.RequestA0551R401 request = new Allemex.Communication.VO.P8.A0551R401.RequestA0551R401();

                    //赋值
                    request = NewTradeInfo.Map<RateTradeInfoModel, Allemex.Communication.VO.P8.A0551R401.RequestA0551R401>();
                    // Set after Map so the status chosen by the entry point (for example "02" for
                    // submit or "01" for a draft) reaches the request.
                    request.FnMktClntECEntrstStCd = NewTradeInfo.FnMktClntECEntrstStCd;

                    #region 特殊属性处理
                    // When the end transaction mode is "01" the EBA date method field is cleared
                    // so it is left out of the request.
                    if (request.FnMktClntEndTxnModCd == "01")
                    {
                        //只有指定方式发生改变的时候才可以传送指定方式
                        request.FnMktClntEdEBADtMtdCd = null;
                    }
                    // Dates travel as yyyyMMdd text; for example a value date of 5 March in some
                    // year becomes the eight-digit year-month-day string.
                    request.ValDt = NewTradeInfo.ValDt.ToStringEx("yyyyMMdd");
                    request.CptlTxnExDat = NewTradeInfo.CptlTxnExDat.ToStringEx("yyyyMMdd");

                    // The principal is sent as text through Convert2String after mapping,
                    // replacing whatever Map produced for the field.
                    request.BOPNmlPnAmt = NewTradeInfo.BOPNmlPnAmt.Convert2String();
                    // Amortization fields follow the indicator: "0" forces type "01" and clears
                    // both the amount and the percentage; otherwise type "03" sends only the
                    // amount and any other type sends only the percentage, so exactly one of the
                    // two reaches the service.
                    if (request.AmrzInd == "0")
                    {
                        //摊销类型为不摊销
                        request.AmrzTpCd = "01";//默认填01

                        //不传送以下字段
                        request.AmrzPnAmt = null;
                        request.AmrzPnpPctg = null;
                    }
                    else
                    {
                        // Type "03" normalises the amount by converting it to decimal and back to
                        // text before sending.
                        if (request.AmrzTpCd == "03")
                        {
                            //摊销金额
                            request.AmrzPnAmt = NewTradeInfo.AmrzPnAmt.Object2Decimal().Convert2String();
                            //不传送以下字段
                            request.AmrzPnpPctg = null;
                        }
                        else
                        {
                            request.AmrzPnpPctg = NewTradeInfo.AmrzPnpPctg.Convert2String();
                            //不传送以下字段
                            request.AmrzPnAmt = null;
                        }
                    }

                    // Each group list is converted into the matching A0551R401 value type; these
                    // element types are separate from the model types, so Map is applied per list.
                    request.WkCldInsnGRP = NewTradeInfo.WkCldInsnGRP.Map<WkCldInsnGRP, Allemex.Communication.VO.P8.A0551R401.WkCldInsnGRP>();
                    request.AccInfInsnGRP = NewTradeInfo.AccInfInsnGRP.Map<AccInfInsnGRP, Allemex.Communication.VO.P8.A0551R401.AccInfInsnGRP>();
                    //审批信息
                    if (NewTradeInfo.AprvInfGRP != null && NewTradeInfo.AprvInfGRP.Count > 0)
                    {
                        // An empty approval list is sent as null rather than as an empty list.
                        request.AprvInfGRP = NewTradeInfo.AprvInfGRP.Map<AprvInfGRP, Allemex.Communication.VO.P8.A0551R401.AprvInfGRP>();
                    }
                    else
                    {
                        request.AprvInfGRP = null;
                    }
                    request.EpsInsnGRP = NewTradeInfo.EpsInsnGRP.Map<EpsInsnGRP, Allemex.Communication.VO.P8.A0551R401.EpsInsnGRP>();
                    // Only the first expense entry has its amount normalised through
                    // Object2Decimal and Convert2String; later entries keep the mapped text.
                    if (request.EpsInsnGRP != null && request.EpsInsnGRP.Count > 0)
                    {
                        request.EpsInsnGRP[0].EpnsAmt = request.EpsInsnGRP[0].EpnsAmt.Object2Decimal().Convert2String();
                    }

                    request.HdgMtdCd = NewTradeInfo.HdgMtdCd;
                    request.FrCltIntRtInsnMrgnInfGRP = NewTradeInfo.FrCltIntRtInsnMrgnInfGRP.Map<FrCltIntRtInsnMrgnInf, Allemex.Communication.VO.P8.A0551R401.FrCltIntRtInsnMrgnInf>();
                    request.FrCltIntRtLmtInfInsnDtlInfGRP = NewTradeInfo.FrCltIntRtLmtInfInsnDtlInfGRP.Map<FrCltIntRtLmtInfInsnDtlInf, Allemex.Communication.VO.P8.A0551R401.FrCltIntRtLmtInfInsnDtlInf>();
                    request.FrCltInRtInCltInfGRP = NewTradeInfo.FrCltInRtInCltInfGRP.Map<FrCltInRtInCltInf, Allemex.Communication.VO.P8.A0551R401.FrCltInRtInCltInf>();
                    request.FrCltInRtInCltDtlInfGRP = NewTradeInfo.FrCltInRtInCltDtlInfGRP.Map<FrCltInRtInCltDtlInf, Allemex.Communication.VO.P8.A0551R401.FrCltInRtInCltDtlInf>();
                    request.FrCltIRPDCMRsltInsnGRP = NewTradeInfo.FrCltIRPDCMRsltInsnGRP.Map<FrCltIRPDCMRsltInsn, Allemex.Communication.VO.P8.A0551R401.FrCltIRPDCMRsltInsn>();

                    // The null-conditional count treats a null and an empty interest-setting list
                    // the same, both taking the default branch.
                    if ((NewTradeInfo.InSNDRVTINTSETGRP?.Count ?? 0) > 0)
                    {
                        //前端用户已经设置了
                        request.FrCltIntRtSetInsnGRP = new List<Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO>();
                        foreach (var insnDRVTINTSET in NewTradeInfo.InSNDRVTINTSETGRP)
                        {
                            // One request entry per user setting. PySdDrwSdInd is "0" when the
                            // setting's ZonGrdTpCd equals the Receive enum's string form and "1"
                            // for any other value; StubLoCd always comes from the trade, not from
                            // the setting.
                            request.FrCltIntRtSetInsnGRP.Add(new Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO()
                            {
                                PySdDrwSdInd = insnDRVTINTSET.ZonGrdTpCd == ZonGrdTpCdEnum.Receive.IntToString() ? "0" : "1",
                                StubLoCd = NewTradeInfo.StubLoCd,
                                IntIntArMtdCd = insnDRVTINTSET.IntIntArMtdCd,
                                CmpdIntClMtdCd = insnDRVTINTSET.CmpdIntClMtdCd,
                                IntDPNBt = insnDRVTINTSET.IntDPNBt,
                                CmpdIntFrqCd = insnDRVTINTSET.CmpdIntFrqCd,
                                IntArRlCd = insnDRVTINTSET.IntArRlCd,
                                PyDayDlayDys = insnDRVTINTSET.PyDayDlayDys,
                                ObsvDlayDys = insnDRVTINTSET.ObsvDlayDys,
                                FnMktDlayMchsmCd = insnDRVTINTSET.FnMktDlayMchsmCd,
                                IntRtLockDys = insnDRVTINTSET.IntRtLockDys,
                                IdxSpclPcsgRefDys = insnDRVTINTSET.IdxSpclPcsgRefDys,
                                NewBsIRtRsetDrcCd = insnDRVTINTSET.NewBsIRtRsetDrcCd,
                            });
                        }
                    }
                    else
                    {
                        //前端用户没有设置
                        request.FrCltIntRtSetInsnGRP = new List<Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO>() { 
                            new Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO()
                            {
                                // Without user settings two entries are sent: "0" paired with the
                                // drawing-side floating index name and "1" paired with the
                                // pay-side one. NewBsIRtRsetDrcCd is "1" only when that side names
                                // a floating index and null otherwise.
                                PySdDrwSdInd = "0",
                                StubLoCd = NewTradeInfo.StubLoCd,
                                NewBsIRtRsetDrcCd = string.IsNullOrWhiteSpace(NewTradeInfo.DrwSdFtIRNm)?null:"1",
                            },
                            new Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO()
                            {
                                PySdDrwSdInd = "1",
                                StubLoCd = NewTradeInfo.StubLoCd,
                                NewBsIRtRsetDrcCd = string.IsNullOrWhiteSpace(NewTradeInfo.PySdFtIRNm)?null:"1",
                            }
                        };
                    }

                    #endregion

                    //提交交易
                    RateCreatNewRateTradeBllService service = new RateCreatNewRateTradeBllService();
                    // Builds a new service object per call; any exception it throws is caught
                    // below and turned into an empty result.
                    Allemex.Communication.VO.P8.A0551R401.ResponseA0551R401 response = service.CreatNewRateTrade(request);

                    // The A0551R401 path returns FnMktInsnID as the trade number.
                    return response.FnMktInsnID;
                }
                catch (Exception ex)
                {
                    //异常处理
                    Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551R401", new ExceptonMessageWindow());
                    // The service code "A0551R401" is passed as the message caption so the shown
                    // error identifies the failing request.
                    return string.Empty;
                }
            }
            else//内同业
            {
                // Interbank path: the trade is sent as the A0541K635 request, made of a single
                // trade-information record plus cost, working-day, file and interest-setting
                // lists.
                try
                {
                    //同业创建新交易A0541K635
                    RequestA0541K635 request = new RequestA0541K635();

                    #region 赋值
                    //赋值业务类型
                    request.FnMktMgTpCd = NewTradeInfo.FnMktMgTpCd;

                    #region 利率交易信息
                    // Both legs receive the same currency, principal and amortization values; only
                    // the rate, accrual, reset and payment fields differ between the PySd and
                    // DrwSd sides. Counterparty ID comes from the first signed group, and several
                    // name and approval fields are sent as empty strings.
                    IntrtEntrstInf infRequest = new IntrtEntrstInf()
                    {
                        BrEntrstAprvFormID = NewTradeInfo.FnMktInsnID,
                        FnMktAspdCd = "00001008",
                        TxnPpsCd = NewTradeInfo.TxnPpsCd,
                        TxnDt = NewTradeInfo.EntrstStDt,
                        ValDt = NewTradeInfo.ValDt.ToStringEx("yyyyMMdd"),
                        ExpDlvDt = NewTradeInfo.CptlTxnExDat.ToStringEx("yyyyMMdd"),
                        EntrstDt = NewTradeInfo.EntrstStDt,
                        EntrstIttPartyCLCd = "",//交易对手编号
                        FnMkTnEnqyMtdCd = NewTradeInfo.FnMkTnEnqyMtdCd,
                        FnMkTClntEndTxnModCd = NewTradeInfo.FnMktClntEndTxnModCd,
                        CstID = NewTradeInfo.CstID,
                        CstNm = NewTradeInfo.CstNm,
                        CntprID = SignCache.Instance.GetRtGrpInfo()[0].CntPrID,
                        CntprNm = "",//交易对手名称
                        AprvFormID = "",//审批编号
                        OrigTxnSrlNo = NewTradeInfo.OriTxnID,
                        TrdrID = NewTradeInfo.AprvPsnID,
                        TrdrNm = NewTradeInfo.AprvPsnNm,
                        CurAprvPsnPID = "",//当前审批人工号
                        CurAprvPsnPstNm = "",//当前审批节点角色名称
                        FnMktClntECEntrstStCd = NewTradeInfo.FnMktClntECEntrstStCd,//01：暂存，02:提交
                        PySdIntCcyCd = NewTradeInfo.NmlPnpCcyCd,
                        PySdBOPNmlPnAmt = NewTradeInfo.BOPNmlPnAmt.Convert2String(),
                        PnpPySdAmrzInd = NewTradeInfo.AmrzInd,
                        PySdAmrzTpCd = NewTradeInfo.AmrzTpCd,
                        PySdAmrzPnAmt = NewTradeInfo.AmrzInd=="0" ? null : NewTradeInfo.AmrzPnAmt.Convert2String(),
                        PySdAmrzPnpPctg = NewTradeInfo.AmrzPnpPctg.Convert2String(),
                        PySdFixIR= NewTradeInfo.PySdFixIR,
                        PySdFtIRFctrCeft=NewTradeInfo.PySdFtIRFctrCeft,
                        PySdFtIRNm=NewTradeInfo.PySdFtIRNm,
                        PySdAcMns=NewTradeInfo.PySdAcMns,
                        PySdIntArRlCd=NewTradeInfo.PySdIntArRlCd,
                        PySdExDyAdjIn= NewTradeInfo.PySdIntArDyExDyAdjIn,
                        PySdIntClMtdCd= NewTradeInfo.PySdIntClMtdCd,
                        PySdInRtRstFrqCd= NewTradeInfo.PySdRsetFrqCd,
                        PySdIntPyFrqCd=NewTradeInfo.PySdIntPyFrqCd,
                        PySdIntPyHolAdjRlCd=NewTradeInfo.PySdPyHolRlCd,
                        FnMktPySdStubLoCd=NewTradeInfo.StubLoCd,
                        PySdRsetDrcCd=NewTradeInfo.PySdRsetDrcCd,
                        PySdRsetDlayDys=NewTradeInfo.PySdRsetDlayDys,

                        DrwSdIntCcyCd= NewTradeInfo.NmlPnpCcyCd,
                        DrwSdBOPNmlPnAmt= NewTradeInfo.BOPNmlPnAmt.Convert2String(),
                        PnpDrwSdAmrzInd = NewTradeInfo.AmrzInd,
                        DrwSdAmrzTpCd=NewTradeInfo.AmrzTpCd,
                        DrwSdAmrzPnAmt=NewTradeInfo.AmrzInd=="0"? null : NewTradeInfo.AmrzPnAmt.Convert2String(),
                        DrwSdAmrzPnpPctg=NewTradeInfo.AmrzPnpPctg.Convert2String(),
                        DrwSdFixIR= NewTradeInfo.DrwSdFixIR,
                        DrwSdFtIRFctrCeft=NewTradeInfo.DrwSdFtIRFctrCeft,
                        DrwSdFtIRNm=NewTradeInfo.DrwSdFtIRNm,
                        DrwSdAcMns=NewTradeInfo.DrwSdAcMns,
                        DrwSdIntArRlCd=NewTradeInfo.DrwSdIntArRlCd,
                        DrwSdExDyAdjIn= NewTradeInfo.DrwSdIntArDyExDyAdjIn,
                        DrwSdIntClMtdCd= NewTradeInfo.DrwSdIntClMtdCd,
                        DrwSdInRtRstFrqCd= NewTradeInfo.DrwSdRsetFrqCd,
                        DrwSdIntPyFrqCd=NewTradeInfo.DrwSdIntPyFrqCd,
                        DrwSdIntPyHolAdjRlCd=NewTradeInfo.DrwSdPyHolRlCd,
                        FnMktDrwSdStubLoCd=NewTradeInfo.StubLoCd,
                        DrwSdRsetDrcCd=NewTradeInfo.DrwSdRsetDrcCd,
                        DrwSdRsetDlayDys=NewTradeInfo.DrwSdRsetDlayDys,
                        MnulImprCFInd = NewTradeInfo.CFGenMtdCd == "03" ? "1" : "0"

                    };

                    // The request carries exactly one trade-information record.
                    request.IntrtEntrstInf = new List<IntrtEntrstInf>();
                    request.IntrtEntrstInf.Add(infRequest);

                    #endregion

                    #region 费用项
                    // Only the first expense entry is sent, and indexing element 0 throws when
                    // EpsInsnGRP is null or empty; that exception is caught below and the submit
                    // returns an empty string.
                    request.EntrstCost = new List<EntrstCost>();
                    EntrstCost costRequest = new EntrstCost()
                    {
                        CostCcyCd = NewTradeInfo.EpsInsnGRP[0].CostCcyCd,
                        EpnsAmt = NewTradeInfo.EpsInsnGRP[0].EpnsAmt.Object2Decimal().Convert2String(),
                        PyDayDlayDys= NewTradeInfo.EpsInsnGRP[0].DlayDys,
                        CostDrcCd = NewTradeInfo.EpsInsnGRP[0].CostDrcCd,
                        CostTpCd = NewTradeInfo.EpsInsnGRP[0].CostTpCd,
                    };
                    request.EntrstCost.Add(costRequest);
                    #endregion

                    #region 定价工作日处理
                    request.EntrstWkcld = new List<EntrstWkcld>();

                    // Working-day side flag "1" becomes zone code "04" and any other value becomes
                    // "03"; the A0541K636 converter maps "03" back to "0" and anything else to
                    // "1".
                    foreach (WkCldInsnGRP wkcld in NewTradeInfo.WkCldInsnGRP)
                    {
                        EntrstWkcld wkcldRequest = new EntrstWkcld()
                        {
                            WkCldId = wkcld.DrvtWkCldID,
                            ZonGrdTpCd = wkcld.PySdDrwSdInd == "1" ? "04" : "03",
                            DrvtWkCldUseTpCd = wkcld.DrvtWkCldUseTpCd
                        };

                        request.EntrstWkcld.Add(wkcldRequest);
                    }
                    #endregion

                    #region 要素文件地址

                    request.EntrstTprtFile = new List<EntrstTprtFile>();
                    // A single file entry of type "02" carries the uploaded cash-flow address; on
                    // paths without upload it carries whatever address the model already holds.
                    EntrstTprtFile fileRequest = new EntrstTprtFile()
                    {
                        InsnTprtFileTpcd = "02",//02补充要素，03补充单，04上错头补充要素
                        FileRte = NewTradeInfo.FnMktClntEndFileRte
                    };
                    request.EntrstTprtFile.Add(fileRequest);
                    #endregion

                    #region 内同行利率设置
                    // Same rule as the enterprise path: user settings are copied field by field,
                    // here keeping ZonGrdTpCd as entered instead of turning it into a side flag.
                    if ((NewTradeInfo.InSNDRVTINTSETGRP?.Count ?? 0) > 0)
                    {
                        //前端用户已经设置了
                        request.InSNDRVTINTSET = new List<InSNDRVTINTSETVO>();
                        foreach (var insnDRVTINTSET in NewTradeInfo.InSNDRVTINTSETGRP)
                        {
                            request.InSNDRVTINTSET.Add(new InSNDRVTINTSETVO()
                            {
                                ZonGrdTpCd = insnDRVTINTSET.ZonGrdTpCd,
                                IntIntArMtdCd = insnDRVTINTSET.IntIntArMtdCd,
                                CmpdIntClMtdCd = insnDRVTINTSET.CmpdIntClMtdCd,
                                IntDPNBt = insnDRVTINTSET.IntDPNBt,
                                CmpdIntFrqCd = insnDRVTINTSET.CmpdIntFrqCd,
                                IntArRlCd = insnDRVTINTSET.IntArRlCd,
                                PyDayDlayDys = insnDRVTINTSET.PyDayDlayDys,
                                ObsvDlayDys = insnDRVTINTSET.ObsvDlayDys,
                                FnMktDlayMchsmCd = insnDRVTINTSET.FnMktDlayMchsmCd,
                                IntRtLockDys = insnDRVTINTSET.IntRtLockDys,
                                IdxSpclPcsgRefDys = insnDRVTINTSET.IdxSpclPcsgRefDys,
                                NewBsIRtRsetDrcCd = insnDRVTINTSET.NewBsIRtRsetDrcCd,
                            });
                        }
                    }
                    else
                    {
                        // Default pair: the Receive entry is tied to the drawing-side floating
                        // index name and the Pay entry to the pay-side name, with reset direction
                        // "1" only when that name is present.
                        request.InSNDRVTINTSET = new List<InSNDRVTINTSETVO>() { 
                            new InSNDRVTINTSETVO ()
                        {
                            ZonGrdTpCd = ZonGrdTpCdEnum.Receive.IntToString(),
                            NewBsIRtRsetDrcCd =string.IsNullOrWhiteSpace(NewTradeInfo.DrwSdFtIRNm)?null:"1"
                        },
                            new InSNDRVTINTSETVO()
                        {
                            ZonGrdTpCd = ZonGrdTpCdEnum.Pay.IntToString(),
                            NewBsIRtRsetDrcCd =string.IsNullOrWhiteSpace(NewTradeInfo.PySdFtIRNm)?null:"1"
                        }
                        };
                    }

                    #endregion

                    #endregion

                    //提交交易
                    RateCreatNewRateTradeBllService service = new RateCreatNewRateTradeBllService();
                    ResponseA0541K635 response= service.CreatNewRateTrade(request);
                    // The interbank path returns BrEntrstAprvFormID as the trade number.
                    return response.BrEntrstAprvFormID;
                }
                catch (Exception ex)
                {
                    // Errors are shown under the "A0541K635" caption and the method returns an
                    // empty string.
                    ExManager.ProcessException(ex, "A0541K635", new ExceptonMessageWindow());
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 提交交易
        /// </summary>
        /// <param name="NewTradeInfo">交易信息</param>
        /// <returns>交易编号</returns>
        public string CreateNewTrade(RateTradeInfoModel NewTradeInfo)
        {
            //判断是否有业务权限
            if (SignCache.Instance.GetRtGrpInfo() == null || SignCache.Instance.GetRtGrpInfo().Count <= 0)
            {
                // Every public submit path starts with this check; without a signed rate group it
                // shows a message and returns an empty string without touching the model.
                ConfirmMessageBox.Show("未查询到签约利率产品权限！");
                return string.Empty;
            }

            // Submit of a new trade: status "02", management type "02", purpose "29", with
            // cash-flow upload. These values overwrite whatever the caller left on the model.
            NewTradeInfo.FnMktClntECEntrstStCd = "02";

            NewTradeInfo.FnMktMgTpCd = "02";
            NewTradeInfo.TxnPpsCd = "29";
            return SubmitTrade(NewTradeInfo, true);
        }
        #endregion

        #region 保存草稿
        /// <summary>
        /// 保存草稿
        /// </summary>
        /// <param name="NewTradeInfo">交易信息</param>
        /// <returns>交易编号</returns>
        public string SaveDraft(RateTradeInfoModel NewTradeInfo)
        {
            //判断是否有业务权限
            if (SignCache.Instance.GetRtGrpInfo() == null || SignCache.Instance.GetRtGrpInfo().Count <= 0)
            {
                ConfirmMessageBox.Show("未查询到签约利率产品权限！");
                return string.Empty;
            }
            // Draft save differs from a new trade only in status "01" and management type "01"; it
            // still requires and uploads a cash-flow sheet.
            NewTradeInfo.FnMktClntECEntrstStCd = "01";
            NewTradeInfo.FnMktMgTpCd = "01";
            NewTradeInfo.TxnPpsCd = "29";
            return SubmitTrade(NewTradeInfo, true);
        }
        #endregion

        #region 交易信息反填-全部交易反填
        /// <summary>
        /// 交易信息反填-全部交易反填
        /// </summary>
        /// <param name="NewTradeInfo">交易信息</param>
        /// <returns>交易编号</returns>
        public string TradeFullReverse(RateTradeInfoModel NewTradeInfo)
        {
            //判断是否有业务权限
            if (SignCache.Instance.GetRtGrpInfo() == null || SignCache.Instance.GetRtGrpInfo().Count <= 0)
            {
                ConfirmMessageBox.Show("未查询到签约利率产品权限！");
                return string.Empty;
            }
            // Full reversal uses purpose "06" and is the only entry point that skips the cash-flow
            // export and upload, so the model's existing file address is sent unchanged.
            NewTradeInfo.FnMktClntECEntrstStCd = "02";
            NewTradeInfo.FnMktMgTpCd = "02";
            NewTradeInfo.TxnPpsCd = "06";
            return SubmitTrade(NewTradeInfo, false);
        }
        #endregion

        #region 交易信息反填--部分交易冲抵
        /// <summary>
        /// 交易信息反填--部分交易冲抵
        /// </summary>
        /// <param name="NewTradeInfo">交易信息</param>
        /// <returns>交易编号</returns>
        public string TradePartReverse(RateTradeInfoModel NewTradeInfo)
        {
            //判断是否有业务权限
            if (SignCache.Instance.GetRtGrpInfo() == null || SignCache.Instance.GetRtGrpInfo().Count <= 0)
            {
                ConfirmMessageBox.Show("未查询到签约利率产品权限！");
                return string.Empty;
            }
            // Partial offset uses purpose "05" and uploads a new cash-flow sheet like a new trade.
            NewTradeInfo.FnMktClntECEntrstStCd = "02";
            NewTradeInfo.FnMktMgTpCd = "02";
            NewTradeInfo.TxnPpsCd = "05";
            return SubmitTrade(NewTradeInfo, true);
        }
        #endregion

        #region 交易信息反填--修改交易
        /// <summary>
        /// 交易反填-修改交易
        /// </summary>
        /// <param name="NewTradeInfo">交易信息</param>
        /// <returns>交易编号</returns>
        public string TradeModify(RateTradeInfoModel NewTradeInfo)
        {
            //判断是否有业务权限
            if (SignCache.Instance.GetRtGrpInfo() == null || SignCache.Instance.GetRtGrpInfo().Count <= 0)
            {
                ConfirmMessageBox.Show("未查询到签约利率产品权限！");
                return string.Empty;
            }
            // Modification uses purpose "14", also with cash-flow upload.
            NewTradeInfo.FnMktClntECEntrstStCd = "02";
            NewTradeInfo.FnMktMgTpCd = "02";
            NewTradeInfo.TxnPpsCd = "14";
            return SubmitTrade(NewTradeInfo, true);
        }
        #endregion

        #region 获取签约的账户
        /// <summary>
        /// 获取签约的账户列表
        /// </summary>
        /// <returns></returns>
        public List<CurrencyAccountModel> GetCurrencyAccountLst()
        {
            // Returns an empty list rather than null on a null response or on failure, so callers
            // can bind the result directly.
            List<CurrencyAccountModel> lst = new List<CurrencyAccountModel>();

            try
            {
                //获取该企业或者机构在本行开立的币种账户查询
                List<AccTp> accTp = new List<AccTp>();
                // Three settlement account types are requested together: "12", "14" and "16".
                accTp.Add(new AccTp
                {
                    SetlAccTpCd = "12" //收入账户
                });
                accTp.Add(new AccTp
                {
                    SetlAccTpCd = "14" //支出账户
                });
                accTp.Add(new AccTp
                {
                    SetlAccTpCd = "16" // 收款账户
                });
                RequestA0541ET68 request = new RequestA0541ET68()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    PDID = ApplicationContext.RateFirstPdId,
                    AccTpList = accTp
                };

                QueryCurrencyInfoService service = new QueryCurrencyInfoService();
                var response = service.QueryCurrencyAccounter(request);
                if (response != null)
                {
                    // The service account list is mapped wholesale into CurrencyAccountModel
                    // items.
                    lst = response.AccList.Map<Acc, CurrencyAccountModel>();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0541ET68", new ExceptonMessageWindow());
            }

            return lst;
        }
        #endregion

        #region 获取币种具体信息
        /// <summary>
        /// 查询币种具体信息
        /// </summary>
        /// <returns></returns>
        public CurrencyInfoModel GetSelectedCurrencyInfo(string Ccycd)
        {
            // Never returns null: an unknown code, an empty response or a failure all yield an
            // empty CurrencyInfoModel.
            CurrencyInfoModel CurInfo = new CurrencyInfoModel();
            try
            {
                //查询币种具体信息
                CcycdItem CcydItem = new CcycdItem()
                {
                    Ccycd = Ccycd //币种
                };
                List<CcycdItem> CcycdItemLst = new List<CcycdItem>();
                CcycdItemLst.Add(CcydItem);
                RequestP1551PC03 request = new RequestP1551PC03()
                {
                    CcyCdList = CcycdItemLst
                };
                QueryCurrencyInfoService service = new QueryCurrencyInfoService();
                var response = service.QueryCurrencyInfo(request);
                if (response != null && response.CcyList != null)
                {
                    // Only the entry whose code equals the requested one is used, even if the
                    // service returns more.
                    var curItem = response.CcyList.FirstOrDefault(n => n.Ccycd == Ccycd);
                    if (curItem != null)
                    {
                        CurInfo = curItem.Map<CcyItem, CurrencyInfoModel>();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "P1551PC03", new ExceptonMessageWindow());
            }
            return CurInfo;
        }

        /// <summary>
        /// 查询币种具体信息
        /// </summary>
        /// <returns></returns>
        public List<CurrencyInfoModel> GetSelectedCurrencyInfo(List<Param> NmlPnpCcyCdLst)
        {
            //查找当前币种的中文和英文名
            List<CurrencyInfoModel> CurrencyInfoLst = null;

            //如果币种列表为空，直接返回
            if (NmlPnpCcyCdLst == null || NmlPnpCcyCdLst.Count == 0)
            {
                // Unlike the single-code overload, this one returns null for empty input, an empty
                // response or a failure before the list is created.
                return CurrencyInfoLst;
            }

            try
            {
                List<CcycdItem> CcycdItemLst = new List<CcycdItem>();
                // All requested codes go out in one P1551PC03 request, one CcycdItem per Param
                // taken from ParVal.
                foreach (Param item in NmlPnpCcyCdLst)
                {
                    CcycdItem CcydItem = new CcycdItem()
                    {
                        Ccycd = item.ParVal,//币种
                    };

                    CcycdItemLst.Add(CcydItem);
                }
                //P1551PC03:查询币种具体信息
                RequestP1551PC03 request = new RequestP1551PC03()
                {
                    CcyCdList = CcycdItemLst
                };

                QueryCurrencyInfoService service = new QueryCurrencyInfoService();

                ResponseP1551PC03 response = service.QueryCurrencyInfo(request);

                //获取数据源
                if (response != null && response.CcyList != null && response.CcyList.Count > 0)
                {
                    CurrencyInfoLst = new List<CurrencyInfoModel>();
                    foreach (CcyItem item in response.CcyList)
                    {
                        CurrencyInfoModel CurrencyInfoTemp = new CurrencyInfoModel();

                        CurrencyInfoTemp = item.Map<CcyItem, CurrencyInfoModel>();
                        // The English name is taken from the Param whose ParVal matches the
                        // returned code. If no Param matches, the lookup throws, the error is
                        // shown and the list built up to that point is returned.
                        CurrencyInfoTemp.CcyEndCd = NmlPnpCcyCdLst.FirstOrDefault(n => n.ParVal == CurrencyInfoTemp.Ccycd).ParmEngNm;

                        CurrencyInfoLst.Add(CurrencyInfoTemp);
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "P1551PC03", new ExceptonMessageWindow());
            }

            return CurrencyInfoLst;
        }

        /// <summary>
        /// 根据币种查询具体计算名义本金的方式，返回名义本金
        /// </summary>
        /// <param name="CurCurrencyInfo">当前的币种信息</param>
        /// <param name="BOPNmlPnAmt">名义本金</param>
        /// <returns></returns>
        public decimal FormatBOPNmlPnAmtByNmlPnpCcyCd(CurrencyInfoModel CurCurrencyInfo, decimal BOPNmlPnAmt)
        {
            // Rounds the principal to the currency's decimal places using its rounding-mode code.
            // With AgrmRsrvSnBit converting to 2, CaiResult is 100 and 1234.565 gives 1234.56
            // under "01", 1234.57 under "02" and "03", and 1234.56 under "04", because banker's
            // rounding sends the .5 at 123456.5 to the even 123456.
            int Cai = CurCurrencyInfo.AgrmRsrvSnBit.Object2Int(2);
            decimal result = 0;
            string CrBtModCd = CurCurrencyInfo.CrBtModCd; //0.01进位方式代码(01:向下取整,02:向上取整03:四舍五入,04:银行家算法)
            // Math.Pow returns a double; for small digit counts such as 2 or 4 the cast yields
            // exactly 100 or 10000.
            decimal CaiResult = (decimal)Math.Pow(10, Cai);
            switch (CrBtModCd)
            {
                // Floor drops the excess digits toward negative infinity; for negative amounts
                // this moves away from zero.
                case "01":
                    //进位方式代码01:向下取整
                    result = Math.Floor(BOPNmlPnAmt * CaiResult) / CaiResult;
                    break;
                case "02":
                    //进位方式代码02:向上取整
                    result = Math.Ceiling(BOPNmlPnAmt * CaiResult) / CaiResult;
                    break;
                case "03":
                    //进位方式代码03:四舍五入
                    result = Math.Round(BOPNmlPnAmt * CaiResult, MidpointRounding.AwayFromZero) / CaiResult;
                    break;
                case "04":
                    //进位方式代码04:银行家算法
                    result = Math.Round(BOPNmlPnAmt * CaiResult) / CaiResult;
                    break;
                default:
                    // Unknown or missing codes fall back to the same banker's rounding as "04".
                    result = Math.Round(BOPNmlPnAmt * CaiResult) / CaiResult;
                    break;
            }
            return result;
        }
        #endregion

        #region 审批信息获取
        /// <summary>
        /// 获取审批信息
        /// </summary>
        /// <param name="NmlPnpCcyCd">币种</param>
        /// <param name="BOPNmlPnAmt">名义本金</param>
        /// <returns></returns>
        public ResponseA0551R419 QueryApprovalInfo(string NmlPnpCcyCd, double BOPNmlPnAmt, LIMITGRP UserLimit, int VldInd = 0)
        {
            // All exceptions are swallowed and null is returned, so callers must check for
            // null before reading the response.
            ResponseA0551R419 response = new ResponseA0551R419();
            try
            {
                // The request combines the current company and user with the chosen limit group's
                // role, name, unit and value. A null UserLimit throws inside the try and therefore
                // also produces a null return.
                RequestA0551R419 request = new RequestA0551R419()
                {
                    FnMkTnTpCd = "00001008", //业务类型 
                    CstID = Environments.Instance.CurCompany.CompanyId, //客户号
                    CstNm = Environments.Instance.CurCompany.CompanyNm, //客户名称
                    NmlPnpCcyCd = NmlPnpCcyCd, //名义本金币种
                    BOPNmlPnAmt = BOPNmlPnAmt.Convert2String(), //双边名义本金
                    AprvPsnID = Environments.Instance.CurUser.EntpOprId, //审批人员工号
                    AprvPsnNm = Environments.Instance.CurUser.EntpOprNm, //审批人姓名
                    WFEXTRPID = UserLimit.OprRlID,
                    WFEXTRPSTNM = UserLimit.MnpltRlNm,
                    AprsUnitID = UserLimit.AprsUnitID,
                    ArgNval = UserLimit.ArgNval,
                    VldInd = VldInd.Convert2String(),//是否执行系统市场风险校验标志 0:否 1:是
                };

                // VldInd defaults to 0, so the market-risk check flag is sent as "0" unless the
                // caller passes 1.
                QueryApprovalInfoService service = new QueryApprovalInfoService();

                response = service.QueryApprovalInfo(request);
            }
            catch (Exception)
            {
                return null;
            }

            return response;
        }

        /// <summary>
        /// 获取审批信息（返回True表示获取审批信息成功，不管有没有审批信息）
        /// </summary>
        /// <param name="NmlPnpCcyCd">币种</param>
        /// <param name="BOPNmlPnAmt">名义本金</param>
        /// <returns></returns>
        public bool GetApprovalInfo(LIMITGRP UserLimit, string NmlPnpCcyCd, double BOPNmlPnAmt, ref List<AprvInfGRP> AprvInfGRPLst)
        {
            // True means the approval lookup completed: either the amount is within the trader's
            // limit, or an approval step was chosen. False covers a null response, an exception, a
            // cancelled approver dialog and an approver role with an empty operator list.
            // AprvInfGRPLst must already be a list, because an entry is appended to it.
            bool resultFlag = false;
            try
            {
                //判断交易员交易是否超过权限
                ResponseA0551R419 response = QueryApprovalInfo(NmlPnpCcyCd, BOPNmlPnAmt, UserLimit);
                if (response == null)
                {
                    return false;
                }
                // SndMsgRpInd "1" means the lookup requires a further approval step; any other
                // value returns true without adding an entry.
                if (response.SndMsgRpInd == "1")
                {
                    //超过权限，审批人员可选
                    AprvInfGRP curAppInfModel = new AprvInfGRP();
                    // "1003" and "1002" are the same values as the APPROVAL and REVIEW constants;
                    // the role code decides whether a person must be picked.
                    if (response.OprRlID == 1003.ToString())
                    {
                        //需要交易这点击送审，弹出风险经理选择框                                        
                        if (response.OprList != null && response.OprList.Count > 0)
                        {
                            // The approver dialog is modal and lists the operators returned by the
                            // service; only a true dialog result records the chosen person and
                            // sets the flag.
                            AuthorizerWindow window = new AuthorizerWindow();
                            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;//设置窗口在屏幕居中显示
                            window.AuthorizerList.ItemsSource = response.OprList;
                            var resultWindow = window.ShowDialog();
                            if (resultWindow.HasValue && resultWindow.Value)
                            {
                                curAppInfModel.NextAprvPsnID = window.SelectUserValue.EntpOprID; //人员ID
                                curAppInfModel.NextAprvPsnNm = window.SelectUserValue.EntpOprNm; //人员姓名
                                curAppInfModel.NxtStepPcsgPsnPID = 1003.ToString(); //人员ID
                                curAppInfModel.NxtStepPcsgPsnPstNm = ApprovalNodeEnum.Approval.GetDescription(); //人员姓名
                                resultFlag = true;
                            }
                        }
                    }
                    else if (response.OprRlID == 1002.ToString())
                    {
                        //需要交易这点击送审，弹出复核人员
                        curAppInfModel.NxtStepPcsgPsnPID = 1002.ToString(); //人员ID
                        // For role "1002" no person is chosen here; only the node code and its
                        // description are recorded.
                        curAppInfModel.NxtStepPcsgPsnPstNm = ApprovalNodeEnum.Review.GetDescription(); //人员姓名
                        resultFlag = true;
                    }
                    // 2.ToString("00") yields "02", so every approval entry is tagged with
                    // management type "02".
                    curAppInfModel.FnMktMgTpCd = 2.ToString("00");//对应的金融业务代码
                    // The entry is appended even when the flag stays false, for example after the
                    // dialog is cancelled, so callers should check the return value before using
                    // the list.
                    AprvInfGRPLst.Add(curAppInfModel);
                }
                else
                {
                    //没有超权限
                    resultFlag = true;
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the dialog, makes the method report failure.
                resultFlag = false;
            }

            return resultFlag;
        }
        #endregion

        #region 获取交易风险揭示书
        /// <summary>
        /// 获取交易风险揭示信息
        /// </summary>
        public bool GetTradeRiskWarningStr(RateTradeInfoModel newTradeInfo, ref RiskWarningModel riskWarningMdl)
        {
            // The return value reflects only the A0551R418 service call; text building failures
            // are signalled by setting riskWarningMdl to null instead.
            bool resultFlag = true;
            ResponseA0551R418 response = new ResponseA0551R418();
            try
            {
                // The fixed rate, floating index name and spread are taken from the drawing side
                // when it has a fixed rate and otherwise from the pay side. CostDrcCd is "05" when
                // the drawing side has no fixed rate and "06" otherwise.
                RequestA0551R418 request = new RequestA0551R418()
                {
                    FnMkTnInsnID = newTradeInfo.FnMktInsnID,    //交易编号
                    BOPNmlPnpCcyCd = newTradeInfo.NmlPnpCcyCd,  //双边名义本金币种
                                                                //获取浮动利率或者固定利率
                    FnMktFixIR = string.IsNullOrEmpty(newTradeInfo.DrwSdFixIR) ? newTradeInfo.PySdFixIR : newTradeInfo.DrwSdFixIR,
                    //获取浮动参考利率名称
                    FnMktFtIRNm = string.IsNullOrEmpty(newTradeInfo.DrwSdFtIRNm) ? newTradeInfo.PySdFtIRNm : newTradeInfo.DrwSdFtIRNm,
                    //浮动参考利差
                    AcMns = string.IsNullOrEmpty(newTradeInfo.DrwSdAcMns) ? newTradeInfo.PySdAcMns : newTradeInfo.DrwSdAcMns,

                    TxnPpsCd = "29", //利率互换
                    CostDrcCd = string.IsNullOrEmpty(newTradeInfo.DrwSdFixIR) ? "05" : "06",  //成本方向编码
                    IntArRlCd = newTradeInfo.TradeDirectLeft == "本方收取" ? newTradeInfo.DrwSdIntArRlCd : newTradeInfo.PySdIntArRlCd,//我方计息基础规则代码
                    DrwSdIntArRlCd = newTradeInfo.TradeDirectRight == "本方收取" ? newTradeInfo.DrwSdIntArRlCd : newTradeInfo.PySdIntArRlCd, // 固定利率计息基础规则代码
                };
                // Each cash-flow row contributes its amount and its value and end dates in
                // yyyyMMdd form; without rows RateFlow is left unset.
                if (newTradeInfo.CashFlowLst != null && newTradeInfo.CashFlowLst.Count > 0)
                {
                    request.RateFlow = new List<RateFlowItem>();
                    foreach (CashFlowModel item in newTradeInfo.CashFlowLst)
                    {
                        RateFlowItem rateFlowItem = new RateFlowItem()
                        {
                            BOPNmlPnAmt = item.Amount.SafeToString(),    // 现金流金额
                            ValDt = item.ValDate.ToString("yyyyMMdd"),    // 现金流起息日
                            ExDat = item.ExDate.ToString("yyyyMMdd"),     // 现金流到期日
                        };
                        request.RateFlow.Add(rateFlowItem);
                    }
                }
                RateTradeRiskWarningBllService RateTradeRiskWarningService = new RateTradeRiskWarningBllService();
                // On failure response stays the empty ResponseA0551R418 created above, and the
                // text below is still built from that empty object.
                response = RateTradeRiskWarningService.GetTradeRiskWarningData(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551R418", new ExceptonMessageWindow());
                resultFlag = false;
            }
            try
            {
                //重新赋值中间段落
                GetRiskWarningFromXml(ref riskWarningMdl);
                // isPay is true when the drawing side has no fixed rate, meaning our side pays the
                // fixed rate; the same flag chooses the middle-paragraph wording below.
                SpecialDealWith(newTradeInfo, null, response, ref riskWarningMdl, string.IsNullOrEmpty(newTradeInfo.DrwSdFixIR));
                //设置中间段落
                riskWarningMdl.MiddleParagraph = GetMiddleParagraph(string.IsNullOrEmpty(newTradeInfo.DrwSdFixIR), response);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取风险揭示文本内容并为相关字段赋值时异常", new ExceptonMessageWindow());
                // A failure while filling the text nulls the model, so callers must check
                // riskWarningMdl as well as the returned flag.
                riskWarningMdl = null;
            }
            return resultFlag;
        }

        /// <summary>
        /// 从配置文件获取基础风险揭示文本内容
        /// </summary>
        /// <param name="riskWarningMdl"></param>
        private void GetRiskWarningFromXml(ref RiskWarningModel riskWarningMdl)
        {
            // Always starts from a fresh RiskWarningModel, overwriting the reference passed in.
            riskWarningMdl = new RiskWarningModel();
            String configPath = "";

            // The path is written as two parts separated by "|", so the check below always
            // succeeds and the else branch is only reached if this value changes.
            configPath = "Allemex.Core | Allemex.Core.Config.riskwarningForRate.xml";
            if (!string.IsNullOrWhiteSpace(configPath) && configPath.Contains("|"))
            {
                string[] configInfo = configPath.Split('|');
                // The two trimmed parts of the split path are passed to XmlUtil as separate
                // arguments.
                XmlUtil _configXmlUtil = new XmlUtil(configInfo[0].Trim(), configInfo[1].Trim());
                //赋值标题
                XmlNodeList titleNodes = _configXmlUtil.GetNodeList(@"/RiskWarningInfo/RiskWarningTitle");
                if (titleNodes != null)
                {
                    // The title comes from the first RiskWarningTitle node's text.
                    riskWarningMdl.Title = titleNodes[0].InnerText;
                }
                // The top and end sections are each read into paragraph lists by GetParagraphList;
                // SpecialDealWith later fills the placeholders inside them.
                riskWarningMdl.TopParagraphList = GetParagraphList(_configXmlUtil.GetNodeList(@"/RiskWarningInfo/RiskWarningTop"));
                riskWarningMdl.EndParagraphList = GetParagraphList(_configXmlUtil.GetNodeList(@"/RiskWarningInfo/RiskWarningEnd"));
            }
            else LogHelper.Error("风险揭示配置路径未配置");
        }

        /// <summary>
        /// 对部分文本内容进行特殊赋值
        /// </summary>
        /// <param name="newTradeInfo"></param>
        /// <param name="response"></param>
        /// <param name="riskWarningMdl"></param>
        private void SpecialDealWith(RateTradeInfoModel newTradeInfo, CustomerConfirmedPurchasePriceModel confirmTradeInfo,
            ResponseA0551R418 response, ref RiskWarningModel riskWarningMdl, bool isPay, bool isNewTrade = true)
        {
            //头部优先级1参数赋值
            List<ContentModel> temp1 = riskWarningMdl.TopParagraphList.SelectMany(p => p.ContentList.Where(q => q.Text.Contains("{"))).ToList();
            // Placeholders are found as content items whose text contains "{". The top section is
            // filled only when exactly one such item exists; that item receives two arguments, the
            // principal with currency name and the date range, each wrapped in <H> markers.
            if (temp1.Count == 1)
            {
                if (isNewTrade)
                {
                    if (newTradeInfo != null)
                    {
                        // Edition "0" shows the Chinese currency name and any other edition the
                        // English one; the name is also written back onto the trade model.
                        if (smBsnInd == "0")
                        {
                            newTradeInfo.NmlPnpCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", newTradeInfo.NmlPnpCcyCd);
                        }
                        else
                        {
                            newTradeInfo.NmlPnpCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", newTradeInfo.NmlPnpCcyCd);
                        }
                        //获取全量字符串
                        ContentModel contentModelTemp = temp1.FirstOrDefault();
                        // Argument 0 is the formatted principal followed by the currency name in
                        // parentheses; argument 1 is the value date and end date in yyyy-MM-dd
                        // joined by "至".
                        contentModelTemp.Text = string.Format(contentModelTemp.Text, "<H>" + newTradeInfo?.BOPNmlPnAmt.SafeToString().FormatMoney() + " (" + newTradeInfo.NmlPnpCcyName + ") " + "<H>",
                            "<H>" + newTradeInfo?.ValDt.ToStringEx("yyyy-MM-dd") + "至" + newTradeInfo?.CptlTxnExDat.ToStringEx("yyyy-MM-dd") + "<H>");
                    }
                }
                else
                {
                    // Customer-confirmed path: the currency display name is looked up only when it
                    // is blank, and the dates arrive as yyyyMMdd text and are reformatted to
                    // yyyy-MM-dd.
                    if (confirmTradeInfo != null)
                    {
                        if (string.IsNullOrWhiteSpace(confirmTradeInfo.CurrencyDisplay))
                        {
                            confirmTradeInfo.CurrencyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", confirmTradeInfo.Currency);
                        }
                        //获取全量字符串
                        ContentModel contentModelTemp = temp1.FirstOrDefault();
                        contentModelTemp.Text = string.Format(contentModelTemp.Text, "<H>" + confirmTradeInfo?.InitialPrincipal.FormatMoney() + " (" + confirmTradeInfo.CurrencyDisplay + ") " + "<H>",
                            "<H>" + confirmTradeInfo?.ValueDate.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd") + "至" + confirmTradeInfo?.EndtDate.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd") + "<H>");
                    }
                }
            }
            //末尾优先级1参数赋值
            temp1 = riskWarningMdl.EndParagraphList.SelectMany(p => p.ContentList.Where(q => q.Text.Contains("{"))).ToList();
            // The end section is filled only when exactly two placeholder items exist; with any
            // other count its text is left with its raw placeholders.
            if (temp1.Count() == 2)
            {
                //获取全量字符串
                ContentModel contentModelTemp = temp1.First();
                // First item: the extra rate, then the pay leg and receive leg labels with their
                // rates. When isPay is true the fixed rate comes first and the floating rate
                // second; otherwise the order and labels are reversed.
                contentModelTemp.Text = string.Format(contentModelTemp.Text, "<H>" + response.FnMktExtrIntRt.Object2Decimal() + "%<H>",
                    (isPay ? "固定利率" : "浮动利率") + "<H>" + (isPay ? response.FnMktFixIR.Object2Decimal() : response.FnMktIntRtExgEndFtIR.Object2Decimal()) + "%<H>",
                    (isPay ? "浮动利率" : "固定利率") + "<H>" + (isPay ? response.FnMktIntRtExgEndFtIR.Object2Decimal() : response.FnMktFixIR.Object2Decimal()) + "%<H>");
                contentModelTemp = temp1.Last();
                // Second item: the direction text depends on the sign of the end offset balance
                // amount. A positive amount selects the first phrase, zero or a negative amount
                // selects the second; rate and amount are shown as absolute values.
                contentModelTemp.Text = string.Format(contentModelTemp.Text, response.FnMktIntRtEEndOfsBlAm.Object2Decimal() > 0 ? "我公司须向贵行" : "贵行须向我公司",
                    "<H>" + Math.Abs(response.FnMktIntRtEEOBalIntRt.Object2Decimal()) + "%<H>",
                    "<H>" + Math.Abs(response.FnMktIntRtEEndOfsBlAm.Object2Decimal()).SafeToString().FormatMoney() + "<H>");
            }
        }

        /// <summary>
        /// 获取中间段落的内容
        /// </summary>
        /// <param name="isPay"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private string GetMiddleParagraph(bool isPay, ResponseA0551R418 response)
        {
            //中间段落内容赋值
            string _MiddleParagraph = "\r\n";
            // Both templates share argument slots {0} to {10}: {1} is the fixed rate in both
            // lines, {0} and {6} are the falling and rising index levels, {2} and {7} the matching
            // floating rates, and {3} to {5} and {8} to {10} the net direction, rate and amount.
            string _pyAndRv = "1、若各期参考指标数据下跌至{0}，则我公司按协议约定，支付固定利率{1}，收取浮动利率{2}，轧差后{3}净支付{4}，金额约为{5}。\r\n";
            _pyAndRv += "2、若各期参考指标数据上浮至{6}，则我公司按协议约定，支付固定利率{1}，收取浮动利率{7}，轧差后{8}净支付{9}，金额约为{10}。";
            string _rvAndPy = "1、若各期参考指标数据下跌至{0}，则我公司按协议约定，支付浮动利率{2}，收取固定利率{1}，轧差后{3}净支付{4}，金额约为{5}。\r\n";
            _rvAndPy += "2、若各期参考指标数据上浮至{6}，则我公司按协议约定，支付浮动利率{7}，收取固定利率{1}，轧差后{8}净支付{9}，金额约为{10}。";
            // The two branches pass identical arguments; only the template differs, paying fixed
            // and receiving floating when isPay is true and the reverse otherwise.
            if (isPay)
            {
                // Each net direction phrase is chosen by the sign of its offset balance amount,
                // positive choosing the first phrase, and the amounts and rates are shown as
                // absolute values wrapped in <H> markers.
                _MiddleParagraph +=
                    string.Format(_pyAndRv, "<H>" + response.FnMktIntRtExgAfIntRt.Object2Decimal() + "%<H>", "<H>" + response.FnMktFixIR.Object2Decimal() + "%<H>",
                        "<H>" + response.FnMktIntRtExgAfFtIR.Object2Decimal() + "%<H>", response.FnMktIntRtEgAfOfsBlAm.Object2Decimal() > 0 ? "我公司向贵行" : "贵行向我公司",
                        "<H>" + Math.Abs(response.FnMktIntRtEAOBalIntRt.Object2Decimal()) + "%<H>",
                        "<H>" + Math.Abs(response.FnMktIntRtEgAfOfsBlAm.Object2Decimal()).SafeToString().FormatMoney() + "<H>",
                        "<H>" + response.FnMktIntRtEFUpAfIntRt.Object2Decimal() + "%<H>", "<H>" + response.FnMktIntRtExgFUAfFtIR.Object2Decimal() + "%<H>",
                        response.FnMktIntRtEFUAOfsBlAm.Object2Decimal() > 0 ? "我公司向贵行" : "贵行向我公司", "<H>" + Math.Abs(response.FnMktIntREFUAOBlIntRt.Object2Decimal()) + "%<H>",
                        "<H>" + Math.Abs(response.FnMktIntRtEFUAOfsBlAm.Object2Decimal()).SafeToString().FormatMoney() + "<H>");
            }
            else
            {
                _MiddleParagraph +=
                    string.Format(_rvAndPy, "<H>" + response.FnMktIntRtExgAfIntRt.Object2Decimal() + "%<H>", "<H>" + response.FnMktFixIR.Object2Decimal() + "%<H>",
                        "<H>" + response.FnMktIntRtExgAfFtIR.Object2Decimal() + "%<H>", response.FnMktIntRtEgAfOfsBlAm.Object2Decimal() > 0 ? "我公司向贵行" : "贵行向我公司",
                        "<H>" + Math.Abs(response.FnMktIntRtEAOBalIntRt.Object2Decimal()) + "%<H>",
                        "<H>" + Math.Abs(response.FnMktIntRtEgAfOfsBlAm.Object2Decimal()).SafeToString().FormatMoney() + "<H>",
                        "<H>" + response.FnMktIntRtEFUpAfIntRt.Object2Decimal() + "%<H>", "<H>" + response.FnMktIntRtExgFUAfFtIR.Object2Decimal() + "%<H>",
                        response.FnMktIntRtEFUAOfsBlAm.Object2Decimal() > 0 ? "我公司向贵行" : "贵行向我公司", "<H>" + Math.Abs(response.FnMktIntREFUAOBlIntRt.Object2Decimal()) + "%<H>",
                        "<H>" + Math.Abs(response.FnMktIntRtEFUAOfsBlAm.Object2Decimal()).SafeToString().FormatMoney() + "<H>");
            }
            return _MiddleParagraph;
        }

        /// <summary>
        /// 从解析xml文件中获取段落信息
        /// </summary>
        /// <param name="nodeList"></param>
        /// <returns></returns>
        private List<ParagraphModel> GetParagraphList(XmlNodeList nodeList)
        {
            // Returns an empty list for a null or empty node list, never null.
            List<ParagraphModel> resultList = new List<ParagraphModel>();
            ParagraphModel paragraphTemp = new ParagraphModel();
            ContentModel contentTemp = new ContentModel();

            if (nodeList?.Count > 0)
            {
                foreach (XmlNode item in nodeList)
                {

                    // Only nodes with a Paragraphs child that has children contribute; other nodes
                    // are skipped silently.
                    if (item.SelectSingleNode("Paragraphs")?.HasChildNodes ?? false)
                    {
                        //处理段子
                        XmlNodeList paragraphs = item.SelectSingleNode("Paragraphs").ChildNodes;
                        for (int i = 0; i < paragraphs.Count; i++)
                        {
                            paragraphTemp = new ParagraphModel();
                            var paragraph = paragraphs.Item(i);
                            //设置段落的属性
                            paragraphTemp.ContentList = new List<ContentModel>();
                            // Paragraph Index restarts at 0 for each top-level node, so with two
                            // RiskWarningTop nodes the indexes repeat.
                            paragraphTemp.Index = i;
                            //判断段落是否有子节点，需要children
                            if (paragraph != null && paragraph.HasChildNodes)
                            {
                                var children = paragraph.ChildNodes;
                                for (int j = 0; j < children.Count; j++)
                                {
                                    // Only element children with non-blank text become content
                                    // items. Index keeps the child's original position, so skipped
                                    // comments or blank elements leave gaps; for example children
                                    // at positions 0 and 2 give indexes 0 and 2.
                                    if (children[j] is XmlElement elemTemp && !string.IsNullOrWhiteSpace(elemTemp.InnerText))
                                    {
                                        string textTemp = elemTemp.InnerText;

                                        contentTemp = new ContentModel()
                                        {
                                            Index = j,
                                            Text = textTemp,
                                            IsBold = elemTemp.HasAttributes && elemTemp.HasAttribute(@"IsBold") ?
                                            Convert.ToString(elemTemp.Attributes[@"IsBold"].Value).ToBool() : false
                                        };

                                        paragraphTemp.ContentList.Add(contentTemp);
                                    }
                                }
                            }
                            // A paragraph is added even when it has no usable children, producing
                            // an entry with an empty content list.
                            resultList.Add(paragraphTemp);
                        }
                    }
                }
            }
            return resultList;
        }


        /// <summary>
        /// 获取客户确价交易风险揭示书
        /// </summary>
        public bool GetTradeRiskWarningStr(CustomerConfirmedPurchasePriceModel tradeInfo, RateTradeInfoModel curTradeInfo, ref RiskWarningModel riskWarningMdl)
        {
            bool resultFlag = true;
            ResponseA0551R418 response = new ResponseA0551R418();
            try
            {
                // The confirmed-price screen holds percentages and basis points, so the fixed rate
                // is divided by 100 and the spread by 10000. For example a fixed rate of 2.5
                // becomes 0.025 and a spread of 15 becomes 0.0015.
                RequestA0551R418 request = new RequestA0551R418()
                {
                    FnMkTnInsnID = tradeInfo.EntrustmentNo,    //交易编号
                    BOPNmlPnpCcyCd = tradeInfo.Currency,  //双边名义本金币种
                                                          //获取浮动利率或者固定利率
                    FnMktFixIR = (tradeInfo.FixedRate.Object2Decimal() / 100).Convert2String(),
                    //获取浮动参考利率名称
                    FnMktFtIRNm = tradeInfo.FloatingRateTypeReceiingDisplay,
                    //浮动参考利差
                    AcMns = (tradeInfo.FloatingRateSpreadReceiing.Object2Decimal() / 10000).Convert2String(),
                    TxnPpsCd = "29", //利率互换
                    CostDrcCd = tradeInfo.LeftTitle == "本方支付" ? "05" : "06",  //成本方向编码
                    IntArRlCd = curTradeInfo.TradeDirectLeft == "本方收取" ? curTradeInfo.DrwSdIntArRlCd : curTradeInfo.PySdIntArRlCd,//我方计息基础规则代码
                    DrwSdIntArRlCd = curTradeInfo.TradeDirectRight == "本方收取" ? curTradeInfo.DrwSdIntArRlCd : curTradeInfo.PySdIntArRlCd, // 固定利率计息基础规则代码
                };
                if (tradeInfo.CashFlowLst != null && tradeInfo.CashFlowLst.Count > 0)
                {
                    request.RateFlow = new List<RateFlowItem>();
                    foreach (CashFlowModel item in tradeInfo.CashFlowLst)
                    {
                        RateFlowItem rateFlowItem = new RateFlowItem()
                        {
                            BOPNmlPnAmt = item.Amount.SafeToString(),    // 现金流金额
                            ValDt = item.ValDate.ToString("yyyyMMdd"),    // 现金流起息日
                            ExDat = item.ExDate.ToString("yyyyMMdd"),     // 现金流到期日
                        };
                        request.RateFlow.Add(rateFlowItem);
                    }
                }
                RateTradeRiskWarningBllService RateTradeRiskWarningService = new RateTradeRiskWarningBllService();
                response = RateTradeRiskWarningService.GetTradeRiskWarningData(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551R418", new ExceptonMessageWindow());
                resultFlag = false;
            }
            try
            {
                //重新赋值中间段落
                GetRiskWarningFromXml(ref riskWarningMdl);
                // isPay here comes from the left column title being "本方支付", and isNewTrade false
                // makes the top paragraph use the confirmed-price fields.
                SpecialDealWith(null, tradeInfo, response, ref riskWarningMdl, tradeInfo.LeftTitle == "本方支付", false);
                //设置中间段落
                riskWarningMdl.MiddleParagraph = GetMiddleParagraph(tradeInfo.LeftTitle == "本方支付", response);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取风险揭示文本内容并为相关字段赋值时异常", new ExceptonMessageWindow());
                riskWarningMdl = null;
            }
            return resultFlag;
        }
        #endregion


        #region 导入现金流Excel
        /// <summary>
        /// 导入现金流EXCEL
        /// </summary>
        public List<CashFlowModel> ImportCashFlowFromExcel(string FileName, string floatNm = null)
        {
            // Returns null when no rows remain, when any required date fails to parse, or on an
            // exception, after showing the exception message; a non-null result therefore has
            // every parsed date filled.
            try
            {
                ExcelHelper<CashFlowModel> helper = new ExcelHelper<CashFlowModel>();
                CreateImportColumns(helper);

                List<CashFlowModel> CashFlowLst = helper.ImportDataFormat(FileName);

                //实际附件尾部会有空行，所以如果期数为空，将该空记录移除
                CashFlowLst.RemoveAll((CashFlowModel n) => string.IsNullOrEmpty(n.PrdNumStr));
                if (CashFlowLst != null && CashFlowLst.Count > 0)
                {
                    bool allDatesParsed = true;
                    foreach (CashFlowModel item in CashFlowLst)
                    {
                        // Period number, dates and amount are converted from the sheet's text
                        // columns; a failed date parse does not stop the loop but marks the whole
                        // import as failed.
                        item.PrdNum = item.PrdNumStr.Object2Int();
                        if (DataConvert.ParseDateTime(item.ValDateStr) is DateTime dtItemValDateStr)
                        {
                            item.ValDate = dtItemValDateStr;
                        }
                        else
                        {
                            allDatesParsed = false;
                        }
                        if (DataConvert.ParseDateTime(item.ExDateStr) is DateTime dtItemExDateStr)
                        {
                            item.ExDate = dtItemExDateStr;
                        }
                        else
                        {
                            allDatesParsed = false;
                        }
                        item.Amount = item.AmountStr.Object2Decimal();
                        // AmountStr is rewritten through FormatMoney so the displayed text follows
                        // the parsed decimal rather than the raw cell.
                        item.AmountStr = item.Amount.ToString().FormatMoney();
                        if (DataConvert.ParseDateTime(item.DwDateStr) is DateTime dtItemDwDateStr)
                        {
                            item.DwDate = dtItemDwDateStr;
                        }
                        else
                        {
                            allDatesParsed = false;
                        }
                        if (DataConvert.ParseDateTime(item.PyDateStr) is DateTime dtItemPyDateStr)
                        {
                            item.PyDate = dtItemPyDateStr;
                        }
                        else
                        {
                            allDatesParsed = false;
                        }
                        // For floating index names listed in NewIndexRateList the reset date
                        // column is ignored and IntDate stays null; other names require a
                        // parseable reset date.
                        if (Velritor.Plugin.Rate.Model.Constants.NewIndexRateList.Contains(floatNm))
                        {
                            item.IntDate = null;
                        }
                        else
                        {
                            if (DataConvert.ParseDateTime(item.IntDateStr) is DateTime dtItemIntDateStr)
                            {
                                item.IntDate = dtItemIntDateStr;
                            }
                            else
                            {
                                allDatesParsed = false;
                            }
                        }
                    }
                    // One bad date anywhere rejects the whole sheet rather than returning partial
                    // rows.
                    if (allDatesParsed)
                    {
                        return CashFlowLst;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ConfirmMessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 导入费用EXCEL
        /// </summary>
        private List<EpsInsnGRP> ImporEpsInsnFromExcel(string FileName)
        {
            // Fee import returns null on empty results and on any exception, without showing a
            // message.
            try
            {
                ExcelHelper<EpsInsnGRP> helper = new ExcelHelper<EpsInsnGRP>();
                CreateImportColumns(helper);

                List<EpsInsnGRP> EpsInsnLst = helper.Import(FileName);

                //实际附件尾部会有空行，所以如果支付方向为空，将该空记录移除
                EpsInsnLst.RemoveAll((EpsInsnGRP n) => string.IsNullOrEmpty(n.CostDrcCd));
                if (EpsInsnLst != null && EpsInsnLst.Count > 0)
                {
                    foreach (EpsInsnGRP item in EpsInsnLst)
                    {
                        // The amount text is formatted in place and copied into EpnsAmtStr, and
                        // the payment date text into PymDtStr; no value is parsed here.
                        item.EpnsAmt = item.EpnsAmt.FormatMoney();
                        item.EpnsAmtStr = item.EpnsAmt;
                        item.PymDtStr = item.PymDt;
                    }
                    return EpsInsnLst;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 创建导入excel的时候的属性设置
        /// </summary>
        /// <param name="helper"></param>
        private void CreateImportColumns(ExcelHelper<CashFlowModel> helper)
        {
            // Column headers must match the sheet's header text exactly; each entry binds a header
            // to a string property through a getter and a setter.
            helper.AddColumn("现金流类型", item => item.CashFlowType, (item, value) => item.CashFlowType = value);
            helper.AddColumn("计息期期数", item => item.PrdNumStr, (item, value) => item.PrdNumStr = value);
            helper.AddColumn("计息期起息日", item => item.ValDateStr, (item, value) => item.ValDateStr = value);
            helper.AddColumn("计息期到期日", item => item.ExDateStr, (item, value) => item.ExDateStr = value);
            helper.AddColumn("计息本金", item => item.AmountStr, (item, value) => item.AmountStr = value);
            helper.AddColumn("固定利息支付日期", item => item.DwDateStr, (item, value) => item.DwDateStr = value);
            helper.AddColumn("浮动利息支付日期", item => item.PyDateStr, (item, value) => item.PyDateStr = value);
            helper.AddColumn("浮动利率重置日期", item => item.IntDateStr, (item, value) => item.IntDateStr = value);
            helper.AddColumn("现金流状态", item => item.Status, (item, value) => item.Status = value);
        }

        /// <summary>
        /// 创建导入excel的时候的属性设置
        /// </summary>
        /// <param name="helper"></param>
        private void CreateImportColumns(ExcelHelper<EpsInsnGRP> helper)
        {
            // Fee sheets use five columns bound to EpsInsnGRP string properties.
            helper.AddColumn("支付日期", item => item.PymDt, (item, value) => item.PymDt = value);
            helper.AddColumn("支付方向", item => item.CostDrcCd, (item, value) => item.CostDrcCd = value);
            helper.AddColumn("费用类型", item => item.CostTpCd, (item, value) => item.CostTpCd = value);
            helper.AddColumn("费用金额", item => item.EpnsAmt, (item, value) => item.EpnsAmt = value);
            helper.AddColumn("费用币种", item => item.CostCcyCd, (item, value) => item.CostCcyCd = value);
        }
        #endregion

        #region 导出现金流Excel
        /// <summary>
        /// Uses the same header texts as the cash-flow import, so an exported sheet can be read
        /// back by ImportCashFlowFromExcel.
        /// </summary>
        private void CreateExportColumns(ExcelHelper<CashFlowModel> helper)
        {
            helper.AddColumn("现金流类型", item => item.CashFlowType, (item, value) => item.CashFlowType = value);
            helper.AddColumn("计息期期数", item => item.PrdNumStr, (item, value) => item.PrdNumStr = value);
            helper.AddColumn("计息期起息日", item => item.ValDateStr, (item, value) => item.ValDateStr = value);
            helper.AddColumn("计息期到期日", item => item.ExDateStr, (item, value) => item.ExDateStr = value);
            helper.AddColumn("计息本金", item => item.AmountStr, (item, value) => item.AmountStr = value);
            helper.AddColumn("固定利息支付日期", item => item.DwDateStr, (item, value) => item.DwDateStr = value);
            helper.AddColumn("浮动利息支付日期", item => item.PyDateStr, (item, value) => item.PyDateStr = value);
            helper.AddColumn("浮动利率重置日期", item => item.IntDateStr, (item, value) => item.IntDateStr = value);
            helper.AddColumn("现金流状态", item => item.Status, (item, value) => item.Status = value);
        }

        /// <summary>
        /// 导出现金流EXCEL
        /// </summary>
        public bool ExportCashFlowExcel(List<CashFlowModel> ExportCashFlowLst, string FileName)
        {
            try
            {
                //进行下列赋值操作
                if (ExportCashFlowLst != null && ExportCashFlowLst.Count > 0)
                {
                    // Fills the string columns from the typed fields before export; the rows are
                    // changed in place, and Status is left as it is.
                    foreach (CashFlowModel item in ExportCashFlowLst)
                    {
                        // Every exported row is labelled with the same cash-flow type text.
                        item.CashFlowType = "利息";
                        item.PrdNumStr = item.PrdNum + "";
                        item.ValDateStr = item.ValDate.ToString("yyyyMMdd");
                        item.ExDateStr = item.ExDate.ToString("yyyyMMdd");
                        item.AmountStr = item.Amount + "";
                        item.DwDateStr = item.DwDate.ToString("yyyyMMdd");
                        item.PyDateStr = item.PyDate.ToString("yyyyMMdd");
                        // IntDate is nullable, so ToStringEx is used here while the other dates
                        // use DateTime.ToString.
                        item.IntDateStr = item.IntDate.ToStringEx("yyyyMMdd");
                    }
                }

                ExcelHelper<CashFlowModel> helper = new ExcelHelper<CashFlowModel>();
                //根据Excel工作表的最大行数最大为SheetMaxRows，进行调整
                helper.SheetMaxRows = 30000;
                CreateExportColumns(helper);

                // Writes a single sheet named "现金流". A null or empty list skips the filling loop
                // and is still handed to the exporter.
                helper.ExportOneSheet(FileName, ExportCashFlowLst, "现金流");

                return true;
            }
            catch (Exception)
            {
                // Any exception reports false, which SubmitTrade turns into a failure message.
                return false;
            }
        }
        #endregion

        #region 获取交易详情
        #region 接口获取
        /// <summary>
        /// 获取交易详情
        /// </summary>
        /// <returns></returns>
        public RateTradeInfoModel GetRateDetailInfo(string fnMktInsnID, string serviceID = "", string fnMkTnTpCd = "")
        {
            // Indexes the first signed group, so the cache must hold one. An SmBsnInd other than
            // "1" or "0" returns an empty model without calling a service.
            RateTradeInfoModel rateDetail = new RateTradeInfoModel();
            if (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1")
            {
                //同业
                if (String.IsNullOrWhiteSpace(serviceID))
                {
                    // Interbank reads default to A0541K636 when no service is named; callers can
                    // pass A0541K133 instead.
                    serviceID = "A0541K636";
                }
                rateDetail = GetSameBusRateDetailInfo(fnMktInsnID, serviceID);
            }
            else if (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "0")
            {
                //企业
                if (String.IsNullOrWhiteSpace(serviceID))
                {
                    // Enterprise reads default to A0551R015; A0551R412 is the other supported
                    // service.
                    serviceID = "A0551R015";
                }
                rateDetail = GetEnterPriceRateDetailInfo(fnMktInsnID, serviceID, fnMkTnTpCd);
            }

            return rateDetail;
        }

        /// <summary>
        /// 根据客户确认价接口返回值，转换为整体的数据
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private RateTradeInfoModel ConvertRspA0541K636ToRateTradeInfoModel(Allemex.Communication.VO.P8.A0541K636.ResponseA0541K636 response)
        {
            RateTradeInfoModel curDetail = new RateTradeInfoModel();
            if (response != null)
            {
                // Every field is read from the first IntrtEntrstInf record, so the response must
                // carry at least one.
                curDetail.FnMktInsnID = response.IntrtEntrstInf[0].BrEntrstAprvFormID;
                curDetail.FnMktClntECEntrstStCd = response.IntrtEntrstInf[0].FnMktClntECEntrstStCd;
                curDetail.FnMktClntEndTxnModCd = response.IntrtEntrstInf[0].FnMkTClntEndTxnModCd;
                curDetail.RspbPsnNm = response.IntrtEntrstInf[0].TrdrNm;
                curDetail.FnMkTnEnqyMtdCd = response.IntrtEntrstInf[0].FnMkTnEnqyMtdCd;
                curDetail.TxnPpsCd = response.IntrtEntrstInf[0].TxnPpsCd;
                curDetail.OriTxnID = response.IntrtEntrstInf[0].OrigTxnSrlNo;
                curDetail.CstNm = response.IntrtEntrstInf[0].CstNm;
                curDetail.CstID = response.IntrtEntrstInf[0].CstID;
                curDetail.EntrstStDt = response.IntrtEntrstInf[0].EntrstDt;
                curDetail.ValDt = response.IntrtEntrstInf[0].ValDt.ParseDateTime();
                curDetail.CptlTxnExDat = response.IntrtEntrstInf[0].ExpDlvDt.ParseDateTime();

                // Where both legs carry the same kind of value, the pay-side field is preferred
                // and the drawing-side field is the fallback when the pay-side one is null.
                curDetail.StubLoCd = response.IntrtEntrstInf[0].FnMktPySdStubLoCd ?? response.IntrtEntrstInf[0].FnMktDrwSdStubLoCd;
                curDetail.NmlPnpCcyCd = response.IntrtEntrstInf[0].PySdIntCcyCd ?? response.IntrtEntrstInf[0].DrwSdIntCcyCd;//币种看沙盘有的是这个，有的是那个
                if (smBsnInd == "0")
                {
                    curDetail.NmlPnpCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", curDetail.NmlPnpCcyCd);
                }
                else
                {
                    curDetail.NmlPnpCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", curDetail.NmlPnpCcyCd);
                }
                curDetail.BOPNmlPnAmt = response.IntrtEntrstInf[0].PySdBOPNmlPnAmt.Object2Decimal();
                curDetail.AmrzInd = response.IntrtEntrstInf[0].PnpPySdAmrzInd ?? response.IntrtEntrstInf[0].PnpDrwSdAmrzInd;
                curDetail.AmrzTpCd = response.IntrtEntrstInf[0].PySdAmrzTpCd ?? response.IntrtEntrstInf[0].DrwSdAmrzTpCd;
                curDetail.AmrzPnAmt = (response.IntrtEntrstInf[0].PySdAmrzPnAmt ?? response.IntrtEntrstInf[0].DrwSdAmrzPnAmt).Object2Decimal();
                curDetail.AmrzPnpPctg = (response.IntrtEntrstInf[0].PySdAmrzPnpPctg ?? response.IntrtEntrstInf[0].DrwSdAmrzPnpPctg).Object2Decimal();

                #region 获取固浮利息计算规则

                //直接获取本方信息
                curDetail.TradeDirectLeft = string.IsNullOrEmpty(response.IntrtEntrstInf[0].PySdInRtRstFrqCd) ? "本方支付" : "本方收取";
                // Direction labels depend only on whether the pay-side reset frequency is empty:
                // empty gives left "本方支付" and right "本方收取", otherwise the reverse.
                curDetail.TradeDirectRight = string.IsNullOrEmpty(response.IntrtEntrstInf[0].PySdInRtRstFrqCd) ? "本方收取" : "本方支付";

                curDetail.DrwSdIntRtTpCd = response.IntrtEntrstInf[0].DrwSdIntRtTpCd;
                curDetail.DrwSdFixIR = response.IntrtEntrstInf[0].DrwSdFixIR;
                curDetail.DrwSdFtIRFctrCeft = response.IntrtEntrstInf[0].DrwSdFtIRFctrCeft;
                curDetail.DrwSdFtIRNm = response.IntrtEntrstInf[0].DrwSdFtIRNm;
                curDetail.DrwSdAcMns = response.IntrtEntrstInf[0].DrwSdAcMns;
                curDetail.DrwSdIntArRlCd = response.IntrtEntrstInf[0].DrwSdIntArRlCd;
                curDetail.DrwSdIntArDyExDyAdjIn = response.IntrtEntrstInf[0].DrwSdExDyAdjIn;
                curDetail.DrwSdIntClMtdCd = response.IntrtEntrstInf[0].DrwSdIntClMtdCd;
                curDetail.DrwSdRsetFrqCd = response.IntrtEntrstInf[0].DrwSdInRtRstFrqCd;
                curDetail.DrwSdRsetDrcCd = response.IntrtEntrstInf[0].DrwSdRsetDrcCd;
                curDetail.DrwSdRsetDlayDys = response.IntrtEntrstInf[0].DrwSdRsetDlayDys;
                curDetail.DrwSdIntPyFrqCd = response.IntrtEntrstInf[0].DrwSdIntPyFrqCd;
                curDetail.DrwSdPyHolRlCd = response.IntrtEntrstInf[0].DrwSdIntPyHolAdjRlCd;

                curDetail.PySdIntRtTpCd = response.IntrtEntrstInf[0].PySdIntRtTpCd;
                curDetail.PySdFixIR = response.IntrtEntrstInf[0].PySdFixIR;
                curDetail.PySdFtIRFctrCeft = response.IntrtEntrstInf[0].PySdFtIRFctrCeft;
                curDetail.PySdFtIRNm = response.IntrtEntrstInf[0].PySdFtIRNm;
                curDetail.PySdAcMns = response.IntrtEntrstInf[0].PySdAcMns;
                curDetail.PySdIntArRlCd = response.IntrtEntrstInf[0].PySdIntArRlCd;
                curDetail.PySdIntArDyExDyAdjIn = response.IntrtEntrstInf[0].PySdExDyAdjIn;
                curDetail.PySdIntClMtdCd = response.IntrtEntrstInf[0].PySdIntClMtdCd;
                curDetail.PySdRsetFrqCd = response.IntrtEntrstInf[0].PySdInRtRstFrqCd;
                curDetail.PySdRsetDrcCd = response.IntrtEntrstInf[0].PySdRsetDrcCd;
                curDetail.PySdRsetDlayDys = response.IntrtEntrstInf[0].PySdRsetDlayDys;
                curDetail.PySdIntPyFrqCd = response.IntrtEntrstInf[0].PySdIntPyFrqCd;
                curDetail.PySdPyHolRlCd = response.IntrtEntrstInf[0].PySdIntPyHolAdjRlCd;

                #endregion

                #region 现金流文件地址和现金流文件名称
                if (response.EntrstTprtFile != null && response.EntrstTprtFile.Count > 0)
                {
                    var tranFileModel = response.EntrstTprtFile[0];
                    if (tranFileModel != null)
                    {
                        curDetail.FnMktClntEndFileRte = tranFileModel.FileRte;//文件地址
                        curDetail.FileRteNm = tranFileModel.AtchFileNm;//文件名称
                    }
                }
                #endregion

                #region 现金流生成方式处理
                // Maps the manual-import flag back to the model's generation method code, the
                // reverse of the MnulImprCFInd rule used when submitting.
                curDetail.CFGenMtdCd = response.IntrtEntrstInf[0].MnulImprCFInd == "0" ? "04" : "03"; //0:系统生成(4)，1:人工导入(03)
                #endregion

                #region 获取当前审批信息
                curDetail.AprvPsnID = response.IntrtEntrstInf[0].CurAprvPsnPID;
                curDetail.AprvPsnNm = response.IntrtEntrstInf[0].CurAprvPsnPstNm;
                curDetail.AprvFormID = response.IntrtEntrstInf[0].AprvFormID;
                #endregion

                #region 获取交易时间
                curDetail.TxnDt = response.IntrtEntrstInf[0].TxnDt;
                #endregion

                curDetail.FnMkTnTpCd = response.IntrtEntrstInf[0].TxnDt;

                #region 费用项
                // The fee list is always created, so callers get an empty list rather than null
                // when the response has no cost entries.
                curDetail.EpsInsnGRP = new List<EpsInsnGRP>();

                if (response.EntrstCost != null && response.EntrstCost.Count > 0)
                {
                    foreach (var item in response.EntrstCost)
                    {
                        EpsInsnGRP epsInsn = new EpsInsnGRP()
                        {
                            CostCcyCd = item.CostCcyCd,
                            EpnsAmt = item.EpnsAmt,
                            DlayDys = item.PyDayDlayDys,
                            CostTpCd = item.CostTpCd,
                            CostCcyName = smBsnInd == "0" ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.CostCcyCd) : ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", item.CostCcyCd),
                            CostDrcCd = item.CostDrcCd,
                        };

                        curDetail.EpsInsnGRP.Add(epsInsn);
                    }
                }
                #endregion

                #region 定价工作日

                curDetail.WkCldInsnGRP = new List<WkCldInsnGRP>();

                if (response.EntrstWkcld != null && response.EntrstWkcld.Count > 0)
                {
                    foreach (var item in response.EntrstWkcld)
                    {
                        // Zone code "03" becomes side flag "0" and any other code becomes "1",
                        // matching the "04"/"03" mapping used by the interbank submit.
                        WkCldInsnGRP wkCldInsn = new WkCldInsnGRP()
                        {
                            DrvtWkCldID = item.WkCldID,
                            PySdDrwSdInd = item.ZonGrdTpCd == "03" ? "0" : "1",//对方或本方操作方向，3收款方,4:付款方
                            DrvtWkCldUseTpCd = item.DrvtWkCldUseTpCd
                        };

                        curDetail.WkCldInsnGRP.Add(wkCldInsn);
                    }
                }
                #endregion

                #region 现金流
                //如果现金流地址
                if (!String.IsNullOrWhiteSpace(curDetail.FnMktClntEndFileRte))
                {
                    // The stored cash-flow sheet is downloaded and parsed; the floating index
                    // name, pay side first, decides whether reset dates are read.
                    curDetail.CashFlowLst = GetCashFlowInfo(curDetail.FnMktClntEndFileRte, string.IsNullOrEmpty(curDetail.PySdFtIRNm) ? curDetail.DrwSdFtIRNm : curDetail.PySdFtIRNm);
                }
                #endregion

                #region 内同行利率设置
                if ((response.InSNDRVTINTSET?.Count ?? 0) > 0)
                {
                    // Interest settings are copied only when present; otherwise InSNDRVTINTSETGRP
                    // keeps the model's default value.
                    curDetail.InSNDRVTINTSETGRP = response.InSNDRVTINTSET.Map<Allemex.Communication.VO.P8.A0541K635.InSNDRVTINTSETVO, InSNDRVTINTSET>();
                } 
                #endregion
            }
            return curDetail;
        }

        /// <summary>
        /// 根据当月确认价接口返回值，转换为整体的数据
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private RateTradeInfoModel ConvertRspA0541K133ToRateTradeInfoModel(ResponseA0541K133 response)
        {
            // Most fields come from the first SavePo record; working days and fees are handled
            // after the SavePo block.
            RateTradeInfoModel curDetail = new RateTradeInfoModel();
            if (response != null)
            {
                if (response.SavePo != null && response.SavePo.Count > 0)
                {
                    curDetail.ExpDlvDt = response.SavePo[0].StrtValDt;
                    curDetail.FnMktInsnID = response.SavePo[0].BrEntrstAprvFormID;
                    curDetail.FrCltFnMkTnARID = response.SavePo[0].TxnRcrdID;
                    curDetail.FnMktBsnAnlTpCd = response.SavePo[0].FnMktBsnAnlTpCd;
                    curDetail.FnMktClntECEntrstStCd = response.SavePo[0].TxnFnMktMtchStCd;
                    curDetail.FnMktClntEndTxnModCd = response.SavePo[0].TxnRcrdStCd;
                    curDetail.FnMktDrtnStCd = ConvertFnMktExstnStCd(response.SavePo[0].FnMktExstnStCd);
                    curDetail.RspbPsnNm = response.SavePo[0].OurPartyTrdrNm;
                    curDetail.FnMkTnEnqyMtdCd = response.SavePo[0].FnMkTnEnqyMtdCd;
                    curDetail.TxnPpsCd = response.SavePo[0].TxnPpsCd;
                    curDetail.OriTxnID = response.SavePo[0].OrigTxnID;
                    // Trade date arrives as yyyyMMdd and is stored as yyyy/MM/dd text.
                    curDetail.TxnDt = response.SavePo[0].TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    curDetail.ValDt = response.SavePo[0].ValDt.ParseDateTime();
                    curDetail.CptlTxnExDat = response.SavePo[0].ExpDlvDt.ParseDateTime();

                    curDetail.NmlPnpCcyCd = response.SavePo[0].PySdIntCcyCd ?? response.SavePo[0].DrwSdIntCcyCd;
                    curDetail.FnMkTnTpCd = response.SavePo[0].FnMktASPDCd ?? response.SavePo[0].FnMktASPDCd;
                    if (smBsnInd == "0")
                    {
                        curDetail.NmlPnpCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", curDetail.NmlPnpCcyCd);
                    }
                    else
                    {
                        curDetail.NmlPnpCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", curDetail.NmlPnpCcyCd);
                    }
                    curDetail.BOPNmlPnAmt = response.SavePo[0].PySdBOPNmlPnAmt.Object2Decimal();
                    curDetail.AmrzInd = response.SavePo[0].PnpPySdAmrzInd ?? response.SavePo[0].PnpDrwSdAmrzInd;

                    if (response.SavePo[0].TxjhGroupPo != null && response.SavePo[0].TxjhGroupPo.Count > 0)
                    {
                        curDetail.AmrzTpCd = response.SavePo[0].TxjhGroupPo[0].AmrzTpCd ?? response.SavePo[0].TxjhGroupPo[0].AmrzTpCd;
                        curDetail.AmrzPnAmt = (response.SavePo[0].TxjhGroupPo[0].AmAmt ?? response.SavePo[0].TxjhGroupPo[0].AmAmt).ToNullableDecimal();
                        curDetail.AmrzPnpPctg = (response.SavePo[0].TxjhGroupPo[0].AmrzPctg ?? response.SavePo[0].TxjhGroupPo[0].AmrzPctg).ToNullableDecimal();
                    }

                    if (response.SavePo[0].LlwhGroupPo != null && response.SavePo[0].LlwhGroupPo.Count > 0)
                    {
                        #region 获取固浮利息计算规则
                        foreach (var groupItem in response.SavePo[0].LlwhGroupPo)
                        {
                            // Leg details are routed by zone code: "03" fills the pay-side fields
                            // and "04" the drawing-side fields. Rate type "01" stores only the
                            // fixed rate; any other type stores the index name, factor and margin.
                            if (groupItem.ZonGrdTpCd == "03")//如果是支付，则将本方的参数按照支付的做赋值
                            {
                                curDetail.PySdIntRtTpCd = groupItem.FnMktIntRtTpCd;
                                if (groupItem.FnMktIntRtTpCd == "01")//固定
                                {
                                    curDetail.PySdFixIR = groupItem.FixIR;
                                }
                                else
                                {
                                    curDetail.PySdFtIRNm = groupItem.RefIntRtTpCd;
                                    curDetail.PySdFtIRFctrCeft = groupItem.FtIRFctrFctr;
                                    curDetail.PySdAcMns = groupItem.FtIRInMrg;
                                }
                            }
                            else if (groupItem.ZonGrdTpCd == "04")//如果是收取，则将本方的参数按照收取的做赋值
                            {
                                curDetail.DrwSdIntRtTpCd = groupItem.FnMktIntRtTpCd;
                                if (groupItem.FnMktIntRtTpCd == "01")//固定
                                {
                                    curDetail.DrwSdFixIR = groupItem.FixIR;
                                }
                                else
                                {
                                    curDetail.DrwSdFtIRNm = groupItem.RefIntRtTpCd;
                                    curDetail.DrwSdFtIRFctrCeft = groupItem.FtIRFctrFctr;
                                    curDetail.DrwSdAcMns = groupItem.FtIRInMrg;
                                }
                            }
                        }

                        //直接获取本方信息
                        curDetail.TradeDirectLeft = string.IsNullOrEmpty(response.SavePo[0].PySdInRtRstFrqCd) ? "本方收取" : "本方支付";
                        // Here an empty pay-side reset frequency gives left "本方收取" and right
                        // "本方支付", the opposite of the A0541K636 converter's rule.
                        curDetail.TradeDirectRight = string.IsNullOrEmpty(response.SavePo[0].PySdInRtRstFrqCd) ? "本方支付" : "本方收取";

                        #endregion
                    }

                    // Accrual, calculation, reset and payment rules are taken crosswise: the
                    // model's drawing-side fields read the response's pay-side fields and the
                    // pay-side fields read the drawing-side ones.
                    curDetail.DrwSdIntArRlCd = response.SavePo[0].PySdIntArRlCd;
                    curDetail.DrwSdIntArDyExDyAdjIn = response.SavePo[0].PySdExDyAdjIn;
                    curDetail.DrwSdIntClMtdCd = response.SavePo[0].PySdIntClMtdCd;
                    curDetail.DrwSdRsetFrqCd = response.SavePo[0].PySdInRtRstFrqCd;
                    curDetail.DrwSdIntPyFrqCd = response.SavePo[0].PySdIntPyFrq;
                    curDetail.DrwSdPyHolRlCd = response.SavePo[0].PySdIntPyHolAdjRlCd;

                    curDetail.PySdIntArRlCd = response.SavePo[0].DrwSdIntArRlCd;
                    curDetail.PySdIntArDyExDyAdjIn = response.SavePo[0].DrwSdExDyAdjIn;
                    curDetail.PySdIntClMtdCd = response.SavePo[0].DrwSdIntClMtdCd;
                    curDetail.PySdRsetFrqCd = response.SavePo[0].DrwSdInRtRstFrqCd;
                    curDetail.PySdIntPyFrqCd = response.SavePo[0].DrwSdIntPyFrq;
                    curDetail.PySdPyHolRlCd = response.SavePo[0].DrwSdIntPyHolAdjRlCd;

                    #region 获取内同行利率设置
                    if (response.SavePo[0].LxszGroupPo != null && response.SavePo[0].LxszGroupPo.Count > 0)
                    {
                        curDetail.InSNDRVTINTSETGRP = new List<InSNDRVTINTSET>();
                        // Besides building the interest-setting list, each group fills that side's
                        // reset delay and direction and the shared stub location, so with both
                        // zones present the later group's stub value is kept.
                        foreach (var groupItem in response.SavePo[0].LxszGroupPo)
                        {
                            if (groupItem.ZonGrdTpCd == "03")
                            {
                                curDetail.PySdRsetDlayDys = groupItem.RsetDlayDys;
                                curDetail.StubLoCd = groupItem.StubLoCd ?? groupItem.StubLoCd;
                                curDetail.PySdRsetDrcCd = groupItem.RsetDrcCd;
                            }
                            else if (groupItem.ZonGrdTpCd == "04")
                            {
                                curDetail.DrwSdRsetDlayDys = groupItem.RsetDlayDys;
                                curDetail.StubLoCd = groupItem.StubLoCd ?? groupItem.StubLoCd;
                                curDetail.DrwSdRsetDrcCd = groupItem.RsetDrcCd;
                            }

                            // The zone code is flipped, Receive becoming Pay and anything else
                            // becoming Receive, for the reason the inline note gives.
                            var curInSNDRVTINTSET = new InSNDRVTINTSET()
                            {
                                //计算时会被调转，因此这里需要反过来收
                                ZonGrdTpCd = groupItem.ZonGrdTpCd == ZonGrdTpCdEnum.Receive.IntToString() ? ZonGrdTpCdEnum.Pay.IntToString() : ZonGrdTpCdEnum.Receive.IntToString(),
                                CmpdIntFrqCd = groupItem.CmpdIntFrqCd,
                                IntIntArMtdCd = groupItem.IntIntArMtdCd,
                                CmpdIntClMtdCd = groupItem.CmpdIntClMtdCd,
                                IntArRlCd = groupItem.IntArRlCd,
                                PyDayDlayDys = groupItem.PyDayDlayDys,
                                ObsvDlayDys = groupItem.ObsvDlayDys,
                                FnMktDlayMchsmCd = groupItem.FnMktDlayMchsmCd,
                                IntRtLockDys = groupItem.IntRtLockDys,
                                IdxSpclPcsgRefDys = groupItem.IdxSpclPcsgRefDys,
                                NewBsIRtRsetDrcCd = groupItem.NewBsIRtRsetDrcCd,
                                IntDPNBt = groupItem.IntDPNBt
                            };
                            curDetail.InSNDRVTINTSETGRP.Add(curInSNDRVTINTSET);
                        }
                    }

                    #endregion

                    #region 现金流生成方式处理
                    //交易可能是人工导入的，也可能是系统生成的，这里会影响确认价的展示，如果系统生成的，则展现系统生成的js，否则就展现人工导入的
                    curDetail.CFGenMtdCd = response.SavePo[0].MnulImprCFInd == "0" ? "04" : "03"; //0:系统生成(4)，1:人工导入(03)
                    #endregion

                    #region 获取现金流的文件地址(链接地址和文件名称)
                    // The cash-flow file address and name come from the first XjlGroupPo entry.
                    if (response != null && response.XjlGroupPo.Count > 0)
                    {
                        var cashFlowGroupPo = response.XjlGroupPo[0];
                        if (cashFlowGroupPo != null)
                        {
                            curDetail.FnMktClntEndFileRte = cashFlowGroupPo.FileRteNm;//文件地址
                            curDetail.FileRteNm = cashFlowGroupPo.AtchFileNm;//文件名称
                        }
                    }
                    #endregion

                    #region 现金流
                    if (!String.IsNullOrWhiteSpace(curDetail.FnMktClntEndFileRte))
                    {
                        curDetail.CashFlowLst = GetCashFlowInfo(curDetail.FnMktClntEndFileRte, string.IsNullOrEmpty(curDetail.PySdFtIRNm) ? curDetail.DrwSdFtIRNm : curDetail.PySdFtIRNm);
                    }
                    #endregion
                }

                // Working days are read only when SavePo has at least one record with a
                // working-day group; the list exists, possibly empty, in every case.
                curDetail.WkCldInsnGRP = new List<WkCldInsnGRP>();

                #region 定价工作日
                // This runs outside the SavePo check above, so SavePo is checked again here.
                if (response.SavePo != null && response.SavePo.Count > 0 && response.SavePo[0].GzrlGroupPo != null && response.SavePo[0].GzrlGroupPo.Count > 0)
                {
                    foreach (var item in response.SavePo[0].GzrlGroupPo)
                    {
                        // This service uses the opposite working-day mapping: zone "04" becomes
                        // side flag "0" and any other code "1".
                        WkCldInsnGRP wkCldInsn = new WkCldInsnGRP()
                        {
                            DrvtWkCldID = item.WkCldID,
                            PySdDrwSdInd = item.ZonGrdTpCd == "04" ? "0" : "1",//对方或本方操作方向，3收款方,4:付款方
                            DrvtWkCldUseTpCd = item.DrvtWkCldTpCd
                        };

                        curDetail.WkCldInsnGRP.Add(wkCldInsn);
                    }
                }
                #endregion

                #region 费用项
                string EpnsFileRte = string.Empty; //费用文件地址
                if (response != null && response.InFeeGroupPo.Count > 0)
                {
                    var inFeeGroupPo = response.InFeeGroupPo[0];
                    if (inFeeGroupPo != null)
                    {
                        EpnsFileRte = inFeeGroupPo.FileRteNm;//文件地址
                        // FileRteNm is set again here, so when a fee file entry exists its name
                        // replaces the cash-flow file name set above.
                        curDetail.FileRteNm = inFeeGroupPo.AtchFileNm;//文件名称
                    }
                }

                curDetail.EpsInsnGRP = new List<EpsInsnGRP>();

                if (!String.IsNullOrWhiteSpace(EpnsFileRte))
                {
                    // Fee rows are downloaded from the file address and parsed; a null or empty
                    // result leaves the fee list empty.
                    List<EpsInsnGRP> EpsInsnLst = GetEpsInsnInfo(EpnsFileRte);
                    if (EpsInsnLst != null && EpsInsnLst.Count > 0)
                    {

                        foreach (var item in EpsInsnLst)
                        {
                            // Each fee row is copied with the currency name chosen by edition and
                            // the direction code passed through ConvertCostDrcCd.
                            EpsInsnGRP epsInsn = new EpsInsnGRP()
                            {
                                CostCcyCd = item.CostCcyCd,
                                EpnsAmt = item.EpnsAmt,
                                CostTpCd = item.CostTpCd,
                                PymDt = item.PymDt,
                                PymDtStr = item.PymDtStr,
                                CostCcyName = smBsnInd == "0" ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.CostCcyCd) : ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", item.CostCcyCd),
                                CostDrcCd = ConvertCostDrcCd(item.CostDrcCd),
                            };

                            curDetail.EpsInsnGRP.Add(epsInsn);
                        }
                    }
                }
                #endregion
            }
            return curDetail;
        }

        /// <summary>
        /// 转换xml中的成本方向的代码
        /// </summary>
        /// <param name="oldCostDrcCd"></param>
        /// <returns></returns>
        private string ConvertCostDrcCd(string oldCostDrcCd)
        {
            // Maps "01" to "05" and "02" to "06"; null, blank and any other code are returned
            // unchanged, so for example "05" stays "05".
            string newCostDrcCd = string.Empty;
            if (string.IsNullOrWhiteSpace(oldCostDrcCd))
            {
                return oldCostDrcCd;
            }
            switch (oldCostDrcCd)
            {
                case "01":
                    newCostDrcCd = "05";
                    break;
                case "02":
                    newCostDrcCd = "06";
                    break;
                default:
                    newCostDrcCd = oldCostDrcCd;
                    break;
            }
            return newCostDrcCd;
        }


        private string ConvertFnMktExstnStCd(string oldFnMktExstnStCd)
        {
            // Translates six-digit existence-state codes into two-digit codes through a fixed
            // table; null, blank and unknown codes pass through unchanged.
            string newFnMktExstnStCd = string.Empty;
            if (string.IsNullOrWhiteSpace(oldFnMktExstnStCd))
            {
                return oldFnMktExstnStCd;
            }
            switch (oldFnMktExstnStCd)
            {
                case "084003":
                    newFnMktExstnStCd = "01";
                    break;
                case "084012":
                    newFnMktExstnStCd = "02";
                    break;
                case "084013":
                    newFnMktExstnStCd = "03";
                    break;
                case "084014":
                    newFnMktExstnStCd = "05";
                    break;
                case "091021":
                    newFnMktExstnStCd = "06";
                    break;
                case "084025":
                    newFnMktExstnStCd = "07";
                    break;
                case "084015":
                    newFnMktExstnStCd = "08";
                    break;
                case "084016":
                    newFnMktExstnStCd = "09";
                    break;
                case "084017":
                    newFnMktExstnStCd = "10";
                    break;
                case "084026":
                    newFnMktExstnStCd = "16";
                    break;
                case "084011":
                    newFnMktExstnStCd = "17";
                    break;
                default:
                    newFnMktExstnStCd = oldFnMktExstnStCd;
                    break;
            }
            return newFnMktExstnStCd;
        }

        /// <summary>
        /// 获取交易详情--企业版的处理方式
        /// </summary>
        /// <param name="FnMktInsnID"></param>
        /// <param name="serviceID"></param>
        /// <returns></returns>
        public RateTradeInfoModel GetEnterPriceRateDetailInfo(string fnMktInsnID, string serviceID, string fnMkTnTpCd)
        {
            RateTradeInfoModel curDetail = new RateTradeInfoModel();
            // Service IDs other than the two handled here return an empty model. No exception
            // handling is done here, so service or conversion errors reach the caller.
            switch (serviceID)
            {
                case "A0551R015":
                    RequestA0551R015 request = new RequestA0551R015();
                    request.FnMktInsnID = fnMktInsnID;
                    // A0551R015 is queried by trade number alone.
                    ICustomerEntrustedQueryBllService service = new CustomerEntrustedQueryBllService();
                    ResponseA0551R015 response = service.GetEntrustmentInfo(request);
                    curDetail = SetA0551R015(response);
                    break;
                case "A0551R412":
                    // A0551R412 is queried by the current company, the business type code and the
                    // trade number passed as FrCltFnMkTnARID.
                    RequestA0551R412 request2 = new RequestA0551R412();
                    request2.CstID = Environments.Instance.CurCompany.CompanyId;
                    request2.FnMkTnTpCd = fnMkTnTpCd;
                    request2.FrCltFnMkTnARID = fnMktInsnID;
                    IAccountInquireBllService service2 = new AccountInquireBllService();
                    ResponseA0551R412 response2 = service2.GetAccountInfo(request2);
                    curDetail = SetA0551R412(response2);
                    break;
            }
            return curDetail;
        }

        /// <summary>
        /// 获取交易详情--同业版的处理方式
        /// </summary>
        /// <param name="FnMktInsnID"></param>
        /// <param name="serviceID"></param>
        /// <returns></returns>
        public RateTradeInfoModel GetSameBusRateDetailInfo(string FnMktInsnID, string serviceID)
        {
            // Unknown service IDs return an empty model; a null service result also leaves the
            // empty model.
            RateTradeInfoModel curDetail = new RateTradeInfoModel();
            switch (serviceID)
            {
                case "A0541K636":
                    // The confirmed-price query sends fixed values for the party code and the
                    // bank-wide indicator along with the application form number.
                    Allemex.Communication.VO.P8.A0541K636.RequestA0541K636 curreq = new Allemex.Communication.VO.P8.A0541K636.RequestA0541K636()
                    {
                        BrEntrstAprvFormID = FnMktInsnID,//要素申请书编号
                        EntrstIttPartyCLCd = "02", //交易方委托标识代码
                        HBBnkTxnInd = "0",//关注非全行交易
                    };
                    CustomerConfirmedPurchasePriceBllService curService = new CustomerConfirmedPurchasePriceBllService();
                    Allemex.Communication.VO.P8.A0541K636.ResponseA0541K636 curResult = curService.GetPeerCustomerComfirmedPriceInfo(curreq);

                    if (curResult != null)
                    {
                        //根据客户确认价接口返回值，转换为RateTradeInfoModel
                        curDetail = ConvertRspA0541K636ToRateTradeInfoModel(curResult);
                    }
                    break;
                case "A0541K133":
                    // The monthly record query sends the trade number as TxnRcrdID with platform
                    // code "CL".
                    RequestA0541K133 request = new RequestA0541K133()
                    {
                        TxnRcrdID = FnMktInsnID,
                        PLTFRMECD = "CL" //单边业务
                    };
                    IAccountInquireBllService service = new AccountInquireBllService();
                    ResponseA0541K133 response = service.GetAccountInfo(request);

                    if (response != null)
                    {
                        //根据当月确认价接口返回值，转换为RateTradeInfoModel
                        curDetail = ConvertRspA0541K133ToRateTradeInfoModel(response);
                    }
                    break;
            }

            return curDetail;
        }

        /// <summary>
        /// 设置A0551R015的返回值
        /// </summary>
        /// <param name="responseA0551R015"></param>
        /// <returns></returns>
        private RateTradeInfoModel SetA0551R015(ResponseA0551R015 responseA0551R015)
        {
            //创建交易
            RateTradeInfoModel response = new RateTradeInfoModel();

            if (responseA0551R015 != null)
            {
                #region 交易要素信息

                // DlayDysSign records which service filled the model, "R015" here and "R412" in
                // SetA0551R412.
                response.DlayDysSign = "R015";
                response.FnMktInsnID = responseA0551R015.FnMktInsnID;
                response.HdgMtdCd = responseA0551R015.HdgMtdCd;
                response.TxnPpsCd = responseA0551R015.TxnPpsCd;
                response.FnMktClntEndTxnModCd = responseA0551R015.FnMktClntEndTxnModCd;
                response.FnMktClntEdEBADtMtdCd = responseA0551R015.FnMktClntEdEBADtMtdCd;
                response.RspbPsnNm = responseA0551R015.RspbPsnNm;
                response.AprvIttDt = responseA0551R015.AprvIttDt;
                // Numeric strings are converted only when non-blank, but Convert.ToDecimal throws
                // on malformed text, and nothing here catches it.
                if (!string.IsNullOrWhiteSpace(responseA0551R015.BOPNmlPnAmt))
                {
                    response.BOPNmlPnAmt = Convert.ToDecimal(responseA0551R015.BOPNmlPnAmt);
                }
                response.AmrzInd = responseA0551R015.AmrzInd;
                //币种
                response.NmlPnpCcyCd = responseA0551R015.NmlPnpCcyCd;
                if (smBsnInd == "0")
                {
                    response.NmlPnpCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", responseA0551R015.NmlPnpCcyCd);
                }
                else
                {
                    response.NmlPnpCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", responseA0551R015.NmlPnpCcyCd);
                }
                response.AmrzTpCd = responseA0551R015.AmrzTpCd;
                if (!string.IsNullOrWhiteSpace(responseA0551R015.AmrzPnAmt))
                {
                    response.AmrzPnAmt = Convert.ToDecimal(responseA0551R015.AmrzPnAmt);
                }
                if (!string.IsNullOrWhiteSpace(responseA0551R015.AmrzPnpPctg))
                {
                    response.AmrzPnpPctg = Convert.ToDecimal(responseA0551R015.AmrzPnpPctg);
                }
                if (!string.IsNullOrWhiteSpace(responseA0551R015.ValDt))
                {
                    // Dates are parsed from yyyyMMdd text only when present; otherwise ValDt and
                    // CptlTxnExDat keep their defaults.
                    response.ValDt = responseA0551R015.ValDt.ParseDateNullValue("yyyyMMdd");
                }

                if (!string.IsNullOrWhiteSpace(responseA0551R015.CptlTxnExDat))
                {
                    response.CptlTxnExDat = responseA0551R015.CptlTxnExDat.ParseDateNullValue("yyyyMMdd");
                }

                if (responseA0551R015.FrCltIntRtSetInsnGRP != null && responseA0551R015.FrCltIntRtSetInsnGRP.Count > 0)
                {
                    // The stub location of the first interest-setting entry is used for the whole
                    // trade.
                    response.StubLoCd = responseA0551R015.FrCltIntRtSetInsnGRP.FirstOrDefault().StubLoCd;
                    response.InSNDRVTINTSETGRP = new List<InSNDRVTINTSET>();

                    foreach (var item in responseA0551R015.FrCltIntRtSetInsnGRP)
                    {
                        // Side flag "0" maps to the Receive zone and any other flag to Pay, the
                        // inverse of the mapping used when the A0551R401 request is built.
                        response.InSNDRVTINTSETGRP.Add(new InSNDRVTINTSET()
                        {
                            PySdDrwSdInd = item.PySdDrwSdInd,
                            ZonGrdTpCd = item.PySdDrwSdInd == "0" ? ZonGrdTpCdEnum.Receive.IntToString() : ZonGrdTpCdEnum.Pay.IntToString(),
                            StubLoCd = item.StubLoCd,
                            CmpdIntFrqCd = item.CmpdIntFrqCd,
                            IntIntArMtdCd = item.IntIntArMtdCd,
                            CmpdIntClMtdCd = item.CmpdIntClMtdCd,
                            IntArRlCd = item.IntArRlCd,
                            PyDayDlayDys = item.PyDayDlayDys,
                            ObsvDlayDys = item.ObsvDlayDys,
                            FnMktDlayMchsmCd = item.FnMktDlayMchsmCd,
                            IntRtLockDys = item.IntRtLockDys,
                            IdxSpclPcsgRefDys = item.IdxSpclPcsgRefDys,
                            NewBsIRtRsetDrcCd = item.NewBsIRtRsetDrcCd,
                            IntDPNBt = item.IntDPNBt
                        });
                    }
                }



                response.FnMkTnEnqyMtdCd = responseA0551R015.FnMkTnEnqyMtdCd;
                response.DrwSdIntRtTpCd = responseA0551R015.DrwSdIntRtTpCd;
                response.DrwSdFixIR = responseA0551R015.DrwSdFixIR;
                response.DrwSdAcMns = responseA0551R015.DrwSdAcMns;
                response.DrwSdFtIRFctrCeft = responseA0551R015.DrwSdFtIRFctrCeft;
                response.DrwSdFtIRNm = responseA0551R015.DrwSdFtIRNm;
                response.DrwSdRsetDrcCd = responseA0551R015.DrwSdRsetDrcCd;
                response.DrwSdRsetDlayDys = responseA0551R015.DrwSdRsetDlayDys;
                response.DrwSdRsetFrqCd = responseA0551R015.DrwSdRsetFrqCd;
                response.DrwSdIntArRlCd = responseA0551R015.DrwSdIntArRlCd;
                response.DrwSdIntArDyExDyAdjIn = responseA0551R015.DrwSdIntArDyExDyAdjIn;
                response.DrwSdIntClMtdCd = responseA0551R015.DrwSdIntClMtdCd;
                response.DrwSdIntPyFrqCd = responseA0551R015.DrwSdIntPyFrqCd;
                response.DrwSdPyHolRlCd = responseA0551R015.DrwSdPyHolRlCd;
                response.PySdIntRtTpCd = responseA0551R015.PySdIntRtTpCd;
                response.PySdFixIR = responseA0551R015.PySdFixIR;
                response.PySdAcMns = responseA0551R015.PySdAcMns;
                response.PySdFtIRFctrCeft = responseA0551R015.PySdFtIRFctrCeft;
                response.PySdFtIRNm = responseA0551R015.PySdFtIRNm;
                response.PySdRsetDrcCd = responseA0551R015.PySdRsetDrcCd;
                response.PySdRsetDlayDys = responseA0551R015.PySdRsetDlayDys;
                response.PySdRsetFrqCd = responseA0551R015.PySdRsetFrqCd;
                response.PySdIntArRlCd = responseA0551R015.PySdIntArRlCd;
                response.PySdIntArDyExDyAdjIn = responseA0551R015.PySdIntArDyExDyAdjIn;
                response.PySdIntClMtdCd = responseA0551R015.PySdIntClMtdCd;
                response.PySdIntPyFrqCd = responseA0551R015.PySdIntPyFrqCd;
                response.PySdPyHolRlCd = responseA0551R015.PySdPyHolRlCd;
                #endregion

                #region 费用域

                // The fee list is created when the model has none, so it is non-null even when the
                // response carries no fees.
                if (response.EpsInsnGRP == null)
                {
                    response.EpsInsnGRP = new List<EpsInsnGRP>();
                }
                // Only the first fee entry of the response is kept. Its direction description is
                // looked up under parameter "114296" regardless of edition.
                if (responseA0551R015.FrCltIntRtEpsInsnGRP != null && responseA0551R015.FrCltIntRtEpsInsnGRP.Count > 0)
                {
                    EpsInsnGRP epsInsnGRP = new EpsInsnGRP();
                    epsInsnGRP.CostCcyCd = responseA0551R015.FrCltIntRtEpsInsnGRP.FirstOrDefault().CostCcyCd;
                    if (smBsnInd == "0")
                    {
                        epsInsnGRP.CostCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", epsInsnGRP.CostCcyCd);
                    }
                    else
                    {
                        epsInsnGRP.CostCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", epsInsnGRP.CostCcyCd);
                    }
                    epsInsnGRP.CostDrcCd = responseA0551R015.FrCltIntRtEpsInsnGRP.FirstOrDefault().CostDrcCd;
                    epsInsnGRP.CostDrcCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", epsInsnGRP.CostDrcCd);
                    epsInsnGRP.EpnsAmt = responseA0551R015.FrCltIntRtEpsInsnGRP.FirstOrDefault().EpnsAmt;
                    epsInsnGRP.DlayDys = responseA0551R015.FrCltIntRtEpsInsnGRP.FirstOrDefault().DlayDys;
                    epsInsnGRP.PymDt = responseA0551R015.FrCltIntRtEpsInsnGRP.FirstOrDefault().PymDt;
                    response.EpsInsnGRP.Add(epsInsnGRP);
                }

                #endregion

                #region 现金流信息
                // The generation method code and file address are taken as returned, without the
                // translation the interbank converters apply.
                response.CFGenMtdCd = responseA0551R015.CFGenMtdCd;//现金流生成方式代码,CFGENMDCD02
                response.FnMktClntEndFileRte = responseA0551R015.FnMktClntEndFileRte;//要素文件地址

                if (!string.IsNullOrWhiteSpace(responseA0551R015.FnMktClntEndFileRte))
                {
                    response.CashFlowLst = GetCashFlowInfo(responseA0551R015.FnMktClntEndFileRte, string.IsNullOrEmpty(response.PySdFtIRNm) ? response.DrwSdFtIRNm : response.PySdFtIRNm);
                }

                //直接获取本方信息
                if (string.IsNullOrEmpty(responseA0551R015.PySdRsetFrqCd))
                {
                    // Same direction rule as the A0541K636 converter: an empty pay-side reset
                    // frequency means left "本方支付" and right "本方收取".
                    response.TradeDirectLeft = "本方支付";
                    response.TradeDirectRight = "本方收取";
                }
                else
                {
                    response.TradeDirectLeft = "本方收取";
                    response.TradeDirectRight = "本方支付";
                }

                #endregion

                #region 审批域

                if (response.FrCltIntRtAprvInfGRP == null)
                {
                    response.FrCltIntRtAprvInfGRP = new List<Velritor.Plugin.Rate.Model.FrCltIntRtAprvInfGRP>();
                }
                if (responseA0551R015.FrCltIntRtAprvInfGRP != null && responseA0551R015.FrCltIntRtAprvInfGRP.Count > 0)
                {
                    foreach (var item in responseA0551R015.FrCltIntRtAprvInfGRP)
                    {
                        Velritor.Plugin.Rate.Model.FrCltIntRtAprvInfGRP frCltIntRtAprvInfGRP = new Velritor.Plugin.Rate.Model.FrCltIntRtAprvInfGRP();
                        frCltIntRtAprvInfGRP.AprvPsnID = item.AprvPsnID;
                        frCltIntRtAprvInfGRP.AprvPsnNm = item.AprvPsnNm;
                        frCltIntRtAprvInfGRP.AprvSN = item.AprvSN;
                        frCltIntRtAprvInfGRP.WFEXTRPID = item.WFEXTRPID;
                        frCltIntRtAprvInfGRP.WFEXTRPSTNM = item.WFEXTRPSTNM;
                        frCltIntRtAprvInfGRP.ChkPsnWbtInstECD = item.ChkPsnWbtInstECD;
                        frCltIntRtAprvInfGRP.TELTEVANInsNm = item.TELTEVANInsNm;
                        frCltIntRtAprvInfGRP.FnMktAprvStCd = item.FnMktAprvStCd;
                        frCltIntRtAprvInfGRP.ChkOpin = item.ChkOpin;
                        frCltIntRtAprvInfGRP.HdgAfmRsltDsc = item.HdgAfmRsltDsc;
                        frCltIntRtAprvInfGRP.RskAdtOpin = item.RskAdtOpin;
                        frCltIntRtAprvInfGRP.WFEXTRPSTNM = item.WFEXTRPSTNM;
                        frCltIntRtAprvInfGRP.PySdDrwSdInd = item.PySdDrwSdInd;
                        frCltIntRtAprvInfGRP.NdSplmtMtrlDsc = item.NdSplmtMtrlDsc;
                        frCltIntRtAprvInfGRP.RtfdDt = item.RtfdDt;
                        frCltIntRtAprvInfGRP.AprvTm = item.AprvTm;
                        response.FrCltIntRtAprvInfGRP.Add(frCltIntRtAprvInfGRP);
                    }
                }
                #endregion

                #region 定价工作日
                // The working-day list is replaced only when the response has entries; otherwise
                // the model's default value remains.
                if (responseA0551R015.FrCltIntRtWkCldInsnGRP != null && responseA0551R015.FrCltIntRtWkCldInsnGRP.Count > 0)
                {
                    response.WkCldInsnGRP = new List<WkCldInsnGRP>();
                    foreach (var item in responseA0551R015.FrCltIntRtWkCldInsnGRP)
                    {
                        WkCldInsnGRP wkCldInsnGRP = new WkCldInsnGRP();
                        wkCldInsnGRP.PySdDrwSdInd = item.PySdDrwSdInd;
                        wkCldInsnGRP.DrvtWkCldID = item.DrvtWkCldID;
                        wkCldInsnGRP.DrvtWkCldUseTpCd = item.DrvtWkCldUseTpCd;
                        response.WkCldInsnGRP.Add(wkCldInsnGRP);
                    }
                }
                #endregion
            }
            return response;
        }

        /// <summary>
        /// 撤销
        /// </summary>
        public int RescindOperate(R404Conditions r404Conditions)
        {
            // Rescind uses management code "05". The caller supplies SuccessMessage and ErrMessage
            // on the conditions, since only DeleteDraft fills them itself.
            return OperateRateR404(r404Conditions, "05");
        }

        /// <summary>
        /// 取消交易
        /// </summary>
        public int CancelOperate(R404Conditions r404Conditions)
        {
            // Cancel uses management code "06" with the enterprise A0551R404 request.
            return OperateRateR404(r404Conditions, "06");
        }

        /// <summary>
        /// 删除草稿交易
        /// </summary>
        /// <param name="FnMktInsnID"></param>
        /// <param name="FnMktClntECEntrstStCd"></param>
        /// <returns></returns>
        public int DeleteOperate(string FnMktInsnID, string FnMktClntECEntrstStCd)
        {
            // Chooses the request by the smBsnInd field captured at construction: "1" sends
            // A0541K637 by application form number, any other value sends A0551R404 with the
            // draft's status code.
            if (smBsnInd != "1")//企业版
            {
                R404Conditions r404Conditions = new R404Conditions()
                {
                    FnMktInsnID = FnMktInsnID,
                    FnMktClntECEntrstStCd = FnMktClntECEntrstStCd
                };
                return DeleteDraft(r404Conditions);
            }
            else//内同业
            {
                K637Conditions k637Conditions = new K637Conditions()
                {
                    BrEntrstAprvFormID = FnMktInsnID
                };
                return DeleteDraft(k637Conditions);
            }

        }

        /// <summary>
        /// 删除草稿交易
        /// </summary>
        private int DeleteDraft(R404Conditions r404Conditions)
        {
            // Fills both messages before the request so the shared operator can show them; code
            // "99" requests deletion.
            r404Conditions.SuccessMessage = "删除委托成功";
            r404Conditions.ErrMessage = "删除委托失败";
            return OperateRateR404(r404Conditions, "99");
        }

        /// <summary>
        /// 删除草稿交易--内同业的操作
        /// </summary>
        /// <param name="k637Conditions"></param>
        /// <returns></returns>
        private int DeleteDraft(K637Conditions k637Conditions)
        {
            // Interbank deletion also uses code "99", sent through the K637 operator.
            k637Conditions.SuccessMessage = "删除委托成功";
            k637Conditions.ErrMessage = "删除委托失败";
            return OperateRateK637(k637Conditions, "99");
        }


        /// <summary>
        /// 撤销--内同业的操作
        /// </summary>
        /// <param name="k637Conditions"></param>
        /// <returns></returns>
        public int SameBusinessCancelOperate(K637Conditions k637Conditions)
        {
            // Interbank cancel sends code "06" through A0541K637; like RescindOperate, it relies
            // on the caller for the messages.
            return OperateRateK637(k637Conditions, "06");
        }

        /// <summary>
        /// 设置A0551R412的整体返回值
        /// </summary>
        /// <param name="responseA0551R412"></param>
        /// <returns></returns>
        private RateTradeInfoModel SetA0551R412(ResponseA0551R412 responseA0551R412)
        {
            //创建交易
            RateTradeInfoModel response = new RateTradeInfoModel();
            if (responseA0551R412 != null)
            {
                #region 交易要素信息
                response.ExpDlvDt = responseA0551R412.ExpDlvDt;
                // Marks the model as filled from A0551R412 and reformats the trade date from
                // yyyyMMdd to yyyy/MM/dd.
                response.DlayDysSign = "R412";
                response.TxnDt = responseA0551R412.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");//交易时间
                response.FnMktInsnID = responseA0551R412.FnMktInsnID;
                response.FnMkTnTpCd = responseA0551R412.FnMkTnTpCd;
                response.TxnPpsCd = responseA0551R412.TxnPpsCd;
                response.FnMktDrtnStCd = responseA0551R412.FnMktDrtnStCd;
                response.FrCltFnMkTnARID = responseA0551R412.FrCltFnMkTnARID;
                response.OriTxnID = responseA0551R412.OriTxnID;
                response.OriFwdTxnInsnID = responseA0551R412.OriFwdTxnInsnID;
                response.BsnTxnPpsCd = responseA0551R412.BsnTxnPpsCd;
                response.RltvEntrstID = responseA0551R412.RltvEntrstID;
                if (!string.IsNullOrWhiteSpace(responseA0551R412.BOPNmlPnAmt))
                {
                    response.BOPNmlPnAmt = Convert.ToDecimal(responseA0551R412.BOPNmlPnAmt);
                }
                response.AmrzInd = responseA0551R412.AmrzInd;
                response.NmlPnpCcyCd = responseA0551R412.NmlPnpCcyCd;
                if (smBsnInd == "0")
                {
                    response.NmlPnpCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", responseA0551R412.NmlPnpCcyCd);
                }
                else
                {
                    response.NmlPnpCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", responseA0551R412.NmlPnpCcyCd);
                }

                response.AmrzTpCd = responseA0551R412.AmrzTpCd;
                if (!string.IsNullOrWhiteSpace(responseA0551R412.AmrzPnAmt))
                {
                    response.AmrzPnAmt = Convert.ToDecimal(responseA0551R412.AmrzPnAmt);
                }
                if (!string.IsNullOrWhiteSpace(responseA0551R412.AmrzPnpPctg))
                {
                    response.AmrzPnpPctg = Convert.ToDecimal(responseA0551R412.AmrzPnpPctg);
                }
                if (!string.IsNullOrWhiteSpace(responseA0551R412.ValDt))
                {
                    response.ValDt = responseA0551R412.ValDt.ParseDateNullValue("yyyyMMdd");
                }

                if (!string.IsNullOrWhiteSpace(responseA0551R412.CptlTxnExDat))
                {
                    response.CptlTxnExDat = responseA0551R412.CptlTxnExDat.ParseDateNullValue("yyyyMMdd");
                }

                if (responseA0551R412.FrCltIntRtSetGRP != null && responseA0551R412.FrCltIntRtSetGRP.Count > 0)
                {
                    response.StubLoCd = responseA0551R412.FrCltIntRtSetGRP.FirstOrDefault().StubLoCd;
                }
                response.FnMkTnEnqyMtdCd = responseA0551R412.FnMkTnEnqyMtdCd;
                response.DrwSdIntRtTpCd = responseA0551R412.DrwSdIntRtTpCd;
                response.DrwSdFixIR = responseA0551R412.DrwSdFixIR;
                response.DrwSdAcMns = responseA0551R412.DrwSdAcMns;
                response.DrwSdFtIRFctrCeft = responseA0551R412.DrwSdFtIRFctrCeft;
                response.DrwSdFtIRNm = responseA0551R412.DrwSdFtIRNm;
                response.DrwSdRsetDrcCd = responseA0551R412.DrwSdRsetDrcCd;
                response.DrwSdRsetDlayDys = responseA0551R412.DrwSdRsetDlayDys;
                response.DrwSdRsetFrqCd = responseA0551R412.DrwSdRsetFrqCd;
                response.DrwSdIntArRlCd = responseA0551R412.DrwSdIntArRlCd;
                response.DrwSdIntArDyExDyAdjIn = responseA0551R412.DrwSdIntArDyExDyAdjIn;
                response.DrwSdIntClMtdCd = responseA0551R412.DrwSdIntClMtdCd;
                response.DrwSdIntPyFrqCd = responseA0551R412.DrwSdIntPyFrqCd;
                response.DrwSdPyHolRlCd = responseA0551R412.DrwSdPyHolRlCd;
                response.PySdIntRtTpCd = responseA0551R412.PySdIntRtTpCd;
                response.PySdFixIR = responseA0551R412.PySdFixIR;
                response.PySdAcMns = responseA0551R412.PySdAcMns;
                response.PySdFtIRFctrCeft = responseA0551R412.PySdFtIRFctrCeft;
                response.PySdFtIRNm = responseA0551R412.PySdFtIRNm;
                response.PySdRsetDrcCd = responseA0551R412.PySdRsetDrcCd;
                response.PySdRsetDlayDys = responseA0551R412.PySdRsetDlayDys;
                response.PySdRsetFrqCd = responseA0551R412.PySdRsetFrqCd;
                response.PySdIntArRlCd = responseA0551R412.PySdIntArRlCd;
                response.PySdIntArDyExDyAdjIn = responseA0551R412.PySdIntArDyExDyAdjIn;
                response.PySdIntClMtdCd = responseA0551R412.PySdIntClMtdCd;
                response.PySdIntPyFrqCd = responseA0551R412.PySdIntPyFrqCd;
                response.PySdPyHolRlCd = responseA0551R412.PySdPyHolRlCd;
                #endregion

                #region 费用域

                // When fee entries exist a new list holding only the first entry replaces the
                // model's list; otherwise EpsInsnGRP is left as is.
                if (responseA0551R412.FrCltIntRtEpsGRP != null && responseA0551R412.FrCltIntRtEpsGRP.Count > 0)
                {
                    response.EpsInsnGRP = new List<EpsInsnGRP>();
                    EpsInsnGRP epsInsnGRP = new EpsInsnGRP();
                    epsInsnGRP.CostCcyCd = responseA0551R412.FrCltIntRtEpsGRP.FirstOrDefault().CostCcyCd;
                    epsInsnGRP.CostDrcCd = responseA0551R412.FrCltIntRtEpsGRP.FirstOrDefault().CostDrcCd;
                    epsInsnGRP.CostDrcCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", epsInsnGRP.CostDrcCd);
                    if (smBsnInd == "0")
                    {
                        epsInsnGRP.CostCcyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", epsInsnGRP.CostCcyCd);
                    }
                    else
                    {
                        epsInsnGRP.CostCcyName = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", epsInsnGRP.CostCcyCd);
                    }
                    epsInsnGRP.EpnsAmt = responseA0551R412.FrCltIntRtEpsGRP.FirstOrDefault().EpnsAmt;
                    epsInsnGRP.PymDt = responseA0551R412.FrCltIntRtEpsGRP.FirstOrDefault().PymDt;
                    response.EpsInsnGRP.Add(epsInsnGRP);
                }
                #endregion

                #region 现金流信息
                response.CFGenMtdCd = responseA0551R412.CFGenMtdCd;
                // The flow-document list is always created; only the first document's address and
                // name are copied, and that address also becomes FnMktClntEndFileRte for the
                // download below.
                response.FrCltIntRtRateFlowDoc = new List<Velritor.Plugin.Rate.Model.FrCltIntRtRateFlowDoc>();

                if (responseA0551R412.FrCltIntRtRateFlowDoc != null && responseA0551R412.FrCltIntRtRateFlowDoc.Count > 0)
                {
                    response.FnMktClntEndFileRte = responseA0551R412.FrCltIntRtRateFlowDoc.First().FileRteNm;
                    Velritor.Plugin.Rate.Model.FrCltIntRtRateFlowDoc frCltIntRtRateFlowDoc = new Velritor.Plugin.Rate.Model.FrCltIntRtRateFlowDoc();
                    frCltIntRtRateFlowDoc.FileRteNm = responseA0551R412.FrCltIntRtRateFlowDoc.First().FileRteNm;
                    frCltIntRtRateFlowDoc.AtchFileNm = responseA0551R412.FrCltIntRtRateFlowDoc.First().AtchFileNm;
                    response.FrCltIntRtRateFlowDoc.Add(frCltIntRtRateFlowDoc);
                }

                //如果现金流地址
                if (!String.IsNullOrWhiteSpace(response.FnMktClntEndFileRte))
                {
                    response.CashFlowLst = GetCashFlowInfo(response.FnMktClntEndFileRte, string.IsNullOrEmpty(response.PySdFtIRNm) ? response.DrwSdFtIRNm : response.PySdFtIRNm);
                }

                //直接获取本方信息
                if (string.IsNullOrEmpty(responseA0551R412.PySdRsetFrqCd))
                {
                    response.TradeDirectLeft = "本方支付";
                    response.TradeDirectRight = "本方收取";
                }
                else
                {
                    response.TradeDirectLeft = "本方收取";
                    response.TradeDirectRight = "本方支付";
                }

                #endregion

                #region 定价工作日
                if (responseA0551R412.FrCltIntRtWkCldGRP != null && responseA0551R412.FrCltIntRtWkCldGRP.Count > 0)
                {
                    response.WkCldInsnGRP = new List<WkCldInsnGRP>();
                    foreach (var item in responseA0551R412.FrCltIntRtWkCldGRP)
                    {
                        WkCldInsnGRP wkCldInsnGRP = new WkCldInsnGRP();
                        wkCldInsnGRP.PySdDrwSdInd = item.PySdDrwSdInd;
                        wkCldInsnGRP.DrvtWkCldID = item.DrvtWkCldID;
                        wkCldInsnGRP.DrvtWkCldUseTpCd = item.DrvtWkCldUseTpCd;
                        response.WkCldInsnGRP.Add(wkCldInsnGRP);
                    }
                }
                #endregion

                #region 内同行信息
                // The group lists are mapped wholesale into model types; these mapped lists feed
                // back into the A0551R401 request when this trade is submitted again.
                response.FrCltInRtInCltInfGRP = responseA0551R412.FrCltInRtInCltInfGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltInRtInCltInfGRP, FrCltInRtInCltInf>();
                response.FrCltInRtInCltDtlInfGRP = responseA0551R412.FrCltInRtInCltDtlInfGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltInRtInCltDtlInfGRP, FrCltInRtInCltDtlInf>();
                response.FrCltIntRtInsnMrgnInfGRP = responseA0551R412.FrCltIntRtMrgnInfGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltIntRtMrgnInfGRP, FrCltIntRtInsnMrgnInf>();
                response.FrCltIntRtLmtInfInsnDtlInfGRP = responseA0551R412.FrCltIntRtLmtInfDtlInfGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltIntRtLmtInfDtlInfGRP, FrCltIntRtLmtInfInsnDtlInf>();
                response.AccInfInsnGRP = responseA0551R412.FrCltIntRtAccInfGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltIntRtAccInfGRP, AccInfInsnGRP>();
                response.FrCltIRPDCMRsltInsnGRP = responseA0551R412.FrCltIRPDCMRsltGRP.Map<Allemex.Communication.VO.P8.A0551R412.FrCltIRPDCMRsltGRP, FrCltIRPDCMRsltInsn>();

                if ((responseA0551R412.FrCltIntRtSetGRP?.Count ?? 0) > 0)
                {
                    response.InSNDRVTINTSETGRP = responseA0551R412.FrCltIntRtSetGRP.Map<Allemex.Communication.VO.P8.A0551R401.FrCltIntRtSetVO, InSNDRVTINTSET>();
                    foreach (var item in response.InSNDRVTINTSETGRP)
                    {
                        // After mapping, each setting's zone code is derived from its side flag:
                        // "0" becomes Receive and anything else Pay.
                        item.ZonGrdTpCd = item.PySdDrwSdInd == "0" ? ZonGrdTpCdEnum.Receive.IntToString() : ZonGrdTpCdEnum.Pay.IntToString();
                    }
                }
                #endregion
            }

            return response;
        }

        /// <summary>
        /// 获取现金流信息
        /// </summary>
        public List<CashFlowModel> GetCashFlowInfo(string fileID, string floatNm = null)
        {
            try
            {
                // A blank file ID returns an empty list without downloading.
                if (string.IsNullOrWhiteSpace(fileID))
                {
                    return new List<CashFlowModel>();
                }

                //获取当前路径
                String curPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                String tempDir = Path.Combine(curPath, "temp");
                if (!(Directory.Exists(tempDir)))
                {
                    Directory.CreateDirectory(tempDir);
                }
                // The sheet is downloaded to a "temp" folder beside the executable, named after
                // the file ID with an .xls extension.
                string filePath = Path.Combine(tempDir, string.Concat(fileID, ".xls"));
                IAccountInquireBllService service = new AccountInquireBllService();
                service.DownloadReport(fileID, filePath);
                if (File.Exists(filePath))
                {
                    // The import result is returned as is, so this can be null when the sheet has
                    // no rows or a date fails to parse; the temp file is deleted after a
                    // successful import.
                    List<CashFlowModel> rateFlowWareInfos = ImportCashFlowFromExcel(filePath, floatNm);
                    File.Delete(filePath);

                    return rateFlowWareInfos;
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "获取现金流数据失败", new ExceptonMessageWindow());
            }
            // Reached when the download leaves no file or after an error has been shown; both give
            // an empty list.
            return new List<CashFlowModel>();
        }

        /// <summary>
        /// 获取费用信息
        /// </summary>
        private List<EpsInsnGRP> GetEpsInsnInfo(string fileID)
        {
            // Mirrors GetCashFlowInfo for fee sheets, using the same temp folder and naming.
            try
            {
                if (string.IsNullOrWhiteSpace(fileID))
                {
                    return new List<EpsInsnGRP>();
                }
                //获取当前路径
                String curPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
                String tempDir = Path.Combine(curPath, "temp");
                if (!(Directory.Exists(tempDir)))
                {
                    Directory.CreateDirectory(tempDir);
                }
                string filePath = Path.Combine(tempDir, string.Concat(fileID, ".xls"));
                IAccountInquireBllService service = new AccountInquireBllService();
                service.DownloadReport(fileID, filePath);
                if (File.Exists(filePath))
                {
                    // The downloaded fee file is left in the temp folder and the import result,
                    // possibly null, is returned directly.
                    return ImporEpsInsnFromExcel(filePath);
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "获取现金流数据失败", new ExceptonMessageWindow());
            }
            return new List<EpsInsnGRP>();
        }
        #endregion
        #endregion

        #region 撤销

        /// <summary>
        /// 付款撤销~~~~撤销交易
        /// FnMktMgTpCd金融市场交易管理类型代码05撤消 06取消 99删除
        /// </summary>
        /// <returns></returns>
        private int OperateRateR404(R404Conditions r404Conditions, string fnMktMgTpCd)
        {
            // Returns 1 when the service call completes without throwing and 0 otherwise; success
            // shows SuccessMessage, failure passes ErrMessage to ExManager.
            int iMODNum = 0;
            try
            {
                ICustomerConfirmedPurchasePriceBllService service = new CustomerConfirmedPurchasePriceBllService();

                // Builds the A0551R404 request with the given management code: "05" rescind, "06"
                // cancel, "99" delete.
                RequestA0551R404 request = SetQueryConditionR404(r404Conditions, fnMktMgTpCd);

                service.CancelTransaction(request);

                ConfirmMessageBox.Show("提示", r404Conditions.SuccessMessage);

                iMODNum = 1;
            }
            catch (Exception ex)
            {
                iMODNum = 0;
                ExManager.ProcessException(ex, r404Conditions.ErrMessage, true);
            }
            return iMODNum;
        }

        /// <summary>
        /// 撤销审批
        /// </summary>
        /// <param name="k637Conditions">查询条件</param>
        /// <param name="fnMktMgTpCd">修改类型</param>
        /// <returns></returns>
        private int OperateRateK637(K637Conditions k637Conditions, string fnMktMgTpCd)
        {
            int iMODNum = 0;
            try
            {
                ICustomerConfirmedPurchasePriceBllService service = new CustomerConfirmedPurchasePriceBllService();

                RequestA0541K637 request = SetQueryConditionK637(k637Conditions, fnMktMgTpCd);

                // Interbank cancel and delete share the A0541K637 submit call; the outcome is
                // reported as 1 or 0 in the same way as the R404 operator.
                service.SubmitPeerCustomer(request);

                ConfirmMessageBox.Show("提示", k637Conditions.SuccessMessage);

                iMODNum = 1;
            }
            catch (Exception ex)
            {
                iMODNum = 0;
                ExManager.ProcessException(ex, k637Conditions.ErrMessage, true);
            }
            return iMODNum;
        }

        /// <summary>
        /// 付款撤销~~~设置查询交易信息返回的信息为交易信息
        /// </summary>
        /// <param name="r404Conditions"></param>
        /// <returns></returns>
        private RequestA0551R404 SetQueryConditionR404(R404Conditions r404Conditions, string fnMktMgTpCd)
        {
            //根据交易单位不同做出不同的判断-WFEXTRPID20012001授权 20012002复核
            RequestA0551R404 request = new RequestA0551R404();
            // The request carries the trade number, the current company and the current operator,
            // plus the operator's limit groups.
            request.FnMktMgTpCd = fnMktMgTpCd;
            request.FnMktInsnID = r404Conditions.FnMktInsnID;
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            request.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            // Limit groups for both role codes are fetched in one call.
            var tempAuthorityList =
                EmpowerCache.Instance.GetLimitGrp("20012001,20012002");
            string OprRlID = "";
            string MnpltRlNm = "";
            string AprsUnitID = "";
            string ArgNval = "";
            // Each attribute is collected into its own comma-separated list in the same order. For
            // example two groups with role IDs "a" and "b" give "a,b", and no groups give empty
            // strings.
            foreach (var item in tempAuthorityList)
            {
                OprRlID = OprRlID + item.OprRlID + ",";
                MnpltRlNm = MnpltRlNm + item.MnpltRlNm + ",";
                AprsUnitID = AprsUnitID + item.AprsUnitID + ",";
                ArgNval = ArgNval + item.ArgNval + ",";
            }
            // TrimEnd removes the separator left after the last item.
            request.WFEXTRPID = OprRlID.TrimEnd(',');
            request.WFEXTRPSTNM = MnpltRlNm.TrimEnd(',');
            request.AprsUnitID = AprsUnitID.TrimEnd(',');
            request.ArgNval = ArgNval.TrimEnd(',');
            return request;
        }

        /// <summary>
        /// 撤销审批-设置查询交易信息返回的信息为交易信息
        /// </summary>
        /// <param name="k637Conditions"></param>
        /// <returns></returns>
        private RequestA0541K637 SetQueryConditionK637(K637Conditions k637Conditions, string fnMktMgTpCd)
        {
            // The current approval node is always sent as "1001" with an empty opinion, regardless
            // of the operation code.
            RequestA0541K637 request = new RequestA0541K637()
            {
                FnMktMgTpCd = fnMktMgTpCd,
                BrEntrstAprvFormID = k637Conditions.BrEntrstAprvFormID,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                AprvPsnID = Environments.Instance.CurUser.EntpOprId,
                AprvPsnNm = Environments.Instance.CurUser.EntpOprNm,
                CurAprvPsnPID = "1001",
                CurAprvPsnPstNm = "录入",
                ChkOpin = ""
            };

            return request;
        }



        #endregion

        #region 获取当前业务日期时间

        /// <summary>
        /// 获取当前业务日期时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetCurBusinessDate()
        {
            // Returns null when the request fails or the business date cannot be parsed.
            DateTime? busDat = null;
            //获取公告日期
            try
            {
                RequestA0551PD01 request = new RequestA0551PD01()
                {
                    MULTITENANCYID = "",
                };
                //实体映射
                ResponseA0551PD01 response = CommonService.Request<ResponseA0551PD01>(request,
                    "P1551PD01");
                // Both this method and GetCurBusinessTime call the same P1551PD01 service and read
                // a different field of the response.
                busDat = response.BUSNDATE.ParseDateTime();
            }
            catch (Exception ex)
            {
                // Unlike the time query, errors here are reported without a message window.
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551PD01", null);
            }
            return busDat;
        }


        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetCurBusinessTime()
        {
            DateTime? busTim = null;
            //获取公告日期
            try
            {
                RequestA0551PD01 request = new RequestA0551PD01()
                {
                    MULTITENANCYID = "",
                };
                //实体映射
                ResponseA0551PD01 response = CommonService.Request<ResponseA0551PD01>(request,
                    "P1551PD01");
                // The local transaction time field is parsed into a DateTime; null is returned on
                // failure.
                busTim = response.LclTxnTm.ParseDateTime();
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551PD01", new ExceptonMessageWindow());
            }
            return busTim;
        }

        #endregion

        /// <summary>
        /// 内同业利率设置--将浮动侧的信息赋值到固定侧的赋值
        /// </summary>
        /// <param name="fixedRateSettingMdl"></param>
        /// <param name="floatRateSettingMdl"></param>
        public void RichFixedRateSetting(InSNDRVTINTSET fixedRateSettingMdl, InSNDRVTINTSET floatRateSettingMdl)
        {
            // Copies ten calculation settings from the floating leg onto the fixed leg.
            // PyDayDlayDys is not among the copied fields, so the fixed leg keeps its own value.
            fixedRateSettingMdl.CmpdIntFrqCd = floatRateSettingMdl.CmpdIntFrqCd;
            fixedRateSettingMdl.IntIntArMtdCd = floatRateSettingMdl.IntIntArMtdCd;
            fixedRateSettingMdl.CmpdIntClMtdCd = floatRateSettingMdl.CmpdIntClMtdCd;
            fixedRateSettingMdl.IntArRlCd = floatRateSettingMdl.IntArRlCd;
            fixedRateSettingMdl.ObsvDlayDys = floatRateSettingMdl.ObsvDlayDys;
            fixedRateSettingMdl.FnMktDlayMchsmCd = floatRateSettingMdl.FnMktDlayMchsmCd;
            fixedRateSettingMdl.IntRtLockDys = floatRateSettingMdl.IntRtLockDys;
            fixedRateSettingMdl.IdxSpclPcsgRefDys = floatRateSettingMdl.IdxSpclPcsgRefDys;
            fixedRateSettingMdl.NewBsIRtRsetDrcCd = floatRateSettingMdl.NewBsIRtRsetDrcCd;
            // After copying, both models are modified: RateTpCd becomes "0" on the fixed leg and
            // "1" on the floating leg.
            fixedRateSettingMdl.IntDPNBt = floatRateSettingMdl.IntDPNBt;
            //利差互换的利率性质为固定利率
            fixedRateSettingMdl.RateTpCd = "0";
            //同时为浮动利率增加属性
            floatRateSettingMdl.RateTpCd = "1";
        }

    }
}
