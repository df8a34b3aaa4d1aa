/*
 * Runs the partial-reverse screen for an existing interest-rate trade. It takes the trade handed
 * to SetItemParam, shows its cash-flow periods, and lets the user choose either a period range or
 * a reverse amount. It checks those inputs against limits derived from the selectable periods and
 * builds a new trade request from them. Which periods are selectable depends on the trade's
 * expected delivery date, and that choice yields the allowed period range and the maximum reverse
 * amount the validators use. Before export or submit, OnReLoadCashFlowLstAction rebuilds
 * ReverseCashFlowLst. CreatePartReverseTradeInfo then attaches that list to the request, which is
 * sent at once or passed to the risk-warning panel, depending on the user's group flag.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class RateTradePartReverseViewModel : BasePanelItemViewModel
    {
        #region 属性

        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// Recreated from CurTradeInfo on every view load to show the original trade's details.
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get { return detailVM; }
            set { Set(() => DetailVM, ref detailVM, value); }
        }

        /// <summary>
        /// The trade being partially reversed. SetItemParam sets it, and ShowCurTradeInfoData and
        /// CreatePartReverseTradeInfo read it; the latter uses it as the template for the new
        /// request.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set { Set(() => CurTradeInfo, ref curTradeInfo, value); }
        }

        private string tradeDirectLeftStr;
        public string TradeDirectLeftStr
        {
            get { return tradeDirectLeftStr; }
            set { Set(() => TradeDirectLeftStr, ref tradeDirectLeftStr, value); }
        }

        private string tradeDirectRightStr;
        public string TradeDirectRightStr
        {
            get { return tradeDirectRightStr; }
            set { Set(() => TradeDirectRightStr, ref tradeDirectRightStr, value); }
        }

        /// <summary>
        /// True when the first group entry from SignCache has SmBsnInd "1". Submit checks the same
        /// flag again to choose between direct submission and the risk-warning panel.
        /// </summary>
        private bool isSmBsn;
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set { Set(() => IsSmBsn, ref isSmBsn, value);}
        }

        /// <summary>
        /// Option lists loaded once in InitData. The selected items get their defaults by display
        /// name in SetInitValue.
        /// </summary>
        private ObservableCollection<Param> fnMktClntEndTxnModCdLst;
        public ObservableCollection<Param> FnMktClntEndTxnModCdLst
        {
            get { return fnMktClntEndTxnModCdLst; }
            set { Set(() => FnMktClntEndTxnModCdLst, ref fnMktClntEndTxnModCdLst, value); }
        }

        private Param fnMktClntEndTxnModCd;
        public Param FnMktClntEndTxnModCd
        {
            get { return fnMktClntEndTxnModCd; }
            set { Set(() => FnMktClntEndTxnModCd, ref fnMktClntEndTxnModCd, value); }
        }

        /// <summary>
        /// True only while the selected FnMktClntEndTxnModCd has ParVal "02". While it is false,
        /// the request carries null for FnMktClntEdEBADtMtdCd.
        /// </summary>
        private bool isEnableFnMktClntEdEBADtMtdCd;
        public bool IsEnableFnMktClntEdEBADtMtdCd
        {
            get { return isEnableFnMktClntEdEBADtMtdCd; }
            set { Set(() => IsEnableFnMktClntEdEBADtMtdCd, ref isEnableFnMktClntEdEBADtMtdCd, value); }
        }

        private ObservableCollection<Param> fnMktClntEdEBADtMtdCdLst;
        public ObservableCollection<Param> FnMktClntEdEBADtMtdCdLst
        {
            get { return fnMktClntEdEBADtMtdCdLst; }
            set { Set(() => FnMktClntEdEBADtMtdCdLst, ref fnMktClntEdEBADtMtdCdLst, value); }
        }

        private Param fnMktClntEdEBADtMtdCd;
        public Param FnMktClntEdEBADtMtdCd
        {
            get { return fnMktClntEdEBADtMtdCd; }
            set { Set(() => FnMktClntEdEBADtMtdCd, ref fnMktClntEdEBADtMtdCd, value); }
        }

        private string comboNmlPnpCcyCdName;
        public string ComboNmlPnpCcyCdName
        {
            get { return comboNmlPnpCcyCdName; }
            set { Set(() => ComboNmlPnpCcyCdName, ref comboNmlPnpCcyCdName, value); }
        }

        private ObservableCollection<Param> costDrcCdLst;
        public ObservableCollection<Param> CostDrcCdLst
        {
            get { return costDrcCdLst; }
            set { Set(() => CostDrcCdLst, ref costDrcCdLst, value); }
        }

        private Param costDrcCd;
        public Param CostDrcCd
        {
            get { return costDrcCd; }
            set { Set(() => CostDrcCd, ref costDrcCd, value); }
        }

        /// <summary>
        /// Front-end fee as display text. After each edit that passes the amount rules,
        /// PropertyChangedEx reformats it to the currency's decimal count.
        /// </summary>
        private string epnsAmt;
        public string EpnsAmt
        {
            get { return epnsAmt; }
            set { Set(() => EpnsAmt, ref epnsAmt, value); }
        }

        private string dlayDys;
        public string DlayDys
        {
            get { return dlayDys; }
            set { Set(() => DlayDys, ref dlayDys, value); }
        }

        /// <summary>
        /// Reverse amount text. When it is not empty, OnReLoadCashFlowLstAction uses it instead of
        /// the period marks. Focusing either period box clears it.
        /// </summary>
        private string reverseAmt;
        public string ReverseAmt
        {
            get { return reverseAmt; }
            set { Set(() => ReverseAmt, ref reverseAmt, value); }
        }

        /// <summary>
        /// Start of the period range as text. ReflashCashFlow marks the periods between the two
        /// boxes, inclusive. CreatePartReverseTradeInfo uses whether both boxes are filled to
        /// decide how it derives dates and principal.
        /// </summary>
        private string prdNumBegin;
        public string PrdNumBegin
        {
            get { return prdNumBegin; }
            set { Set(() => PrdNumBegin, ref prdNumBegin, value); }
        }
        private string prdNumEnd;
        public string PrdNumEnd
        {
            get { return prdNumEnd; }
            set { Set(() => PrdNumEnd, ref prdNumEnd, value); }
        }

        /// <summary>
        /// Row picked in the grid. OnSelectPrdNumChangedAction copies its PrdNum into whichever
        /// period box IsPrdNumBegin points at.
        /// </summary>
        private CashFlowModel selectedPrdNum;
        public CashFlowModel SelectedPrdNum
        {
            get { return selectedPrdNum; }
            set { Set(() => SelectedPrdNum, ref selectedPrdNum, value); }
        }

        /// <summary>
        /// Built from the same CashFlowModel objects as CurTradeInfo.CashFlowLst. IsReverseSelected
        /// flags set through this collection are therefore seen when CreatePartReverseTradeInfo
        /// reads the trade's own list.
        /// </summary>
        private ObservableCollection<CashFlowModel> cashFlowLst;
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get { return cashFlowLst; }
            set { Set(() => CashFlowLst, ref cashFlowLst, value); }
        }
        /// <summary>
        /// Rebuilt by OnReLoadCashFlowLstAction. It holds the rows exported to Excel and attached
        /// to the request as its cash flow.
        /// </summary>
        public List<CashFlowModel> ReverseCashFlowLst;
        #endregion

        #region 变量
        /// <summary>
        /// Static parameter lookup, used for the combo lists and the currency display name.
        /// </summary>
        private Allemex.Common.StaticData.ParamHandler handler = Allemex.Common.StaticData.ParamHandler.Instance;
        private RateTradeBiz RateTradeBiz;
        private CurrencyInfoModel CurCurrencyInfo;
        private CurrencyAccountModel SelectAccount;
        /// <summary>
        /// Tells OnSelectPrdNumChangedAction which box a grid pick fills. The focus commands set
        /// it.
        /// </summary>
        private bool IsPrdNumBegin = true;//默认输入期数起始日
        private string FileName;
        private DateTime CurBusinessDate;
        /// <summary>
        /// Matches positive integers without leading zeros, with an optional plus sign: "2" and
        /// "+15" match, while "0" and "1.5" do not.
        /// </summary>
        private Regex DlayDysRegex = new Regex(@"^\+?[1-9][0-9]*$");
        /// <summary>
        /// RsrvSnBit is a placeholder that LFValidateAmt replaces with the currency's decimal
        /// count. With "2", up to 13 integer digits and one or two decimals are allowed, so
        /// "1234.56" matches and "1234.567" does not.
        /// </summary>
        private string AmtRegex = @"^\d{0,13}(\.\d{1,RsrvSnBit})?$";
        /// <summary>
        /// Used when the currency has no decimal places: up to 13 integer digits and nothing else.
        /// </summary>
        private string AmtBit0Regex = @"^\d{0,13}$";
        /// <summary>
        /// Built in ShowCurTradeInfoData from AgrmRsrvSnBit; a value of "2" gives "{0:N2}".
        /// </summary>
        private string CcyFormat; //货币格式
        /// <summary>
        /// Smallest positive Amount among the selectable periods. It is the upper bound in
        /// ValidateReverseAmt and the base for the remaining principal in
        /// CreatePartReverseTradeInfo.
        /// </summary>
        private decimal MaxReverseAmt;//最大反平本金
        /// <summary>
        /// PrdNum of the first and last selectable period, or 0 when no period is selectable. The
        /// period validators and ValidatePrdNum use them as bounds.
        /// </summary>
        private int MaxReversePrdNum;//最大反平期数
        private int MinReversePrdNum;//最小反平期数

        /// <summary>
        /// Rule-set names passed to Validate. Each one must match a RuleSet registered in
        /// SetValidtionRule.
        /// </summary>
        private readonly string ValidationAmtRule = "ValidationAmtRule";//前端费，反平金额校验规则
        private readonly string ValidationRatePartReverseRule = "ValidationRatePartReverseRule"; //利率-部分反平校验规则       
        #endregion

        #region 构造函数
        /// <summary>
        /// Throws when no current business date is returned, so the view model cannot be created
        /// without one. The date later becomes the request's EntrstStDt.
        /// </summary>
        public RateTradePartReverseViewModel()
        {
            RateTradeBiz = new RateTradeBiz();
            CashFlowLst = new ObservableCollection<CashFlowModel>();
            var curDate = RateTradeBiz.GetCurBusinessDate();
            if (curDate != null)
            {
                CurBusinessDate = curDate.Convert2DateTime();
            }
            else
            {
                throw new Exception("未获取到交易日!");
            }
            InitData();
        }
        #endregion

        #region 方法
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            // A parameter of any other type leaves CurTradeInfo unchanged. The source trade's
            // TxnPpsCd is set to the same code that CreatePartReverseTradeInfo writes on the
            // request.
            if (parameter != null && parameter is RateTradeInfoModel)
            {
                CurTradeInfo = (RateTradeInfoModel)parameter;
                CurTradeInfo.TxnPpsCd = "05";
            }
        }

        private void InitData()
        {
            // Index 0 of the group info is read here, in CreatePartReverseTradeInfo and again on
            // submit.
            IsSmBsn = SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
            FnMktClntEndTxnModCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156406"));
            FnMktClntEdEBADtMtdCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("156407"));
            CostDrcCdLst = new ObservableCollection<Param>(handler.GetParamBySrcEntId("114296"));
        }

        /// <summary>
        /// Expects SetItemParam to have supplied CurTradeInfo. ShowCurTradeInfoData must run before
        /// SetInitValue because it sets CurCurrencyInfo and CcyFormat, which SetInitValue needs to
        /// format the zero fee.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            FlowType = FlowType.RateTradePartReverse;
            SubFlowType = "RateTradeRisk";//进入风险揭示流程
            ShowCurTradeInfoData();
            SetInitValue();
        }

        /// <summary>
        /// Derives everything the partial reverse depends on from the trade: the detail panel, the
        /// currency display name and format, which periods can be selected, the allowed period
        /// range and the maximum reverse amount.
        /// </summary>
        private void ShowCurTradeInfoData()
        {
            DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            ComboNmlPnpCcyCdName = handler.GetParamEnNmBySrcEntIdAndVal("106784", CurTradeInfo.NmlPnpCcyCd);
            CurCurrencyInfo = RateTradeBiz.GetSelectedCurrencyInfo(CurTradeInfo.NmlPnpCcyCd);
            CcyFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
            TradeDirectLeftStr = CurTradeInfo.TradeDirectLeft;
            TradeDirectRightStr = CurTradeInfo.TradeDirectRight;
            // Every period starts out unselectable. If the expected delivery date is missing or
            // does not parse, none become selectable, and all derived limits fall to 0.
            foreach (CashFlowModel item in CurTradeInfo.CashFlowLst)
            {
                item.IsCanSelect = false;
            }
            if (!string.IsNullOrEmpty(CurTradeInfo.ExpDlvDt))
            {
                DateTime? currentDlvDate = CurTradeInfo.ExpDlvDt.ParseDateTime();
                if (currentDlvDate != null)
                {
                    foreach (var item in CurTradeInfo.CashFlowLst)
                    {
                        // A period is selectable when its value date is on or after the expected
                        // delivery date. A period valued before that date stays unselectable.
                        item.IsCanSelect = item.ValDate >= currentDlvDate;
                    }
                }
            }
            //输入期数默认值，取当前为起息日的第一笔和起息日最后一笔
            var minPrdLnk = CurTradeInfo.CashFlowLst.FirstOrDefault(n => n.IsCanSelect == true);
            // FirstOrDefault and LastOrDefault follow list order, not the smallest or largest
            // PrdNum.
            if (minPrdLnk != null)
            {
                MinReversePrdNum = minPrdLnk.PrdNum;
            }
            else
            {
                MinReversePrdNum = 0;
            }
           
            var maxPrdLnk = CurTradeInfo.CashFlowLst.LastOrDefault(n => n.IsCanSelect == true);
            if (maxPrdLnk != null)
            {
                MaxReversePrdNum = maxPrdLnk.PrdNum;
            }
            else
            {
                MaxReversePrdNum = 0;
            }
          
            // Starts from the first selectable period's amount and keeps the smallest positive
            // amount among the selectable ones. Amounts 1000, 800, 0 and 900 give 800, and the 0
            // is skipped.
            if (minPrdLnk != null)
            {
                MaxReverseAmt = minPrdLnk.Amount;
                foreach (var item in CurTradeInfo.CashFlowLst)
                {
                    if (item.IsCanSelect && item.Amount < MaxReverseAmt && item.Amount > 0)
                    {
                        MaxReverseAmt = item.Amount;
                    }
                }
            }
            else
            {
                MaxReverseAmt = 0;
            }
            // The grid collection is rebuilt around the same period objects. ReverseCashFlowLst
            // starts empty until the first reload.
            CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
            ReverseCashFlowLst = new List<CashFlowModel>();
        }

        /// <summary>
        /// Sets the defaults: a zero fee formatted to the currency's decimals, a delay of 2 days,
        /// and combo selections picked by display name. A cost direction already chosen is kept.
        /// </summary>
        private void SetInitValue()
        {
            EpnsAmt = string.Format(CcyFormat, RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, 0));
            DlayDys = "2";
            FnMktClntEndTxnModCd = FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParmNm == "询价交易");
            FnMktClntEdEBADtMtdCd = FnMktClntEdEBADtMtdCdLst.FirstOrDefault(n => n.ParmNm == "当日有效");
            CostDrcCd = CostDrcCd ?? CostDrcCdLst.FirstOrDefault(n => n.ParmNm == "本方支付");
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            if ("FnMktClntEndTxnModCd" == propertyName)
            {
                // Setting the selection through the property updates the dependent enable flag,
                // just as the change command does.
                OnFnMktClntEndTxnModCdChangeAction();
            }
            if ("EpnsAmt" == propertyName)
            {
                // Stops when the amount rule set fails, so invalid text stays as typed while its
                // message shows.
                if (!Validate(ValidationAmtRule)) return;
                decimal value;
                // Valid text is normalised to the currency format; with two decimals and comma
                // grouping, "1234.5" becomes "1,234.50". Comparing first means text that is
                // already formatted is not assigned again.
                if (!string.IsNullOrEmpty(EpnsAmt) && Decimal.TryParse(EpnsAmt, out value))
                {
                    var epsAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, EpnsAmt.Object2Decimal());
                    var formatEpsAmt = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", epsAmt);
                    if (formatEpsAmt != EpnsAmt)
                    {
                        EpnsAmt = formatEpsAmt;
                    }
                }
            }
            if ("ReverseAmt" == propertyName)
            {
                if (!Validate(ValidationAmtRule)) return;
                decimal value;
                // Same normalisation as for the fee. Formatted text with group separators still
                // parses, because Decimal.TryParse accepts thousands separators by default.
                if (!string.IsNullOrEmpty(ReverseAmt) && Decimal.TryParse(ReverseAmt, out value))
                {
                    var epsAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, ReverseAmt.Object2Decimal());
                    var formatEpsAmt = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", epsAmt);
                    if (formatEpsAmt != ReverseAmt)
                    {
                        ReverseAmt = formatEpsAmt;
                    }
                }
            }
        }
        #endregion

        #region Command

        #region 重新加载现金流表方法

        private ICommand reLoadCashFlowLstCommand;
        public ICommand ReLoadCashFlowLstCommand
        {
            get { return reLoadCashFlowLstCommand ?? (reLoadCashFlowLstCommand = new RelayCommand(OnReLoadCashFlowLstAction)); }
        }

        /// <summary>
        /// With an amount, every selectable period is kept and reduced by that amount, floored at
        /// 0: an amount of 300 turns 1000 and 200 into 700 and 0. Without an amount, the selectable
        /// periods not marked for reversal are kept and renumbered from 1. For example, selectable
        /// periods 3–8 with 5–6 marked leave 3, 4, 7 and 8, renumbered 1–4. Changes are made on the
        /// items returned by Map.
        /// </summary>
        private void OnReLoadCashFlowLstAction()
        {
            try
            {
                // Cleared first, so repeated calls from export and submit do not pile up rows.
                ReverseCashFlowLst.Clear();
                var copyCashFlow = CashFlowLst.ToList().Map<CashFlowModel, CashFlowModel>();
                if (!string.IsNullOrEmpty(ReverseAmt))
                {
                    decimal amt = ReverseAmt.Object2Decimal();
                    foreach (var item in copyCashFlow)
                    {
                        if (item.IsCanSelect)
                        {
                            item.Amount = item.Amount - amt > 0 ? item.Amount - amt : 0;
                            ReverseCashFlowLst.Add(item);
                        }
                    }
                }
                else
                {
                    
                    int i = 1;
                    foreach (var item in copyCashFlow)
                    {
                        if (!item.IsReverseSelected && item.IsCanSelect)
                        {
                            item.PrdNum = i;
                            ReverseCashFlowLst.Add(item);
                            i++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }
        #endregion

        #region 询价方式改变动作

        private ICommand fnMktClntEndTxnModCdChangeCommond;
        public ICommand FnMktClntEndTxnModCdChangeCommond
        {
            get { return fnMktClntEndTxnModCdChangeCommond ?? (fnMktClntEndTxnModCdChangeCommond = new RelayCommand(OnFnMktClntEndTxnModCdChangeAction)); }
        }

        /// <summary>
        /// Runs both from the command and from PropertyChangedEx, so either route keeps the enable
        /// flag in step with the selection.
        /// </summary>
        private void OnFnMktClntEndTxnModCdChangeAction()
        {
            IsEnableFnMktClntEdEBADtMtdCd = FnMktClntEndTxnModCd.ParVal == "02";
        }
        #endregion

        #region 输入期数框动作
        /// <summary>
        /// 输入期数起始焦点
        /// </summary>
        private ICommand prdNumBeginFocusCommand;
        public ICommand PrdNumBeginFocusCommand
        {
            get { return prdNumBeginFocusCommand ?? (prdNumBeginFocusCommand = new RelayCommand(OnPrdNumBeginFocusAction)); }
        }

        /// <summary>
        /// Switches to choosing the start period. It clears the start box, fills the end box with
        /// the last selectable period, and clears the amount and every reverse mark, so an amount
        /// and a range are not used together.
        /// </summary>
        private void OnPrdNumBeginFocusAction()
        {
            IsPrdNumBegin = true;
            PrdNumBegin = "";
            var prdNumEnd = CashFlowLst.LastOrDefault(n => n.IsCanSelect == true);
            if (prdNumEnd != null)
            {
                PrdNumEnd = prdNumEnd.PrdNum.SafeToString();
            }
            ReverseAmt = ""; //反平金额清空
            foreach (var item in CashFlowLst)
            {
                item.IsReverseSelected = false;
            }
        }

        /// <summary>
        /// 输入期数终止焦点
        /// </summary>
        private ICommand prdNumEndFocusCommand;
        public ICommand PrdNumEndFocusCommand
        {
            get { return prdNumEndFocusCommand ?? (prdNumEndFocusCommand = new RelayCommand(OnPrdNumEndFocusAction)); }
        }

        /// <summary>
        /// Mirror of the start-focus action. PrdNumBegin is cleared and then refilled from the
        /// first selectable period, so it ends up empty when no period is selectable.
        /// </summary>
        private void OnPrdNumEndFocusAction()
        {
            IsPrdNumBegin = false;
            PrdNumBegin = "";
            var prdNumBegin = CashFlowLst.FirstOrDefault(n => n.IsCanSelect == true);
            if (prdNumBegin != null)
            {
                PrdNumBegin = prdNumBegin.PrdNum.SafeToString();
            }
            ReverseAmt = ""; //反平金额清空
            foreach (var item in CashFlowLst)
            {
                item.IsReverseSelected = false;
            }
        }

        /// <summary>
        /// 输入期数起始期数值变化
        /// </summary>
        private ICommand prdNumBeginChangedCommand;
        public ICommand PrdNumBeginChangedCommand
        {
            get { return prdNumBeginChangedCommand ?? (prdNumBeginChangedCommand = new RelayCommand(OnPrdNumBeginChangedAction)); }
        }

        private void OnPrdNumBeginChangedAction()
        {
            // Whenever a start value is entered, the end box is reset to the last selectable
            // period before the marks are refreshed. With no selectable period, nothing is
            // refreshed.
            if (string.IsNullOrEmpty(PrdNumBegin)) return; //输入期数起始框为空，不做选择
            var prdNumEnd = CashFlowLst.LastOrDefault(n => n.IsCanSelect == true);
            if(prdNumEnd != null)
            {
                PrdNumEnd = prdNumEnd.PrdNum.SafeToString();
                ReflashCashFlow();
            }
        }

        /// <summary>
        /// 输入期数终止期数值变化
        /// </summary>
        private ICommand prdNumEndChangedCommand;
        public ICommand PrdNumEndChangedCommand
        {
            get { return prdNumEndChangedCommand ?? (prdNumEndChangedCommand = new RelayCommand(OnPrdNumEndChangedAction)); }
        }

        private void OnPrdNumEndChangedAction()
        {
            // Same as the start-change action with the roles swapped: the start box is reset to
            // the first selectable period.
            if (string.IsNullOrEmpty(PrdNumEnd)) return; //输入期数结束框为空，不做选择
            var prdNumBegin = CashFlowLst.FirstOrDefault(n => n.IsCanSelect == true);
            if(prdNumBegin != null)
            {
                PrdNumBegin = prdNumBegin.PrdNum.SafeToString();
                ReflashCashFlow();
            }
        }

        /// <summary>
        /// 刷新表格
        /// </summary>
        private void ReflashCashFlow()
        {
            // Marks every period whose PrdNum lies in the inclusive range, so a start of 3 and an
            // end of 5 mark 3, 4 and 5. A value at or below 0 in either box clears all marks.
            int prdNumBgeinValue = PrdNumBegin.Object2Int();
            int prdNumEndValue = PrdNumEnd.Object2Int();
            if(prdNumBgeinValue <= 0 || prdNumEndValue <= 0)//其中一个为0，全部设置为false
            {
                foreach(var item in CashFlowLst)
                {
                    item.IsReverseSelected = false;
                }
            }
            else
            {
                foreach (var item in CashFlowLst)
                {
                    if (item.PrdNum >= prdNumBgeinValue && item.PrdNum <= prdNumEndValue)
                    {
                        item.IsReverseSelected = true;
                    }
                    else
                    {
                        item.IsReverseSelected = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 选中项改变事件，对输入框赋值，并触发输入期数值改变事件
        /// </summary>
        private ICommand selectPrdNumChangedCommand;
        public ICommand SelectPrdNumChangedCommand
        {
            get { return selectPrdNumChangedCommand ?? (selectPrdNumChangedCommand = new RelayCommand(OnSelectPrdNumChangedAction)); }
        }

        private void OnSelectPrdNumChangedAction()
        {
            // The amount is cleared first because a grid pick chooses by period range instead.
            ReverseAmt = "";
            if (SelectedPrdNum != null)
            {
                if(IsPrdNumBegin)
                {
                    PrdNumBegin = SelectedPrdNum.PrdNum.SafeToString();
                    OnPrdNumBeginChangedAction();
                }
                else
                {
                    PrdNumEnd = SelectedPrdNum.PrdNum.SafeToString();
                    OnPrdNumEndChangedAction();
                }
            }
        }
        #region 反平金额焦点
        /// <summary>
        /// 反平金额焦点
        /// </summary>
        private ICommand reverseAmtFocusCommand;
        public ICommand ReverseAmtFocusCommand
        {
            get { return reverseAmtFocusCommand ?? (reverseAmtFocusCommand = new RelayCommand(OnReverseAmtFocusAction)); }
        }

        private void OnReverseAmtFocusAction()
        {
            // Choosing by amount clears both period boxes and all marks. IsPrdNumBegin is reset,
            // so the next grid pick fills the start box.
            IsPrdNumBegin = true;
            PrdNumBegin = "";
            PrdNumEnd = "";
            foreach(var item in CashFlowLst)
            {
                item.IsReverseSelected = false;
            }
        }
        #endregion

        #region 导出Execl模板
        private ICommand exportExeclCommand;
        public ICommand ExportExeclCommand
        {
            get { return exportExeclCommand ?? (exportExeclCommand = new RelayCommand(OnExportExeclAction)); }
        }

        private void OnExportExeclAction()
        {
            // Rebuilds ReverseCashFlowLst first so the export matches the current choice. The
            // default file name carries a timestamp, and the dialog opens in the user's Downloads
            // folder.
            OnReLoadCashFlowLstAction();
            var saveDialog = new SaveFileDialog
            {
                FileName = string.Format("利率现金流{0}.xls", DateTime.Now.ToString("yyyyMMddHHmmss")),
                Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx"
            };
            string downloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            saveDialog.InitialDirectory = downloadFolder;
            // Cancelling the dialog returns without writing anything.
            if (saveDialog.ShowDialog() != true) return;
            FileName = saveDialog.FileName;
            if (RateTradeBiz.ExportCashFlowExcel(ReverseCashFlowLst.ToList(), FileName))
            {
                ConfirmMessageBox.Show("导出模板成功！");
            }
            else
            {
                ConfirmMessageBox.Show("导出模板失败！");
            }
        }
        #endregion

        #region 发起反平

        #region 构建交易对象
        /// <summary>
        /// Builds the request from the object that Map returns for CurTradeInfo, then overwrites
        /// identifiers, codes, dates, customer and operator fields. FnMktInsnID is cleared here,
        /// and submit fills it from the reply. The original's FrCltFnMkTnARID becomes OriTxnID.
        /// </summary>
        private RateTradeInfoModel CreatePartReverseTradeInfo()
        {
            //拆解或部分拆解交易
            RateTradeInfoModel tradeInfo = new RateTradeInfoModel();
            tradeInfo = CurTradeInfo.Map<RateTradeInfoModel, RateTradeInfoModel>();
            tradeInfo.FnMktInsnID = null;
            tradeInfo.FnMktClntEndTxnModCd = FnMktClntEndTxnModCd.ParVal;
            // The second combo's code is sent only while that combo is enabled.
            tradeInfo.FnMktClntEdEBADtMtdCd = IsEnableFnMktClntEdEBADtMtdCd ? FnMktClntEdEBADtMtdCd.ParVal : null;
            tradeInfo.ReverseAmt = ReverseAmt;
            tradeInfo.PrdNumBegin = PrdNumBegin;
            tradeInfo.PrdNumEnd = PrdNumEnd;

            tradeInfo.FnMkTnEnqyMtdCd = "03";//交易类 2.4, 交易发起中的 询价方式应为 线上
            tradeInfo.TxnPpsCd = "05"; // 利率部分反平
            tradeInfo.OriTxnID = CurTradeInfo.FrCltFnMkTnARID; //原始事务标识
            tradeInfo.ReverseAmt = ReverseAmt.SafeToString(); //反平金额
            // The branch below may replace these with the first and last selectable periods.
            tradeInfo.PrdNumBegin = PrdNumBegin;
            tradeInfo.PrdNumEnd = PrdNumEnd;
            // Formatted as yyyyMMdd from the business date read in the constructor.
            tradeInfo.EntrstStDt = CurBusinessDate.ToString("yyyyMMdd"); //委托起始日(反平发起日)
            tradeInfo.CstNm = Environments.Instance.CurCompany.CompanyNm;
            tradeInfo.CstID = Environments.Instance.CurCompany.CompanyId;
            tradeInfo.HdlInsID = SignCache.Instance.GetRtGrpInfo()[0].HdlInsID;
            tradeInfo.OrgInstRgonCd = SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd;
            tradeInfo.AprvPsnID = Environments.Instance.CurUser.EntpOprId; //授权人标识
            tradeInfo.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm; //授权人姓名

            tradeInfo.WFEXTRPID = "1001";//风险揭示工作流程编号(固定值)
            tradeInfo.WFEXTRPSTNM = "";//风险揭示工作流程环节名称(暂定空)

            //拆解或部分拆解交易,拆解金额为空时从信息录入获取起息日和结息日
            if (!string.IsNullOrEmpty(PrdNumBegin) && !string.IsNullOrEmpty(PrdNumEnd))
            {
                //拆解
                var valDatePrdLnk = CurTradeInfo.CashFlowLst.FirstOrDefault(n => n.IsCanSelect && !n.IsReverseSelected);//选择现金流中最小的一期
                // With a full period range, the value date and expiry come from the first and last
                // selectable periods that are not marked, which are the ones that remain. The
                // marks are visible here because CashFlowLst shares these objects.
                if (valDatePrdLnk != null)
                {
                    tradeInfo.ValDt = valDatePrdLnk.ValDate;
                }
                var cptlTxtExDatPrdLnk = CurTradeInfo.CashFlowLst.LastOrDefault(n => n.IsCanSelect && !n.IsReverseSelected);//选择现金流中最大的一期
                if (cptlTxtExDatPrdLnk != null)
                {
                    tradeInfo.CptlTxnExDat = cptlTxtExDatPrdLnk.ExDate;
                }
            }
            else
            {
                //拆解
                var valDatePrdLnk = CurTradeInfo.CashFlowLst.FirstOrDefault(n => n.IsCanSelect);//选择现金流中最小的一期
                // Without a full range, the dates and period numbers span all selectable periods.
                if(valDatePrdLnk != null)
                {
                    tradeInfo.ValDt = valDatePrdLnk.ValDate;
                    tradeInfo.PrdNumBegin = valDatePrdLnk.PrdNum.SafeToString();
                }
                var cptlTxtExDatPrdLnk = CurTradeInfo.CashFlowLst.LastOrDefault(n => n.IsCanSelect);//选择现金流中最大的一期
                if(cptlTxtExDatPrdLnk != null)
                {
                    tradeInfo.CptlTxnExDat = cptlTxtExDatPrdLnk.ExDate;
                    tradeInfo.PrdNumEnd = cptlTxtExDatPrdLnk.PrdNum.SafeToString();
                }
                // With a MaxReverseAmt of 800 and a reverse amount of 300, this is 500.
                tradeInfo.BOPNmlPnAmt = MaxReverseAmt - ReverseAmt.Object2Decimal();  //本金金额，即剩余未反平金额
            }
            // Exactly one fee entry is attached, built from the delay, cost direction and fee
            // amount entered on the screen.
            EpsInsnGRP epsInsnGRP = new EpsInsnGRP()
            {
                DlayDys = DlayDys, //延迟天数
                CostDrcCd = CostDrcCd.ParVal, //费用方向，1-付 3-收，目前根据选择固定传本方支付1
                CostCcyCd = CurTradeInfo.NmlPnpCcyCd, //费用币种码
                EpnsAmt = EpnsAmt, //前端费(反平单默0)
                CostTpCd = "24" //利率类反平时,固定传24
            };
            tradeInfo.EpsInsnGRP = new List<EpsInsnGRP>();
            tradeInfo.EpsInsnGRP.Add(epsInsnGRP);
            // The list object itself is assigned, so the request holds the rows built by the last
            // reload.
            tradeInfo.CashFlowLst = ReverseCashFlowLst;

            return tradeInfo;
        }
        #endregion

        private ICommand submitPartReverseCommand;
        public ICommand SubmitPartReverseCommand
        {
            get { return submitPartReverseCommand ?? (submitPartReverseCommand = new RelayCommand(OnSubmitPartReverseAction)); }
        }

        private void OnSubmitPartReverseAction()
        {
            // Validates with the full submit rule set, then reloads the cash flow and builds the
            // request. The group flag then decides between sending it at once and handing it to
            // the risk-warning panel through the messenger.
            if (!Validate(ValidationRatePartReverseRule)) return;
            OnReLoadCashFlowLstAction();
            RateTradeInfoModel tradeInfo = CreatePartReverseTradeInfo();
            if (SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1")//市场部发起交易
            {
                string fnMktInsnId = RateTradeBiz.TradePartReverse(tradeInfo);
                // An empty reply shows no message. Only a non-empty ID is stored on the request
                // and shown to the user.
                if(!string.IsNullOrEmpty(fnMktInsnId))
                {
                    tradeInfo.FnMktInsnID = fnMktInsnId;
                    Dictionary<string, string> attach = new Dictionary<string, string>();
                    attach.Add("交易编号", tradeInfo.FnMktInsnID);
                    ConfirmMessageBox.ShowAttach("委托成功", "发起委托成功", attach, null, MessageBoxButton.OK);
                }
            }
            else//分公司发起交易
            {
                //切换到风险提示
                PanelMsgDefinition panelMsgDefinition = new PanelMsgDefinition();
                panelMsgDefinition.FlowType = FlowType.RateRiskWarning;
                panelMsgDefinition.ChnNm = "企业客户风险揭示";
                panelMsgDefinition.EngNm = "RateRiskWarning";
                panelMsgDefinition.OriginalData = tradeInfo;

                MessengerInstance.Send<PanelMsgDefinition>(panelMsgDefinition, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
        }
        #endregion
        #endregion

        #region 校验

        /// <summary>
        /// Registers three rule sets: the default one, the amount-only set used while editing, and
        /// the full set used on submit. Every When predicate in this class returns true when the
        /// value is invalid.
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => ReverseAmt).When(() => LFValidateAmt(ReverseAmt)).WithMessge("反平金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => PrdNumBegin).When(() => ValidatePrdNumBegin(PrdNumBegin)).WithMessge("部分反平 输入期数不在可选范围内");
                RuleFor(() => PrdNumEnd).When(() => ValidatePrdNumEnd(PrdNumEnd)).WithMessge("部分反平 输入期数不在可选范围内");
            });
            RuleSet(ValidationAmtRule, () =>
            {
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => ReverseAmt).When(() => LFValidateAmt(ReverseAmt)).WithMessge("反平金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
            });
            RuleSet(ValidationRatePartReverseRule, () =>
            {
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => ReverseAmt).When(() => LFValidateAmt(ReverseAmt)).WithMessge("反平金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => ValidateEpnsAmt(EpnsAmt)).WithMessge("前端费金额必须是大于等于0");
                RuleFor(() => PrdNumBegin).When(() => ValidatePrdNumBegin(PrdNumBegin)).WithMessge("部分反平 输入期数不在可选范围内");
                RuleFor(() => PrdNumEnd).When(() => ValidatePrdNumEnd(PrdNumEnd)).WithMessge("部分反平 输入期数不在可选范围内");
                RuleFor(() => DlayDys).When(() => ValidateDlayDys(DlayDys)).WithMessge("前端费金额非空时，必须是大于等于0的整数");
                RuleFor(() => ReverseAmt).When(() => ValidateReverseAmt(ReverseAmt)).WithMessge("反向平盘本金，必须是大于等于0且小于可反平本金的数字");
                // Flags a range that covers exactly the whole selectable span.
                RuleFor(() => PrdNumBegin).When(() => ValidatePrdNum()).WithMessge("部分反平 不能反平全部期数");
            });
        }
        private bool LFValidateAmt(string amt)
        {
            // Empty text passes. Commas are removed before matching, so "1,234.56" is checked as
            // "1234.56". A currency with 0 decimals uses the integer-only pattern.
            if (!string.IsNullOrEmpty(amt))
            {
                string tarAmt = amt.Replace(",", "");
                string amountRegex;
                if (CurCurrencyInfo.RsrvSnBit.Object2Int() > 0)
                {
                    amountRegex = AmtRegex.Replace("RsrvSnBit", CurCurrencyInfo.RsrvSnBit);
                }
                else
                {
                    amountRegex = AmtBit0Regex;
                }
                return !Regex.IsMatch(tarAmt, amountRegex);
            }
            return false;
        }
        private bool ValidateEpnsAmt(string epnsAmt)
        {
            decimal value;
            // Negative or unparseable text fails, and empty text fails as well because it does not
            // parse.
            if (Decimal.TryParse(epnsAmt, out value))
            {
                if (value >= 0)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        private bool ValidateDlayDys(string dlayDys)
        {
            // Delay days are checked only when a fee amount has been entered.
            return !string.IsNullOrEmpty(EpnsAmt) && !DlayDysRegex.IsMatch(dlayDys);
        }
        private bool ValidateReverseAmt(string reverseAmt)
        {
            // An empty amount passes only when both period boxes are filled, so one of the two
            // ways of choosing has to be used.
            if (string.IsNullOrEmpty(reverseAmt))
            {
                if(!string.IsNullOrEmpty(PrdNumBegin) && !string.IsNullOrEmpty(PrdNumEnd))
                {
                    return false;
                }
                return true;  //反平本金为空,在反平金额和期数为空时有提示
            }           
            decimal value;
            // A parsed amount must lie from 0 to MaxReverseAmt inclusive. With a MaxReverseAmt of
            // 800, "800.00" passes and "800.01" fails.
            if (Decimal.TryParse(reverseAmt, out value))
            {
                if (value >= 0 && value <= MaxReverseAmt)
                {
                    return false;
                }
                return true;
                
            }
            return true;
        }

        private bool ValidatePrdNumBegin(string prdNumBegin)
        {
            // Empty input is left to other rules. A number must lie between MinReversePrdNum and
            // MaxReversePrdNum inclusive, and non-numeric text fails.
            if(string.IsNullOrEmpty(prdNumBegin))
            {
                return false;//起始期数未空，有提示，此处不管
            }
            int value;
            if(int.TryParse(prdNumBegin,out value))
            {
                if (value >= MinReversePrdNum && value <= MaxReversePrdNum)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        private bool ValidatePrdNumEnd(string prdNumEnd)
        {
            // Same range check as for the start period.
            if(string.IsNullOrEmpty(prdNumEnd))
            {
                return false;//终止期数未空，有提示，此处不管
            }
            int value;
            if(int.TryParse(prdNumEnd, out value))
            {
                if(value >= MinReversePrdNum && value <= MaxReversePrdNum)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        //反平单不能反平全部期数
        private bool ValidatePrdNum()
        {
            // With both boxes empty there is no range to judge. Otherwise the check fails only
            // when the range equals the whole selectable span: with selectable periods 3 to 8, a
            // range of 3–8 fails but 3–7 passes.
            if(string.IsNullOrEmpty(PrdNumBegin) && string.IsNullOrEmpty(PrdNumEnd))
            {
                return false;
            }
            int prdNumBegin = PrdNumBegin.Object2Int();
            int prdNumEnd = PrdNumEnd.Object2Int();
            if(prdNumBegin == MinReversePrdNum && prdNumEnd == MaxReversePrdNum)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
