/*
 * Keeps a selected forward trade's spot price, forward points and forward price consistent after
 * one of them is edited, and drives the check boxes of three trade grids. Each grid pairs a
 * per-row checked command, which recomputes a three-state select-all flag, with a select-all
 * command that pushes that flag down to every row. All three grids write the same
 * DelTransBtnEnable flag, so the grid touched last decides whether deletion is enabled. ViewLoaded
 * resolves the page's grids by name, subscribes two report listeners, initialises the page's data
 * and then loads the report file for a null report ID.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 远期目标价改变
        /// </summary>
        private void OnForwardLostFocusAction(string changeType)
        {
            if (SelectFfwdTxn == null) { return; }

            // changeType picks which field must already hold a value before anything is
            // recalculated: "01" needs the spot price, "02" the forward points and "03" the
            // forward price, while any other code changes nothing. Within a branch, the first of
            // the two other fields found non-empty is used and the remaining field is overwritten.
            if (changeType == "01")
            {
                if (!string.IsNullOrEmpty(SelectFfwdTxn.SpotPrc))
                {
                    // With the spot present, existing forward points win over an existing forward
                    // price: the points are kept and the forward price moves, and points are
                    // derived only when they are empty.
                    decimal? spotPrice = SelectFfwdTxn.SpotPrc.ToNullableDecimal();
                    //根据远期点，计算远期价
                    if (!string.IsNullOrEmpty(SelectFfwdTxn.FrCltFxTnCstSwpPtNum))
                    {
                        decimal? fwdPoint = SelectFfwdTxn.FrCltFxTnCstSwpPtNum.ToNullableDecimal();
                        // Both the divisor pv and the decimal places depend only on whether the
                        // currency-pair name contains "JPY". Any pair with that text uses
                        // pointValueJPY and 8 places, not just USD/JPY.
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;//USD/JPY点位是百万，其余为万
                        int pstValue = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;//USD/JPY远期价保留8位小数，其余6位
                        // Points are scaled down by pv and added to the spot. Example with pv =
                        // 10000: spot 7.1 and points 250 give 7.1 + 0.025 = 7.125, and rounding to
                        // 6 places with midpoints away from zero leaves 7.125.
                        decimal? fwdPrice = spotPrice + fwdPoint / pv;
                        SelectFfwdTxn.FwdPrc = decimal.Round(fwdPrice.Value, pstValue, MidpointRounding.AwayFromZero).ToString();
                    }
                    //根据远期价，计算远期点
                    else if (!string.IsNullOrEmpty(SelectFfwdTxn.FwdPrc))
                    {
                        decimal? fwdPrice = SelectFfwdTxn.FwdPrc.ToNullableDecimal();
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;
                        // This inverts the forward-price formula by scaling the price gap up by
                        // pv. Example with pv = 10000: forward 7.125 and spot 7.1 give 0.025 ×
                        // 10000 = 250, stored as "250.00" after rounding to 2 places.
                        decimal? fwdPoint = (fwdPrice - spotPrice) * pv;
                        SelectFfwdTxn.FrCltFxTnCstSwpPtNum = decimal.Round(fwdPoint.Value, 2, MidpointRounding.AwayFromZero).ToString();//保留2位小数
                    }
                }
            }
            else if (changeType == "02")
            {
                if (!string.IsNullOrEmpty(SelectFfwdTxn.FrCltFxTnCstSwpPtNum))
                {
                    // Here the spot wins over the forward price: if both are present the forward
                    // price is recomputed and the spot kept; the spot is backed out only when it
                    // is empty.
                    decimal? fwdPoint = SelectFfwdTxn.FrCltFxTnCstSwpPtNum.ToNullableDecimal();
                    //根据远期点，计算远期价
                    if (!string.IsNullOrEmpty(SelectFfwdTxn.SpotPrc))
                    {
                        decimal? spotPrice = SelectFfwdTxn.SpotPrc.ToNullableDecimal();
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;//USD/JPY点位是百万，其余为万
                        int pstValue = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;//USD/JPY远期价保留8位小数，其余6位
                        decimal? fwdPrice = spotPrice + fwdPoint / pv;
                        SelectFfwdTxn.FwdPrc = decimal.Round(fwdPrice.Value, pstValue, MidpointRounding.AwayFromZero).ToString();
                    }
                    //根据远期点，反推即期价
                    else if (!string.IsNullOrEmpty(SelectFfwdTxn.FwdPrc))
                    {
                        decimal? fwdPrice = SelectFfwdTxn.FwdPrc.ToNullableDecimal();
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;//USD/JPY点位是百万，其余为万
                        int pstValue = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;//USD/JPY即期价保留8位小数，其余6位
                        // The derived spot is forward minus the scaled points. It is rounded like
                        // a forward price, to 6 or 8 places.
                        decimal? spotPrice = fwdPrice - fwdPoint / pv;
                        SelectFfwdTxn.SpotPrc = decimal.Round(spotPrice.Value, pstValue, MidpointRounding.AwayFromZero).ToString();
                    }
                }
            }
            else if (changeType == "03")
            {
                if (!string.IsNullOrEmpty(SelectFfwdTxn.FwdPrc))
                {
                    // The spot wins again here: with a spot present the points are recomputed from
                    // the two prices, and the spot is derived from forward price and points only
                    // when it is empty.
                    decimal? fwdPrice = SelectFfwdTxn.FwdPrc.ToNullableDecimal();
                    //根据即期价，计算远期点
                    if (!string.IsNullOrEmpty(SelectFfwdTxn.SpotPrc))
                    {
                        decimal? spotPrice = SelectFfwdTxn.SpotPrc.ToNullableDecimal();
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;//USD/JPY点位是百万，其余为万
                        decimal? fwdPoint = (fwdPrice - spotPrice) * pv;
                        SelectFfwdTxn.FrCltFxTnCstSwpPtNum = decimal.Round(fwdPoint.Value, 2, MidpointRounding.AwayFromZero).ToString();//保留2位小数
                    }
                    //根据远期点，反推即期价
                    else if (!string.IsNullOrEmpty(SelectFfwdTxn.FrCltFxTnCstSwpPtNum))
                    {
                        decimal? fwdPoint = SelectFfwdTxn.FrCltFxTnCstSwpPtNum.ToNullableDecimal();
                        int pv = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? pointValueJPY : pointValue;//USD/JPY点位是百万，其余为万
                        int pstValue = SelectFfwdTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;//USD/JPY即期价保留8位小数，其余6位
                        decimal? spotPrice = fwdPrice - fwdPoint / pv;
                        SelectFfwdTxn.SpotPrc = decimal.Round(spotPrice.Value, pstValue, MidpointRounding.AwayFromZero).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 内旧远期交易Checked
        /// </summary>
        public ICommand FwdTxnCheckedCommand
        {
            get
            {
                // The command is created on first access and cached, so bindings get the same
                // instance each time.
                if (fwdTxnCheckedCommand == null)
                {
                    fwdTxnCheckedCommand = new RelayCommand(this.OnFwdTxnChecked);
                }
                return fwdTxnCheckedCommand;
            }
        }

        void OnFwdTxnChecked()
        {
            // Nothing is recomputed while no forward trade row is selected, even if a box changed.
            if (SelectFfwdTxn == null) { return; }

            // The header flag is three-state: null when checked and unchecked rows are mixed, true
            // when every row is checked and false when none is. On an empty list neither Any is
            // true, so no branch runs and the header keeps its old value while delete is disabled.
            bool hasIsCheck = FwdTxnGrpList.Any(item => item.IsChecked);
            bool hasNotCheck = FwdTxnGrpList.Any(item => !item.IsChecked);
            if (hasIsCheck && hasNotCheck) { IsFwdTxnChkAll = null; }
            else if (hasIsCheck && !hasNotCheck) { IsFwdTxnChkAll = true; }
            else if (!hasIsCheck && hasNotCheck) { IsFwdTxnChkAll = false; }
            // DelTransBtnEnable is shared with the two other grids, so this overwrites whatever
            // they set.
            DelTransBtnEnable = hasIsCheck;
        }

        /// <summary>
        /// 远期交易全选
        /// </summary>
        public ICommand AllFwdTxnSelCommand
        {
            get
            {
                if (allFwdTxnSelCommand == null)
                {
                    allFwdTxnSelCommand = new RelayCommand(OnAllFwdTxnSel);
                }
                return allFwdTxnSelCommand;
            }
        }
        void OnAllFwdTxnSel()
        {
            // An indeterminate header is treated as false, so the else branch unchecks every row.
            // The test then reads the field isFwdTxnChkAll, not the property.
            if (IsFwdTxnChkAll == null) { IsFwdTxnChkAll = false; }

            if (isFwdTxnChkAll == true)
            {
                foreach (var item in FwdTxnGrpList)
                {
                    item.IsChecked = true;
                }

                DelTransBtnEnable = true;
            }
            else
            {
                foreach (var item in FwdTxnGrpList)
                {
                    item.IsChecked = false;
                }

                DelTransBtnEnable = false;
            }
        }

        /// <summary>
        /// 内旧存贷汇交易Checked
        /// </summary>
        public ICommand PdWtTxnCheckedCommand
        {
            get
            {
                if (pdWtTxnCheckedCommand == null)
                {
                    pdWtTxnCheckedCommand = new RelayCommand(this.OnPdWtTxnCheckedCommand);
                }
                return pdWtTxnCheckedCommand;
            }
        }

        void OnPdWtTxnCheckedCommand()
        {
            // Same three-state rule as the forward grid, but gated on SelectPdWtTxn.
            if (SelectPdWtTxn == null) { return; }

            bool hasIsCheck = PdWtTxnGrpList.Any(item => item.IsChecked);
            bool hasNotCheck = PdWtTxnGrpList.Any(item => !item.IsChecked);
            if (hasIsCheck && hasNotCheck) { IsPdWtChkAll = null; }
            else if (hasIsCheck && !hasNotCheck) { IsPdWtChkAll = true; }
            else if (!hasIsCheck && hasNotCheck) { IsPdWtChkAll = false; }
            DelTransBtnEnable = hasIsCheck;
        }

        /// <summary>
        /// 内旧存汇交易全选
        /// </summary>
        public ICommand AllPdWtTxnSelCommand
        {
            get
            {
                if (allPdWtTxnSelCommand == null)
                {
                    allPdWtTxnSelCommand = new RelayCommand(OnAllPdWtTxnSel);
                }
                return allPdWtTxnSelCommand;
            }
        }
        void OnAllPdWtTxnSel()
        {
            // An indeterminate header again falls to false, so every row is unchecked.
            if (IsPdWtChkAll == null) { IsPdWtChkAll = false; }

            if (isPdWtChkAll == true)
            {
                foreach (var item in PdWtTxnGrpList)
                {
                    item.IsChecked = true;
                }
                DelTransBtnEnable = true;
            }
            else
            {
                foreach (var item in PdWtTxnGrpList)
                {
                    item.IsChecked = false;
                }
                DelTransBtnEnable = false;
            }
        }

        /// <summary>
        /// 存汇品种交易Checked
        /// </summary>
        public ICommand PdWtPrtflTxnCheckedCommand
        {
            get
            {
                if (pdWtPrtflTxnCheckedCommand == null)
                {
                    // Unlike the two other checked commands, this one takes the clicked row as its
                    // parameter.
                    pdWtPrtflTxnCheckedCommand = new RelayCommand<PdWtPrtflTxnGrpModel>(this.OnPdWtPrtflTxnChecked);
                }
                return pdWtPrtflTxnCheckedCommand;
            }
        }

        void OnPdWtPrtflTxnChecked(PdWtPrtflTxnGrpModel curSelPdWtPrtflTxn)
        {
            // A null parameter is ignored; no selected-row check is made here.
            if (curSelPdWtPrtflTxn == null) { return; }

            foreach (var item in PdWtPrtflTxnGrpList)
            {
                // Rows with the clicked row's category code and portfolio ID but another sub ID
                // copy its checked state, so all sub-rows of one portfolio are checked or
                // unchecked together. The clicked row itself is skipped because its IsChecked
                // already holds the new value.
                if (item.PdWtPrtflCtCd == curSelPdWtPrtflTxn.PdWtPrtflCtCd
                    && item.PdWtPrtflID == curSelPdWtPrtflTxn.PdWtPrtflID
                    && item.PdWtPrtflSubID != curSelPdWtPrtflTxn.PdWtPrtflSubID)
                {
                    item.IsChecked = curSelPdWtPrtflTxn.IsChecked;
                }
            }

            // The header is recomputed only after propagation, so the counts include the sibling
            // rows just changed.
            bool hasIsCheck = PdWtPrtflTxnGrpList.Any(item => item.IsChecked);
            bool hasNotCheck = PdWtPrtflTxnGrpList.Any(item => !item.IsChecked);
            if (hasIsCheck && hasNotCheck) { IsPdWtPrtflChkAll = null; }
            else if (hasIsCheck && !hasNotCheck) { IsPdWtPrtflChkAll = true; }
            else if (!hasIsCheck && hasNotCheck) { IsPdWtPrtflChkAll = false; }
            DelTransBtnEnable = hasIsCheck;
        }

        /// <summary>
        /// 存款品种交易全选
        /// </summary>
        public ICommand AllPdwtPrtflTxnSelCommand
        {
            get
            {
                if (allPdwtPrtflTxnSelCommand == null)
                {
                    allPdwtPrtflTxnSelCommand = new RelayCommand(OntAllPdwtPrtflTxnSel);
                }
                return allPdwtPrtflTxnSelCommand;
            }
        }
        void OntAllPdwtPrtflTxnSel()
        {
            // An indeterminate header is cleared to false first, so the else branch unchecks every
            // row.
            if (IsPdWtPrtflChkAll == null) { IsPdWtPrtflChkAll = false; }

            if (isPdWtPrtflChkAll == true)
            {
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    item.IsChecked = true;
                }
                DelTransBtnEnable = true;
            }
            else
            {
                foreach (var item in PdWtPrtflTxnGrpList)
                {
                    item.IsChecked = false;
                }
                DelTransBtnEnable = false;
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // FindName with "as" yields null when the element is missing or is not a DataGrid,
            // leaving that field null.
            _cashFlowDataGrid = Page.FindName("CashFlowDataGrid") as DataGrid;
            _fwdTxnGrpDataGrid = Page.FindName("FwdTxnGrpDataGrid") as DataGrid;
            _pdWtTxnGrpDataGrid = Page.FindName("PdWtTxnGrpDataGrid") as DataGrid;
            _pdWtPrtflTxnGrpDataGrid = Page.FindName("PdWtPrtflTxnGrpDataGrid") as DataGrid;
            sumFreqDataGrid = Page.FindName("SumFreqDataGrid") as DataGrid;

            // Both report listeners are subscribed before any data is initialised or the report
            // file is loaded.
            InvestReportMsgListener.Instance.SubsrcibeInvestReport();
            ForeignHelper.InvestReportSaveMsgListener.Instance.SubsrcibeInvestReport();

            // Currency, then the data lists, then the survey are initialised, all before the
            // report file is read.
            InitCurrency();
            InitDataList();
            CustromSurvey();

            // At load time the report is requested with a null ID.
            SetCashFlowZ009Excel(null);
        }

        /// <summary>
        /// 获取并解析该申请下的excel
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        private void SetCashFlowZ009Excel(string intlgIvsCnsltRptID)
        {
            // When no record or no file path comes back, the summary list is reset, the report
            // time shows a placeholder and no file is parsed.
            var model = cashFlowBiz.QueryInvestmentInfo(intlgIvsCnsltRptID, "1");
            if (model == null || string.IsNullOrWhiteSpace(model.FileRteNm))
            {
                InitSumFreqList();
                ReportTime = " --/--/--/--:--";
                return;
            }

            // The placeholder stays when Tms is blank, cannot be parsed or parses to
            // DateTime.MinValue.
            string repoTime = " --/--/--/--:--";
            if (!string.IsNullOrWhiteSpace(model.Tms))
            {
                // Tms is read as a 17-character stamp from year down to milliseconds and shown
                // only to the minute.
                DateTime? requestDttm = DataConvert.ToNullableDateTime(model.Tms, "yyyyMMddHHmmssfff");
                if (requestDttm != null && requestDttm != DateTime.MinValue)
                {
                    repoTime = requestDttm.Value.ToString("yyyy/MM/dd HH:mm");
                }
            }
            ReportTime = repoTime;
            // DeleteExpirdedData runs after every parse attempt and receives its result.
            bool dealResult = DealCashFlowZ009Excel(model.FileRteNm);
            DeleteExpirdedData(dealResult);
        }
    }
}
