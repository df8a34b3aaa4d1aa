/*
 * Turns a list of price records into chart series and axis data for a twelve-row window, and shows
 * the three prices of the record under the chart pointer. The constructor runs InitializeView to
 * create empty collections and settings, stores the list, then calls SelectedCcyChanged, which
 * filters the list and appends labels and values for the window. The collections are appended to
 * rather than replaced, so after construction they hold exactly one window's worth of points.
 * Moving the pointer through XPointerPrice looks up a record by its Seq and copies its prices into
 * FrctPrc, CurMktPrc and TrgtPrc.
 */
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Env;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using LiveCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ChartPriceViewModel : ViewModelBase
    {
        #region 属性

        private string cstID;
        public string CstID
        {
            get => cstID;
            set => Set(() => CstID, ref cstID, value);
        }
        private string cstNm;
        public string CstNm
        {
            get => cstNm;
            set => Set(() => CstNm, ref cstNm, value);
        }

        /// <summary>
        /// Built from the constructor's list before SelectedCcyChanged filters it, so it still
        /// holds records whose RcrdIdr is not "1", which the chart series leave out.
        /// </summary>
        private ObservableCollection<FXEsrAnlModel> fXEsrAnls;

        public ObservableCollection<FXEsrAnlModel> FXEsrAnls
        {
            get => fXEsrAnls;
            set => Set(() => FXEsrAnls, ref fXEsrAnls, value);
        }
        /// <summary>
        /// One "M.dd" label per windowed row: the month without padding and a two-digit day. It is
        /// index-aligned with XLabelsYear, XLabelHighLights and the three Y series.
        /// </summary>
        private List<string> xLabels;

        public List<string> XLabels
        {
            get => xLabels;
            set => Set(() => XLabels, ref xLabels, value);
        }
        /// <summary>
        /// Holds the four-digit year only on the first windowed row and where the year differs from
        /// the previous row, with an empty string elsewhere, so each year is labelled once per run.
        /// </summary>
        private List<string> xLabelsYear;

        public List<string> XLabelsYear
        {
            get => xLabelsYear;
            set => Set(() => XLabelsYear, ref xLabelsYear, value);
        }
        /// <summary>
        /// Per windowed row, TxnSrtDtFmt and TxnTmDtFmt joined by a hyphen.
        /// </summary>
        private List<string> xLabelHighLights;

        public List<string> XLabelHighLights
        {
            get => xLabelHighLights;
            set => Set(() => XLabelHighLights, ref xLabelHighLights, value);
        }
        /// <summary>
        /// Each Y series holds one value per windowed row, with NaN where the record's price string
        /// is empty, so positions stay aligned with the labels.
        /// </summary>
        private ChartValues<double> yValuesFrctPrc;

        public ChartValues<double> YValuesFrctPrc
        {
            get => yValuesFrctPrc;
            set => Set(() => YValuesFrctPrc, ref yValuesFrctPrc, value);
        }
        private ChartValues<double> yValuesCurMktPrc;

        public ChartValues<double> YValuesCurMktPrc
        {
            get => yValuesCurMktPrc;
            set => Set(() => YValuesCurMktPrc, ref yValuesCurMktPrc, value);
        }
        private ChartValues<double> yValuesTrgtPrc;

        public ChartValues<double> YValuesTrgtPrc
        {
            get => yValuesTrgtPrc;
            set => Set(() => YValuesTrgtPrc, ref yValuesTrgtPrc, value);
        }

        /// <summary>
        /// Pointer position relative to StartRow; every set also refreshes the displayed prices.
        /// </summary>
        private double xPointerPrice;

        public double XPointerPrice
        {
            get => xPointerPrice;
            set
            {
                Set(() => XPointerPrice, ref xPointerPrice, value);
                // The position is converted with Object2Int, offset by StartRow and matched
                // against Seq, so the records' Seq values must follow list position for the right
                // record to show. When InitializeView sets -5, the list is still the empty field
                // initializer, so the lookup finds nothing.
                ShowSelectFXEsrAnl(StartRow + XPointerPrice.Object2Int(0));
            }
        }
        private double yPointerPrice;

        public double YPointerPrice
        {
            get => yPointerPrice;
            set => Set(() => YPointerPrice, ref yPointerPrice, value);
        }
        private string frctPrc;

        public string FrctPrc
        {
            get => frctPrc;
            set => Set(() => FrctPrc, ref frctPrc, value);
        }
        private string curMktPrc;

        public string CurMktPrc
        {
            get => curMktPrc;
            set => Set(() => CurMktPrc, ref curMktPrc, value);
        }

        private string trgtPrc;
        public string TrgtPrc
        {
            get => trgtPrc;
            set => Set(() => TrgtPrc, ref trgtPrc, value);
        }
        private bool isShowFrctPrc;

        public bool IsShowFrctPrc
        {
            get => isShowFrctPrc;
            set => Set(() => IsShowFrctPrc, ref isShowFrctPrc, value);
        }
        private bool isShowCurMktPrc;

        public bool IsShowCurMktPrc
        {
            get => isShowCurMktPrc;
            set => Set(() => IsShowCurMktPrc, ref isShowCurMktPrc, value);
        }

        private bool isShowTrgtPrc;
        public bool IsShowTrgtPrc
        {
            get => isShowTrgtPrc;
            set => Set(() => IsShowTrgtPrc, ref isShowTrgtPrc, value);
        }
        /// <summary>
        /// Y-axis bounds, computed across all filtered records rather than only the windowed ones.
        /// </summary>
        private double minPrice;
        public double MinPrice
        {
            get => minPrice;
            set => Set(() => MinPrice, ref minPrice, value);
        }

        private double maxPrice;
        public double MaxPrice
        {
            get => maxPrice;
            set => Set(() => MaxPrice, ref maxPrice, value);
        }

        /// <summary>
        /// Window size, set to 12 in InitializeView; it must be set before SelectedCcyChanged runs.
        /// </summary>
        int rowsPerPage { get; set; }
        private int maxStartRow;

        /// <summary>
        /// Record count minus the window size; this is negative when fewer than 12 records remain,
        /// e.g. 8 records give -4.
        /// </summary>
        public int MaxStartRow
        {
            get => maxStartRow;
            set => Set(() => MaxStartRow, ref maxStartRow, value);
        }

        private int startRow;

        /// <summary>
        /// First row of the window. It is still 0 during construction, so the initial window is the
        /// first twelve records; changing it later does not rebuild the series by itself.
        /// </summary>
        public int StartRow
        {
            get => startRow;
            set => Set(() => StartRow, ref startRow, value);
        }

        int rowsPerPageHistoryPrice { get; set; }
        /// <summary>
        /// Axis formatters for the current culture: N0 rounds to whole numbers with group
        /// separators, and N2 keeps two decimals.
        /// </summary>
        public Func<double, string> FormatterN0 { get; set; }

        public Func<double, string> FormatterN2 { get; set; }
        #endregion

        /// <summary>
        /// Order matters: InitializeView must create the collections before SelectedCcyChanged
        /// appends to them. The list is kept by reference, so the filtering in SelectedCcyChanged
        /// also removes entries from the caller's list.
        /// </summary>
        public ChartPriceViewModel(List<FXEsrAnlModel> fxEsrAnlLst)
        {
            InitializeView();
            _fXEsrAnlLst = fxEsrAnlLst;
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>(_fXEsrAnlLst);
            SelectedCcyChanged();
        }
        List<FXEsrAnlModel> _fXEsrAnlLst = new List<FXEsrAnlModel>();
        /// <summary>
        ///  view model initial
        /// </summary>
        private void InitializeView()
        {
            // Company name and ID come from the shared environment's current company.
            CstNm = Environments.Instance.CurCompany.CompanyNm;
            CstID = Environments.Instance.CurCompany.CompanyId;
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>();
            XLabels = new List<string>();
            XLabelsYear = new List<string>();
            XLabelHighLights = new List<string>();
            YValuesFrctPrc = new ChartValues<double>();
            YValuesCurMktPrc = new ChartValues<double>();
            YValuesTrgtPrc = new ChartValues<double>();
            rowsPerPage = 12;
            rowsPerPageHistoryPrice = 180;
            XPointerPrice = -5;
            YPointerPrice = 0;
            FormatterN0 = x => x.ToString("N0");
            FormatterN2 = x => x.ToString("N2");
        }

        public string sumCFAmt = "";
        public string sumAlrdyLockCFAmt = "";
        public string sumIntlgIvsCnsltPlAddAmt = "";
        public string sumIntlgIvsCnsltPlAddAmtFmtBsnTp = "";

        #region 方法

        private void SelectedCcyChanged()
        {
            // Only records whose RcrdIdr is "1" take part in the chart; RemoveAll changes the
            // stored list in place.
            _fXEsrAnlLst.RemoveAll(n => n.RcrdIdr != "1");
            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                MaxStartRow = _fXEsrAnlLst.Count - rowsPerPage;
                List<double> temp = new List<double>();
                for (int i = 0; i < _fXEsrAnlLst.Count; i++)
                {
                    // Rows in the range [StartRow, StartRow + 12) feed the labels and series;
                    // every row, windowed or not, feeds the price range below.
                    if (i >= StartRow && i < StartRow + rowsPerPage)
                    {
                        if (i == StartRow)
                        {
                            XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime(default(DateTime)).ToString("yyyy"));
                        }
                        else
                        {
                            // Compares each row's year with the previous row's. For example, three
                            // rows in year A followed by one in year B give A, "", "", B.
                            if (_fXEsrAnlLst[i].PrcDt.Convert2DateTime(default(DateTime)).ToString("yyyy") == _fXEsrAnlLst[i - 1].PrcDt.Convert2DateTime(default(DateTime)).ToString("yyyy"))
                            {
                                XLabelsYear.Add("");
                            }
                            else
                            {
                                XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime(default(DateTime)).ToString("yyyy"));
                            }
                        }

                        XLabels.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime(default(DateTime)).ToString("M.dd"));
                        XLabelHighLights.Add(_fXEsrAnlLst[i].TxnSrtDtFmt + "-" + _fXEsrAnlLst[i].TxnTmDtFmt);
                        // NaN keeps a missing price distinct from a real zero; the IsShow checks
                        // at the end rely on this.
                        if (string.IsNullOrEmpty(_fXEsrAnlLst[i].FrctPrc))
                        {
                            YValuesFrctPrc.Add(Double.NaN);
                        }
                        else
                        {
                            YValuesFrctPrc.Add(_fXEsrAnlLst[i].FrctPrc.Object2Double(0));
                        }
                        if (string.IsNullOrEmpty(_fXEsrAnlLst[i].CurMktPrc))
                        {
                            YValuesCurMktPrc.Add(Double.NaN);
                        }
                        else
                        {
                            YValuesCurMktPrc.Add(_fXEsrAnlLst[i].CurMktPrc.Object2Double(0));
                        }
                        if (string.IsNullOrEmpty(_fXEsrAnlLst[i].TrgtPrc))
                        {
                            YValuesTrgtPrc.Add(Double.NaN);
                        }
                        else
                        {
                            YValuesTrgtPrc.Add(_fXEsrAnlLst[i].TrgtPrc.Object2Double(0));
                        }
                    }
                    // Every non-empty price of every row goes into temp, so the axis range covers
                    // the whole list even though only one window is plotted.
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].FrctPrc))
                    {
                        temp.Add(_fXEsrAnlLst[i].FrctPrc.Object2Double(0));
                    }
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].CurMktPrc))
                    {
                        temp.Add(_fXEsrAnlLst[i].CurMktPrc.Object2Double(0));
                    }
                    if (!string.IsNullOrEmpty(_fXEsrAnlLst[i].TrgtPrc))
                    {
                        temp.Add(_fXEsrAnlLst[i].TrgtPrc.Object2Double(0));
                    }
                    // The range is recomputed on each row and the last pass wins. The padding is a
                    // fifth of the spread on each side: a lowest price of 6.0 and a highest of 7.0
                    // give a spread of 1.0, so MinPrice is 5.8 and MaxPrice is 7.2. A negative
                    // lower bound is clamped to 0.
                    if (temp.Count > 0)
                    {
                        double minPrice = temp.Min();
                        double maxPrice = temp.Max();
                        MinPrice = minPrice - (maxPrice - minPrice) / 5;
                        MinPrice = MinPrice >= 0 ? MinPrice : 0;
                        MaxPrice = maxPrice + (maxPrice - minPrice) / 5;
                    }
                }
            }
            // A series is shown only if it holds at least one real value; an empty list leaves all
            // three flags false.
            IsShowFrctPrc = YValuesFrctPrc != null && YValuesFrctPrc.Count > 0 && YValuesFrctPrc.ToList().Exists(n => !double.IsNaN(n));
            IsShowCurMktPrc = YValuesCurMktPrc != null && YValuesCurMktPrc.Count > 0 && YValuesCurMktPrc.ToList().Exists(n => !double.IsNaN(n));
            IsShowTrgtPrc = YValuesTrgtPrc != null && YValuesTrgtPrc.Count > 0 && YValuesTrgtPrc.ToList().Exists(n => !double.IsNaN(n));
        }

        /// <summary>
        /// Finds the record whose Seq equals _seq and copies its three price strings, through
        /// interpolation, into the bound display properties; if no record matches, the previous
        /// values stay shown.
        /// </summary>
        private void ShowSelectFXEsrAnl(int _seq)
        {
            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                FXEsrAnlModel esr = _fXEsrAnlLst.FirstOrDefault(n => n.Seq == _seq);
                if (esr != null)
                {
                    FrctPrc = $"{esr.FrctPrc:N2}";
                    CurMktPrc = $"{esr.CurMktPrc:N2}";
                    TrgtPrc = $"{esr.TrgtPrc:N2}";
                }
            }
        }

        #endregion

    }
}
