/*
 * Loads one rate swap entrustment by its id and exposes it as bindable display state for a detail
 * panel. SetItemParam takes the id from a CustomerEntrustedQueryModel, reads the SmBsnInd flag
 * from SignCache, and BindingEnData uses that flag to pick either the enterprise fetch or the
 * interbank fetch through RateTradeBiz. Both fetches fill CurTradeInfo, turn its codes into
 * display names through ParamHandler, copy the cash flows and the first fee entry, set the
 * visibility switches in SetContentControl, and keep the cash-flow file id. DetailVM is built
 * afterwards from the loaded CurTradeInfo, and ExportCommand later uses the kept file id to
 * download the report.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    ///单笔利率互换详情，由交易查询，客户委托查询修改后调入
    /// </summary>
    public class CustomerEntrustedQueryDetialViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Created in the constructor, not injected; both fetch paths and the Excel cash-flow
        /// import call it.
        /// </summary>
        private readonly RateTradeBiz rateTradeBiz;

        /// <summary>
        /// 客户委托
        /// </summary>
        private readonly ICustomerEntrustedQueryBllService iCustomerEntrustedQueryBllService;
        //市场成交编号
        private string fnMktInsnID = null;
        //内部交易编号
        private string blngLv1InsID = null;
        private ParamHandler handler = ParamHandler.Instance;

        #region commond

        private ICommand exportCommand;

        /// <summary>
        /// 导出
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                // Built once on first read and then reused, so every binding to ExportCommand
                // shares one RelayCommand instance.
                return exportCommand ?? (exportCommand = new RelayCommand(OnExportAction));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replaced on each fetch: first by an empty model, then by whatever GetRateDetailInfo
        /// returns, which may be null.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;

        /// <summary>
        /// 当前交易信息
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            // MvvmLight Set raises PropertyChanged only when the new value differs from the stored
            // one.
            set { Set(() => CurTradeInfo, ref curTradeInfo, value); }
        }

        private bool isCheckReadedWarning;

        /// <summary>
        /// 是否勾选已读风险提示
        /// </summary>
        public bool IsCheckReadedWarning
        {
            get { return isCheckReadedWarning; }
            set { Set(() => IsCheckReadedWarning, ref isCheckReadedWarning, value); }
        }

        /// <summary>
        /// Always replaced with a new collection rather than edited in place, so the grid rebinds
        /// to the whole list on each fetch or import.
        /// </summary>
        private ObservableCollection<CashFlowModel> cashFlowLst;

        /// <summary>
        /// 现金流信息
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get { return cashFlowLst; }
            set { Set(() => CashFlowLst, ref cashFlowLst, value); }
        }

        /// <summary>
        /// Rebuilt on every BindingEnData run from CurTradeInfo as it stands after the fetch.
        /// OnImportExeclAction reads FtIRNmStr from it, so it must be set before any import runs.
        /// </summary>
        private RateTradeDetailNewViewModel detailVM;

        /// <summary>
        /// 利率互换详情model
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get { return detailVM; }
            set
            {
                Set(() => DetailVM, ref detailVM, value);
            }
        }

        /// <summary>
        /// Set only in SetContentControl. It is Visible for the transaction types that display a
        /// TitleDisplay heading and Collapsed for the rest.
        /// </summary>
        private Visibility showRateControl;

        /// <summary>
        /// 是否显示条款数据
        /// </summary>
        public Visibility ShowRateControl
        {
            get { return showRateControl; }
            set
            {
                Set(() => ShowRateControl, ref showRateControl, value);
            }
        }

        /// <summary>
        /// Always the opposite of ShowRateControl whenever SetContentControl receives a non-blank
        /// type code.
        /// </summary>
        private Visibility isNewCreat;

        /// <summary>
        /// 是否新创建 是显示要素录入 否 显示要素确认
        /// </summary>
        public Visibility IsNewCreat
        {
            get { return isNewCreat; }
            set
            {
                Set(() => IsNewCreat, ref isNewCreat, value);
            }
        }

        /// <summary>
        /// Visible only for enterprise orders ("0") whose end-transaction mode code is "02" or
        /// blank; Collapsed in every other case.
        /// </summary>
        private Visibility showEntrustMod;

        /// <summary>
        /// 是否展示成交方式
        /// </summary>
        public Visibility ShowEntrustMod
        {
            get { return showEntrustMod; }
            set
            {
                Set(() => ShowEntrustMod, ref showEntrustMod, value);
            }
        }

        private string entrustmentNo;

        /// <summary>
        /// 委托单编号
        /// </summary>
        public string EntrustmentNo
        {
            get { return entrustmentNo; }
            set
            {
                Set(() => EntrustmentNo, ref entrustmentNo, value);
            }
        }

        private string selectTxnPpsDesc;

        /// <summary>
        /// 本条委托指令操作类型
        /// </summary>
        public string SelectTxnPpsDesc
        {
            get { return selectTxnPpsDesc; }
            set
            {
                Set(() => SelectTxnPpsDesc, ref selectTxnPpsDesc, value);
            }
        }

        private string submitter;

        /// <summary>
        /// 录入员
        /// </summary>
        public string Submitter
        {
            get { return submitter; }
            set
            {
                Set(() => Submitter, ref submitter, value);
            }
        }

        private string ittDt;

        /// <summary>
        /// 委托日期
        /// </summary>
        public string IttDt
        {
            get { return ittDt; }
            set
            {
                Set(() => IttDt, ref ittDt, value);
            }
        }

        private string fnMktClntEndTxnModDisplay;

        /// <summary>
        /// 成交方式
        /// </summary>
        public string FnMktClntEndTxnModDisplay
        {
            get { return fnMktClntEndTxnModDisplay; }
            set
            {
                Set(() => FnMktClntEndTxnModDisplay, ref fnMktClntEndTxnModDisplay, value);
            }
        }

        private string fnMktClntEdEBADtMtdDisplay;

        /// <summary>
        /// 点差处理办法
        /// </summary>
        public string FnMktClntEdEBADtMtdDisplay
        {
            get { return fnMktClntEdEBADtMtdDisplay; }
            set
            {
                Set(() => FnMktClntEdEBADtMtdDisplay, ref fnMktClntEdEBADtMtdDisplay, value);
            }
        }

        /// <summary>
        /// OnExportAction reads the backing field, and the fetch methods write to it directly.
        /// </summary>
        private string fileID;

        /// <summary>
        /// 现金流文件号
        /// </summary>
        public string FileID
        {
            get { return fileID; }
            set
            {
                Set(() => FileID, ref fileID, value);
            }
        }

        private string tradeDirectLeftStr;

        /// <summary>
        /// 现金流信息组件左边表-交易方向
        /// </summary>
        public string TradeDirectLeftStr
        {
            get { return tradeDirectLeftStr; }
            set
            {
                Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value);
            }
        }

        private string tradeDirectRightStr;

        /// <summary>
        /// 现金流信息组件右边表-交易方向
        /// </summary>
        public string TradeDirectRightStr
        {
            get { return tradeDirectRightStr; }
            set
            {
                Set(() => TradeDirectRightStr, ref tradeDirectRightStr, value);
            }
        }

        private string titleDisplay;

        /// <summary>
        /// 标题显示
        /// </summary>
        public string TitleDisplay
        {
            get { return titleDisplay; }
            set
            {
                Set(() => TitleDisplay, ref titleDisplay, value);
            }
        }

        private string costCcyDisplay;

        /// <summary>
        /// 费用类型
        /// </summary>
        public string CostCcyDisplay
        {
            get { return costCcyDisplay; }
            set
            {
                Set(() => CostCcyDisplay, ref costCcyDisplay, value);
            }
        }

        private string epnsAmt;

        /// <summary>
        /// 费用金额
        /// </summary>
        public string EpnsAmt
        {
            get { return epnsAmt; }
            set
            {
                Set(() => EpnsAmt, ref epnsAmt, value);
            }
        }

        private string dlayDys;

        /// <summary>
        /// 付款延迟天数
        /// </summary>
        public string DlayDys
        {
            get { return dlayDys; }
            set
            {
                Set(() => DlayDys, ref dlayDys, value);
            }
        }

        /// <summary>
        /// Decides which fetch BindingEnData runs and whether ShowEntrustMod can be Visible. After
        /// SetItemParam it is never blank, because missing or blank values fall back to "0".
        /// </summary>
        private string smBsnInd;

        /// <summary>
        /// 1代同业 0 企业
        /// </summary>
        public string SmBsnInd
        {
            get { return smBsnInd; }
            set
            {
                Set(() => SmBsnInd, ref smBsnInd, value);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The query service is used only by BindingData and by the export download.
        /// </summary>
        public CustomerEntrustedQueryDetialViewModel(ICustomerEntrustedQueryBllService iCustomerEntrustedQueryBllService)
        {
            rateTradeBiz = new RateTradeBiz();
            this.iCustomerEntrustedQueryBllService = iCustomerEntrustedQueryBllService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// 设置客户委托详情查询参数
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            // Any other parameter type leaves the view untouched: no id is taken and nothing is
            // fetched.
            base.SetItemParam(parameter);
            if (parameter != null && parameter is CustomerEntrustedQueryModel)
            {
                CustomerEntrustedQueryModel param = (CustomerEntrustedQueryModel)parameter;
                fnMktInsnID = param.FnMktInsnID;
                // Reads the flag from the first cached group entry. A null or empty cache falls
                // back to the enterprise value "0".
                if(Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()!=null && Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    SmBsnInd = Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                }
                else
                {
                    SmBsnInd = "0";
                }
                // The first entry may carry a blank flag, so "0" is also applied in that case
                // before the fetch is chosen.
                if (string.IsNullOrWhiteSpace(SmBsnInd))
                {
                    SmBsnInd = "0";
                }
                // Runs only after fnMktInsnID and SmBsnInd are both set, because the fetch chosen
                // and the request id depend on them.
                BindingEnData();
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Set again on every load, so the panel reports the same flow types each time it is
            // shown.
            FlowType = FlowType.RateEntrustDetial;
            SubFlowType = "RateSelectSwitchDetial";
        }
        /// <summary>
        /// Dispatches the fetch on SmBsnInd, then wraps the result in a new detail view model.
        /// </summary>
        private void BindingEnData()
        {
            if (!string.IsNullOrWhiteSpace(SmBsnInd))
            {
                // Any value other than "0" or "1" skips both fetches, so DetailVM is built from
                // whatever CurTradeInfo already holds.
                switch (SmBsnInd)
                {
                    case "0":
                        SetEnterpriseInfo();
                        break;
                    case "1":
                        SetSameBusinessInfo();
                        break;
                }
                // Runs after the fetch so DetailVM sees the loaded model. If the fetch threw, this
                // is the empty model created before the try; if the fetch returned null, it is
                // null.
                DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            }
        }

        /// <summary>
        /// 客户委托
        /// </summary>
        private void SetEnterpriseInfo()
        {
            // Reset first, so a thrown fetch leaves an empty model rather than the previous
            // order's data.
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                RequestA0551R015 requestA0551R015 = new RequestA0551R015();
                requestA0551R015.FnMktInsnID = fnMktInsnID;
                // The enterprise path passes "A0551R015" as the second argument, while the
                // interbank path passes an empty string.
                CurTradeInfo = rateTradeBiz.GetRateDetailInfo(fnMktInsnID, "A0551R015", string.Empty);
                if (CurTradeInfo != null)
                {
                    // Passes the end-transaction mode code as well, so ShowEntrustMod can be
                    // Visible on this path.
                    SetContentControl(CurTradeInfo.TxnPpsCd, CurTradeInfo.FnMktClntEndTxnModCd);
                    // The id returned by the fetch replaces the requested one, and later calls use
                    // this returned id.
                    fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647",CurTradeInfo.TxnPpsCd);
                    Submitter = CurTradeInfo.RspbPsnNm;
                    // The approval date arrives as yyyyMMdd and is shown as yyyy-MM-dd, for
                    // example eight digits split into 4-2-2 with dashes.
                    IttDt = DateTimeExtension.ParseExactValueToStr(CurTradeInfo.AprvIttDt, "yyyyMMdd", "yyyy-MM-dd");
                    FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", CurTradeInfo.FnMktClntEndTxnModCd);
                    FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", CurTradeInfo.FnMktClntEdEBADtMtdCd);
                    // When the order has no cash flows, CashFlowLst is emptied, so a reused view
                    // does not show the previous order's rows.
                    if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
                    }
                    else
                    {
                        CashFlowLst = new ObservableCollection<CashFlowModel>();
                    }
                    // Only the first fee entry is shown. With no entries, the three fee properties
                    // keep their earlier values.
                    if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        CostCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        // Formatted with two decimal places.
                        EpnsAmt = MoneyFormatting.FormatMoney(CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt, 2, string.Empty);
                        DlayDys = CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }
                    TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
                    TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
                    // Stored in the backing field that OnExportAction checks before it downloads.
                    fileID = CurTradeInfo.FnMktClntEndFileRte;
                }
            }
            catch (Exception ex)
            {
                // Shows the error in an ExceptonMessageWindow. Properties set before the failure
                // keep their new values.
                ex.ProcessException("客户委托信息获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 同业委托
        /// </summary>
        private void SetSameBusinessInfo()
        {
            // Interbank counterpart of SetEnterpriseInfo: the same reset, field mapping and error
            // handling, with an empty second argument to GetRateDetailInfo.
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                CurTradeInfo = rateTradeBiz.GetRateDetailInfo(fnMktInsnID, string.Empty, string.Empty);
                if (CurTradeInfo != null)
                {
                    // No mode code is passed, so SetContentControl collapses ShowEntrustMod for
                    // this path.
                    SetContentControl(CurTradeInfo.TxnPpsCd);
                    fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", CurTradeInfo.TxnPpsCd);
                    Submitter = CurTradeInfo.RspbPsnNm;
                    IttDt = DateTimeExtension.ParseExactValueToStr(CurTradeInfo.AprvIttDt, "yyyyMMdd", "yyyy-MM-dd");
                    FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", CurTradeInfo.FnMktClntEndTxnModCd);
                    FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", CurTradeInfo.FnMktClntEdEBADtMtdCd);
                    if (CurTradeInfo.CashFlowLst != null && CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
                    }
                    else
                    {
                        CashFlowLst = new ObservableCollection<CashFlowModel>();
                    }
                    if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        CostCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        EpnsAmt = MoneyFormatting.FormatMoney(CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt, 2, string.Empty);
                        DlayDys = CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }
                    TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
                    TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
                    fileID = CurTradeInfo.FnMktClntEndFileRte;
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("客户委托信息获取失败", new ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// Builds the display state straight from the query service response instead of
        /// RateTradeBiz, then tries to load the cash flows from a local cached Excel file.
        /// </summary>
        private void BindingData()
        {
            CurTradeInfo = new RateTradeInfoModel();
            try
            {
                RequestA0551R015 requestA0551R015 = SetQueryConditionR015();
                // The request carries only the current fnMktInsnID, taken from
                // SetQueryConditionR015.
                ResponseA0551R015 response = iCustomerEntrustedQueryBllService.GetEntrustmentInfo(requestA0551R015);
                if (response != null)
                {
                    fnMktInsnID = response.FnMktInsnID;
                    SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647",response.TxnPpsCd);
                    submitter = response.RspbPsnNm;
                    IttDt = "2019-10-01";
                    FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", response.FnMktClntEndTxnModCd);
                    FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", response.FnMktClntEndTxnModCd);
                    // Convert.ToDecimal and Convert.ToDateTime throw on text they cannot parse.
                    // The catch below reports this, and fields already copied stay set.
                    CurTradeInfo.BOPNmlPnAmt = Convert.ToDecimal(response.BOPNmlPnAmt);
                    CurTradeInfo.AmrzInd = response.AmrzInd;

                    CurTradeInfo.NmlPnpCcyCd = response.NmlPnpCcyCd;
                    CurTradeInfo.AmrzTpCd = response.AmrzTpCd;
                    CurTradeInfo.AmrzPnAmt = Convert.ToDecimal(response.AmrzPnAmt);
                    CurTradeInfo.ValDt = Convert.ToDateTime(response.ValDt);
                    CurTradeInfo.CptlTxnExDat = Convert.ToDateTime(response.CptlTxnExDat);
                    // Only the first interest-rate settings entry supplies the stub code.
                    if (response.FrCltIntRtSetInsnGRP != null && response.FrCltIntRtSetInsnGRP.Count > 0)
                    {
                        CurTradeInfo.StubLoCd = response.FrCltIntRtSetInsnGRP.FirstOrDefault().StubLoCd;
                    }

                    CurTradeInfo.FnMkTnEnqyMtdCd = response.FnMkTnEnqyMtdCd;
                    CurTradeInfo.DrwSdIntRtTpCd = response.DrwSdIntRtTpCd;
                    CurTradeInfo.DrwSdFixIR = response.DrwSdFixIR;
                    CurTradeInfo.DrwSdAcMns = response.DrwSdAcMns;
                    CurTradeInfo.DrwSdFtIRFctrCeft = response.DrwSdFtIRFctrCeft;
                    CurTradeInfo.DrwSdFtIRNm = response.DrwSdFtIRNm;
                    CurTradeInfo.DrwSdRsetDrcCd = response.DrwSdRsetDrcCd;
                    CurTradeInfo.DrwSdRsetDlayDys = response.DrwSdRsetDlayDys;
                    CurTradeInfo.DrwSdRsetFrqCd = response.DrwSdRsetFrqCd;
                    CurTradeInfo.DrwSdIntArRlCd = response.DrwSdIntArRlCd;
                    CurTradeInfo.DrwSdIntArDyExDyAdjIn = response.DrwSdIntArDyExDyAdjIn;
                    CurTradeInfo.DrwSdIntClMtdCd = response.DrwSdIntClMtdCd;
                    CurTradeInfo.DrwSdIntPyFrqCd = response.DrwSdIntPyFrqCd;
                    CurTradeInfo.DrwSdPyHolRlCd = response.DrwSdPyHolRlCd;
                    CurTradeInfo.PySdIntRtTpCd = response.PySdIntRtTpCd;
                    CurTradeInfo.PySdFixIR = response.PySdFixIR;
                    CurTradeInfo.PySdAcMns = response.PySdAcMns;
                    CurTradeInfo.PySdFtIRFctrCeft = response.PySdFtIRFctrCeft;
                    CurTradeInfo.PySdFtIRNm = response.PySdFtIRNm;
                    CurTradeInfo.PySdRsetDrcCd = response.PySdRsetDrcCd;
                    CurTradeInfo.PySdRsetDlayDys = response.PySdRsetDlayDys;
                    CurTradeInfo.PySdRsetFrqCd = response.PySdRsetFrqCd;
                    CurTradeInfo.PySdIntArRlCd = response.PySdIntArRlCd;
                    CurTradeInfo.PySdIntArDyExDyAdjIn = response.PySdIntArDyExDyAdjIn;
                    CurTradeInfo.PySdIntClMtdCd = response.PySdIntClMtdCd;
                    CurTradeInfo.PySdIntPyFrqCd = response.PySdIntPyFrqCd;
                    CurTradeInfo.PySdPyHolRlCd = response.PySdPyHolRlCd;
                    if (response.FrCltIntRtEpsInsnGRP != null && response.FrCltIntRtEpsInsnGRP.Count > 0)
                    {
                        EpsInsnGRP epsInsnGRP = new EpsInsnGRP();
                        epsInsnGRP.CostCcyCd = response.FrCltIntRtEpsInsnGRP.FirstOrDefault().CostCcyCd;
                        epsInsnGRP.EpnsAmt = response.FrCltIntRtEpsInsnGRP.FirstOrDefault().EpnsAmt;
                        epsInsnGRP.DlayDys = response.FrCltIntRtEpsInsnGRP.FirstOrDefault().DlayDys;
                    }
                    // Set through the property so bindings see the file id, which is then used to
                    // look for a cached copy of the file.
                    FileID = response.FnMktClntEndFileRte;
                   DownLoadFile(FileID);
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("委托详情查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Sets the visibility switches and heading from the transaction type code and, for
        /// enterprise orders, the end-transaction mode code. The mode code defaults to empty, which
        /// counts as "show".
        /// </summary>
        private void SetContentControl(string txnPpsCd,string fnMktClntEndTxnModCd = "")
        {
            if (SmBsnInd == "0")
            {
                if (!string.IsNullOrWhiteSpace(fnMktClntEndTxnModCd))
                {
                    // Mode "02" shows the entrustment mode row; "01" and any other non-blank code
                    // hide it.
                    switch (fnMktClntEndTxnModCd)
                    {
                        case "01":
                            ShowEntrustMod = Visibility.Collapsed;
                            break;
                        case "02":
                            ShowEntrustMod = Visibility.Visible;
                            break;
                        default:
                            ShowEntrustMod = Visibility.Collapsed;
                            break;
                    }
                }
                else
                {
                    ShowEntrustMod = Visibility.Visible;
                }
            }
            else
            {
                // Every non-enterprise flag hides the row, whatever mode code was passed.
                ShowEntrustMod = Visibility.Collapsed;
            }
            // A blank type code changes none of IsNewCreat, ShowRateControl or TitleDisplay, so
            // their earlier values remain.
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                switch (txnPpsCd)
                {
                    // Type "29" and unknown types show the entry layout and hide the terms block.
                    // TitleDisplay is not reset on this path.
                    case "29":
                        IsNewCreat = Visibility.Visible;
                        ShowRateControl = Visibility.Collapsed;
                        break;
                    // These three codes share one heading. Codes "05" and "14" each get their own
                    // heading, but all of them switch to the terms view.
                    case "33":
                    case "34":
                    case "06":
                        TitleDisplay = "原交易条款如下：";
                        IsNewCreat = Visibility.Collapsed;
                        ShowRateControl = Visibility.Visible;
                        break;
                    case "05":
                        TitleDisplay = "剩余交易条款如下：";
                        IsNewCreat = Visibility.Collapsed;
                        ShowRateControl = Visibility.Visible;
                        break;
                    case "14":
                        TitleDisplay = "修改后交易条款如下：";
                        IsNewCreat = Visibility.Collapsed;
                        ShowRateControl = Visibility.Visible;
                        break;
                    default:
                        IsNewCreat = Visibility.Visible;
                        ShowRateControl = Visibility.Collapsed;
                        break;
                }
            }
        }


        /// <summary>
        /// The request carries only the current instruction id.
        /// </summary>
        private RequestA0551R015 SetQueryConditionR015()
        {
            return new RequestA0551R015
            {
                FnMktInsnID = fnMktInsnID,
            };
        }

        /// <summary>
        /// Looks for a cached copy of the cash-flow file beside the program and imports it if
        /// found. A blank id or a missing file does nothing and shows no message.
        /// </summary>
        private void DownLoadFile(string fileID)
        {
            if (string.IsNullOrWhiteSpace(fileID))
            {
                return;
            }
            // The folder is named temp and sits in the directory of the running executable. It is
            // created on first use.
            string path = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "temp");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The file name is the id plus ".xls", so an id of "F1" maps to temp\F1.xls.
            path = Path.Combine(path, fileID + ".xls");
            if (File.Exists(path))
            {
                OnImportExeclAction(path);
            }
        }

        private void OnImportExeclAction(string filePath)
        {
            // The floating-rate name from DetailVM is passed into the parser along with the path.
            List<CashFlowModel> impCashFlows = rateTradeBiz.ImportCashFlowFromExcel(filePath, DetailVM.FtIRNmStr);
            // A null result keeps the current cash flows and shows a failure message. A non-null
            // result replaces them, even if it is empty.
            if (impCashFlows != null)
            {
                CashFlowLst = new ObservableCollection<CashFlowModel>(impCashFlows);
            }
            else
            {
                ConfirmMessageBox.Show("导入数据失败！");
            }
        }


        /// <summary>
        /// Asks for a save path, then downloads the report for fileID to that path through the
        /// query service.
        /// </summary>
        private void OnExportAction()
        {
            try
            {
                // The suggested name carries a timestamp down to the second, so repeated exports
                // suggest distinct names.
                string fileName = SaveFileHelper.SaveFileDialog("现金流信息_" + DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xlsx|*.xls");
                // An empty name means the dialog was cancelled, and nothing else happens.
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Without a file id from a fetch, only a message is shown.
                    if (!string.IsNullOrWhiteSpace(fileID))
                    {
                        iCustomerEntrustedQueryBllService.DownloadReport(fileID, fileName);
                        ConfirmMessageBox.Show("现金流信息导出成功");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("未获取到文件id");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the download are reported here, and no success message
                // is shown.
                ex.ProcessException("现金流信息导出失败", new ExceptonMessageWindow());
            }
        }
        #endregion
    }
}
