/*
 * Drives a report panel for the current company. It holds a report list with duplicates removed,
 * the currencies of the selected report, the exposure, locked-amount, profit-and-loss and
 * suggested-rate series, a history price chart and the related texts. Selecting a report clears
 * every view and selects that report's first currency. Selecting a currency loads its rows, copies
 * the summary rows (RcrdIdr "2") into the total fields, keeps only the detail rows (RcrdIdr "1")
 * in fXEsrAnlLst, and fills a 12-row chart window and a 180-price history window. StartRow and
 * StartRowHistoryPrice scroll those windows and redraw only once isViewInited is true; the pointer
 * setters map a position in a window back to a row so its values can be shown. The export command
 * builds WPF elements from the same state and shows them in an ImportPDFWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LiveCharts;
using Allemex.Core;
using Allemex.Core.Extension;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551Z008;
using Velritor.Plugin.Foreign.Bll.Business;
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Velritor.Plugin.Foreign.View;
using Allemex.Communication.VO.P8.A0551Z024;
using System.Security;
using Velritor.Plugin.Foreign.View.SmartTrade;
using Velritor.Plugin.Foreign.ViewModel.SmartTrade;
using Allemex.Core.Skin;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using LiveCharts.Wpf;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551Z018;
using Allemex.Communication;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.Env;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 投资监控中，投顾报告
    /// </summary>
    public class ForeginInvestReportViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Created in InitializeView. Every report, currency, row, price and text load in this
        /// class goes through it, so the constructor has to run before any selection handler.
        /// </summary>
        ForeginInvestReportBiz foreginInvestReportBiz;

        ParamHandler handler = ParamHandler.Instance;
        // 走势数据列表
        List<FXEsrAnlModel> fXEsrAnlLst = new List<FXEsrAnlModel>();

        #region 页面界面显示数据
        /// <summary>
        /// 页面是否已完成view
        /// </summary>
        private bool isViewInited;
        #region 客户号
        private string cstID;
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID
        {
            get { return cstID; }
            set { Set(() => CstID, ref cstID, value); }
        }
        #endregion
        #region 客户名称
        private string cstNm;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm
        {
            get { return cstNm; }
            set { Set(() => CstNm, ref cstNm, value); }
        }
        #endregion

        #region 货币品种
        private ObservableCollection<Param> ccys;
        /// <summary>
        /// 货币品种列表
        /// </summary>
        public ObservableCollection<Param> Ccys
        {
            get { return ccys; }
            set { Set(() => Ccys, ref ccys, value); }
        }
        #endregion

        #region 选择货币品种
        private Param selectedCcy;
        /// <summary>
        /// 选择的货币品种
        /// </summary>
        public Param SelectedCcy
        {
            get { return selectedCcy; }
            // When PropertyChangedEx receives this property's name it runs SelectedCcyChanged,
            // which clears and reloads everything tied to the currency.
            set { Set(() => SelectedCcy, ref selectedCcy, value); }
        }
        #endregion

        #region 投顾报告列表
        // 投顾报告列表
        private ObservableCollection<IntlgIvsCnsltRpt> reports;
        public ObservableCollection<IntlgIvsCnsltRpt> Reports
        {
            get { return reports; }
            set { Set(() => Reports, ref reports, value); }
        }
        #endregion

        #region 选择投顾报告
        private IntlgIvsCnsltRpt selectedReport;

        /// <summary>
        /// 选择的投顾报告
        /// </summary>
        public IntlgIvsCnsltRpt SelectedReport
        {
            get { return selectedReport; }
            // When PropertyChangedEx receives this name it runs SelectedReportChanged. ViewLoaded
            // and SetItemParam are the places in this class that assign it.
            set { Set(() => SelectedReport, ref selectedReport, value); }
        }
        #endregion

        #region 源头资金敞口TAB页选中
        private bool isExposureAnalysis;
        /// <summary>
        /// 源头资金敞口TAB页选中
        /// </summary>
        public bool IsExposureAnalysis
        {
            get { return isExposureAnalysis; }
            set
            {
                // After the flag is stored, the exposure window is rebuilt straight from
                // fXEsrAnlLst at the current StartRow. This happens even when the value did not
                // change. PropertyChangedEx, when called with this name, rebuilds it once more.
                Set(() => IsExposureAnalysis, ref isExposureAnalysis, value);
                StartRowValueChanged();
            }
        }
        #endregion

        #region 受限资金每次走势图所显示详情走势
        private ObservableCollection<FXEsrAnlModel> fXEsrAnls;
        /// <summary>
        /// 受限资金每次走势图所显示详情走势
        /// </summary>
        public ObservableCollection<FXEsrAnlModel> FXEsrAnls
        {
            // Holds every row returned for the currency, summary rows included, because it is
            // copied before fXEsrAnlLst is filtered. The export takes its summary rows from here.
            get { return fXEsrAnls; }
            set { Set(() => FXEsrAnls, ref fXEsrAnls, value); }
        }
        #endregion

        #region 汇率走势备注
        private string ccyPairPriceBsnDsc;
        /// <summary>
        /// 汇率走势备注
        /// </summary>
        public string CcyPairPriceBsnDsc
        {
            get { return ccyPairPriceBsnDsc; }
            set { Set(() => CcyPairPriceBsnDsc, ref ccyPairPriceBsnDsc, value); }
        }
        #endregion

        #region 建议
        private string investConsultantDsc;
        /// <summary>
        /// 建议
        /// </summary>
        public string InvestConsultantDsc
        {
            get { return investConsultantDsc; }
            set { Set(() => InvestConsultantDsc, ref investConsultantDsc, value); }
        }
        #endregion

        #region 以下为敞口分析图形属性
        // 第一个图竖坐标数据（CFAmt）
        private ChartValues<decimal> yValuesCFAmt;
        public ChartValues<decimal> YValuesCFAmt
        {
            get { return yValuesCFAmt; }
            set
            {
                Set(() => YValuesCFAmt, ref yValuesCFAmt, value);
            }
        }

        // 第二个图竖坐标数据（已锁定资金）
        private ChartValues<decimal> yValuesAlrdyLockCFAmt;
        public ChartValues<decimal> YValuesAlrdyLockCFAmt
        {
            get { return yValuesAlrdyLockCFAmt; }
            set
            {
                Set(() => YValuesAlrdyLockCFAmt, ref yValuesAlrdyLockCFAmt, value);
            }
        }
        // 两个图的横坐标数据
        private List<string> xLabels;
        /// <summary>
        /// One "M.dd" label per row of the visible window, kept in step with YValuesCFAmt and
        /// YValuesAlrdyLockCFAmt. All three are cleared and refilled in place rather than replaced.
        /// </summary>
        public List<string> XLabels
        {
            get { return xLabels; }
            set { Set(() => XLabels, ref xLabels, value); }
        }

        // 两个图的横坐标数据年
        private List<string> xLabelsYear;
        /// <summary>
        /// Parallel to XLabels. It holds the year for the first visible row and for any row whose
        /// year differs from the row before it, and "" otherwise, so each run of same-year rows is
        /// labelled once.
        /// </summary>
        public List<string> XLabelsYear
        {
            get { return xLabelsYear; }
            set { Set(() => XLabelsYear, ref xLabelsYear, value); }
        }

        // 两个图的横坐标数据
        private List<string> xLabelHighLights;
        /// <summary>
        /// For each visible row, TxnSrtDtFmt and TxnTmDtFmt joined with "-", used as the
        /// highlighted axis text.
        /// </summary>
        public List<string> XLabelHighLights
        {
            get { return xLabelHighLights; }
            set { Set(() => XLabelHighLights, ref xLabelHighLights, value); }
        }
        /// <summary>
        /// X轴标题
        /// </summary>
        private string xLabelTitle;
        public string XLabelTitle
        {
            get { return xLabelTitle; }
            set { Set(() => XLabelTitle, ref xLabelTitle, value); }
        }


        // 定位线位置（X轴）
        private double xPointerExposureAnalysis;
        /// <summary>
        /// Pointer position on the exposure chart. After conversion to an int, 0 means the first
        /// row of the visible window.
        /// </summary>
        public double XPointerExposureAnalysis
        {
            get
            {
                return xPointerExposureAnalysis;
            }
            set
            {
                // A new value is stored, announced and followed by a row lookup only when it
                // differs from the current one, so assigning the same position again does nothing.
                if (this.xPointerExposureAnalysis != value)
                {
                    this.xPointerExposureAnalysis = value;
                    this.RaisePropertyChanged(() => XPointerExposureAnalysis);
                    // Turns the position into an offset inside the window. A negative offset is
                    // skipped. An offset past the end of the list finds no row in
                    // ShowSelectFXEsrAnl, so the detail fields stay as they were.
                    int index = DataConvert.Object2Int(value, 0);
                    if (index >= 0)
                    {
                        // The lookup takes the row at that list position, not by Seq, because
                        // the export below renumbers Seq within each batch of 12 on these rows.
                        ShowSelectFXEsrAnl(StartRow + index);
                    }
                }
            }
        }
        // 定位线位置（Y轴）
        private double yPointerExposureAnalysis;
        public double YPointerExposureAnalysis
        {
            get
            {
                return yPointerExposureAnalysis;
            }
            set
            {
                // Stored and announced only; no lookup depends on the vertical position.
                Set(() => YPointerExposureAnalysis, ref yPointerExposureAnalysis, value);
            }
        }

        #region 不带点差明细
        #region 敞口
        /// <summary>
        /// After a currency load this holds the N2 total of the "01" summary row. After a pointer
        /// move it holds the CFAmtFmt of the pointed row, or "" when that row is not a "01" row.
        /// </summary>
        private string cFAmt;
        /// <summary>
        /// 敞口
        /// </summary>
        public string CFAmt
        {
            get { return cFAmt; }
            set { Set(() => CFAmt, ref cFAmt, value); }
        }
        #endregion
        #region 敞口字体颜色
        /// <summary>
        /// Derived from CFAmt by ForeignHelper's TextColorValue each time the amount text is
        /// refreshed. Nothing here recomputes it automatically, so any new assignment to CFAmt
        /// needs a matching colour assignment.
        /// </summary>
        private string cFAmtColor;
        /// <summary>
        /// 敞口字体颜色
        /// </summary>
        public string CFAmtColor
        {
            get { return cFAmtColor; }
            set { Set(() => CFAmtColor, ref cFAmtColor, value); }
        }
        #endregion

        #region 已锁定
        private string alrdyLockCFAmt;
        /// <summary>
        /// 已锁定
        /// </summary>
        public string AlrdyLockCFAmt
        {
            get { return alrdyLockCFAmt; }
            set { Set(() => AlrdyLockCFAmt, ref alrdyLockCFAmt, value); }
        }
        #endregion
        #region 已锁定字体颜色
        private string alrdyLockCFAmtColor;
        /// <summary>
        /// 已锁定字体颜色
        /// </summary>
        public string AlrdyLockCFAmtColor
        {
            get { return alrdyLockCFAmtColor; }
            set { Set(() => AlrdyLockCFAmtColor, ref alrdyLockCFAmtColor, value); }
        }
        #endregion
        #endregion

        #region 带点差明细
        #region 敞口
        /// <summary>
        /// Counterpart of CFAmt for rows whose FnMktBsnTpCd is anything other than "01".
        /// ShowSelectFXEsrAnl fills one side of the pair and sets the other to "".
        /// </summary>
        private string cFBuyAmt;
        /// <summary>
        /// 买入敞口
        /// </summary>
        public string CFBuyAmt
        {
            get { return cFBuyAmt; }
            set { Set(() => CFBuyAmt, ref cFBuyAmt, value); }
        }
        #endregion
        #region 敞口字体颜色
        private string cFBuyAmtColor;
        /// <summary>
        /// 敞口字体颜色
        /// </summary>
        public string CFBuyAmtColor
        {
            get { return cFBuyAmtColor; }
            set { Set(() => CFBuyAmtColor, ref cFBuyAmtColor, value); }
        }
        #endregion

        #region 已锁定
        private string alrdyLockCFBuyAmt;
        /// <summary>
        /// 买入已锁定
        /// </summary>
        public string AlrdyLockCFBuyAmt
        {
            get { return alrdyLockCFBuyAmt; }
            set { Set(() => AlrdyLockCFBuyAmt, ref alrdyLockCFBuyAmt, value); }
        }
        #endregion
        #region 已锁定字体颜色
        private string alrdyLockCFBuyAmtColor;
        /// <summary>
        /// 已锁定字体颜色
        /// </summary>
        public string AlrdyLockCFBuyAmtColor
        {
            get { return alrdyLockCFBuyAmtColor; }
            set { Set(() => AlrdyLockCFBuyAmtColor, ref alrdyLockCFBuyAmtColor, value); }
        }
        #endregion
        #endregion

        // 历史价格图竖坐标数据（ IntlgIvsCnsltPlAddAmt）
        private ChartValues<decimal> yValuesHistoryPrice;
        /// <summary>
        /// Holds up to rowsPerPageHistoryPrice (180) prices, namely the window that starts at
        /// StartRowHistoryPrice.
        /// </summary>
        public ChartValues<decimal> YValuesHistoryPrice
        {
            get { return yValuesHistoryPrice; }
            set
            {
                Set(() => YValuesHistoryPrice, ref yValuesHistoryPrice, value);
            }
        }
        // 历史价格图的横坐标数据
        private List<string> xLabelsHPDt;
        public List<string> XLabelsHPDt
        {
            get { return xLabelsHPDt; }
            // Plain setter that raises no change notification. The list is created once in
            // InitializeView and afterwards only cleared and refilled in place; the highlight list
            // below is handled the same way.
            set { xLabelsHPDt = value; }
        }
        // 历史价格图的横坐标数据
        private List<string> xLabelsHPDtHighLight;
        public List<string> XLabelsHPDtHighLight
        {
            get { return xLabelsHPDtHighLight; }
            set { xLabelsHPDtHighLight = value; }
        }
        // 定位线位置（X轴）
        private double xPointerHistoryPrice;
        public double XPointerHistoryPrice
        {
            get
            {
                return xPointerHistoryPrice;
            }
            set
            {
                Set(() => XPointerHistoryPrice, ref xPointerHistoryPrice, value);
                // Unlike the other pointer setters, this one runs the lookup after every
                // assignment. The number passed is StartRowHistoryPrice plus the pointer offset,
                // e.g. 320 + 5 = 325, which ShowSelectHistoryPrice matches against Seq rather than
                // list position.
                ShowSelectHistoryPrice(StartRowHistoryPrice + DataConvert.Object2Int(XPointerHistoryPrice, 0));

            }
        }
        // 定位线位置（Y轴）
        private double yPointerHistoryPrice;
        public double YPointerHistoryPrice
        {
            get
            {
                return yPointerHistoryPrice;
            }
            set
            {
                Set(() => YPointerHistoryPrice, ref yPointerHistoryPrice, value);
            }
        }

        #region 价格
        private string hPrice;
        /// <summary>
        /// 价格
        /// </summary>
        public string HPrice
        {
            get { return hPrice; }
            set { Set(() => HPrice, ref hPrice, value); }
        }
        #endregion

        /// <summary>
        /// X轴标题
        /// </summary>
        private string xLabelTitleHP;
        public string XLabelTitleHP
        {
            get { return xLabelTitleHP; }
            set { Set(() => XLabelTitleHP, ref xLabelTitleHP, value); }
        }
        #region 投顾盈损图形属性
        // 投顾盈损图形竖坐标数据（ IntlgIvsCnsltPlAddAmt）
        private ChartValues<decimal> yValuesIntlgIvsCnsltPlAddAmt;
        /// <summary>
        /// One decimal per visible detail row, filled by the same window loop as the exposure
        /// charts.
        /// </summary>
        public ChartValues<decimal> YValuesIntlgIvsCnsltPlAddAmt
        {
            get { return yValuesIntlgIvsCnsltPlAddAmt; }
            set
            {
                Set(() => YValuesIntlgIvsCnsltPlAddAmt, ref yValuesIntlgIvsCnsltPlAddAmt, value);
            }
        }

        // 定位线位置（X轴）
        private double xPointerIntlgIvsCnslt;
        public double XPointerIntlgIvsCnslt
        {
            get
            {
                return xPointerIntlgIvsCnslt;
            }
            set
            {
                // Uses the same row lookup as the exposure pointer. The profit-and-loss chart, the
                // suggested-rate chart and the exposure chart all call ShowSelectFXEsrAnl with
                // StartRow plus the offset, so they drive the same detail fields.
                if (this.xPointerIntlgIvsCnslt != value)
                {
                    this.xPointerIntlgIvsCnslt = value;
                    this.RaisePropertyChanged(() => XPointerIntlgIvsCnslt);
                    int index = DataConvert.Object2Int(XPointerIntlgIvsCnslt, 0);
                    if (index >= 0)
                    {
                        ShowSelectFXEsrAnl(StartRow + index);
                    }
                }
            }
        }
        // 定位线位置（Y轴）
        private double yPointerIntlgIvsCnslt;
        public double YPointerIntlgIvsCnslt
        {
            get
            {
                return yPointerIntlgIvsCnslt;
            }
            set
            {
                Set(() => YPointerIntlgIvsCnslt, ref yPointerIntlgIvsCnslt, value);
            }
        }

        #region 不带点差明细
        #region 投顾盈损
        private string intlgIvsCnsltPlAddAmt;
        /// <summary>
        /// 投顾盈损
        /// </summary>
        public string IntlgIvsCnsltPlAddAmt
        {
            get { return intlgIvsCnsltPlAddAmt; }
            set { Set(() => IntlgIvsCnsltPlAddAmt, ref intlgIvsCnsltPlAddAmt, value); }
        }
        #endregion
        #region 投顾盈损字体颜色
        private string intlgIvsCnsltPlAddAmtColor;
        /// <summary>
        /// 投顾盈损字体颜色
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtColor
        {
            get { return intlgIvsCnsltPlAddAmtColor; }
            set { Set(() => IntlgIvsCnsltPlAddAmtColor, ref intlgIvsCnsltPlAddAmtColor, value); }
        }
        #endregion

        #region 投顾盈损 备注
        /// <summary>
        /// Every assignment in this class gives this field the same text as IntlgIvsCnsltPlAddAmt:
        /// the N2 total after a load, or the row's raw IntlgIvsCnsltPlAddAmt after a pointer move.
        /// The buy-side FmtBsnTp field follows the same rule.
        /// </summary>
        private string intlgIvsCnsltPlAddAmtFmtBsnTp;
        /// <summary>
        /// 投顾盈损 备注
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtFmtBsnTp
        {
            get { return intlgIvsCnsltPlAddAmtFmtBsnTp; }
            set { Set(() => IntlgIvsCnsltPlAddAmtFmtBsnTp, ref intlgIvsCnsltPlAddAmtFmtBsnTp, value); }
        }
        #endregion
        #endregion

        #region 带点差明细
        #region 买入投顾盈损
        private string intlgIvsCnsltPlAddBuyAmt;
        /// <summary>
        /// 买入投顾盈损
        /// </summary>
        public string IntlgIvsCnsltPlAddBuyAmt
        {
            get { return intlgIvsCnsltPlAddBuyAmt; }
            set { Set(() => IntlgIvsCnsltPlAddBuyAmt, ref intlgIvsCnsltPlAddBuyAmt, value); }
        }
        #endregion
        #region 买入投顾盈损字体颜色
        private string intlgIvsCnsltPlAddBuyAmtColor;
        /// <summary>
        /// 买入投顾盈损字体颜色
        /// </summary>
        public string IntlgIvsCnsltPlAddBuyAmtColor
        {
            get { return intlgIvsCnsltPlAddBuyAmtColor; }
            set { Set(() => IntlgIvsCnsltPlAddBuyAmtColor, ref intlgIvsCnsltPlAddBuyAmtColor, value); }
        }
        #endregion

        #region 买入投顾盈损 备注
        private string ivsCnsltPlAddBuyAmtFmtBsnTp;
        /// <summary>
        /// 买入投顾盈损 备注
        /// </summary>
        public string IvsCnsltPlAddBuyAmtFmtBsnTp
        {
            get { return ivsCnsltPlAddBuyAmtFmtBsnTp; }
            set { Set(() => IvsCnsltPlAddBuyAmtFmtBsnTp, ref ivsCnsltPlAddBuyAmtFmtBsnTp, value); }
        }
        #endregion
        #endregion
        #endregion
        #region 建议价格图形属性
        // 建议价格图形竖坐标数据（ FrctPrc）
        private ChartValues<double> yValuesFrctPrc;
        /// <summary>
        /// Suggested-rate series for the visible window. A row with no FrctPrc is stored as
        /// double.NaN rather than 0. CurMktPrc and TrgtPrc below follow the same rule.
        /// </summary>
        public ChartValues<double> YValuesFrctPrc
        {
            get { return yValuesFrctPrc; }
            set
            {
                Set(() => YValuesFrctPrc, ref yValuesFrctPrc, value);
            }
        }

        // 建议价格图形竖坐标数据（ CurMktPrc）
        private ChartValues<double> yValuesCurMktPrc;
        public ChartValues<double> YValuesCurMktPrc
        {
            get { return yValuesCurMktPrc; }
            set
            {
                Set(() => YValuesCurMktPrc, ref yValuesCurMktPrc, value);
            }
        }
        // 建议价格图形竖坐标数据（ TrgtPrc）
        private ChartValues<double> yValuesTrgtPrc;
        public ChartValues<double> YValuesTrgtPrc
        {
            get { return yValuesTrgtPrc; }
            set
            {
                Set(() => YValuesTrgtPrc, ref yValuesTrgtPrc, value);
            }
        }
        // 定位线位置（X轴）
        private double xPointerPrice;
        public double XPointerPrice
        {
            get
            {
                return xPointerPrice;
            }
            set
            {
                // Same pattern as XPointerExposureAnalysis: on a real change it stores and
                // announces the value, and for a non-negative offset it shows row StartRow +
                // offset.
                if (this.xPointerPrice != value)
                {
                    this.xPointerPrice = value;
                    this.RaisePropertyChanged(() => XPointerPrice);
                    int index = DataConvert.Object2Int(XPointerPrice, 0);
                    if (index >= 0)
                    {
                        ShowSelectFXEsrAnl(StartRow + index);
                    }

                }
            }
        }
        // 定位线位置（Y轴）
        private double yPointerPrice;
        public double YPointerPrice
        {
            get
            {
                return yPointerPrice;
            }
            set
            {
                Set(() => YPointerPrice, ref yPointerPrice, value);
            }
        }
        #region 建议汇率
        private string frctPrc;
        /// <summary>
        /// 建议汇率
        /// </summary>
        public string FrctPrc
        {
            get { return frctPrc; }
            set { Set(() => FrctPrc, ref frctPrc, value); }
        }
        #endregion
        #region 到期前点价汇率
        private string curMktPrc;
        /// <summary>
        /// 到期前点价汇率
        /// </summary>
        public string CurMktPrc
        {
            get { return curMktPrc; }
            set { Set(() => CurMktPrc, ref curMktPrc, value); }
        }
        #endregion
        #region 目标汇率
        private string trgtPrc;
        /// <summary>
        /// 目标汇率
        /// </summary>
        public string TrgtPrc
        {
            get { return trgtPrc; }
            set { Set(() => TrgtPrc, ref trgtPrc, value); }
        }
        #endregion
        #region 建议汇率图是否显示
        /// <summary>
        /// Set after each currency load. It is true only when the visible window holds at least one
        /// non-NaN FrctPrc; the two flags below do the same for their rates.
        /// </summary>
        private bool isShowFrctPrc;
        /// <summary>
        /// 建议汇率图是否显示
        /// </summary>
        public bool IsShowFrctPrc
        {
            get { return isShowFrctPrc; }
            set { Set(() => IsShowFrctPrc, ref isShowFrctPrc, value); }
        }
        #endregion
        #region 到期前点价汇率图是否显示
        private bool isShowCurMktPrc;
        /// <summary>
        /// 到期前点价汇率图是否显示
        /// </summary>
        public bool IsShowCurMktPrc
        {
            get { return isShowCurMktPrc; }
            set { Set(() => IsShowCurMktPrc, ref isShowCurMktPrc, value); }
        }
        #endregion
        #region 目标汇率图是否显示
        private bool isShowTrgtPrc;
        /// <summary>
        /// 目标汇率图是否显示
        /// </summary>
        public bool IsShowTrgtPrc
        {
            get { return isShowTrgtPrc; }
            set { Set(() => IsShowTrgtPrc, ref isShowTrgtPrc, value); }
        }
        #endregion
        #region 最小汇率
        /// <summary>
        /// Lower bound of the rate axis: the smallest rate over all detail rows minus a fifth of
        /// the range, clamped at 0. SelectedCcyChanged computes it.
        /// </summary>
        private double minPrice;
        /// <summary>
        /// 最小汇率
        /// </summary>
        public double MinPrice
        {
            get { return minPrice; }
            set { Set(() => MinPrice, ref minPrice, value); }
        }
        #endregion

        #region 最大汇率
        /// <summary>
        /// Upper bound of the rate axis: the largest rate over all detail rows plus a fifth of the
        /// range.
        /// </summary>
        private double maxPrice;
        /// <summary>
        /// 最大汇率
        /// </summary>
        public double MaxPrice
        {
            get { return maxPrice; }
            set { Set(() => MaxPrice, ref maxPrice, value); }
        }
        #endregion
        #endregion
        #endregion

        #region （敞口）
        /// <summary>
        /// 每页显示条数，偏移量为该值的差
        /// </summary>
        private int rowsPerPage { get; set; }

        #region 最大偏移量
        /// <summary>
        /// Largest StartRow that still fills a whole 12-row window, i.e. detail row count minus
        /// rowsPerPage. With 30 rows it is 18; with fewer than 12 rows it is negative.
        /// </summary>
        private int maxStartRow;
        /// <summary>
        /// 最大偏移量
        /// </summary>
        public int MaxStartRow
        {
            get { return maxStartRow; }
            set { Set(() => MaxStartRow, ref maxStartRow, value); }
        }
        #endregion
        #region 偏移量
        private int startRow;
        /// <summary>
        /// 偏移量
        /// </summary>
        public int StartRow
        {
            get { return startRow; }
            set
            {
                Set(() => StartRow, ref startRow, value);
                // The window is redrawn only for a non-negative value once isViewInited is true.
                // Before that the value is only stored, and the currency load fills the series
                // itself.
                if (StartRow >= 0 && isViewInited)
                {
                    StartRowValueChanged();
                }
            }
        }
        #endregion
        #endregion

        #region （汇率）
        /// <summary>
        /// 每次价格偏移量为该值的差
        /// </summary>
        private int rowsPerPageHistoryPrice { get; set; }

        #region 最大偏移量
        /// <summary>
        /// Largest start that still fills a whole 180-price window, i.e. price count minus
        /// rowsPerPageHistoryPrice. It is negative when fewer than 180 prices exist.
        /// </summary>
        private int maxStartRowHistoryPrice;
        /// <summary>
        /// 最大偏移量
        /// </summary>
        public int MaxStartRowHistoryPrice
        {
            get { return maxStartRowHistoryPrice; }
            set { Set(() => MaxStartRowHistoryPrice, ref maxStartRowHistoryPrice, value); }
        }
        #endregion
        #region 偏移量
        private int startRowHistoryPrice;
        /// <summary>
        /// 偏移量
        /// </summary>
        public int StartRowHistoryPrice
        {
            get { return startRowHistoryPrice; }
            set
            {
                Set(() => StartRowHistoryPrice, ref startRowHistoryPrice, value);
                // Same gate as StartRow. The -1 that SelectedCcyChanged uses as a reset stays
                // below the >= 0 check, so it triggers no redraw.
                if (StartRowHistoryPrice >= 0 && isViewInited)
                {
                    StartRowHistoryPriceValueChanged();
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region 属性值变化
        /// <summary>
        /// Dispatches property changes by name. Three names go to their reload or redraw handlers;
        /// every other name is ignored here.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            // 取投顾报告变化
            if ("SelectedReport" == propertyName)
            {
                SelectedReportChanged();
            }
            // 货币品种选择变化
            if ("SelectedCcy" == propertyName)
            {
                SelectedCcyChanged();
            }
            // 源头资金敞口线图变化
            if ("IsExposureAnalysis" == propertyName)
            {
                StartRowValueChanged();
            }
        }
        #endregion

        #region 取报告选择变化
        /// <summary>
        /// Resets everything derived from the previous report, including the history labels that
        /// SelectedCcyChanged leaves alone, then loads the new report's currencies. Selecting the
        /// first currency is what leads to the rows and charts being loaded. If the report has no
        /// currencies, the views stay empty.
        /// </summary>
        private void SelectedReportChanged()
        {
            #region 参数初始化
            // These Clear calls need the collections created in InitializeView. Ccys, FXEsrAnls
            // and Reports are later replaced with new instances, but the chart series and label
            // lists stay the same objects.
            Ccys.Clear();
            FXEsrAnls.Clear();
            fXEsrAnlLst.Clear();
            // 汇率走势备注
            CcyPairPriceBsnDsc = "";
            // 第一个图竖坐标数据
            YValuesCFAmt.Clear();
            // 第二个图的竖坐标数据
            YValuesAlrdyLockCFAmt.Clear();
            // 两个图的横坐标数据
            XLabels.Clear();
            // 两个图的横坐标数据（年）
            XLabelsYear.Clear();
            XLabelTitle = "";
            // 两个图的横坐标数据（高亮）
            XLabelHighLights.Clear();
            // 历史价格图的数据
            YValuesHistoryPrice.Clear();
            // 历史价格图的日子显示
            XLabelsHPDt.Clear();
            // 历史价格图高亮数据
            XLabelsHPDtHighLight.Clear();
            XLabelTitleHP = "";
            // 投顾盈损图形竖坐标数据
            YValuesIntlgIvsCnsltPlAddAmt.Clear();
            // 建议汇率
            FrctPrc = "";
            CurMktPrc = "";
            TrgtPrc = "";
            // 建议汇率图周标数据
            YValuesFrctPrc.Clear();
            YValuesCurMktPrc.Clear();
            YValuesTrgtPrc.Clear();
            //重设偏移量
            StartRow = 0;
            // StartRow was set to 0 just before. When isViewInited is true that redraws an empty
            // window, because fXEsrAnlLst was already cleared above.
            MaxStartRow = 0;
            // 建议
            InvestConsultantDsc = "";
            #endregion
            // Currencies are fetched only when GetIntlgIvsCnsltRpt returns true for the report ID.
            // Otherwise Ccys stays empty and SelectedCcy is not touched here.
            if (SelectedReport != null)
            {
                // 货币品种
                if (foreginInvestReportBiz.GetIntlgIvsCnsltRpt(SelectedReport.IntlgIvsCnsltRptID))
                {
                    //获取货币品种
                    Ccys = new ObservableCollection<Param>(foreginInvestReportBiz.GetCurIvsCnsltRptCcy(SelectedReport.IntlgIvsCnsltRptID));
                    // The first currency becomes the selection. PropertyChangedEx handles the
                    // SelectedCcy name by loading that currency's data.
                    if (Ccys != null && Ccys.Count > 0)
                    {
                        // 默认选择第一个货币品种
                        SelectedCcy = Ccys[0];
                    }
                }
            }
        }
        #endregion

        #region 货币品种选择变化
        /// <summary>
        /// Loads everything for SelectedCcy: detail and summary rows, totals and their colours, the
        /// 12-row chart window, the rate axis range, the 180-price history window, and the trend
        /// and advice texts. The reset part also runs for a null currency and leaves every view
        /// blank. It reads SelectedReport.IntlgIvsCnsltRptID, so a non-null currency needs a
        /// selected report, as when SelectedReportChanged sets it.
        /// </summary>
        private void SelectedCcyChanged()
        {
            #region 参数初始化
            FXEsrAnls.Clear();
            fXEsrAnlLst.Clear();
            // 汇率走势备注
            CcyPairPriceBsnDsc = "";
            // 第一个图竖坐标数据
            YValuesCFAmt.Clear();
            // 第二个图的竖坐标数据
            YValuesAlrdyLockCFAmt.Clear();
            // 两个图的横坐标数据
            XLabels.Clear();
            // 两个图的横坐标数据（年）
            XLabelsYear.Clear();
            XLabelTitle = "";
            // 两个图的横坐标数据（高亮）
            XLabelHighLights.Clear();
            // 投顾盈损图形竖坐标数据
            YValuesIntlgIvsCnsltPlAddAmt.Clear();
            // 建议汇率
            FrctPrc = "";
            CurMktPrc = "";
            TrgtPrc = "";
            // 建议汇率图周标数据
            YValuesFrctPrc.Clear();
            YValuesCurMktPrc.Clear();
            YValuesTrgtPrc.Clear();
            //重设偏移量
            StartRow = 0;
            MaxStartRow = 0;
            // -1 sits below the >= 0 guard of StartRowHistoryPrice, so this reset redraws nothing.
            // When a currency then loads, the Math.Max(…, 0) assignment further down is therefore
            // a real change from -1.
            StartRowHistoryPrice = -1;
            MaxStartRowHistoryPrice = 0;
            // 建议
            InvestConsultantDsc = "";
            // 汇总数据（新货币缺少某类汇总行时不保留上一货币的值）
            sumCFAmt = sumAlrdyLockCFAmt = sumIntlgIvsCnsltPlAddAmt = sumIntlgIvsCnsltPlAddAmtFmtBsnTp = "";
            sumCFBuyAmt = sumAlrdyLockCFBuyAmt = sumIntlgIvsCnsltPlAddBuyAmt = sumIvsCnsltPlAddBuyAmtFmtBsnTp = "";
            CFAmt = AlrdyLockCFAmt = IntlgIvsCnsltPlAddAmt = IntlgIvsCnsltPlAddAmtFmtBsnTp = "";
            CFBuyAmt = AlrdyLockCFBuyAmt = IntlgIvsCnsltPlAddBuyAmt = IvsCnsltPlAddBuyAmtFmtBsnTp = "";
            #endregion
            if (SelectedCcy != null)
            {
                // 第一、二个图的数据
                fXEsrAnlLst = foreginInvestReportBiz.GetCurIvsCnsltRptFXEsrAnlModel(SelectedReport.IntlgIvsCnsltRptID, SelectedCcy.ParVal);
                // The ObservableCollection copies the list as it is now, so FXEsrAnls keeps the
                // summary rows after fXEsrAnlLst is filtered below. The row objects themselves are
                // shared between the two.
                FXEsrAnls = new ObservableCollection<FXEsrAnlModel>(fXEsrAnlLst);

                #region 汇总数据
                // Summary rows carry RcrdIdr "2". Each is formatted with N2, and a value that
                // cannot be converted becomes 0. An "01" row fills the plain totals and any other
                // code fills the buy totals; if two rows fall on the same side, the later one
                // wins.
                var sumData = fXEsrAnlLst.FindAll(n => n.RcrdIdr == "2");
                if (sumData != null && sumData.Count > 0)
                {
                    foreach (FXEsrAnlModel item in sumData)
                    {
                        if (item.FnMktBsnTpCd == "01")
                        {
                            // For example, a CFAmt of 1234.5 becomes "1,234.50" in a culture that
                            // groups digits with commas. The profit-and-loss total is reused
                            // unchanged for its FmtBsnTp field.
                            sumCFAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.CFAmt, 0));
                            sumAlrdyLockCFAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.AlrdyLockCFAmt, 0));
                            sumIntlgIvsCnsltPlAddAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.IntlgIvsCnsltPlAddAmt, 0));
                            sumIntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmt;
                            CFAmt = sumCFAmt;
                            AlrdyLockCFAmt = sumAlrdyLockCFAmt;
                            IntlgIvsCnsltPlAddAmt = sumIntlgIvsCnsltPlAddAmt;
                            IntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
                        }
                        else
                        {
                            sumCFBuyAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.CFAmt, 0));
                            sumAlrdyLockCFBuyAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.AlrdyLockCFAmt, 0));
                            sumIntlgIvsCnsltPlAddBuyAmt = string.Format("{0:N2}", DataConvert.Object2Decimal(item.IntlgIvsCnsltPlAddAmt, 0));
                            sumIvsCnsltPlAddBuyAmtFmtBsnTp = sumIntlgIvsCnsltPlAddBuyAmt;
                            CFBuyAmt = sumCFBuyAmt;
                            AlrdyLockCFBuyAmt = sumAlrdyLockCFBuyAmt;
                            IntlgIvsCnsltPlAddBuyAmt = sumIntlgIvsCnsltPlAddBuyAmt;
                            IvsCnsltPlAddBuyAmtFmtBsnTp = sumIvsCnsltPlAddBuyAmtFmtBsnTp;
                        }
                    }
                }
                #endregion
                #region 设置颜色
                // Colours are taken from the total texts as they stand after the summary pass. A
                // side with no summary row keeps the blank text set by the reset.
                CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFAmt);
                AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFAmt);
                CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFBuyAmt);
                AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFBuyAmt);
                IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddAmt);
                IntlgIvsCnsltPlAddBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddBuyAmt);
                #endregion

                // From here on fXEsrAnlLst holds only detail rows (RcrdIdr "1"). The chart window,
                // the pointer lookups and the export batches all index into this filtered list.
                fXEsrAnlLst.RemoveAll(n => n.RcrdIdr != "1");
                #region 处理显示数据
                // 曲线图标注
                if (fXEsrAnlLst != null && fXEsrAnlLst.Count > 0)
                {
                    MaxStartRow = fXEsrAnlLst.Count - rowsPerPage;
                    var priceLst = new List<double>();
                    // A single pass over all detail rows. Rows inside [StartRow, StartRow + 12)
                    // feed the charts, while every row feeds the rate range. StartRow is 0 here,
                    // so with 30 rows, rows 0–11 are drawn.
                    for (int i = 0; i < fXEsrAnlLst.Count; i++)
                    {
                        // 第一个图y轴数据
                        if (i >= StartRow && i < StartRow + rowsPerPage)
                        {
                            YValuesCFAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].CFAmt, 0));
                            // 第二个图y轴数据
                            YValuesAlrdyLockCFAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].AlrdyLockCFAmt, 0));
                            // 第一、二个图x轴数据（年）
                            if (i == StartRow)
                            {
                                // The first visible row always shows its year, so the window
                                // carries a year label even when its run of same-year rows began
                                // before the window.
                                XLabelsYear.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy"));
                            }
                            else
                            {
                                // Compares the year with the previous list row. For i > StartRow
                                // that row is also inside the window.
                                if (DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy") == DataConvert.Convert2DateTime(fXEsrAnlLst[i - 1].PrcDt).ToString("yyyy"))
                                {
                                    XLabelsYear.Add("");
                                }
                                else
                                {
                                    XLabelsYear.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy"));
                                }
                            }
                            // 第一、二个图x轴数据
                            XLabels.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("M.dd"));
                            // 第一、二个图x轴数据高亮
                            XLabelHighLights.Add(fXEsrAnlLst[i].TxnSrtDtFmt + "-" + fXEsrAnlLst[i].TxnTmDtFmt);
                            // 投顾盈损
                            YValuesIntlgIvsCnsltPlAddAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].IntlgIvsCnsltPlAddAmt, 0));
                            // 建议汇率图
                            if (string.IsNullOrEmpty(fXEsrAnlLst[i].FrctPrc))
                            {
                                // A missing rate becomes double.NaN rather than 0, and the IsShow
                                // flags below count only non-NaN entries.
                                YValuesFrctPrc.Add(double.NaN);
                            }
                            else
                            {
                                YValuesFrctPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].FrctPrc, 0));
                            }
                            if (string.IsNullOrEmpty(fXEsrAnlLst[i].CurMktPrc))
                            {
                                YValuesCurMktPrc.Add(double.NaN);
                            }
                            else
                            {
                                YValuesCurMktPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].CurMktPrc, 0));
                            }
                            if (string.IsNullOrEmpty(fXEsrAnlLst[i].TrgtPrc))
                            {
                                YValuesTrgtPrc.Add(double.NaN);
                            }
                            else
                            {
                                YValuesTrgtPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].TrgtPrc, 0));
                            }
                        }
                        #region 最小图形长度
                        // 获取最小值
                        if (!string.IsNullOrEmpty(fXEsrAnlLst[i].FrctPrc))
                        {
                            // Rates from every detail row, not just the visible ones, go into
                            // priceLst. The axis range therefore covers the whole list and stays
                            // fixed while the window scrolls; StartRowValueChanged does not
                            // recompute it.
                            priceLst.Add(DataConvert.Object2Double(fXEsrAnlLst[i].FrctPrc, 0));
                        }
                        if (!string.IsNullOrEmpty(fXEsrAnlLst[i].CurMktPrc))
                        {
                            priceLst.Add(DataConvert.Object2Double(fXEsrAnlLst[i].CurMktPrc, 0));
                        }
                        if (!string.IsNullOrEmpty(fXEsrAnlLst[i].TrgtPrc))
                        {
                            priceLst.Add(DataConvert.Object2Double(fXEsrAnlLst[i].TrgtPrc, 0));
                        }
                        // Until a row with a rate is seen, MinPrice and MaxPrice are not touched.
                        // They are not reset per currency, so a currency with no rates at all
                        // keeps the previous bounds.
                        if (priceLst.Count > 0)
                        {
                            double minPrice = priceLst.Min();
                            // 获取最大值
                            double maxPrice = priceLst.Max();
                            // The bounds are recomputed after each row, and the last pass leaves
                            // the result for all rows. Example: rates from 6.5 to 7.0 give a range
                            // of 0.5 and padding of 0.1, so MinPrice is 6.4 and MaxPrice 7.1. A
                            // negative lower bound is raised to 0.
                            MinPrice = minPrice - (maxPrice - minPrice) / 5;
                            MinPrice = MinPrice >= 0 ? MinPrice : 0;
                            MaxPrice = maxPrice + (maxPrice - minPrice) / 5;
                        }
                        #endregion
                    }
                }
                #endregion

                // The flags look only at the visible window. StartRowValueChanged does not change
                // them when the window scrolls.
                IsShowFrctPrc = YValuesFrctPrc != null && YValuesFrctPrc.Count > 0 && YValuesFrctPrc.ToList().Exists(n => !double.IsNaN(n));
                IsShowCurMktPrc = YValuesCurMktPrc != null && YValuesCurMktPrc.Count > 0 && YValuesCurMktPrc.ToList().Exists(n => !double.IsNaN(n));
                IsShowTrgtPrc = YValuesTrgtPrc != null && YValuesTrgtPrc.Count > 0 && YValuesTrgtPrc.ToList().Exists(n => !double.IsNaN(n));
                // 历史价格数据
                _txnDtPrcLst = foreginInvestReportBiz.GetHistoryPrice(SelectedReport.IntlgIvsCnsltRptID, SelectedCcy.ParmEngNm);
                // The history list is fetched with the currency's ParmEngNm, while the row and
                // advice loads use ParVal. The bound is price count minus 180.
                MaxStartRowHistoryPrice = _txnDtPrcLst.Count - rowsPerPageHistoryPrice;
                isViewInited = false;
                // The history window opens on its last page: StartRowHistoryPrice is set to Count
                // - 180 so the newest 180 prices show. isViewInited is cleared first so the setter
                // skips StartRowHistoryPriceValueChanged, and the loop below fills the series
                // once. With 500 prices, StartRowHistoryPrice is 320 and rows 320..499 are drawn.
                // With fewer than 180 prices it stays 0, so every row is drawn and the pointer
                // index is the row's position.
                StartRowHistoryPrice = Math.Max(MaxStartRowHistoryPrice, 0);
                isViewInited = true;
                // From here on isViewInited stays true, so later StartRow and StartRowHistoryPrice
                // changes redraw at once, even before ViewLoaded has set the flag itself.
                YValuesHistoryPrice.Clear();
                // 历史价格图的日子显示
                XLabelsHPDt.Clear();
                // 历史价格图高亮数据
                XLabelsHPDtHighLight.Clear();
                XLabelTitleHP = "";
                // Same window test as StartRowHistoryPriceValueChanged, run inline because the
                // setter call above was made while the flag was false.
                for (int i = 0; i < _txnDtPrcLst.Count; i++)
                {
                    if (i >= StartRowHistoryPrice && i < StartRowHistoryPrice + rowsPerPageHistoryPrice)
                    {
                        if (i == StartRowHistoryPrice)
                        {
                            // The history X-axis title is the year of the first visible price
                            // only; prices from later years inside the window do not change it.
                            XLabelTitleHP = DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("yyyy");
                        }
                        YValuesHistoryPrice.Add(DataConvert.Object2Decimal(_txnDtPrcLst[i].TxnPrc, 0));
                        XLabelsHPDt.Add(DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("M.dd"));
                        XLabelsHPDtHighLight.Add(DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("yyyy/MM/dd"));
                    }
                }
                // 汇率走势备注
                var txnPrcDsc = foreginInvestReportBiz.GetPrcTrndDscByCcyEnNm(SelectedCcy.ParmEngNm);
                // When no description is found, CcyPairPriceBsnDsc keeps the "" from the reset.
                if (txnPrcDsc != null)
                {
                    CcyPairPriceBsnDsc = txnPrcDsc.BsnDsc;
                }
                // 建议
                InvestConsultantDsc = foreginInvestReportBiz.GetInvestConsultantDsc(SelectedReport.IntlgIvsCnsltRptID, SelectedCcy.ParVal);
                // The setter rebuilds the 12-row window once more from the already filled
                // fXEsrAnlLst, whether or not the flag was already true.
                IsExposureAnalysis = true;
            }
        }
        #endregion

        #region 源头资金敞口线图变化
        /// <summary>
        /// 源头资金敞口线图选择变化处理
        /// </summary>
        private void StartRowValueChanged()
        {
            #region 敞口分析图形
            // 第一个图竖坐标数据
            YValuesCFAmt.Clear();
            // 第二个图的竖坐标数据
            YValuesAlrdyLockCFAmt.Clear();
            // 两个图的横坐标数据
            XLabels.Clear();
            // 两个图的横坐标数据（年）
            XLabelsYear.Clear();
            // 两个图的横坐标数据（高亮）
            XLabelHighLights.Clear();
            #endregion
            #region 投顾盈损图形
            // 投顾盈损图形竖坐标数据
            YValuesIntlgIvsCnsltPlAddAmt.Clear();
            #endregion
            #region 获取建议价格
            YValuesFrctPrc.Clear();
            YValuesCurMktPrc.Clear();
            YValuesTrgtPrc.Clear();
            #endregion

            // Rebuilds only the window series and labels from fXEsrAnlLst at the current StartRow.
            // The rate range, IsShow flags, totals and detail texts keep their values. With
            // StartRow 18 and 30 rows, rows 18–29 are drawn; with StartRow at or past the end, the
            // series stay empty.
            if (fXEsrAnlLst != null && fXEsrAnlLst.Count > 0)
            {
                // Uses the same window test and label rules as the load in SelectedCcyChanged, so
                // a change to one should be mirrored in the other.
                for (int i = 0; i < fXEsrAnlLst.Count; i++)
                {
                    // 第一个图y轴数据
                    if (i >= StartRow && i < StartRow + rowsPerPage)
                    {
                        YValuesCFAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].CFAmt, 0));
                        // 第二个图y轴数据
                        YValuesAlrdyLockCFAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].AlrdyLockCFAmt, 0));
                        // 第一、二个图x轴数据（年）
                        if (i == StartRow)
                        {
                            XLabelsYear.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy"));
                        }
                        else
                        {
                            if (DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy") == DataConvert.Convert2DateTime(fXEsrAnlLst[i - 1].PrcDt).ToString("yyyy"))
                            {
                                XLabelsYear.Add("");
                            }
                            else
                            {
                                XLabelsYear.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("yyyy"));
                            }
                        }
                        // 第一、二个图x轴数据
                        XLabels.Add(DataConvert.Convert2DateTime(fXEsrAnlLst[i].PrcDt).ToString("M.dd"));
                        // 第一、二个图x轴数据高亮
                        XLabelHighLights.Add(fXEsrAnlLst[i].TxnSrtDtFmt + "-" + fXEsrAnlLst[i].TxnTmDtFmt);
                        // 投顾盈损
                        YValuesIntlgIvsCnsltPlAddAmt.Add(DataConvert.Object2Decimal(fXEsrAnlLst[i].IntlgIvsCnsltPlAddAmt, 0));
                        // 建议汇率图
                        if (string.IsNullOrEmpty(fXEsrAnlLst[i].FrctPrc))
                        {
                            YValuesFrctPrc.Add(double.NaN);
                        }
                        else
                        {
                            YValuesFrctPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].FrctPrc, 0));
                        }
                        if (string.IsNullOrEmpty(fXEsrAnlLst[i].CurMktPrc))
                        {
                            YValuesCurMktPrc.Add(double.NaN);
                        }
                        else
                        {
                            YValuesCurMktPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].CurMktPrc, 0));
                        }
                        if (string.IsNullOrEmpty(fXEsrAnlLst[i].TrgtPrc))
                        {
                            YValuesTrgtPrc.Add(double.NaN);
                        }
                        else
                        {
                            YValuesTrgtPrc.Add(DataConvert.Object2Double(fXEsrAnlLst[i].TrgtPrc, 0));
                        }
                    }
                }
            }
        }
        #endregion

        #region 历史价格选择变化
        /// <summary>
        /// Redraws the history window from _txnDtPrcLst at StartRowHistoryPrice. For example, start
        /// 100 draws prices 100–279 when at least 280 exist, and fewer near the end of the list.
        /// </summary>
        private void StartRowHistoryPriceValueChanged()
        {
            #region 获取历史价格数据
            // 历史价格图的日子显示
            XLabelsHPDt.Clear();
            // 历史价格图高亮数据
            XLabelsHPDtHighLight.Clear();
            YValuesHistoryPrice.Clear();
            XLabelTitleHP = "";
            // An empty or null price list leaves the series and labels cleared, and the title "".
            if (_txnDtPrcLst != null && _txnDtPrcLst.Count > 0)
            {
                for (int i = 0; i < _txnDtPrcLst.Count; i++)
                {
                    if (i >= StartRowHistoryPrice && i < StartRowHistoryPrice + rowsPerPageHistoryPrice)
                    {
                        if (i == StartRowHistoryPrice)
                        {
                            XLabelTitleHP = DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("yyyy");
                        }
                        YValuesHistoryPrice.Add(DataConvert.Object2Decimal(_txnDtPrcLst[i].TxnPrc, 0));
                        XLabelsHPDt.Add(DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("M.dd"));
                        XLabelsHPDtHighLight.Add(DataConvert.Convert2DateTime(_txnDtPrcLst[i].TxnDt).ToString("yyyy/MM/dd"));
                    }
                }
            }
            #endregion
        }
        #endregion

        #region 定位选择数据信息
        /// <summary>
        /// 定位选择数据信息
        /// </summary>
        /// <param name="_seq">当前定位序号</param>
        private void ShowSelectFXEsrAnl(int _seq)
        {
            // Shows the detail row at list position _seq of the filtered list. The pointer setters
            // pass StartRow plus the pointer offset, e.g. 18 + 3 gives row 21.
            if (fXEsrAnlLst != null && fXEsrAnlLst.Count > 0)
            {
                // ElementAtOrDefault yields null for a position outside the list, negative ones
                // included, so such a pointer changes nothing.
                var getSelectSum = fXEsrAnlLst.ElementAtOrDefault(_seq);
                if (getSelectSum != null)
                {
                    #region 显示数据
                    // An "01" row fills the plain fields and blanks the buy fields, and any other
                    // code does the reverse, so only one side shows values at a time.
                    if (getSelectSum.FnMktBsnTpCd == "01")
                    {
                        // 无点差金额
                        CFAmt = getSelectSum.CFAmtFmt;
                        AlrdyLockCFAmt = getSelectSum.AlrdyLockCFAmtFmt;
                        // The amount fields use the row's own *Fmt texts, but the profit-and-loss
                        // fields take the raw IntlgIvsCnsltPlAddAmt, unlike the N2 totals set
                        // after a load.
                        IntlgIvsCnsltPlAddAmt = getSelectSum.IntlgIvsCnsltPlAddAmt;
                        IntlgIvsCnsltPlAddAmtFmtBsnTp = getSelectSum.IntlgIvsCnsltPlAddAmt;

                        // 有点差金额清空
                        CFBuyAmt = "";
                        AlrdyLockCFBuyAmt = "";
                        IntlgIvsCnsltPlAddBuyAmt = "";
                        IvsCnsltPlAddBuyAmtFmtBsnTp = "";
                    }
                    else
                    {
                        // 无点差金额空
                        CFAmt = "";
                        AlrdyLockCFAmt = "";
                        IntlgIvsCnsltPlAddAmt = "";
                        IntlgIvsCnsltPlAddAmtFmtBsnTp = "";

                        // 有点差金额
                        CFBuyAmt = getSelectSum.CFAmtFmt;
                        AlrdyLockCFBuyAmt = getSelectSum.AlrdyLockCFAmtFmt;
                        IntlgIvsCnsltPlAddBuyAmt = getSelectSum.IntlgIvsCnsltPlAddAmt;
                        IvsCnsltPlAddBuyAmtFmtBsnTp = getSelectSum.IntlgIvsCnsltPlAddAmt;
                    }
                    FrctPrc = string.Format("{0:N2}", getSelectSum.FrctPrc);
                    CurMktPrc = string.Format("{0:N2}", getSelectSum.CurMktPrc);
                    TrgtPrc = string.Format("{0:N2}", getSelectSum.TrgtPrc);
                    #endregion
                    #region 设置颜色
                    // Colours are recomputed for all six texts, including the ones just blanked,
                    // so a blanked side does not keep the colour of an earlier value.
                    CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFAmt);
                    AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFAmt);
                    CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(CFBuyAmt);
                    AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(AlrdyLockCFBuyAmt);
                    IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddAmt);
                    IntlgIvsCnsltPlAddBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(IntlgIvsCnsltPlAddBuyAmt);
                    #endregion
                }
            }
        }
        #endregion
        #region 定位选择数据信息
        /// <summary>
        /// 定位选择数据信息
        /// </summary>
        /// <param name="_seq">当前定位序号</param>
        private void ShowSelectHistoryPrice(double _seq)
        {
            // The price is found by Seq value, not by list position; the XPointerHistoryPrice
            // setter supplies StartRowHistoryPrice plus the pointer offset as that value. When
            // nothing matches, HPrice keeps its previous text.
            if (_txnDtPrcLst != null && _txnDtPrcLst.Count > 0)
            {
                var getSelectSum = _txnDtPrcLst.FirstOrDefault(n => n.Seq == _seq);
                if (getSelectSum != null)
                {
                    #region 显示数据
                    HPrice = string.Format("{0:N2}", getSelectSum.TxnPrc);
                    #endregion
                }
            }
        }
        #endregion
        #region 导出
        private ICommand _exportCommand;
        /// <summary>
        /// Created on first access and reused afterwards. RelayCommand runs OnExportCommand without
        /// a parameter.
        /// </summary>
        public ICommand ExportCommand =>
            _exportCommand ?? (_exportCommand = new RelayCommand(OnExportCommand));
        /// <summary>
        /// Builds the export view in order: title and date, a history chart of the newest 360
        /// prices, the trend and advice texts, one chart per batch of up to 12 detail rows, and the
        /// notes. It then shows them in a modal ImportPDFWindow.
        /// </summary>
        private void OnExportCommand()
        {
            // Returns without building anything when either list is missing.
            if (_txnDtPrcLst == null || FXEsrAnls == null)
            {
                return;
            }
            #region 画图
            // 汇率走势，最近360条
            int rowCount = 360;
            int hCount = _txnDtPrcLst.Count;
            List<TxnDtPrc> _txnDtPrcLstTemp = _txnDtPrcLst;
            // Keeps the newest 360 prices: with 500 prices, GetRange copies rows 140–499. With 360
            // or fewer prices, _txnDtPrcLstTemp is the list itself.
            if (hCount > rowCount)
            {
                _txnDtPrcLstTemp = _txnDtPrcLst.GetRange(hCount - rowCount, rowCount);
            }

            ChartHistoryPrice chartHistoryPrice = new ChartHistoryPrice()
            {
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                Height = 400
            };
            // The export chart has its own view model over this slice and does not depend on the
            // 180-price window or StartRowHistoryPrice.
            ChartHistoryPriceViewModel dataModel = new ChartHistoryPriceViewModel(_txnDtPrcLstTemp);
            chartHistoryPrice.DataContext = dataModel;
            #region 走势说明
            // 橙色字体
            SolidColorBrush orangeBrush = (SolidColorBrush)ThemeManager.Instance.GetThemeColorByKey("Brush00D0FF_107DE5");
            // 灰色字体
            SolidColorBrush grayBrush = (SolidColorBrush)ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            // 标题
            TextBlock title = new TextBlock()
            {
                Text = "投顾报告 " + (SelectedReport != null ? SelectedReport.IntlgIvsCnsltRptID : ""),
                Margin = new Thickness(0, 16, 0, 16),
                Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushFFC51E_107DE5"),
                FontSize = 16,
                FontWeight = FontWeights.SemiBold,
                HorizontalAlignment = HorizontalAlignment.Center,
                LineHeight = 24
            };
            // 时间
            TextBlock timeTextBlock = new TextBlock()
            {
                Text = DateTime.Now.ToString("yyyy.MM.dd"),
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 12,
                Foreground = ThemeManager.Instance.GetThemeColorByKey("Brush858F99_5F6368"),
                FontWeight = FontWeights.SemiBold,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Bottom,
                LineHeight = 24
            };
            // 标题与时间
            Grid titlePanel = new Grid();
            // Title and date share the Grid's single cell: the title is centred and the date sits
            // at the right and bottom of the same area.
            titlePanel.Children.Add(title);
            titlePanel.Children.Add(timeTextBlock);
            // 走势说明
            StackPanel marketTrendstackPanel = new StackPanel()
            {
                Orientation = Orientation.Vertical
            };
            TextBlock marketTrendDsc = new TextBlock()
            {
                Text = "走势说明：",
                FontSize = 12,
                Margin = new Thickness(0, 16, 0, 0),
                Foreground = orangeBrush,
                LineHeight = 24
            };
            TextBlock marketTrendDscContent = new TextBlock()
            {
                Text = CcyPairPriceBsnDsc,
                FontSize = 12,
                Margin = new Thickness(0, 0, 0, 0),
                Foreground = grayBrush,
                TextWrapping = TextWrapping.Wrap,
                LineHeight = 24
            };
            TextBlock investConsultDsc = new TextBlock()
            {
                Text = "投顾建议：",
                FontSize = 12,
                Margin = new Thickness(0, 16, 0, 0),
                Foreground = orangeBrush,
                LineHeight = 24
            };
            // Blank or whitespace-only advice prints as nothing; otherwise only trailing
            // whitespace is removed.
            TextBlock investConsultDscContent = new TextBlock()
            {
                Text = string.IsNullOrWhiteSpace(InvestConsultantDsc) ? "" : InvestConsultantDsc.TrimEnd(),
                FontSize = 12,
                Margin = new Thickness(0, 0, 0, 0),
                Foreground = grayBrush,
                TextWrapping = TextWrapping.Wrap,
                LineHeight = 24
            };
            marketTrendstackPanel.Children.Add(marketTrendDsc);
            marketTrendstackPanel.Children.Add(marketTrendDscContent);
            marketTrendstackPanel.Children.Add(investConsultDsc);
            marketTrendstackPanel.Children.Add(investConsultDscContent);
            #endregion
            #region 3个图形
            // 第一个图汇率走势图（历年数据）
            List<ChartIntlgIvsCnsltAndPriceControl> chartIntlgIvsCnsltAndPriceLst = new List<ChartIntlgIvsCnsltAndPriceControl>();

            // 图片数据按12个的倍数传递数据（分批）
            Dictionary<int, List<FXEsrAnlModel>> chartIntlgIvsCnsltPlAddAmtLst = new Dictionary<int, List<FXEsrAnlModel>>();
            // Summary rows are read from FXEsrAnls, because fXEsrAnlLst no longer holds them after
            // the currency load.
            var sumData = FXEsrAnls.ToList().FindAll(n => n.RcrdIdr == "2");
            int pageSize = 12;
            // Batches hold 12 detail rows each, and only the newest 240 rows are exported, which
            // gives at most 20 batch charts.
            int maxSize = 240;
            var rowTotal = fXEsrAnlLst.Count;
            // Up to 12 rows, zero included, form one batch that is fXEsrAnlLst itself, with Seq
            // left as it is. With no detail rows, the single chart gets only the summary rows.
            if (rowTotal <= pageSize)
            {
                chartIntlgIvsCnsltPlAddAmtLst.Add(0, fXEsrAnlLst);
            }
            else if (rowTotal > pageSize && rowTotal < maxSize)
            {
                // Ceiling division. For 30 rows, 30 / 12 = 2 plus 1 for the remainder, so three
                // batches of 12, 12 and 6 rows.
                int forCount = fXEsrAnlLst.Count / pageSize + (fXEsrAnlLst.Count % pageSize > 0 ? 1 : 0);
                for (int i = 0; i < forCount; i++)
                {
                    List<FXEsrAnlModel> rows;
                    if (i < forCount - 1)
                    {
                        rows = fXEsrAnlLst.GetRange(i * pageSize, pageSize);
                    }
                    else
                    {
                        // The last batch takes whatever remains, rows 24–29 in the 30-row example.
                        rows = fXEsrAnlLst.GetRange(i * pageSize, rowTotal - i * pageSize);
                    }
                    if (rows != null)
                    {
                        foreach (var item in rows)
                        {
                            // Seq is reset to the position inside the batch (0–11). The row
                            // objects are shared, so after an export the same rows in fXEsrAnlLst
                            // and FXEsrAnls carry these batch positions.
                            item.Seq = rows.IndexOf(item);
                        }
                        chartIntlgIvsCnsltPlAddAmtLst[i] = rows;
                    }
                }
            }
            else if (rowTotal >= maxSize)
            {
                // At 240 rows or more only the newest 240 are used; with 300 rows these are rows
                // 60–299.
                var maxRows = fXEsrAnlLst.GetRange(rowTotal - maxSize, maxSize);
                // 240 / 12 + 240 % 12 = 20 + 0, so 20 batches, and every GetRange below takes
                // exactly 12 rows.
                int forCount = maxRows.Count / pageSize + maxRows.Count % pageSize;
                for (int i = 0; i < forCount; i++)
                {
                    var rows = maxRows.GetRange(i * pageSize, pageSize);
                    if (rows != null)
                    {
                        foreach (var item in rows)
                        {
                            item.Seq = rows.IndexOf(item);
                        }
                        chartIntlgIvsCnsltPlAddAmtLst[i] = rows;
                    }
                }
            }
            // plCount singles out the first batch, which is the only one that gets the summary
            // rows and IsVisible set to Visible; later batches get Collapsed.
            int plCount = 0;
            foreach (var item in chartIntlgIvsCnsltPlAddAmtLst)
            {
                ChartIntlgIvsCnsltAndPriceControl chartIntlgIvsCnsltPlAddAmt = new ChartIntlgIvsCnsltAndPriceControl()
                {
                    Margin = new Thickness(0, 20, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Height = 800
                };
                ChartIntlgIvsCnsltAndPriceControlViewModel chartIntlgIvsCnsltPlAddAmtModel = new ChartIntlgIvsCnsltAndPriceControlViewModel(item.Value);
                if (plCount == 0)
                {
                    List<FXEsrAnlModel> total = new List<FXEsrAnlModel>();
                    total.AddRange(item.Value);
                    // Summary rows are appended after the batch's detail rows, so the first
                    // chart's model sees both kinds of row in one list.
                    total.AddRange(sumData);
                    chartIntlgIvsCnsltPlAddAmtModel = new ChartIntlgIvsCnsltAndPriceControlViewModel(total);
                    chartIntlgIvsCnsltPlAddAmtModel.IsVisible = Visibility.Visible;
                }
                else
                {
                    chartIntlgIvsCnsltPlAddAmtModel = new ChartIntlgIvsCnsltAndPriceControlViewModel(item.Value);
                    chartIntlgIvsCnsltPlAddAmtModel.IsVisible = Visibility.Collapsed;
                }
                chartIntlgIvsCnsltPlAddAmt.DataContext = chartIntlgIvsCnsltPlAddAmtModel;
                chartIntlgIvsCnsltAndPriceLst.Add(chartIntlgIvsCnsltPlAddAmt);
                plCount++;
            }
            #endregion
            #region 备注
            TextBlock noteOne = new TextBlock()
            {
                Text = "本建议及所列示信息仅供参考：",
                FontSize = 12,
                Margin = new Thickness(0, 24, 0, 0),
                Foreground = orangeBrush,
                TextWrapping = TextWrapping.Wrap,
                LineHeight = 24
            };
            string noteIntlgIvsCnsltTwo = "上述建议及预测不构成对示例机构的任何约束和义务，示例机构保留对上述信息的解释权利。";
            TextBlock noteTwo = new TextBlock()
            {
                Text = noteIntlgIvsCnsltTwo,
                FontSize = 12,
                Foreground = orangeBrush,
                TextWrapping = TextWrapping.Wrap,
                LineHeight = 24
            };
            StackPanel notePanel = new StackPanel()
            {
                Orientation = Orientation.Vertical
            };
            notePanel.Children.Add(noteOne);
            notePanel.Children.Add(noteTwo);
            #endregion
            #region 窗口显示
            // ImportPDFWindow receives the elements in the order listed here, and ShowDialog
            // blocks until the window closes.
            ImportPDFWindow pdfW = new ImportPDFWindow();
            List<FrameworkElement> chartElements = new List<FrameworkElement>
            {
                titlePanel,
                chartHistoryPrice,
                marketTrendstackPanel
            };
            chartElements.AddRange(chartIntlgIvsCnsltAndPriceLst);
            chartElements.Add(notePanel);
            pdfW.AddRangChildren(chartElements);
            pdfW.ShowDialog();
            #endregion
            #endregion
        }
        #endregion


        #region 用于投资监控-投顾报告-货币品种选择变化——汇率走势图形相关属性
        // 历史汇率价格数据
        private List<TxnDtPrc> _txnDtPrcLst = new List<TxnDtPrc>();
        #endregion

        #region 图表相关绑定的属性
        #region 数字显示格式化
        /// <summary>
        /// Axis label formatters. N0 rounds to whole numbers (1234.567 gives "1,235") and N2 keeps
        /// two decimals ("1,234.57"), both with the current culture's separators.
        /// </summary>
        public Func<double, string> FormatterN0 { get; set; }
        #endregion

        #region 价格显示格式化
        public Func<double, string> FormatterN2 { get; set; }
        #endregion
        #endregion


        #region 初始化
        /// <summary>
        /// Sets up all collections, window sizes, pointers and formatters before any selection
        /// handler can run, since those handlers clear the collections without null checks.
        /// </summary>
        public ForeginInvestReportViewModel()
        {
            InitializeView();
        }

        /// <summary>
        /// Formatted totals from the current currency's summary rows, written in SelectedCcyChanged
        /// and copied into the displayed total fields there.
        /// </summary>
        public string sumCFAmt = "";
        public string sumAlrdyLockCFAmt = "";
        public string sumIntlgIvsCnsltPlAddAmt = "";
        public string sumIntlgIvsCnsltPlAddAmtFmtBsnTp = "";
        public string sumCFBuyAmt = "";
        public string sumAlrdyLockCFBuyAmt = "";
        public string sumIntlgIvsCnsltPlAddBuyAmt = "";
        public string sumIvsCnsltPlAddBuyAmtFmtBsnTp = "";

        /// <summary>
        /// Creates every collection the handlers clear, along with the window sizes and pointers.
        /// The client fields come from the current company in Environments.
        /// </summary>
        private void InitializeView()
        {
            #region 客户相关信息
            CstNm = Environments.Instance.CurCompany.CompanyNm;
            CstID = Environments.Instance.CurCompany.CompanyId;
            #endregion

            // 业务处理类
            foreginInvestReportBiz = new ForeginInvestReportBiz();
            #region 初始化
            // 货币品种
            Ccys = new ObservableCollection<Param>();
            // 受限资金每次走势图所显示详情走势列表
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>();
            // LiveCharts
            YValuesCFAmt = new ChartValues<decimal>();
            YValuesAlrdyLockCFAmt = new ChartValues<decimal>();
            #region 两个图的横坐标数据
            XLabels = new List<string>();
            #endregion
            #region 两个图的横坐标数据（年）
            XLabelsYear = new List<string>();
            #endregion
            #region 两个图的横坐标数据（高亮）
            XLabelHighLights = new List<string>();
            #endregion
            #region 历史价格图形
            YValuesHistoryPrice = new ChartValues<decimal>();
            XLabelsHPDt = new List<string>();
            XLabelsHPDtHighLight = new List<string>();
            #endregion
            #region 投顾盈损图形
            YValuesIntlgIvsCnsltPlAddAmt = new ChartValues<decimal>();
            #endregion
            #region 建议价格图形
            YValuesFrctPrc = new ChartValues<double>();
            YValuesCurMktPrc = new ChartValues<double>();
            YValuesTrgtPrc = new ChartValues<double>();
            #endregion
            // Window sizes: 12 detail rows per chart window and 180 history prices. MaxStartRow
            // and MaxStartRowHistoryPrice are derived from these in SelectedCcyChanged.
            rowsPerPage = 12;
            rowsPerPageHistoryPrice = 180;
            // 曲线定位初始化
            XPointerExposureAnalysis = -5;
            YPointerExposureAnalysis = 0;
            // Setting the pointers to -5 changes them from 0, so each one is announced. No row is
            // shown, because the detail list is still empty and ShowSelectFXEsrAnl returns on an
            // empty list.
            XPointerIntlgIvsCnslt = -5;
            YPointerIntlgIvsCnslt = 0;
            XPointerPrice = -5;
            YPointerPrice = 0;
            #endregion
            #region 图形格式化
            // N0 is used for amounts and N2 for prices, as the region names say; both lambdas are
            // called with the axis value.
            FormatterN0 = x => x.ToString("N0");
            FormatterN2 = x => x.ToString("N2");
            #endregion
        }
        #endregion


        #region 页面初始化params数据时要根据parameter重新加载界面数据
        /// <summary>
        /// Opens the panel on a given report ID. The parameter must be a string, since a cast
        /// rather than "as" is used. The list is reloaded when the ID is missing from it, and the
        /// report is selected when found; an unknown ID leaves the selection as it was.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            string rptID = "";
            if (parameter != null)
            {
                rptID = (string)parameter;
                // 判断传入的是否存在列表中
                if (Reports == null || Reports.FirstOrDefault(n => n.IntlgIvsCnsltRptID == rptID) == null)
                {
                    // 初始化界面数据
                    LoadReportLst();
                }
                // 判断传入的是否存在列表中
                if (Reports != null && Reports.Count > 0)
                {
                    var getIntlgIvsCnsltRpt = Reports.FirstOrDefault(n => n.IntlgIvsCnsltRptID == rptID);
                    if (getIntlgIvsCnsltRpt != null)
                    {
                        SelectedReport = getIntlgIvsCnsltRpt;
                    }
                }
            }

        }
        #endregion

        #region 加载界面数据
        /// <summary>
        /// When the list is empty, reports are fetched and the first one selected. Otherwise a
        /// selected report is reloaded by calling SelectedReportChanged directly, so the data is
        /// refreshed without changing the selection; with no selection, the first report is chosen.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (Reports == null || Reports.Count <= 0)
            {
                // 初始化界面数据
                LoadReportLst();
                if (Reports != null && Reports.Count > 0)
                {
                    // 默认选择第一个投顾报告
                    SelectedReport = Reports[0];
                }
            }
            else
            {
                if (SelectedReport != null)
                {
                    SelectedReportChanged();
                }
                else
                {
                    // 默认选择第一个投顾报告
                    SelectedReport = Reports[0];
                }
            }
            // Set last, so StartRow and StartRowHistoryPrice changes made earlier in this load
            // only store their values, unless a currency load has already set the flag.
            isViewInited = true;
        }
        #endregion
        #region 初始化界面数据
        /// <summary>
        /// Fetches the report list and keeps only the first entry for each IntlgIvsCnsltRptID, e.g.
        /// IDs A, B, A give A, B. The result replaces Reports with a new collection.
        /// </summary>
        private void LoadReportLst()
        {
            List<IntlgIvsCnsltRpt> reports = new List<IntlgIvsCnsltRpt>();
            foreach (var item in foreginInvestReportBiz.GetIntlgIvsCnsltRptLst())
            {
                if (!reports.Exists(n => n.IntlgIvsCnsltRptID == item.IntlgIvsCnsltRptID))
                {
                    reports.Add(item);
                }
            }
            //获取投顾报告值
            Reports = new ObservableCollection<IntlgIvsCnsltRpt>(reports);
        }
        #endregion
    }
}
