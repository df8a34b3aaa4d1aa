/*
 * Drives the cash-flow page of the foreign-exchange investment report: it exposes bindable state
 * for the customer's risk level, transaction detail rows, frequency summaries, forward deals and
 * money-market deals, together with the commands the page invokes. Bindable properties wrap
 * backing fields and route writes through the base Set helper, which notifies the view; the
 * dropdown lists hold P1030C005 parameter items, currencies and currency pairs. The command
 * handlers run the main flow. Re-evaluation fetches a customer survey, shows it modally and saves
 * the answers, which fills CstLevelCd; history lookup reloads a past report by ID; reset empties
 * the grids after confirmation. Report generation checks that a risk level, cash-flow rows and
 * frequency rows all exist before uploading, and in this code re-evaluation is the command that
 * fills the risk level.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0052IQ02;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Common;
using Allemex.Communication;
using P1030C005_Param = Allemex.Communication.VO.P1.P1030C005.Param;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region data members
        /// <summary>
        /// Worked example: 2.5 in the ten-thousand unit times this factor gives 25000.
        /// </summary>
        private const int pointValue = 10000; // 以万为单位 报文上传下载时，转换倍数
        /// <summary>
        /// Same role as pointValue but 100 times larger (1000000 against 10000), so 2.5 scales to
        /// 2500000 instead of 25000.
        /// </summary>
        private const int pointValueJPY = 1000000; // 以万为单位 报文上传下载时，转换倍数
        #endregion
        #region notify of properties

        // 客户编号
        public string CstID {
            // Read afresh on every access from the current company held by the global Environments
            // singleton; there is no backing field and no change notification, so a binding only
            // shows another company when it re-reads the property.
            get {
                return Environments.Instance.CurCompany.CompanyId;
            }
        }
        // 客户名称
        public string CstName {
            // Same live lookup as CstID, returning the company name instead of the ID.
            get {
                return Environments.Instance.CurCompany.CompanyNm;
            }
        }
        // 客户级别编码
        public string CstLevelCd {
            get {
                return this.cstLevelCd;
            }
            // Filled by OnReEvaluation from the survey response; while this is empty,
            // OnGenerateInvestRep stops with a prompt to rate the customer first.
            set {
                base.Set(() => this.CstLevelCd, ref this.cstLevelCd, value);
            }
        }
        // 客户评估级别说明
        public string CstLevelDes {
            get {
                return this.cstLevelDes;
            }
            // Holds the display text for CstLevelCd; OnReEvaluation first resets it to a dashed
            // placeholder and then replaces it with the matching parameter name.
            set {
                base.Set(() => this.CstLevelDes, ref this.cstLevelDes, value);
            }
        }

        // 报告生成时间
        public string ReportTime {
            get {
                return this.reportTime;
            }
            set {
                base.Set(() => this.ReportTime, ref this.reportTime, value);
            }
        }

        #region 交易明细
        // 是否选择全部交易明细
        public bool? IsCashFlowChkAll
        {
            // Nullable, so the select-all checkbox can hold a third, undetermined state besides
            // true and false; OnReset leaves this value unchanged.
            get
            {
                return this.isCashFlowChkAll;
            }
            set
            {
                base.Set(() => this.IsCashFlowChkAll, ref this.isCashFlowChkAll, value);
            }
        }
        // 删除交易明细按钮
        bool deletecashFlowBtnEnable;
        public bool DeleteCashFlowBtnEnable
        {
            get
            {
                return this.deletecashFlowBtnEnable;
            }
            set
            {
                // OnReset sets this false right after replacing CashFlowList with an empty
                // collection.
                base.Set(() => this.DeleteCashFlowBtnEnable, ref this.deletecashFlowBtnEnable, value);
            }
        }
        // 全选按钮
        DataGrid _cashFlowDataGrid;
        bool chkAllCFEnable;
        /// <summary>
        /// Gates the select-all checkbox of the detail grid; OnReset disables it together with the
        /// select-all flags of the three deal grids.
        /// </summary>
        public bool ChkAllCFIsEnable
        {
            get
            {
                return this.chkAllCFEnable;
            }
            set
            {
                base.Set(() => this.ChkAllCFIsEnable, ref this.chkAllCFEnable, value);
            }
        }
        // 资金方向
        public ObservableCollection<P1030C005_Param> CaptialDirectionList
        {
            get
            {
                return this.captialDirectionList;
            }
            set
            {
                base.Set(() => this.CaptialDirectionList, ref this.captialDirectionList, value);
            }
        }
        // 币种
        public ObservableCollection<CcyVo> CurrencyList
        {
            get
            {
                return this.currencylist;
            }
            set
            {
                base.Set(() => this.CurrencyList, ref this.currencylist, value);
            }
        }
        // 类型
        public ObservableCollection<P1030C005_Param> ExStDtlRmrkList
        {
            get
            {
                return this.exStDtlRmrkList;
            }
            set
            {
                base.Set(() => this.ExStDtlRmrkList, ref this.exStDtlRmrkList, value);
            }
        }
        // 交易明细列表
        public ObservableCollection<CFDtlGroupModel> CashFlowList
        {
            get
            {
                return this.cashFlowList;
            }
            set
            {
                base.Set(() => this.CashFlowList, ref this.cashFlowList, value);
            }
        }
        // 交易明细选中项
        public CFDtlGroupModel SelectCashFlow
        {
            get
            {
                return this.selectCashFlow;
            }
            set
            {
                base.Set(() => this.SelectCashFlow, ref this.selectCashFlow, value);
            }
        }
        #endregion

        #region 频率汇总
        // 频率列表
        DataGrid sumFreqDataGrid;
        /// <summary>
        /// OnReset replaces this with a new empty collection and then calls InitSumFreqList; a null
        /// or empty list here blocks report generation.
        /// </summary>
        public ObservableCollection<CFFrqGroupModel> SumFreqList
        {
            get
            {
                return this.sumFreqList;
            }
            set
            {
                base.Set(() => this.SumFreqList, ref this.sumFreqList, value);
            }
        }
        // 频率选中项
        CFFrqGroupModel selectSumFreq;
        public CFFrqGroupModel SelectSumFreq
        {
            get
            {
                return this.selectSumFreq;
            }
            set
            {
                base.Set(() => this.SelectSumFreq, ref this.selectSumFreq, value);
            }
        }
        // 汇兑频度
        public ObservableCollection<P1030C005_Param> ExchangeFreqList
        {
            get
            {
                return this.exchangeFreqList;
            }
            set
            {
                base.Set(() => this.ExchangeFreqList, ref this.exchangeFreqList, value);
            }
        }
        // 删除频率按钮
        bool delFreqBtnEnable;
        public bool DelFreqBtnEnable
        {
            get
            {
                return this.delFreqBtnEnable;
            }
            set
            {
                base.Set(() => this.DelFreqBtnEnable, ref this.delFreqBtnEnable, value);
            }
        }
        //删除交易按钮
        bool delTransBtnEnable;
        /// <summary>
        /// Unlike DeleteCashFlowBtnEnable and DelFreqBtnEnable, this flag is not reset by OnReset.
        /// </summary>
        public bool DelTransBtnEnable
        {
            get
            {
                return this.delTransBtnEnable;
            }
            set
            {
                base.Set(() => this.DelTransBtnEnable, ref this.delTransBtnEnable, value);
            }
        }
        #endregion
        // 交易类型
        public string TransactionType {
            get
            {
                return this.transactionType;
            }
            set
            {
                // Null or empty input is ignored, so once a type is set it can be changed but
                // never cleared through this setter; a binding that pushes an empty string leaves
                // the previous value in place and raises no notification.
                if (!String.IsNullOrEmpty(value))
                {
                    base.Set(() => this.TransactionType, ref this.transactionType, value);
                }
            }
        }
        // 币种对
        public ObservableCollection<CcyPairVo> CurrencyPairList
        {
            get
            {
                return this.currencypairlist;
            }
            set
            {
                base.Set(() => this.CurrencyPairList, ref this.currencypairlist, value);
            }
        }
        #region 远掉交易
        //交割方向
        public ObservableCollection<P1030C005_Param> FnMkTnDrcCdList
        {
            get
            {
                return this.fnMkTnDrcCdList;
            }
            set
            {
                base.Set(() => this.FnMkTnDrcCdList, ref this.fnMkTnDrcCdList, value);
            }
        }
        // 交割业务(交割交易列表, 属性在组合交易列表中初始化)
        public ObservableCollection<P1030C005_Param> FnMktBsnTpCdList
        {
            get
            {
                return this.fnMktBsnTpCdList;
            }
            set
            {
                base.Set(() => this.FnMktBsnTpCdList, ref this.fnMktBsnTpCdList, value);
            }
        }

        // 全选(交割交易)
        public bool? IsFwdTxnChkAll
        {
            get
            {
                return this.isFwdTxnChkAll;
            }
            set
            {
                base.Set(() => this.IsFwdTxnChkAll, ref this.isFwdTxnChkAll, value);
            }
        }
        DataGrid _fwdTxnGrpDataGrid;
        bool chkAllFwdTxnIsEnable;
        public bool ChkAllFwdTxnIsEnable
        {
            get
            {
                return this.chkAllFwdTxnIsEnable;
            }
            set
            {
                base.Set(() => this.ChkAllFwdTxnIsEnable, ref this.chkAllFwdTxnIsEnable, value);
            }
        }
        // 交割交易组
        public ObservableCollection<FwdTxnGrpModel> FwdTxnGrpList
        {
            get
            {
                return this.fwdTxnGrpList;
            }
            set
            {
                base.Set(() => this.FwdTxnGrpList, ref this.fwdTxnGrpList, value);
            }
        }

        // 交割交易组选中项
        FwdTxnGrpModel selectFfwdTxn;
        public FwdTxnGrpModel SelectFfwdTxn
        {
            get
            {
                return this.selectFfwdTxn;
            }
            set
            {
                base.Set(() => this.SelectFfwdTxn, ref this.selectFfwdTxn, value);
            }
        }
        #endregion

        #region 货币市场
        // 全选(货币市场交易)
        public bool? IsPdWtChkAll
        {
            get
            {
                return this.isPdWtChkAll;
            }
            set
            {
                base.Set(() => this.IsPdWtChkAll, ref this.isPdWtChkAll, value);
            }
        }
        DataGrid _pdWtTxnGrpDataGrid;
        bool chkAllPdWtIsEnable;
        public bool ChkAllPdWtIsEnable
        {
            get
            {
                return this.chkAllPdWtIsEnable;
            }
            set
            {
                base.Set(() => this.ChkAllPdWtIsEnable, ref this.chkAllPdWtIsEnable, value);
            }
        }
        // 业务类型(货币商品交易列表)
        public ObservableCollection<P1030C005_Param> PdWtBsnTpCdList
        {
            get
            {
                return this.pdWtBsnTpCdList;
            }
            set
            {
                base.Set(() => this.PdWtBsnTpCdList, ref this.pdWtBsnTpCdList, value);
            }
        }
        // 货币商品交易组
        public ObservableCollection<PdWtTxnGrpModel> PdWtTxnGrpList
        {
            get
            {
                return this.pdWtTxnGrpList;
            }
            set
            {
                base.Set(() => this.PdWtTxnGrpList, ref this.pdWtTxnGrpList, value);
            }
        }
        // 货币商品交易组选中项
        PdWtTxnGrpModel selectPdWtTxn;
        public PdWtTxnGrpModel SelectPdWtTxn
        {
            get
            {
                return this.selectPdWtTxn;
            }
            set
            {
                base.Set(() => this.SelectPdWtTxn, ref this.selectPdWtTxn, value);
            }
        }
        // 全选(货币市场交易组合)
        public bool? IsPdWtPrtflChkAll
        {
            get
            {
                return this.isPdWtPrtflChkAll;
            }
            set
            {
                base.Set(() => this.IsPdWtPrtflChkAll, ref this.isPdWtPrtflChkAll, value);
            }
        }

        DataGrid _pdWtPrtflTxnGrpDataGrid;
        bool chkAllPdWtPrtflIsEnable;
        public bool ChkAllPdWtPrtflIsEnable
        {
            get
            {
                return this.chkAllPdWtPrtflIsEnable;
            }
            set
            {
                base.Set(() => this.ChkAllPdWtPrtflIsEnable, ref this.chkAllPdWtPrtflIsEnable, value);
            }
        }

        // 交易类型(组合交易列表)
        public ObservableCollection<P1030C005_Param> CombinationTypeList
        {
            get
            {
                return this.combinationTypeList;
            }
            set
            {
                base.Set(() => this.CombinationTypeList, ref this.combinationTypeList, value);
            }
        }
        // 货币商品交易组合
        public ObservableCollection<PdWtPrtflTxnGrpModel> PdWtPrtflTxnGrpList
        {
            get
            {
                return this.pdWtPrtflTxnGrpList;
            }
            set
            {
                base.Set(() => this.PdWtPrtflTxnGrpList, ref this.pdWtPrtflTxnGrpList, value);
            }
        }
        // 货币商品交易组合选中项
        PdWtPrtflTxnGrpModel selectWtPrtflTxn;
        public PdWtPrtflTxnGrpModel SelectWtPrtflTxn
        {
            get
            {
                return this.selectWtPrtflTxn;
            }
            set
            {
                base.Set(() => this.SelectWtPrtflTxn, ref this.selectWtPrtflTxn, value);
            }
        }
        #endregion

        #region commands
        // 客户重新评级
        ICommand reEvaluationCommand;
        /// <summary>
        /// Each command is created on its first read and cached in its field, so the view always
        /// gets the same instance; the RelayCommand is built without a can-execute delegate, so it
        /// is always enabled.
        /// </summary>
        public ICommand ReEvaluationCommand
        {
            get
            {
                return this.reEvaluationCommand ?? (this.reEvaluationCommand = new RelayCommand(OnReEvaluation));
            }
        }
        // 查询历史报告
        ICommand queryHisReportCommand;
        public ICommand QueryHisReportCommand
        {
            get
            {
                return this.queryHisReportCommand ?? (this.queryHisReportCommand = new RelayCommand(OnQueryHisReport));
            }
        }
        // 生成资金报告
        ICommand generateInvestRepCommand;
        public ICommand GenerateInvestRepCommand
        {
            get
            {
                return this.generateInvestRepCommand ?? (this.generateInvestRepCommand = new RelayCommand(OnGenerateInvestRep));
            }
        }
        // 重置
        ICommand resetCommand;
        public ICommand ResetCommand
        {
            get
            {
                return this.resetCommand ?? (this.resetCommand = new RelayCommand(OnReset));
            }
        }
        // 保存
        ICommand saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return this.saveCommand ?? (this.saveCommand = new RelayCommand(OnSave));
            }
        }
        // 上传json文件
        ICommand inputCashFlowCommand;
        // 下载json文件
        ICommand outputCashFlowCommand;
        // 自定义汇率期限
        ICommand customTermCommand;
        // 现金流－增加交易明细记录
        ICommand addCashFlowCommand;
        // 现金流－删除交易明细记录
        ICommand delCashFlowCommand;
        // 现金流 checkbox事件
        ICommand cashFlowCheckedCommand;
        // 现金流 选择全部
        ICommand selectAllCashFlowCommand;
        // 币种 下拉列表改变事件
        ICommand currencyChanged;
        // 金额数值判断
        ICommand cashFlowAmtCommand;
        // 增加频率
        ICommand addFreqCommand;
        // 删除频率
        ICommand deleteFreqCommand;
        // 频率选中项改变
        ICommand freqChangeCommand;
        // 结束时间随开始时间的改变而改变
        ICommand updataEndDateCommand;
        ICommand reInitFreqListCommand;
        // 导入Db
        ICommand inPutTeltevanDbCommand;
        // 远期交易－上传excel
        ICommand importUnExTransCommand;
        // 远期交易－下载excel
        ICommand exportUnExTransCommand;
        // 远期交易－增加交易行
        ICommand addUnExTransCommand;
        // 远期交易－删除交易行
        ICommand delUnExTransCommand;
        ICommand selectFwdTxnGrpCcyPairCommand;
        // 货币商品交易-币种对下拉选择变动
        ICommand selectPdWtTxnGrpCcyPairCommand;
        // 下拉币种必须选择
        ICommand selectCcyPair;
        // 选择组合类型
        ICommand selectCombinationCommand;
        // 选择业务类型
        ICommand selectPdWtBsnTpCdCommand;
        // 交易方向必须选择
        ICommand selectFnMkTnDrcCdCommand;
        // 方向－确定組合EndDate ？？？
        ICommand updataCombineStrtCommand;
        // 方向－确定组合EndDate ？？？
        ICommand updataCombineEndCommand;
        // 远期交易-结束时间随开始时间的改变而改变
        ICommand combineLostFocusCommand;
        // 远期交易-结束时间随开始时间的改变而改变
        ICommand optionLostFocusCommand;
        // 远期交易-结束时间随开始时间的改变而改变
        ICommand forwardLostFocusCommand;
        //交割交易组
        ICommand fwdTxnCheckedCommand;
        ICommand allFwdTxnSelCommand;
        //货币商品交易组
        ICommand pdWtTxnCheckedCommand;
        ICommand allPdWtTxnSelCommand;
        //货币商品交易组合
        ICommand pdWtPrtflTxnCheckedCommand;
        ICommand allPdwtPrtflTxnSelCommand;
        #endregion
        #endregion 
        #region command actions

        /// <summary>
        /// Re-rates the customer in two service calls around a modal dialog: the first fetches the
        /// survey for the current company, the dialog collects the answers in its view model, and
        /// the second submits them and returns the new risk code.
        /// </summary>
        private void OnReEvaluation()
        {
            // MnpltTpCd and QrSrchID are fixed literals sent with every request; only CstID
            // varies, taken from the current company.
            RequestA0052IQ01 requestA0052IQ01 = new RequestA0052IQ01
            {
                MnpltTpCd = "03",
                CstID = this.CstID,                
                QrSrchID = "CN000202000000000001"
            };
            ResponseA0052IQ01 responseA0052IQ01 = this.cashFlowBiz.GetCustomSurvery(requestA0052IQ01);
            CustomSurvey csSer = new CustomSurvey();
            // This view model is built from the fetched survey and later supplies RequestA0052IQ02
            // for submission, so the same vm instance is read again after ShowDialog returns.
            CustomSurveyViewModel vm = new CustomSurveyViewModel(responseA0052IQ01);
            csSer.DataContext = vm;

            bool? result = csSer.ShowDialog();
            // ShowDialog gives null or false when the dialog closes without confirmation; in
            // either case nothing is submitted and the current rating stays.
            if (result.HasValue && result.Value)
            {    
                ResponseA0052IQ02 response = this.cashFlowBiz.SetCustomSurvery(vm.RequestA0052IQ02);
                // A null response leaves CstLevelCd and CstLevelDes as they were.
                if (response != null)
                {   
                    this.CstLevelCd = response.CstRskTlrncCpyCd;
                    // The code is also copied to the InvestReportSaveMsgListener singleton, so
                    // that shared listener carries the same rating as this page.
                    InvestReportSaveMsgListener.Instance.CstLevelCd = response.CstRskTlrncCpyCd;
                    
                    // The placeholder stays when the returned code is empty; otherwise it is
                    // replaced by the ParmNm of the first cstRskTlrncCpyParam entry whose ParVal
                    // equals the code.
                    this.CstLevelDes = "- -/- - ";
                    if (!string.IsNullOrEmpty(this.CstLevelCd))
                    {
                         this.CstLevelDes = this.cstRskTlrncCpyParam.FirstOrDefault(n => n.ParVal == this.CstLevelCd).ParmNm;
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick a saved report in a modal dialog and, on confirmation, reloads this
        /// page from that report's ID through SetCashFlowZ009Excel.
        /// </summary>
        private void OnQueryHisReport()
        {
            QueryHisReport queryHisReport = new QueryHisReport();
            QueryHisReportViewModel vm = new QueryHisReportViewModel();
            queryHisReport.DataContext = vm;
            bool? result = queryHisReport.ShowDialog();
            if (result.HasValue && result.Value)
            {
                
                IntlgIvsCnsltRptGrpModel selectedItem = vm.SelectHisReport;
                // The selection and its ID are checked only for null: a confirmed dialog with no
                // selection does nothing, while an empty-string ID is still passed on.
                if (selectedItem != null)
                {
                    if (selectedItem.IntlgIvsCnsltRptID != null)
                    {    
                        this.SetCashFlowZ009Excel(selectedItem.IntlgIvsCnsltRptID);
                    }
                }
            }
        }
        /// <summary>
        /// After confirmation, empties the four grids, clears the frequency selection and disables
        /// the select-all boxes; CstLevelCd, CstLevelDes and the dropdown lists are kept as they
        /// are.
        /// </summary>
        private void OnReset()
        {
            MessageBoxResult dr = ConfirmMessageBox.ShowConfirm("请确认是否重置当前页面？");
            if (dr == MessageBoxResult.OK)
            {
                // A new collection is assigned instead of clearing the old one, so the grid
                // rebinds through the property change notification.
                this.CashFlowList = new ObservableCollection<CFDtlGroupModel>();
                this.DeleteCashFlowBtnEnable = false;

                this.SumFreqList = new ObservableCollection<CFFrqGroupModel>();
                // SelectSumFreq holds a fresh empty model while InitSumFreqList and
                // FreqAddColumnByCcy run, and it is set to null only after both have run, so no
                // frequency row stays selected.
                this.SelectSumFreq = new CFFrqGroupModel();
                InitSumFreqList();
                this.DelFreqBtnEnable = false;

                this.FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>();
                this.PdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>();
                this.PdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>();
                FreqAddColumnByCcy();
                this.SelectSumFreq = null;
                // Only the enable flags of the select-all boxes are reset; IsCashFlowChkAll,
                // IsFwdTxnChkAll, IsPdWtChkAll and IsPdWtPrtflChkAll keep their values.
                this.ChkAllCFIsEnable = false;
                this.ChkAllFwdTxnIsEnable = false;
                this.ChkAllPdWtIsEnable = false;
                this.ChkAllPdWtPrtflIsEnable = false;
            }
        }
        /// <summary>
        /// Three preconditions are checked in order: a non-empty CstLevelCd, at least one cash-flow
        /// row, and at least one frequency row. The first that fails shows its message and returns.
        /// A null list and an empty list are treated alike, and the confirm box serves only as a
        /// notice because its result is ignored.
        /// </summary>
        private void OnGenerateInvestRep()
        {
            if (string.IsNullOrEmpty(this.CstLevelCd))
            {
                ConfirmMessageBox.ShowConfirm("请先进行客户评级!");
                return;
            }
            if (this.CashFlowList == null || this.CashFlowList.Count == 0)
            {
                ConfirmMessageBox.ShowConfirm("请输入现金流数据!");
                return;
            }
            if (this.SumFreqList == null || this.SumFreqList.Count == 0)
            {
                ConfirmMessageBox.ShowConfirm("请输入汇总频率及目标价格!");
                return;
            }
            // Any exception from the upload is caught and handed to ExManager.ProcessException
            // with a report-entry failure message, so it does not propagate out of the command
            // handler.
            try
            {
              this.UploadZ004Excel("1");
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "智能投顾报告录入失败", true);
            }
        }
        #endregion
    }
}
