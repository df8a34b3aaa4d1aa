/*
 * Turns a list of FXEsrAnlModel records into data for a LiveCharts line chart and its summary text
 * fields. The constructor first creates empty collections, then stores the caller's list, then
 * runs InitData. InitData shows totals from records with RcrdIdr "2", then removes every record
 * except those with RcrdIdr "1" and turns the rest into chart points. Each record fills either the
 * "01" business-type fields or the Buy fields, and the other set stays blank. Setting
 * XPointerIntlgIvsCnslt looks up the record whose Seq equals the pointer and shows its amounts in
 * place of the totals.
 */
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Env;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using LiveCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ChartIntlgIvsCnsltViewModel : ViewModelBase
    {
        #region 控件属性
        /// <summary>
        /// 是否可见
        /// </summary>
        public Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the current value; every property below follows this pattern.
                Set<Visibility>(() => IsVisible, ref _isVisible, value);
            }
        }
        /// <summary>
        /// This starts as an empty list, then the constructor points it at the caller's list, so
        /// the RemoveAll in InitData also shrinks the list the caller passed in.
        /// </summary>
        private List<FXEsrAnlModel> _fXEsrAnlLst = new List<FXEsrAnlModel>();

        /// <summary>
        /// These are plain public fields, so changing them sends no change notification; InitData
        /// fills them with N2-formatted totals from the summary record whose FnMktBsnTpCd is "01".
        /// </summary>
        public String sumCFAmt = "";
        public String sumAlrdyLockCFAmt = "";
        public String sumIntlgIvsCnsltPlAddAmt = "";
        public String sumIntlgIvsCnsltPlAddAmtFmtBsnTp = "";

        /// <summary>
        /// These are the Buy counterparts, filled from summary records with any other FnMktBsnTpCd.
        /// </summary>
        public String sumCFBuyAmt = "";
        public String sumAlrdyLockCFBuyAmt = "";
        public String sumIntlgIvsCnsltPlAddBuyAmt = "";
        public String sumIvsCnsltPlAddBuyAmtFmtBsnTp = "";

        public string CstID
        {
            get { return cstID; }
            set
            {
                Set<string>(() => CstID, ref cstID, value);
            }
        }
        private string cstID;

        public string CstNm
        {
            get { return cstNm; }
            set
            {
                Set<string>(() => CstNm, ref cstNm, value);
            }
        }
        private string cstNm;
        /// <summary>
        /// 折线图加载数据集合
        /// </summary>
        public ObservableCollection<FXEsrAnlModel> FXEsrAnls
        {
            get { return fXEsrAnls; }
            set
            {
                Set<ObservableCollection<FXEsrAnlModel>>(() => FXEsrAnls, ref fXEsrAnls, value);
            }
        }
        private ObservableCollection<FXEsrAnlModel> fXEsrAnls;

        /// <summary>
        /// InitData appends one value per chart record, in the same order as XLabels.
        /// </summary>
        public ChartValues<decimal> YValuesIntlgIvsCnsltPlAddAmt
        {
            get { return yValuesIntlgIvsCnsltPlAddAmt; }
            set
            {
                Set<ChartValues<decimal>>(() => YValuesIntlgIvsCnsltPlAddAmt, ref yValuesIntlgIvsCnsltPlAddAmt, value);
            }
        }
        private ChartValues<decimal> yValuesIntlgIvsCnsltPlAddAmt;

        /// <summary>
        /// The setter also refreshes the displayed amounts for the record whose Seq matches this
        /// value. Object2Int gets a fallback of 0.
        /// </summary>
        public double XPointerIntlgIvsCnslt
        {
            get { return xPointerIntlgIvsCnslt; }
            set
            {
                Set<double>(() => XPointerIntlgIvsCnslt, ref xPointerIntlgIvsCnslt, value);
                // This runs on every assignment, including the -5 set in InitializeView. At that
                // point _fXEsrAnlLst is still the empty default list, so no record matches and
                // only the colours are recomputed.
                ShowSelectFXEsrAnl(XPointerIntlgIvsCnslt.Object2Int(0));
            }
        }
        private double xPointerIntlgIvsCnslt;

        public double YPointerIntlgIvsCnslt
        {
            get { return yPointerIntlgIvsCnslt; }
            set
            {
                Set<double>(() => YPointerIntlgIvsCnslt, ref yPointerIntlgIvsCnslt, value);
            }
        }
        private double yPointerIntlgIvsCnslt;

        public string IntlgIvsCnsltPlAddAmt
        {
            get { return intlgIvsCnsltPlAddAmt; }
            set
            {
                Set<string>(() => IntlgIvsCnsltPlAddAmt, ref intlgIvsCnsltPlAddAmt, value);
            }
        }
        private string intlgIvsCnsltPlAddAmt;

        public string IntlgIvsCnsltPlAddAmtColor
        {
            get { return intlgIvsCnsltPlAddAmtColor; }
            set
            {
                Set<string>(() => IntlgIvsCnsltPlAddAmtColor, ref intlgIvsCnsltPlAddAmtColor, value);
            }
        }
        private string intlgIvsCnsltPlAddAmtColor;

        public string IntlgIvsCnsltPlAddAmtFmtBsnTp
        {
            get { return intlgIvsCnsltPlAddAmtFmtBsnTp; }
            set
            {
                Set<string>(() => IntlgIvsCnsltPlAddAmtFmtBsnTp, ref intlgIvsCnsltPlAddAmtFmtBsnTp, value);
            }
        }
        private string intlgIvsCnsltPlAddAmtFmtBsnTp;


        public string IntlgIvsCnsltPlAddBuyAmt
        {
            get { return intlgIvsCnsltPlAddBuyAmt; }
            set
            {
                Set<string>(() => IntlgIvsCnsltPlAddBuyAmt, ref intlgIvsCnsltPlAddBuyAmt, value);
            }
        }
        private string intlgIvsCnsltPlAddBuyAmt;

        public int IntlgIvsCnsltPlAddBuyAmtColor
        {
            get { return intlgIvsCnsltPlAddBuyAmtColor; }
            set
            {
                Set<int>(() => IntlgIvsCnsltPlAddBuyAmtColor, ref intlgIvsCnsltPlAddBuyAmtColor, value);
            }
        }
        private int intlgIvsCnsltPlAddBuyAmtColor;

        public string IvsCnsltPlAddBuyAmtFmtBsnTp
        {
            get { return ivsCnsltPlAddBuyAmtFmtBsnTp; }
            set
            {
                Set<string>(() => IvsCnsltPlAddBuyAmtFmtBsnTp, ref ivsCnsltPlAddBuyAmtFmtBsnTp, value);
            }
        }
        private string ivsCnsltPlAddBuyAmtFmtBsnTp;

        public ChartValues<decimal> YValuesCFAmt
        {
            get { return yValuesCFAmt; }
            set
            {
                Set<ChartValues<decimal>>(() => YValuesCFAmt, ref yValuesCFAmt, value);
            }
        }
        private ChartValues<decimal> yValuesCFAmt;

        public ChartValues<decimal> YValuesAlrdyLockCFAmt
        {
            get { return yValuesAlrdyLockCFAmt; }
            set
            {
                Set<ChartValues<decimal>>(() => YValuesAlrdyLockCFAmt, ref yValuesAlrdyLockCFAmt, value);
            }
        }
        private ChartValues<decimal> yValuesAlrdyLockCFAmt;

        /// <summary>
        /// Holds one "M.dd" label per chart record; for example, month 3 day 5 gives "3.05".
        /// </summary>
        public List<String> XLabels
        {
            get { return xLabels; }
            set
            {
                Set<List<string>>(() => XLabels, ref xLabels, value);
            }
        }
        private List<String> xLabels;

        /// <summary>
        /// Holds a year string only at the first point and wherever the year changes; every other
        /// entry is "".
        /// </summary>
        public List<String> XLabelsYear
        {
            get { return xLabelsYear; }
            set
            {
                Set<List<string>>(() => XLabelsYear, ref xLabelsYear, value);
            }
        }
        private List<String> xLabelsYear;

        /// <summary>
        /// Holds one entry per chart point, built as TxnSrtDtFmt, "-", TxnTmDtFmt.
        /// </summary>
        public List<String> XLabelHighLights
        {
            get { return xLabelHighLights; }
            set
            {
                Set<List<string>>(() => XLabelHighLights, ref xLabelHighLights, value);
            }
        }
        private List<String> xLabelHighLights;

        /// <summary>
        /// Set to the year of the first chart record.
        /// </summary>
        public string XLabelTitle
        {
            get { return xLabelTitle; }
            set
            {
                Set<string>(() => XLabelTitle, ref xLabelTitle, value);
            }
        }
        private string xLabelTitle;


        #endregion
        #region 交易后轧差信息
        /// <summary>
        /// InitData fills these with the "01" totals, and ShowSelectFXEsrAnl overwrites them with a
        /// hovered record's values or blanks.
        /// </summary>
        public string CFAmt
        {
            get { return cFAmt; }
            set
            {
                Set<string>(() => CFAmt, ref cFAmt, value);
            }
        }
        private string cFAmt;

        public string CFAmtColor
        {
            get { return cFAmtColor; }
            set
            {
                Set<string>(() => CFAmtColor, ref cFAmtColor, value);
            }
        }
        private string cFAmtColor;
        public string AlrdyLockCFAmt
        {
            get { return alrdyLockCFAmt; }
            set
            {
                Set<string>(() => AlrdyLockCFAmt, ref alrdyLockCFAmt, value);
            }
        }
        private string alrdyLockCFAmt;

        public string AlrdyLockCFAmtColor
        {
            get { return alrdyLockCFAmtColor; }
            set
            {
                Set<string>(() => AlrdyLockCFAmtColor, ref alrdyLockCFAmtColor, value);
            }
        }
        private string alrdyLockCFAmtColor;
        #endregion

        #region 交易后轧差信息
        /// <summary>
        /// These mirror the fields above for the Buy side.
        /// </summary>
        public string CFBuyAmt
        {
            get { return cFBuyAmt; }
            set
            {
                Set<string>(() => CFBuyAmt, ref cFBuyAmt, value);
            }
        }
        private string cFBuyAmt;

        public string CFBuyAmtColor
        {
            get { return cFBuyAmtColor; }
            set
            {
                Set<string>(() => CFBuyAmtColor, ref cFBuyAmtColor, value);
            }
        }
        private string cFBuyAmtColor;
        public string AlrdyLockCFBuyAmt
        {
            get { return alrdyLockCFBuyAmt; }
            set
            {
                Set<string>(() => AlrdyLockCFBuyAmt, ref alrdyLockCFBuyAmt, value);
            }
        }
        private string alrdyLockCFBuyAmt;

        public string AlrdyLockCFBuyAmtColor
        {
            get { return alrdyLockCFBuyAmtColor; }
            set
            {
                Set<string>(() => AlrdyLockCFBuyAmtColor, ref alrdyLockCFBuyAmtColor, value);
            }
        }
        private string alrdyLockCFBuyAmtColor;
        #endregion

        #region 自定义轴的显示方式
        /// <summary>
        /// The "N0" and "N2" format strings use the current culture, with zero and two decimal
        /// places.
        /// </summary>
        public Func<double, string> FormatterN0 { get; set; }
        public Func<double, string> FormatterN2 { get; set; }

        private Visibility _isVisible = Visibility.Collapsed;
        #endregion

        /// <summary>
        /// InitializeView must run first: InitData appends to the ChartValues and lists that it
        /// creates, and would hit null collections otherwise. FXEsrAnls is copied before InitData
        /// filters the list, so it still holds the RcrdIdr "2" records.
        /// </summary>
        public ChartIntlgIvsCnsltViewModel (List<FXEsrAnlModel> fxEsrAnlLst)
        {
            this.InitializeView();
            _fXEsrAnlLst = fxEsrAnlLst;
            this.FXEsrAnls = new ObservableCollection<FXEsrAnlModel>(_fXEsrAnlLst);
            this.InitData();
        }
        #region 初始化视图控件

        /// <summary>
        /// 初始化视图
        /// </summary>
        private void InitializeView()
        {
            // The customer name and ID come from the current company in the shared Environments
            // instance, not from the records.
            CstNm = Environments.Instance.CurCompany.CompanyNm;
            CstID = Environments.Instance.CurCompany.CompanyId;
            FXEsrAnls = new ObservableCollection<FXEsrAnlModel>();
            YValuesCFAmt = new ChartValues<decimal>();
            YValuesAlrdyLockCFAmt = new ChartValues<decimal>();
            XLabels = new List<string>();
            XLabelsYear = new List<string>();
            XLabelHighLights = new List<string>();
            YValuesIntlgIvsCnsltPlAddAmt = new ChartValues<decimal>();
            // Assigning this triggers ShowSelectFXEsrAnl through the setter.
            XPointerIntlgIvsCnslt = -5;
            YPointerIntlgIvsCnslt = 0;
            FormatterN0 = x => x.ToString("N0");
            FormatterN2 = x => x.ToString("N2");
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Summary rows carry RcrdIdr "2". If several share the same business-type branch, each
            // overwrites the fields, so the last one wins.
            List<FXEsrAnlModel> sumFXEsrAnlLst = _fXEsrAnlLst.FindAll(n => n.RcrdIdr == "2");
            if (sumFXEsrAnlLst != null && sumFXEsrAnlLst.Count > 0)
            {
                foreach (FXEsrAnlModel item in sumFXEsrAnlLst)
                {
                    // Only the exact code "01" takes this branch; any other value, including null,
                    // fills the Buy fields.
                    if (item.FnMktBsnTpCd == "01")
                    {           
                        // 交易后累计轧差金额
                        sumCFAmt = string.Format("{0:N2}", item.CFAmt.Object2Decimal((decimal)0D));
                        // 已融资金额
                        sumAlrdyLockCFAmt = string.Format("{0:N2}", item.AlrdyLockCFAmt.Object2Decimal((decimal)0D));
                        // 累计盈亏金额
                        sumIntlgIvsCnsltPlAddAmt = string.Format("{0:N2}", item.IntlgIvsCnsltPlAddAmt.Object2Decimal((decimal)0D));
                        // 累计盈亏-带业务类型
                        sumIntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmt;

                        // Missing or unparsable amounts become 0 through Object2Decimal. With
                        // comma grouping, 1234.5 shows as "1,234.50".
                        this.CFAmt = sumCFAmt;
                        this.AlrdyLockCFAmt = sumAlrdyLockCFAmt;
                        this.IntlgIvsCnsltPlAddAmt = sumIntlgIvsCnsltPlAddAmt;
                        this.IntlgIvsCnsltPlAddAmtFmtBsnTp = sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
                    }
                    else
                    {
                        // 交易后累计轧差金额
                        sumCFBuyAmt = string.Format("{0:N2}", item.CFAmt.Object2Decimal((decimal)0D));
                        // 已融资金额
                        sumAlrdyLockCFBuyAmt = string.Format("{0:N2}", item.AlrdyLockCFAmt.Object2Decimal((decimal)0D));
                        // 累计盈亏金额
                        sumIntlgIvsCnsltPlAddBuyAmt = string.Format("{0:N2}", item.IntlgIvsCnsltPlAddAmt.Object2Decimal((decimal)0D));
                        // 累计盈亏-带业务类型
                        sumIvsCnsltPlAddBuyAmtFmtBsnTp = sumIntlgIvsCnsltPlAddBuyAmt;

                        this.CFBuyAmt = sumCFBuyAmt;
                        this.AlrdyLockCFBuyAmt = sumAlrdyLockCFBuyAmt;
                        this.IntlgIvsCnsltPlAddBuyAmt = sumIntlgIvsCnsltPlAddBuyAmt;
                        this.IvsCnsltPlAddBuyAmtFmtBsnTp = sumIvsCnsltPlAddBuyAmtFmtBsnTp;
                    }
                    
                }
            }

            // Colours are computed even when no summary record was found, so the amount passed in
            // may still be null.
            this.CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.CFAmt);
            this.AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.AlrdyLockCFAmt);

            this.CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.CFBuyAmt);
            this.AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.AlrdyLockCFBuyAmt);

            this.IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.IntlgIvsCnsltPlAddAmt);

            // From here on, only the RcrdIdr "1" records remain: they become the chart points and
            // the only targets of the hover lookup.
            _fXEsrAnlLst.RemoveAll(n => n.RcrdIdr != "1");

            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                // Each pass appends to every series and label list, so all of them keep equal
                // length and index i means the same record in each.
                for (int i = 0; i < _fXEsrAnlLst.Count; i++)
                {
                    YValuesCFAmt.Add(_fXEsrAnlLst[i].CFAmt.Object2Decimal((decimal)0D));
                    YValuesAlrdyLockCFAmt.Add(_fXEsrAnlLst[i].AlrdyLockCFAmt.Object2Decimal((decimal)0D));
                
                    // The first point always shows its year and also sets the axis title.
                    if(i == 0)
                    { 
                        XLabelTitle = _fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy");
                        XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                    }
                    else
                    {
                        // Compares each point's year with the previous point's year. For three
                        // records where the first two fall in one year and the third in the next,
                        // XLabelsYear becomes [year, "", next year].
                        if (_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy") == _fXEsrAnlLst[i - 1].PrcDt.Convert2DateTime().ToString("yyyy"))
                        {
                            XLabelsYear.Add("");
                        }
                        else
                        {
                            XLabelsYear.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                        }
                    }

                    // "M" drops the month's leading zero and "dd" keeps the day's.
                    XLabels.Add(_fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("M.dd"));
                    XLabelHighLights.Add(_fXEsrAnlLst[i].TxnSrtDtFmt + "-" + _fXEsrAnlLst[i].TxnTmDtFmt);

                    YValuesIntlgIvsCnsltPlAddAmt.Add(_fXEsrAnlLst[i].IntlgIvsCnsltPlAddAmt.Object2Decimal((decimal)0D));
                }
            }
        }

        #endregion


        #region 鼠标进入点的事件

        /// <summary>
        /// Finds the record matching a pointer position and shows its amounts on one side while
        /// clearing the other. The match is by Seq, not by position in the list, so a chart index
        /// only picks a record whose Seq equals it. If nothing matches, the displayed amounts stay
        /// as they were.
        /// </summary>
        private void ShowSelectFXEsrAnl(int _seq)
        {
            if (_fXEsrAnlLst != null && _fXEsrAnlLst.Count > 0)
            {
                // If several records share a Seq, FirstOrDefault picks the earliest in list order.
                FXEsrAnlModel _fXEsrAnl = _fXEsrAnlLst.FirstOrDefault(n => n.Seq == _seq);
                if (_fXEsrAnl != null)
                {
                    // An "01" record fills the first set with its preformatted CFAmtFmt and
                    // AlrdyLockCFAmtFmt strings. Its IntlgIvsCnsltPlAddAmt goes in as stored, and
                    // the Buy fields are cleared.
                    if (_fXEsrAnl.FnMktBsnTpCd == "01")
                    {
                        this.CFAmt = _fXEsrAnl.CFAmtFmt;
                        this.AlrdyLockCFAmt = _fXEsrAnl.AlrdyLockCFAmtFmt;
                        //累计盈亏金额-带业务类型 
                        this.IntlgIvsCnsltPlAddAmt = _fXEsrAnl.IntlgIvsCnsltPlAddAmt;
                        this.IntlgIvsCnsltPlAddAmtFmtBsnTp = _fXEsrAnl.IntlgIvsCnsltPlAddAmt;

                        this.CFBuyAmt = "";
                        this.AlrdyLockCFBuyAmt = "";
                        //累计盈亏金额-带业务类型 
                        this.IntlgIvsCnsltPlAddBuyAmt = "";
                        this.IvsCnsltPlAddBuyAmtFmtBsnTp = "";
                    }
                    else
                    {
                        // Any other business type clears the first set and puts the record's
                        // values into the Buy fields.
                        this.CFAmt = "";
                        this.AlrdyLockCFAmt = "";
                        this.IntlgIvsCnsltPlAddAmt = "";
                        this.IntlgIvsCnsltPlAddAmtFmtBsnTp = "";

                        this.CFBuyAmt = _fXEsrAnl.CFAmtFmt;
                        this.AlrdyLockCFBuyAmt = _fXEsrAnl.AlrdyLockCFAmtFmt;
                        //累计盈亏金额-带业务类型 
                        this.IntlgIvsCnsltPlAddBuyAmt = _fXEsrAnl.IntlgIvsCnsltPlAddAmt;
                        this.IvsCnsltPlAddBuyAmtFmtBsnTp = _fXEsrAnl.IntlgIvsCnsltPlAddAmt;
                    }
                }
            }
            // This recomputes the colours on every call, matched or not, so they track the text
            // currently shown.
            this.CFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.CFAmt);
            this.AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.AlrdyLockCFAmt);

            this.CFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.CFBuyAmt);
            this.AlrdyLockCFBuyAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.AlrdyLockCFBuyAmt);

            this.IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(this.IntlgIvsCnsltPlAddAmt);
        }

        #endregion
    }
}
