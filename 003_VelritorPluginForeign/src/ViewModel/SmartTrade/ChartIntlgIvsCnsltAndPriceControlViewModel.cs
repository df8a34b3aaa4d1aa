/*
 * Builds the data for a chart view from a list of FXEsrAnlModel records, split by RcrdIdr. Records
 * marked "2" supply the summary amount strings and their colors. Among those, FnMktBsnTpCd "01"
 * fills the sell-side fields and any other code fills the buy-side fields. Records marked "1"
 * supply the chart series, the X-axis labels and a padded price-axis range. The constructor must
 * run InitializeView before InitData, because InitData appends into the collections InitializeView
 * creates. InitData also removes records from the caller's list in place, so ShowSelectFXEsrAnl
 * later searches only the "1" records.
 */
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using LiveCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel.SmartTrade
{
    /// <summary>
    /// View model behind the intelligent-consulting and price chart; all of its data is fixed in
    /// the constructor from the list passed in, and ShowSelectFXEsrAnl can then overwrite the
    /// amount and price text for one chosen record.
    /// </summary>
    public class ChartIntlgIvsCnsltAndPriceControlViewModel : ViewModelBase
    {
        #region 属性
        /// <summary>
        /// Starts collapsed; nothing in this class changes it, so whatever binds or sets it decides
        /// when the chart shows.
        /// </summary>
        private System.Windows.Visibility _isVisible = Visibility.Collapsed;
        public System.Windows.Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                Set(() => IsVisible, ref _isVisible, value);
            }
        }

        private string cstID;
        /// <summary>
        /// 客户代码
        /// </summary>
        public string CstID
        {
            get { return cstID; }
            set
            {
                Set(() => CstID, ref cstID, value);
            }
        }

        private string cstNm;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm
        {
            get { return cstNm; }
            set
            {
                Set(() => CstNm, ref cstNm, value);
            }
        }

        /// <summary>
        /// 期汇交易分析数据集合
        /// </summary>
        private List<FXEsrAnlModel> _fXEsrAnlLst = new List<FXEsrAnlModel>();
        /// <summary>
        /// Holds a copy of every record passed in, including the "2" summary records, because it is
        /// built before InitData filters _fXEsrAnlLst down to "1" records.
        /// </summary>
        private ObservableCollection<FXEsrAnlModel> fXEsrAnls;
        public ObservableCollection<FXEsrAnlModel> FXEsrAnls
        {
            get { return fXEsrAnls; }
            set
            {
                Set(() => FXEsrAnls, ref fXEsrAnls, value);
            }
        }

        /// <summary>
        /// One value per "1" record, in list order, so index i lines up with XLabels[i] and the
        /// other series.
        /// </summary>
        private ChartValues<decimal> yValuesIntlgIvsCnsltPlAddAmt;
        /// <summary>
        /// 智能咨询盈亏金额集合
        /// </summary>
        public ChartValues<decimal> YValuesIntlgIvsCnsltPlAddAmt
        {
            get { return yValuesIntlgIvsCnsltPlAddAmt; }
            set
            {
                Set(() => YValuesIntlgIvsCnsltPlAddAmt, ref yValuesIntlgIvsCnsltPlAddAmt, value);
            }
        }

        private string intlgIvsCnsltPlAddAmt;
        /// <summary>
        /// 智能咨询盈亏金额
        /// </summary>
        public string IntlgIvsCnsltPlAddAmt
        {
            get { return intlgIvsCnsltPlAddAmt; }
            set
            {
                Set(() => IntlgIvsCnsltPlAddAmt, ref intlgIvsCnsltPlAddAmt, value);
            }
        }

        private string intlgIvsCnsltPlAddAmtColor;
        /// <summary>
        /// 智能咨询盈亏金额颜色
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtColor
        {
            get { return intlgIvsCnsltPlAddAmtColor; }
            set
            {
                Set(() => IntlgIvsCnsltPlAddAmtColor, ref intlgIvsCnsltPlAddAmtColor, value);
            }
        }

        /// <summary>
        /// Always given the same string as IntlgIvsCnsltPlAddAmt, both in InitData and in
        /// ShowSelectFXEsrAnl.
        /// </summary>
        private string intlgIvsCnsltPlAddAmtFmtBsnTp;
        /// <summary>
        /// 智能咨询盈亏金额FmtBsnTp
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtFmtBsnTp
        {
            get { return intlgIvsCnsltPlAddAmtFmtBsnTp; }
            set
            {
                Set(() => IntlgIvsCnsltPlAddAmtFmtBsnTp, ref intlgIvsCnsltPlAddAmtFmtBsnTp, value);
            }
        }

        private string intlgIvsCnsltPlAddBuyAmt;
        /// <summary>
        /// 智能咨询盈亏金额(买价)
        /// </summary>
        public string IntlgIvsCnsltPlAddBuyAmt
        {
            get { return intlgIvsCnsltPlAddBuyAmt; }
            set
            {
                Set(() => IntlgIvsCnsltPlAddBuyAmt, ref intlgIvsCnsltPlAddBuyAmt, value);
            }
        }

        private string intlgIvsCnsltPlAddBuyAmtColor;
        /// <summary>
        /// 智能咨询盈亏金额颜色(买价)
        /// </summary>
        public string IntlgIvsCnsltPlAddBuyAmtColor
        {
            get { return intlgIvsCnsltPlAddBuyAmtColor; }
            set
            {
                Set(() => IntlgIvsCnsltPlAddBuyAmtColor, ref intlgIvsCnsltPlAddBuyAmtColor, value);
            }
        }

        /// <summary>
        /// Buy-side twin of IntlgIvsCnsltPlAddAmtFmtBsnTp; always set to the same string as
        /// IntlgIvsCnsltPlAddBuyAmt.
        /// </summary>
        private string ivsCnsltPlAddBuyAmtFmtBsnTp;
        /// <summary>
        /// 智能咨询盈亏金额FmtBsnTp(买价)
        /// </summary>
        public string IvsCnsltPlAddBuyAmtFmtBsnTp
        {
            get { return ivsCnsltPlAddBuyAmtFmtBsnTp; }
            set
            {
                Set(() => IvsCnsltPlAddBuyAmtFmtBsnTp, ref ivsCnsltPlAddBuyAmtFmtBsnTp, value);
            }
        }

        /// <summary>
        /// Filled from CFAmt of each "1" record, with no split into buy and sell; the
        /// CFAmt/CFBuyAmt text fields below are the only place the two sides are kept apart.
        /// </summary>
        private ChartValues<decimal> yValuesCFAmt;
        /// <summary>
        /// 实际成交金额集合
        /// </summary>
        public ChartValues<decimal> YValuesCFAmt
        {
            get { return yValuesCFAmt; }
            set
            {
                Set(() => YValuesCFAmt, ref yValuesCFAmt, value);
            }
        }

        private ChartValues<decimal> yValuesAlrdyLockCFAmt;
        /// <summary>
        /// 已锁汇实际成交金额集合
        /// </summary>
        public ChartValues<decimal> YValuesAlrdyLockCFAmt
        {
            get { return yValuesAlrdyLockCFAmt; }
            set
            {
                Set(() => YValuesAlrdyLockCFAmt, ref yValuesAlrdyLockCFAmt, value);
            }
        }

        /// <summary>
        /// Each label is the record's PrcDt as month and two-digit day ("M.dd"), so the year has to
        /// come from XLabelsYear or XLabelTitle.
        /// </summary>
        private List<string> xLabels;
        /// <summary>
        /// X轴
        /// </summary>
        public List<string> XLabels
        {
            get { return xLabels; }
            set
            {
                Set(() => XLabels, ref xLabels, value);
            }
        }

        /// <summary>
        /// Has a year only on the first point and where the year differs from the point before,
        /// otherwise an empty string; points whose years run A, A, B give "A", "", "B".
        /// </summary>
        private List<string> xLabelsYear;
        /// <summary>
        /// X轴年份
        /// </summary>
        public List<string> XLabelsYear
        {
            get { return xLabelsYear; }
            set
            {
                Set(() => XLabelsYear, ref xLabelsYear, value);
            }
        }

        /// <summary>
        /// Per point, TxnSrtDtFmt and TxnTmDtFmt joined by a hyphen.
        /// </summary>
        private List<string> xLabelHighLights;
        /// <summary>
        /// X轴分时段
        /// </summary>
        public List<string> XLabelHighLights
        {
            get { return xLabelHighLights; }
            set
            {
                Set(() => XLabelHighLights, ref xLabelHighLights, value);
            }
        }

        /// <summary>
        /// The year of the first "1" record only; later year changes appear in XLabelsYear, not
        /// here.
        /// </summary>
        private string xLabelTitle;
        /// <summary>
        /// X轴标题
        /// </summary>
        public string XLabelTitle
        {
            get { return xLabelTitle; }
            set
            {
                Set(() => XLabelTitle, ref xLabelTitle, value);
            }
        }

        /// <summary>
        /// Plain public fields with no change notification, so a view bound to them is not told
        /// when they change; each keeps the N2 text of the last "2" record seen for its side.
        /// </summary>
        public string sumCFAmt = string.Empty;
        public string sumAlrdyLockCFAmt = string.Empty;
        public string sumIntlgIvsCnsltPlAddAmt = string.Empty;
        public string sumIntlgIvsCnsltPlAddAmtFmtBsnTp = string.Empty;
        /// <summary>
        /// Buy-side totals, filled from "2" records whose FnMktBsnTpCd is not "01".
        /// </summary>
        public string sumCFBuyAmt = string.Empty;
        public string sumAlrdyLockCFBuyAmt = string.Empty;
        public string sumIntlgIvsCnsltPlAddBuyAmt = string.Empty;
        public string sumIvsCnsltPlAddBuyAmtFmtBsnTp = string.Empty;

        /// <summary>
        /// Shown text for the sell side; InitData sets it to the summary total, and
        /// ShowSelectFXEsrAnl replaces it with one record's value or blanks it.
        /// </summary>
        private string cFAmt;
        /// <summary>
        /// 成交金额(卖价)
        /// </summary>
        public string CFAmt
        {
            get { return cFAmt; }
            set
            {
                Set(() => CFAmt, ref cFAmt, value);
            }
        }

        private string cFAmtColor;
        /// <summary>
        /// 成交金额颜色(卖价)
        /// </summary>
        public string CFAmtColor
        {
            get { return cFAmtColor; }
            set
            {
                Set(() => CFAmtColor, ref cFAmtColor, value);
            }
        }

        private string alrdyLockCFAmt;
        /// <summary>
        /// 已锁成交金额(卖价)
        /// </summary>
        public string AlrdyLockCFAmt
        {
            get { return alrdyLockCFAmt; }
            set
            {
                Set(() => AlrdyLockCFAmt, ref alrdyLockCFAmt, value);
            }
        }

        private string alrdyLockCFAmtColor;
        /// <summary>
        /// 已锁成交金额颜色(卖价)
        /// </summary>
        public string AlrdyLockCFAmtColor
        {
            get { return alrdyLockCFAmtColor; }
            set
            {
                Set(() => AlrdyLockCFAmtColor, ref alrdyLockCFAmtColor, value);
            }
        }

        private string cFBuyAmt;
        /// <summary>
        /// 成交金额(买价)
        /// </summary>
        public string CFBuyAmt
        {
            get { return cFBuyAmt; }
            set
            {
                Set(() => CFBuyAmt, ref cFBuyAmt, value);
            }
        }

        private string cFBuyAmtColor;
        /// <summary>
        /// 成交金额颜色(买价)
        /// </summary>
        public string CFBuyAmtColor
        {
            get { return cFBuyAmtColor; }
            set
            {
                Set(() => CFBuyAmtColor, ref cFBuyAmtColor, value);
            }
        }

        private string alrdyLockCFBuyAmt;
        /// <summary>
        /// 已锁成交金额(买价)
        /// </summary>
        public string AlrdyLockCFBuyAmt
        {
            get { return alrdyLockCFBuyAmt; }
            set
            {
                Set(() => AlrdyLockCFBuyAmt, ref alrdyLockCFBuyAmt, value);
            }
        }

        private string alrdyLockCFBuyAmtColor;
        /// <summary>
        /// 已锁成交金额颜色(买价)
        /// </summary>
        public string AlrdyLockCFBuyAmtColor
        {
            get { return alrdyLockCFBuyAmtColor; }
            set
            {
                Set(() => AlrdyLockCFBuyAmtColor, ref alrdyLockCFBuyAmtColor, value);
            }
        }

        /// <summary>
        /// Double series with double.NaN wherever a record has no forecast price, which keeps the
        /// indexes aligned with XLabels.
        /// </summary>
        private ChartValues<double> yValuesFrctPrc;
        /// <summary>
        /// 预期价格
        /// </summary>
        public ChartValues<double> YValuesFrctPrc
        {
            get { return yValuesFrctPrc; }
            set
            {
                Set(() => YValuesFrctPrc, ref yValuesFrctPrc, value);
            }
        }

        private ChartValues<double> yValuesCurMktPrc;
        /// <summary>
        /// 实时价格
        /// </summary>
        public ChartValues<double> YValuesCurMktPrc
        {
            get { return yValuesCurMktPrc; }
            set
            {
                Set(() => YValuesCurMktPrc, ref yValuesCurMktPrc, value);
            }
        }

        private ChartValues<double> yValuesTrgtPrc;
        /// <summary>
        /// 目标价格
        /// </summary>
        public ChartValues<double> YValuesTrgtPrc
        {
            get { return yValuesTrgtPrc; }
            set
            {
                Set(() => YValuesTrgtPrc, ref yValuesTrgtPrc, value);
            }
        }

        private double yPointerPrice;
        public double YPointerPrice
        {
            get { return yPointerPrice; }
            set
            {
                Set(() => YPointerPrice, ref yPointerPrice, value);
            }
        }

        /// <summary>
        /// Text for one selected record, set only by ShowSelectFXEsrAnl; InitData leaves the three
        /// price strings null.
        /// </summary>
        private string frctPrc;
        /// <summary>
        /// 预期价格
        /// </summary>
        public string FrctPrc
        {
            get { return frctPrc; }
            set
            {
                Set(() => FrctPrc, ref frctPrc, value);
            }
        }

        private string curMktPrc;
        /// <summary>
        /// 实时价格
        /// </summary>
        public string CurMktPrc
        {
            get { return curMktPrc; }
            set
            {
                Set(() => CurMktPrc, ref curMktPrc, value);
            }
        }

        private string trgtPrc;
        /// <summary>
        /// 目标价格
        /// </summary>
        public string TrgtPrc
        {
            get { return trgtPrc; }
            set
            {
                Set(() => TrgtPrc, ref trgtPrc, value);
            }
        }

        /// <summary>
        /// True only if YValuesFrctPrc has at least one value that is not NaN; the same rule holds
        /// for the current and target flags below.
        /// </summary>
        private bool isShowFrctPrc;
        /// <summary>
        /// 预期价格是否显示
        /// </summary>
        public bool IsShowFrctPrc
        {
            get { return isShowFrctPrc; }
            set
            {
                Set(() => IsShowFrctPrc, ref isShowFrctPrc, value);
            }
        }

        private bool isShowCurMktPrc;
        /// <summary>
        /// 实时价格是否显示
        /// </summary>
        public bool IsShowCurMktPrc
        {
            get { return isShowCurMktPrc; }
            set
            {
                Set(() => IsShowCurMktPrc, ref isShowCurMktPrc, value);
            }
        }

        private bool isShowTrgtPrc;
        /// <summary>
        /// 目标价格是否显示
        /// </summary>
        public bool IsShowTrgtPrc
        {
            get { return isShowTrgtPrc; }
            set
            {
                Set(() => IsShowTrgtPrc, ref isShowTrgtPrc, value);
            }
        }

        /// <summary>
        /// Lower bound for the price axis; it stays 0 when no "1" record has any price.
        /// </summary>
        private double minPrice;
        /// <summary>
        /// 最小值
        /// </summary>
        public double MinPrice
        {
            get { return minPrice; }
            set
            {
                Set(() => MinPrice, ref minPrice, value);
            }
        }

        private double maxPrice;
        /// <summary>
        /// 最大值
        /// </summary>
        public double MaxPrice
        {
            get { return maxPrice; }
            set
            {
                Set(() => MaxPrice, ref maxPrice, value);
            }
        }

        /// <summary>
        /// Axis label formatters; for 1234.5, N0 gives "1,235" and N2 gives "1,234.50", with
        /// separators taken from the current culture.
        /// </summary>
        public Func<double, string> FormatterN0 { get; set; }
        public Func<double, string> FormatterN2 { get; set; }
        #endregion

        /// <summary>
        /// The list is kept by reference, so the RemoveAll in InitData changes the caller's list
        /// too.
        /// </summary>
        public ChartIntlgIvsCnsltAndPriceControlViewModel(List<FXEsrAnlModel> fxEsrAnlLst)
        {
            // Runs first so that every ChartValues and label list exists before InitData appends
            // to it.
            InitializeView();
            _fXEsrAnlLst = fxEsrAnlLst;
            // Copied before InitData filters the list, which is why FXEsrAnls keeps the "2"
            // records.
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>(_fXEsrAnlLst);
            InitData();
        }

        /// <summary>
        /// Creates empty collections and the formatters, and reads the current company's name and
        /// ID from the environment singleton.
        /// </summary>
        private void InitializeView()
        {
            // Customer name and code come from the current company, not from the records passed
            // in.
            CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            // Temporary empty collection; the constructor replaces it right after this method
            // returns.
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>();
            YValuesCFAmt = new ChartValues<decimal>();
            YValuesAlrdyLockCFAmt = new ChartValues<decimal>();
            XLabels = new List<string>();
            XLabelsYear = new List<string>();
            XLabelHighLights = new List<string>();
            YValuesIntlgIvsCnsltPlAddAmt = new ChartValues<decimal>();
            YValuesFrctPrc = new ChartValues<double>();
            YValuesCurMktPrc = new ChartValues<double>();
            YValuesTrgtPrc = new ChartValues<double>();
            FormatterN0 = x => x.ToString("N0");
            FormatterN2 = x => x.ToString("N2");
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            List<FXEsrAnlModel> nv_FXEsrAnlByAllLst;
            // FindAll returns a new list, so this filter does not change _fXEsrAnlLst.
            nv_FXEsrAnlByAllLst = _fXEsrAnlLst.FindAll(n => n.RcrdIdr == "2");
            if (nv_FXEsrAnlByAllLst != null && nv_FXEsrAnlByAllLst.Count > 0)
            {
                // No summing happens here despite the sum names: when several "2" records share a
                // side, the last one overwrites the earlier ones.
                foreach (FXEsrAnlModel nv_FXEsrAnlModel in nv_FXEsrAnlByAllLst)
                {
                    // Code "01" goes to the sell-side fields, which the property comments mark as
                    // 卖价; every other code goes to the buy side.
                    if (nv_FXEsrAnlModel.FnMktBsnTpCd == "01")
                    {
                        // Converted with Object2Decimal(0) and then formatted with thousands
                        // separators and two decimals, so 1234.5 becomes "1,234.50".
                        sumCFAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.CFAmt.Object2Decimal(0));//成交金额
                        sumAlrdyLockCFAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.AlrdyLockCFAmt.Object2Decimal(0));//已锁成交金额
                        sumIntlgIvsCnsltPlAddAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt.Object2Decimal(0));//智能咨询盈亏金额
                        // The FmtBsnTp text copies the plain amount string; no separate formatting
                        // is applied.
                        sumIntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmt;
                        CFAmt = sumCFAmt;
                        AlrdyLockCFAmt = sumAlrdyLockCFAmt;
                        IntlgIvsCnsltPlAddAmt = sumIntlgIvsCnsltPlAddAmt;
                        IntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
                    }
                    else
                    {
                        sumCFBuyAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.CFAmt.Object2Decimal(0));//成交金额(买)
                        sumAlrdyLockCFBuyAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.AlrdyLockCFAmt.Object2Decimal(0));//已锁成交金额(买)
                        sumIntlgIvsCnsltPlAddBuyAmt = string.Format("{0:N2}", nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt.Object2Decimal(0));//智能咨询盈亏金额(买)
                        sumIvsCnsltPlAddBuyAmtFmtBsnTp = sumIntlgIvsCnsltPlAddBuyAmt;
                        CFBuyAmt = sumCFBuyAmt;
                        AlrdyLockCFBuyAmt = sumAlrdyLockCFBuyAmt;
                        IntlgIvsCnsltPlAddBuyAmt = sumIntlgIvsCnsltPlAddBuyAmt;
                        IvsCnsltPlAddBuyAmtFmtBsnTp = sumIvsCnsltPlAddBuyAmtFmtBsnTp;
                    }
                }
                // Colors are worked out once, after the loop, from the final text of both sides.
                // They are set only when at least one "2" record exists, otherwise they stay null.
                CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFAmt);
                AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFAmt);
                CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFBuyAmt);
                AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFBuyAmt);
                IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddAmt);
                IntlgIvsCnsltPlAddBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddBuyAmt);
            }
            // Changes the shared list in place: it drops the "2" summary records and any other
            // record not marked "1", leaving only chart points for the loop below and for
            // ShowSelectFXEsrAnl.
            _fXEsrAnlLst.RemoveAll(n => n.RcrdIdr != "1");
            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                // Gathers every non-empty price of all three series; it is used only to work out
                // the axis range.
                List<double> dLst = new List<double>();
                for (int i = 0; i < _fXEsrAnlLst.Count; i++)
                {
                    // Amounts go through Object2Decimal with 0 as its argument and are always
                    // added, so the amount series never has gaps, unlike the price series.
                    YValuesCFAmt.Add(_fXEsrAnlLst[i].CFAmt.Object2Decimal(0));
                    YValuesAlrdyLockCFAmt.Add(_fXEsrAnlLst[i].AlrdyLockCFAmt.Object2Decimal(0));
                    // The first point sets both the axis title and the first year label.
                    if (i == 0)
                    {
                        XLabelTitle = _fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy");
                        XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                    }
                    else
                    {
                        // Years are compared as formatted "yyyy" strings from PrcDt of the current
                        // and previous record.
                        if (_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy") == _fXEsrAnlLst[i - 1].PrcDt.Convert2DateTime().ToString("yyyy"))
                            XLabelsYear.Add("");
                        else
                            XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                    }
                    XLabels.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("M.dd"));
                    XLabelHighLights.Add(_fXEsrAnlLst[i].TxnSrtDtFmt + "-" + _fXEsrAnlLst[i].TxnTmDtFmt);
                    YValuesIntlgIvsCnsltPlAddAmt.Add(_fXEsrAnlLst[i].IntlgIvsCnsltPlAddAmt.Object2Decimal(0));//智能咨询盈亏金额
                    // An empty price becomes NaN instead of being skipped, which keeps every
                    // series the same length as XLabels while marking the point as missing; the
                    // IsShow flags test for it.
                    if (string.IsNullOrEmpty(_fXEsrAnlLst[i].FrctPrc))
                    {
                        YValuesFrctPrc.Add(double.NaN);
                    }
                    else
                    {
                        YValuesFrctPrc.Add(_fXEsrAnlLst[i].FrctPrc.Object2Double(0));
                    }

                    if (string.IsNullOrEmpty(_fXEsrAnlLst[i].CurMktPrc))
                    {
                        YValuesCurMktPrc.Add(double.NaN);
                    }
                    else
                    {
                        YValuesCurMktPrc.Add(_fXEsrAnlLst[i].CurMktPrc.Object2Double(0));
                    }
                    if (string.IsNullOrEmpty(_fXEsrAnlLst[i].TrgtPrc))
                    {
                        YValuesTrgtPrc.Add(double.NaN);
                    }
                    else
                    {
                        YValuesTrgtPrc.Add(_fXEsrAnlLst[i].TrgtPrc.Object2Double(0));
                    }
                    // Only prices that are present enter the range list, so missing points do not
                    // pull the axis toward zero.
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].FrctPrc))
                    {
                        dLst.Add(_fXEsrAnlLst[i].FrctPrc.Object2Double(0));
                    }
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].CurMktPrc))
                    {
                        dLst.Add(_fXEsrAnlLst[i].CurMktPrc.Object2Double(0));
                    }
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].TrgtPrc))
                    {
                        dLst.Add(_fXEsrAnlLst[i].TrgtPrc.Object2Double(0));
                    }
                }
                // With no prices at all, this block is skipped and MinPrice and MaxPrice keep
                // their default of 0.
                if (dLst.Count > 0)
                {
                    double minValue = dLst.Min();
                    double maxValue = dLst.Max();
                    // Pads the axis by one fifth of the data range on each side: a min of 6.5 and
                    // a max of 7.0 give a range of 0.5, which yields 6.4 and 7.1. When all prices
                    // are equal the padding is 0 and both bounds are equal.
                    MinPrice = (minValue - (maxValue - minValue) / 5);
                    // Clamps the lower bound at zero: a min of 1 and a max of 10 give 1 - 1.8 =
                    // -0.8, which becomes 0.
                    MinPrice = MinPrice >= 0 ? MinPrice : 0;
                    MaxPrice = (maxValue + (maxValue - minValue) / 5);
                }
            }
            // Evaluated even when no "1" record exists; then the series are empty and every flag
            // is false.
            IsShowFrctPrc = YValuesFrctPrc != null && YValuesFrctPrc.Count > 0 && YValuesFrctPrc.ToList().Exists(n => !double.IsNaN(n));
            IsShowCurMktPrc = YValuesCurMktPrc != null && YValuesCurMktPrc.Count > 0 && YValuesCurMktPrc.ToList().Exists(n => !double.IsNaN(n));
            IsShowTrgtPrc = YValuesTrgtPrc != null && YValuesTrgtPrc.Count > 0 && YValuesTrgtPrc.ToList().Exists(n => !double.IsNaN(n));
        }

        /// <summary>
        /// Shows one chart point's values in the text fields. It looks the record up by Seq in
        /// _fXEsrAnlLst, which after InitData holds only "1" records.
        /// </summary>
        private void ShowSelectFXEsrAnl(int _seq)
        {
            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                FXEsrAnlModel nv_FXEsrAnlModel;
                // Takes the first record with a matching Seq; if there is none, the text fields
                // keep their current values.
                nv_FXEsrAnlModel = _fXEsrAnlLst.FirstOrDefault(n => n.Seq == _seq);
                if (nv_FXEsrAnlModel != null)
                {
                    // Fills only the side the record belongs to and blanks the other side, so one
                    // side's text shows at a time, unlike the summary where both sides can be
                    // filled.
                    if (nv_FXEsrAnlModel.FnMktBsnTpCd == "01")
                    {
                        // Uses the record's preformatted CFAmtFmt and AlrdyLockCFAmtFmt text; the
                        // profit amount is copied as it is, with no N2 formatting as in InitData.
                        this.CFAmt = nv_FXEsrAnlModel.CFAmtFmt;
                        this.AlrdyLockCFAmt = nv_FXEsrAnlModel.AlrdyLockCFAmtFmt;
                        this.IntlgIvsCnsltPlAddAmt = nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt;
                        this.IntlgIvsCnsltPlAddAmtFmtBsnTp = nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt;
                        this.CFBuyAmt = "";
                        this.AlrdyLockCFBuyAmt = "";
                        this.IntlgIvsCnsltPlAddBuyAmt = "";
                        this.IvsCnsltPlAddBuyAmtFmtBsnTp = "";
                    }
                    else
                    {
                        this.CFAmt = "";
                        this.AlrdyLockCFAmt = "";
                        this.IntlgIvsCnsltPlAddAmt = "";
                        this.IntlgIvsCnsltPlAddAmtFmtBsnTp = "";
                        this.CFBuyAmt = nv_FXEsrAnlModel.CFAmtFmt;
                        this.AlrdyLockCFBuyAmt = nv_FXEsrAnlModel.AlrdyLockCFAmtFmt;
                        this.IntlgIvsCnsltPlAddBuyAmt = nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt;
                        this.IvsCnsltPlAddBuyAmtFmtBsnTp = nv_FXEsrAnlModel.IntlgIvsCnsltPlAddAmt;
                    }
                    this.FrctPrc = string.Format("{0:N2}", nv_FXEsrAnlModel.FrctPrc);
                    this.CurMktPrc = string.Format("{0:N2}", nv_FXEsrAnlModel.CurMktPrc);
                    this.TrgtPrc = string.Format("{0:N2}", nv_FXEsrAnlModel.TrgtPrc);
                }
                // Colors are refreshed from whatever text the fields now hold, including the
                // blanks just set. They are refreshed even when no record matched, in which case
                // the text is unchanged.
                CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFAmt);
                AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFAmt);
                CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFBuyAmt);
                AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFBuyAmt);
                IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddAmt);
                IntlgIvsCnsltPlAddBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddBuyAmt);
            }
        }
    }
}
