/*
 * Shows the detail of one rate instruction chosen from a follow-up query, and offers withdraw,
 * cancel, export and renew actions on it. SetItemParam takes a RateQueryModel, keeps its
 * instruction id and status code, and picks the client type from the first rate group entry in
 * SignCache, falling back to "0". BindingEnData then takes one of two load paths, which differ in
 * request code. Each path fills CurTradeInfo, the display strings, the visibility flags and the
 * cash flows, and BindingEnData finally wraps CurTradeInfo in DetailVM. The commands all act on
 * state left by that load, so they do nothing useful before SetItemParam has run.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 利率详情模块viewmodel
    /// </summary>
    public class RateFollowUpDetialViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Fetches the instruction detail by request code. It is created in the constructor, as is
        /// rateFollowUpBiz.
        /// </summary>
        private RateTradeBiz rateTradeBiz;
        /// <summary>
        /// Supplied through the constructor and used here only to download the cash-flow report in
        /// OnExportAction.
        /// </summary>
        private IAccountInquireBllService iAccountInquireBllService;
        /// <summary>
        /// Turns the status code into enable flags and sends the withdraw and cancel requests.
        /// </summary>
        private RateFollowUpBiz rateFollowUpBiz;
        /// <summary>
        /// Shared singleton that turns stored codes into display names, looked up by a parameter
        /// entity id and a value.
        /// </summary>
        private Allemex.Common.StaticData.ParamHandler handler = Allemex.Common.StaticData.ParamHandler.Instance;
        /// <summary>
        /// Instruction id from the query model and the key of the detail request; each load path
        /// overwrites it with the id found in the returned detail.
        /// </summary>
        private string fnMktInsnID;
        private string blngLv1InsID;
        /// <summary>
        /// Status code of the instruction, copied from the query model. It feeds IsControl2Enable
        /// and is sent along with withdraw and cancel, and it starts empty rather than null until
        /// SetItemParam sets it.
        /// </summary>
        private string fnMktClntECEntrstStCd = string.Empty;
        private string empID = string.Empty;

        /// <summary>
        /// 导出
        /// </summary>
        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                // Each command is created on first get and then reused, so the view keeps binding
                // to the same instance.
                if (exportCommand == null)
                {
                    // No CanExecute predicate is given, so the command never disables itself;
                    // OnExportAction does its own checks.
                    exportCommand = new RelayCommand(OnExportAction);
                }
                return exportCommand;
            }
        }

        /// <summary>
        /// 撤回指令
        /// </summary>
        private ICommand withDrawCommand;
        public ICommand WithDrawCommand
        {
            get
            {
                if (withDrawCommand == null)
                {
                    // ReCallAction sends the request at once, with no confirmation dialog.
                    withDrawCommand = new RelayCommand(ReCallAction);
                }
                return withDrawCommand;
            }
        }

        /// <summary>
        /// 撤销指令
        /// </summary>
        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    // CancelAction asks for confirmation before anything is sent.
                    cancelCommand = new RelayCommand(CancelAction);
                }
                return cancelCommand;
            }
        }

        /// <summary>
        /// 再次发起指令
        /// </summary>
        private ICommand reNewTradeCommand;
        public ICommand ReNewTradeCommand
        {
            get
            {
                if (reNewTradeCommand == null)
                {
                    reNewTradeCommand = new RelayCommand(ReNewTradeAction);
                }
                return reNewTradeCommand;
            }
        }

        /// <summary>
        /// 交易详细信息
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// Each load path first replaces this with an empty model and then with the fetched result,
        /// which may be null, so every command checks it for null first.
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return this.curTradeInfo; }
            set
            {
                Set(() => this.CurTradeInfo, ref this.curTradeInfo, value);
            }
        }

        /// <summary>
        /// 是否已阅操作风险提示
        /// </summary>
        private bool isCheckReadedWarning;
        public bool IsCheckReadedWarning
        {
            get { return this.isCheckReadedWarning; }
            set
            {
                Set(() => this.IsCheckReadedWarning, ref this.isCheckReadedWarning, value);
            }
        }

		/// <summary>
        /// 现金流信息
        /// </summary>
        private ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// Always replaced by a new collection rather than edited in place, so the view rebinds
        /// after each load or import.
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get { return this.cashFlowLst; }
            set
            {
                Set(() => this.CashFlowLst, ref this.cashFlowLst, value);
            }
        }

        /// <summary>
        /// 交易详细信息-指标定义信息
        /// </summary>
        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// Built from CurTradeInfo at the end of BindingEnData, even when the load failed and
        /// CurTradeInfo is the empty model or null.
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get { return this.detailVM; }
            set
            {
                Set(() => this.DetailVM, ref this.detailVM, value);
            }
        }

        /// <summary>
        /// 交易双方
        /// </summary>
        private string eruEnable;
        /// <summary>
        /// Holds a bool as the text "True" or "False". It comes from IsControl2Enable when loading
        /// and from the withdraw result afterwards.
        /// </summary>
        public string EruEnable
        {
            get { return this.eruEnable; }
            set
            {
                Set(() => this.EruEnable, ref this.eruEnable, value);
            }
        }

        /// <summary>
        /// 操作按钮
        /// </summary>
        private Visibility cancelOperation;
        /// <summary>
        /// Visible on the client type "0" path, collapsed on the "1" path, and set again by each
        /// withdraw result.
        /// </summary>
        public Visibility CancelOperation
        {
            get { return this.cancelOperation; }
            set
            {
                Set(() => this.CancelOperation, ref this.cancelOperation, value);
            }
        }

        /// <summary>
        /// 买卖端
        /// </summary>
        private Visibility showRateControl;
        /// <summary>
        /// Whenever SetContentControl gets a non-blank purpose code, this and IsNewCreat are set to
        /// opposite values.
        /// </summary>
        public Visibility ShowRateControl
        {
            get { return this.showRateControl; }
            set
            {
                Set(() => this.ShowRateControl, ref this.showRateControl, value);
            }
        }

        /// <summary>
        /// 是否为新建交易
        /// </summary>
        private Visibility isNewCreat;
        public Visibility IsNewCreat
        {
            get { return this.isNewCreat; }
            set
            {
                Set(() => this.IsNewCreat, ref this.isNewCreat, value);
            }
        }

        #region Enterprise New
        /// <summary>
        /// 是否显示委托类型
        /// </summary>
        private Visibility showEntrustMod;
        /// <summary>
        /// Shown only for client type "0"; see SetContentControl for how the entrustment mode code
        /// decides it.
        /// </summary>
        public Visibility ShowEntrustMod
        {
            get { return this.showEntrustMod; }
            set
            {
                Set(() => this.ShowEntrustMod, ref this.showEntrustMod, value);
            }
        }

        /// <summary>
        /// 委托编号
        /// </summary>
        private string entrustmentNo;
        public string EntrustmentNo
        {
            get { return this.entrustmentNo; }
            set
            {
                Set(() => this.EntrustmentNo, ref this.entrustmentNo, value);
            }
        }

        /// <summary>
        /// 交易方式
        /// </summary>
        private string selectTxnPpsDesc;
        public string SelectTxnPpsDesc
        {
            get { return this.selectTxnPpsDesc; }
            set
            {
                Set(() => this.SelectTxnPpsDesc, ref this.selectTxnPpsDesc, value);
            }
        }

        /// <summary>
        /// 提交人 
        /// </summary>
        private string submitter;
        public string Submitter
        {
            get { return this.submitter; }
            set
            {
                Set(() => this.Submitter, ref this.submitter, value);
            }
        }

        /// <summary>
        /// 委托时间
        /// </summary>
        private string ittDt;
        public string IttDt
        {
            get { return this.ittDt; }
            set
            {
                Set(() => this.IttDt, ref this.ittDt, value);
            }
        }

        /// <summary>
        /// 委托类型
        /// </summary>
        private string fnMktClntEndTxnModDisplay;
        public string FnMktClntEndTxnModDisplay
        {
            get { return this.fnMktClntEndTxnModDisplay; }
            set
            {
                Set(() => this.FnMktClntEndTxnModDisplay, ref this.fnMktClntEndTxnModDisplay, value);
            }
        }

        /// <summary>
        /// 委托有效期方式
        /// </summary>
        private string fnMktClntEdEBADtMtdDisplay;
        public string FnMktClntEdEBADtMtdDisplay
        {
            get { return this.fnMktClntEdEBADtMtdDisplay; }
            set
            {
                Set(() => this.FnMktClntEdEBADtMtdDisplay, ref this.fnMktClntEdEBADtMtdDisplay, value);
            }
        }

        /// <summary>
        /// 文件ID
        /// </summary>
        private string fileID;
        /// <summary>
        /// The load paths write the backing field directly, and OnExportAction downloads the report
        /// under this id.
        /// </summary>
        public string FileID
        {
            get { return this.fileID; }
            set
            {
                Set(() => this.FileID, ref this.fileID, value);
            }
        }

        /// <summary>
        /// 期权交易方向卖方
        /// </summary>
        private string tradeDirectLeftStr;
        public string TradeDirectLeftStr
        {
            get { return this.tradeDirectLeftStr; }
            set
            {
                Set(() => this.TradeDirectLeftStr, ref this.tradeDirectLeftStr, value);
            }
        }

        /// <summary>
        /// 期权交易方向买方
        /// </summary>
        private string tradeDirectRightStr;
        public string TradeDirectRightStr
        {
            get { return this.tradeDirectRightStr; }
            set
            {
                Set(() => this.TradeDirectRightStr, ref this.tradeDirectRightStr, value);
            }
        }

        /// <summary>
        /// 委托买卖标题
        /// </summary>
        private string titleDisplay;
        /// <summary>
        /// Set only for the purpose codes that have a heading in SetContentControl; any other code
        /// leaves the previous text.
        /// </summary>
        public string TitleDisplay
        {
            get { return this.titleDisplay; }
            set
            {
                Set(() => this.TitleDisplay, ref this.titleDisplay, value);
            }
        }

        /// <summary>
        /// 期权费币种
        /// </summary>
        private string costCcyDisplay;
        /// <summary>
        /// This field, EpnsAmt and DlayDys are set only when the detail has at least one option fee
        /// entry; otherwise they keep their earlier values.
        /// </summary>
        public string CostCcyDisplay
        {
            get { return this.costCcyDisplay; }
            set
            {
                Set(() => this.CostCcyDisplay, ref this.costCcyDisplay, value);
            }
        }

        /// <summary>
        /// 期权费金额
        /// </summary>
        private string epnsAmt;
        public string EpnsAmt
        {
            get { return this.epnsAmt; }
            set
            {
                Set(() => this.EpnsAmt, ref this.epnsAmt, value);
            }
        }

        /// <summary>
        /// 清算日需要提前的营业日天数
        /// </summary>
        private string dlayDys;
        public string DlayDys
        {
            get { return this.dlayDys; }
            set
            {
                Set(() => this.DlayDys, ref this.dlayDys, value);
            }
        }
        #endregion

        /// <summary>
        /// 签约账户类型
        /// </summary>
        private string smBsnInd;
        /// <summary>
        /// Client type that selects the load path. "0" uses request A0551R015 and "1" uses
        /// A0541K636; any other non-blank value loads no detail.
        /// </summary>
        public string SmBsnInd
        {
            get { return this.smBsnInd; }
            set
            {
                Set(() => this.SmBsnInd, ref this.smBsnInd, value);
            }
        }
        
        /// <summary>
        ///  撤回撤销控制
        /// </summary>
        private string cancelControlEnable;
        /// <summary>
        /// Holds the text "True" or "False". It starts from IsControl2Enable and is overwritten by
        /// the cancel result.
        /// </summary>
        public string CancelControlEnable
        {
            get { return this.cancelControlEnable; }
            set
            {
                Set(() => this.CancelControlEnable, ref this.cancelControlEnable, value);
            }
        }

        /// <summary>
        /// 是否为再次发起交易
        /// </summary>
        private bool isCanReNew;
        /// <summary>
        /// True only when the loaded detail has TxnPpsCd "29", the same code ReNewTradeAction sets
        /// on the model it sends.
        /// </summary>
        public bool IsCanReNew
        {
            get { return this.isCanReNew; }
            set
            {
                Set(() => this.IsCanReNew, ref this.isCanReNew, value);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iAccountBllService">账户service</param>
        public RateFollowUpDetialViewModel(IAccountInquireBllService iAccountBllService)
        {
            // Both business objects are created here, while the account service is injected.
            this.rateTradeBiz = new RateTradeBiz();
            this.rateFollowUpBiz = new RateFollowUpBiz();
            this.iAccountInquireBllService = iAccountBllService;
        }

        /// <summary>
        /// 子界面打开后执行
        /// </summary>
        public override void ViewLoaded()
        {
            // The frame's base load runs first; FlowType and SubFlowType then tag this panel as
            // the rate follow-up detail.
            base.ViewLoaded();
            FlowType = FlowType.RateFollowUpDetail;
            SubFlowType = "RateFollowUpDetialView";
        }

        /// <summary>
        /// 设置传入参数
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);

            // A null parameter or one of any other type leaves every field at its default.
            if (parameter != null && parameter is RateQueryModel)
            {
                RateQueryModel queryModel = (RateQueryModel)parameter;
                this.fnMktInsnID = queryModel.FnMktInsnID;
                this.fnMktClntECEntrstStCd = queryModel.FnMktClntECEntrstStCd;
                this.empID = queryModel.EmpID;

                // Only the first rate group entry counts. A null or empty list gives "0".
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    this.SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                }
                else
                {
                    this.SmBsnInd = "0";
                }

                // A first entry with a blank SmBsnInd also falls back to "0", so SmBsnInd is never
                // blank when BindingEnData runs.
                if (string.IsNullOrWhiteSpace(this.SmBsnInd))
                {
                    this.SmBsnInd = "0";
                }

                // This must run after SmBsnInd is settled, because it picks the load path from it.
                // IsCanReNew is then read from whatever detail was loaded.
                this.BindingEnData();
                this.IsCanReNew = CurTradeInfo != null && CurTradeInfo.TxnPpsCd == "29";
            }
        }

        /// <summary>
        /// 绑定企业客户数据
        /// </summary>
        private void BindingEnData()
        {
            // A blank client type skips everything, including building DetailVM.
            if (!string.IsNullOrWhiteSpace(this.SmBsnInd))
            {
                switch (this.SmBsnInd)
                {
                    case "0":
                        CancelOperation = Visibility.Visible;
                        this.SetEnterpriseInfo();
                        break;

                    case "1":
                        CancelOperation = Visibility.Collapsed;
                        SetSameBusinessInfo();
                        break;

                    // An unknown type shows a message and loads nothing. DetailVM is still built
                    // from CurTradeInfo as it stood before, which is null on a first load.
                    default:
                       ConfirmMessageBox.Show("未获取到信息！");
                        break;
                }
                this.DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            }
        }

        /// <summary>
        /// 获取企业客户交易详情
        /// </summary>
        private void SetEnterpriseInfo()
        {
            // This reset comes first, so a failed fetch leaves an empty model instead of an
            // earlier trade.
            this.CurTradeInfo = new RateTradeInfoModel();
            try
            {
                // Both enable strings start from the status code; later withdraw and cancel
                // results overwrite them.
                this.CancelControlEnable = rateFollowUpBiz.IsControl2Enable(fnMktClntECEntrstStCd).ToString();
                this.EruEnable = rateFollowUpBiz.IsControl2Enable(fnMktClntECEntrstStCd).ToString();

                this.SetQueryConditionR015();
                // The instruction id and the request code A0551R015 select the detail; the third
                // argument is passed as empty.
                this.CurTradeInfo = rateTradeBiz.GetRateDetailInfo(this.fnMktInsnID, "A0551R015", "");

                if (this.CurTradeInfo != null)
                {
                    // Passing the entrustment mode code lets SetContentControl decide
                    // ShowEntrustMod on this path.
                    this.SetContentControl(this.CurTradeInfo.TxnPpsCd,this.CurTradeInfo.FnMktClntEndTxnModCd);

                    // Keeps the field in step with the id in the returned detail.
                    this.fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    this.EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    // Codes are turned into display names through the parameter handler by entity
                    // id; the raw codes stay in CurTradeInfo.
                    this.SelectTxnPpsDesc = handler.GetParamNmBySrcEntIdAndVal("Code106647", this.CurTradeInfo.TxnPpsCd);
                    this.Submitter = this.CurTradeInfo.RspbPsnNm;
                    // Reformats the date text from the yyyyMMdd layout to yyyy-MM-dd.
                    this.IttDt = this.CurTradeInfo.AprvIttDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                    this.FnMktClntEndTxnModDisplay = handler.GetParamNmBySrcEntIdAndVal("156406", this.CurTradeInfo.FnMktClntEndTxnModCd);
                    this.FnMktClntEdEBADtMtdDisplay = handler.GetParamNmBySrcEntIdAndVal("156407", this.CurTradeInfo.FnMktClntEdEBADtMtdCd);

                    //处理现金流
                    if (this.CurTradeInfo.CashFlowLst != null && this.CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        // The grid gets a new collection holding the detail's list. A null or
                        // empty list gives an empty collection, so the grid never binds to null.
                        this.CashFlowLst = new ObservableCollection<CashFlowModel>(this.CurTradeInfo.CashFlowLst);
                    }
                    else
                    {
                        this.CashFlowLst = new ObservableCollection<CashFlowModel>();
                    }

                    //处理期权费币种
                    if (this.CurTradeInfo.EpsInsnGRP != null && this.CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        // Only the first option fee entry is shown; any further entries are
                        // ignored.
                        this.CostCcyDisplay = handler.GetParamNmBySrcEntIdAndVal("106784", this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        // The amount is formatted to two decimal places.
                        this.EpnsAmt = (this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt).FormatMoney(2, "");
                        this.DlayDys = this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }

                    this.TradeDirectLeftStr = this.CurTradeInfo.TradeDirectLeft;
                    this.TradeDirectRightStr = this.CurTradeInfo.TradeDirectRight;

                    // OnExportAction later downloads the report under this route.
                    this.fileID = this.CurTradeInfo.FnMktClntEndFileRte;
                }
            }
            catch (Exception ex)
            {
                // Any failure goes to the exception manager with a message window. CurTradeInfo is
                // left as the empty model, or as whatever was assigned before the throw.
                ExManager.ProcessException(ex, "委托详情信息获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 获取同业客户交易详情
        /// </summary>
        private void SetSameBusinessInfo()
        {
            // Follows the same steps as SetEnterpriseInfo. It differs in the request code and in
            // giving SetContentControl no entrustment mode.
            this.CurTradeInfo = new RateTradeInfoModel();
            try
            {
                this.CancelControlEnable = rateFollowUpBiz.IsControl2Enable(fnMktClntECEntrstStCd).ToString();
                this.EruEnable = rateFollowUpBiz.IsControl2Enable(fnMktClntECEntrstStCd).ToString();

                // Request code A0541K636 selects the detail on this path.
                this.CurTradeInfo = rateTradeBiz.GetRateDetailInfo(this.fnMktInsnID, "A0541K636", "");

                if (this.CurTradeInfo != null)
                {
                    // SmBsnInd is "1" on this path, so SetContentControl collapses ShowEntrustMod
                    // whatever the mode code is.
                    this.SetContentControl(this.CurTradeInfo.TxnPpsCd);

                    this.fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    this.EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    this.SelectTxnPpsDesc = handler.GetParamNmBySrcEntIdAndVal("Code106647", this.CurTradeInfo.TxnPpsCd);
                    this.Submitter = this.CurTradeInfo.RspbPsnNm;
                    this.IttDt = this.CurTradeInfo.AprvIttDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                    this.FnMktClntEndTxnModDisplay = handler.GetParamNmBySrcEntIdAndVal("156406", this.CurTradeInfo.FnMktClntEndTxnModCd);
                    this.FnMktClntEdEBADtMtdDisplay = handler.GetParamNmBySrcEntIdAndVal("156407", this.CurTradeInfo.FnMktClntEdEBADtMtdCd);

                    //处理现金流
                    if (this.CurTradeInfo.CashFlowLst != null && this.CurTradeInfo.CashFlowLst.Count > 0)
                    {
                        this.CashFlowLst = new ObservableCollection<CashFlowModel>(this.CurTradeInfo.CashFlowLst);
                    }
                    else
                    {
                        this.CashFlowLst = new ObservableCollection<CashFlowModel>();
                    }

                    //处理期权费币种
                    if (this.CurTradeInfo.EpsInsnGRP != null && this.CurTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        this.CostCcyDisplay = handler.GetParamNmBySrcEntIdAndVal("106784", this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        this.EpnsAmt = (this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt).FormatMoney(2, "");
                        this.DlayDys = this.CurTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }

                    this.TradeDirectLeftStr = this.CurTradeInfo.TradeDirectLeft;
                    this.TradeDirectRightStr = this.CurTradeInfo.TradeDirectRight;
                    this.fileID = this.CurTradeInfo.FnMktClntEndFileRte;

                }
            }
            catch (Exception ex)
            {
                // Same failure handling as the enterprise path; the empty or partly filled model
                // stays in CurTradeInfo.
                ExManager.ProcessException(ex, "委托详情信息获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 设置显示控件Enable属性
        /// </summary>
        /// <param name="txnPpsCd">交易代码</param>
        /// <param name="fnMktClntEndTxnModCd">委托类型</param>
        private void SetContentControl(string txnPpsCd,string fnMktClntEndTxnModCd="")
        {
            // The entrustment mode row can show only for client type "0".
            if (this.SmBsnInd=="0")
            {
                // A blank mode code shows the row; "02" shows it, and "01" or any other code hides
                // it.
                if (!string.IsNullOrWhiteSpace(fnMktClntEndTxnModCd))
                {
                    switch (fnMktClntEndTxnModCd)
                    {
                        case "01":
                            this.ShowEntrustMod = Visibility.Collapsed;
                            break;

                        case "02":
                            this.ShowEntrustMod = Visibility.Visible;
                            break;

                        default:
                            this.ShowEntrustMod = Visibility.Collapsed;
                            break;
                    }
                }
                else
                {
                    this.ShowEntrustMod = Visibility.Visible;
                }
            }
            else
            {
                this.ShowEntrustMod = Visibility.Collapsed;
            }
           
            // A blank purpose code leaves IsNewCreat, ShowRateControl and TitleDisplay unchanged.
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                switch (txnPpsCd)
                {
                    // "29", like any code not listed below, gives the new-trade layout with the
                    // rate control hidden.
                    case "29":
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                    // Each listed code sets a heading in TitleDisplay and switches to the rate
                    // control layout.
                    case "33":
                    case "34":
                    case "06":
                        this.TitleDisplay = "原交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;

                    case "05":
                        this.TitleDisplay = "剩余交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;

                    case "14":
                        this.TitleDisplay = "修改后交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;

                    default:
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// 撤回
        /// </summary>
        private void ReCallAction()
        {
            // Nothing is sent when no detail is loaded.
            if (this.CurTradeInfo == null)
            {
                return;
            }
            // A result of 1 hides the cancel area and sets EruEnable to "False". Any other value
            // shows the cancel area and sets it to "True".
            int result= rateFollowUpBiz.ReCallAction(this.CurTradeInfo.FnMktInsnID, fnMktClntECEntrstStCd);
            if (result==1)
            {
                CancelOperation = Visibility.Collapsed;
                EruEnable = "False";
            }
            else
            {
                CancelOperation = Visibility.Visible;
                EruEnable = "True";
            }
        }

        /// <summary>
        /// 撤销指令
        /// </summary>
        private void CancelAction()
        {
            // This check comes before the dialog, so no confirmation appears when no detail is
            // loaded.
            if (this.CurTradeInfo == null)
            {
                return;
            }
            if (ConfirmMessageBox.ShowConfirm("确认是否取消这笔交易委托？") == MessageBoxResult.OK)
            {
                // A result of 1 sets CancelControlEnable to "False" and any other result sets it
                // to "True". Declining the dialog changes nothing.
                int result=rateFollowUpBiz.CancelAction(this.CurTradeInfo.FnMktInsnID, fnMktClntECEntrstStCd);
                if (result==1)
                {
                    CancelControlEnable = "False";
                }
                else
                {
                    CancelControlEnable = "True";
                }
            }
        }

        /// <summary>
        /// 设置详情查询条件
        /// </summary>
        /// <returns></returns>
        private RequestA0551R015 SetQueryConditionR015()
        {
            return new RequestA0551R015()
            {
                FnMktInsnID = this.fnMktInsnID
            };
        }

        #region 导入导出excel
        private void DownLoadFile(string fileID)
        {
            // A blank id returns at once without touching the file system.
            if (string.IsNullOrWhiteSpace(fileID))
            {
                return;
            }
            // The xls file is looked for in a temp folder next to the running executable, and the
            // folder is created if it is absent.
            string exeFilePath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            string filePath = Path.Combine(exeFilePath, "temp");

            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            filePath = Path.Combine(filePath, fileID + ".xls");
            // If no file named after the id exists, the method returns without importing.
            if (!File.Exists(filePath))
            {
                return;
            }
            this.OnImportExeclAction(filePath);
        }

        /// <summary>
        /// 导入现金流信息
        /// </summary>
        private void OnImportExeclAction(string filePath)
        {
            //上传文件
            List<CashFlowModel> lstCashFlow = rateTradeBiz.ImportCashFlowFromExcel(filePath, this.DetailVM.FtIRNmStr);

            // A null list from the import shows a failure message and keeps the current cash
            // flows.
            if (lstCashFlow != null)
            {
                this.CashFlowLst = new ObservableCollection<CashFlowModel>(lstCashFlow);
            }
            else
            {
                ConfirmMessageBox.Show("导入数据失败！");
            }
        }

        /// <summary>
        /// 导出汇率现金流
        /// </summary>
        private void OnExportAction()
        {
            try
            {
                // The suggested file name carries a yyyyMMddHHmmss timestamp. An empty returned
                // name ends the action without a download.
                string fileName = Allemex.Common.Utils.SaveFileHelper.SaveFileDialog("现金流信息_" + System.DateTime.Now.ToString("yyyyMMddHHmmss"), "excel文档*.xls|*.xls");
                if (!string.IsNullOrEmpty(fileName))
                {
                    // The id comes from the last load. Without it, a message says that no file id
                    // was found.
                    if (!string.IsNullOrWhiteSpace(this.fileID))
                    {
                        // If DownloadReport throws, the catch below handles it, so the success
                        // message appears only after the call returns.
                        this.iAccountInquireBllService.DownloadReport(this.fileID, fileName);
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
                ExManager.ProcessException(ex, "现金流信息导出失败", new ExceptonMessageWindow());
            }
        }
        #endregion

        /// <summary>
        /// 再次发起交易
        /// </summary>
        private void ReNewTradeAction()
        {
            if (CurTradeInfo != null)
            {
                // The mapped model gets an empty instruction id and purpose code "29", the code
                // that makes IsCanReNew true when such a detail is loaded.
                RateTradeInfoModel tradeModel = CurTradeInfo.Map<RateTradeInfoModel, RateTradeInfoModel>();
                tradeModel.FnMktInsnID = "";
                tradeModel.TxnPpsCd = "29";
                PanelMsgDefinition msg = new PanelMsgDefinition
                {
                    FlowType = FlowType.RateNewTrade,
                    ChnNm = "发起交易",
                    EngNm = "RateNewTrade",
                    OriginalData = tradeModel
                };
                // The model goes out as OriginalData, with flow type RateNewTrade, to receivers
                // registered on the application's panel token.
                MessengerInstance.Send<PanelMsgDefinition>(msg, ApplicationContext.Instance.PanelMsgToken);
            }
        }


    }
}
