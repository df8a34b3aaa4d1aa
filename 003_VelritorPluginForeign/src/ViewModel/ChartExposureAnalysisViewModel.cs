/*
 * Prepares the data a chart view binds to for exposure analysis records: one page of two amount
 * series with date, year and highlight labels, plus total and per-point amount text with a sign
 * colour. The constructor sets defaults and takes the record and price lists. InitData then fills
 * totals from records whose RcrdIdr is "2", cuts the list down to RcrdIdr "1" records, and pages
 * those into the series. Moving the X pointer later looks up the record whose Seq equals StartRow
 * plus the pointer, and replaces the shown amounts and colours with that record's. The price list
 * is used only to compute MaxStartRowHistoryPrice.
 */
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0551Z024;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ChartExposureAnalysisViewModel : ViewModelBase
    {
        private String cstID;
        public String CstID
        {
            get { return this.cstID; }
            set
            {
                Set(() => this.CstID, ref cstID, value);
            }
        }
        private String cstNm;
        public String CstNm
        {
            get { return this.cstNm; }
            set
            {
                Set(() => this.CstNm, ref cstNm, value);
            }
        }
        ParamHandler handler = ParamHandler.Instance;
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
        /// Starts as an empty list, so ShowSelectFXEsrAnl finds nothing when the X pointer setter
        /// reaches it during InitializeView, before the constructor swaps in the caller's list.
        /// </summary>
        private List<FXEsrAnlModel> _fXEsrAnlLst = new List<FXEsrAnlModel>();
        private List<TxnDtPrc> _txnDtPrcLst;

        /// <summary>
        /// InitializeView must run first because it creates the collections that InitData appends
        /// to. The caller's list is held by reference and InitData removes entries from it, so the
        /// caller's list also shrinks to RcrdIdr "1" records. FXEsrAnls is copied before that
        /// removal and keeps every record.
        /// </summary>
        public ChartExposureAnalysisViewModel(List<FXEsrAnlModel> fxEsrAnlLst, List<TxnDtPrc> txnDtPrcLst)
        {
            this.InitializeView();
            this._fXEsrAnlLst = fxEsrAnlLst;
            this.FXEsrAnls = new ObservableCollection<FXEsrAnlModel>(this._fXEsrAnlLst);
            this._txnDtPrcLst = txnDtPrcLst;
            this.InitData();
        }

        private ChartValues<decimal> yValuesCFAmt;
        public ChartValues<decimal> YValuesCFAmt
        {
            get
            {
                return yValuesCFAmt;
            }
            set
            {
                Set(() => YValuesCFAmt, ref yValuesCFAmt, value);
            }
        }

        private ChartValues<decimal> yValuesAlrdyLockCFAmt;
        public ChartValues<decimal> YValuesAlrdyLockCFAmt
        {
            get
            {
                return yValuesAlrdyLockCFAmt;
            }
            set
            {
                Set(() => YValuesAlrdyLockCFAmt, ref yValuesAlrdyLockCFAmt, value);
            }
        }


        private List<string> xLabels;
        public List<string> XLabels
        {
            get
            {
                return xLabels;
            }
            set
            {
                Set(() => XLabels, ref xLabels, value);
            }
        }
        private List<string> xLabelsYear;
        public List<string> XLabelsYear
        {
            get
            {
                return xLabelsYear;
            }
            set
            {
                Set(() => XLabelsYear, ref xLabelsYear, value);
            }
        }

        private List<string> xLabelHighLights;
        public List<string> XLabelHighLights
        {
            get
            {
                return xLabelHighLights;
            }
            set
            {
                Set(() => XLabelHighLights, ref xLabelHighLights, value);
            }
        }

        private String xLabelTitle;
        public String XLabelTitle
        {
            get { return this.xLabelTitle; }
            set
            {
                Set(() => this.XLabelTitle, ref xLabelTitle, value);
            }
        }

        private double xPointerExposureAnalysis;
        public double XPointerExposureAnalysis
        {
            get
            {
                return xPointerExposureAnalysis;
            }
            set
            {
                Set(() => XPointerExposureAnalysis, ref xPointerExposureAnalysis, value);
                // The pointer is an offset within the shown page, so StartRow is added to turn it
                // into a Seq: with StartRow 0 and a pointer converting to 3, the record with Seq 3
                // is shown.
                ShowSelectFXEsrAnl(this.StartRow + this.XPointerExposureAnalysis.Object2Int());
            }
        }

        private double yPointerExposureAnalysis;
        public double YPointerExposureAnalysis
        {
            get { return this.yPointerExposureAnalysis; }
            set
            {
                Set(() => this.YPointerExposureAnalysis, ref yPointerExposureAnalysis, value);
            }
        }

        private System.String cFAmt;
        /// <summary>
        /// 反向外汇合计金额
        /// </summary>
        public System.String CFAmt
        {
            get { return this.cFAmt; }
            set
            {
                Set(() => this.CFAmt, ref cFAmt, value);
            }
        }

        private int cFAmtColor;
        /// <summary>
        /// 反向外汇合计金额显示颜色:red.-1,green.1,black.0
        /// </summary>
        public int CFAmtColor
        {
            get { return this.cFAmtColor; }
            set
            {
                Set(() => this.CFAmtColor, ref cFAmtColor, value);
            }
        }

        private System.String alrdyLockCFAmt;
        /// <summary>
        /// 已行使反向外汇合计金额
        /// </summary>
        public System.String AlrdyLockCFAmt
        {
            get { return this.alrdyLockCFAmt; }
            set
            {
                Set(() => this.AlrdyLockCFAmt, ref alrdyLockCFAmt, value);
            }
        }

        private int alrdyLockCFAmtColor;
        /// <summary>
        /// 已行使反向外汇合计金额显示颜色:red.-1,green.1,black.0
        /// </summary>
        public int AlrdyLockCFAmtColor
        {
            get { return this.alrdyLockCFAmtColor; }
            set
            {
                Set(() => this.AlrdyLockCFAmtColor, ref alrdyLockCFAmtColor, value);
            }
        }

        private System.String cFBuyAmt;
        /// <summary>
        /// 反向外汇合计金额
        /// </summary>
        public System.String CFBuyAmt
        {
            get { return this.cFBuyAmt; }
            set
            {
                Set(() => this.CFBuyAmt, ref cFBuyAmt, value);
            }
        }

        private int cFBuyAmtColor;
        /// <summary>
        /// 反向外汇合计金额显示颜色:red.-1,green.1,black.0
        /// </summary>
        public int CFBuyAmtColor
        {
            get { return this.cFBuyAmtColor; }
            set
            {
                Set(() => this.CFBuyAmtColor, ref cFBuyAmtColor, value);
            }
        }

        private System.String alrdyLockCFBuyAmt;
        /// <summary>
        /// 已行使反向外汇合计金额
        /// </summary>
        public System.String AlrdyLockCFBuyAmt
        {
            get { return this.alrdyLockCFBuyAmt; }
            set
            {
                Set(() => this.AlrdyLockCFBuyAmt, ref alrdyLockCFBuyAmt, value);
            }
        }

        private int alrdyLockCFBuyAmtColor;
        /// <summary>
        /// 已行使反向外汇合计金额显示颜色:red.-1,green.1,black.0
        /// </summary>
        public int AlrdyLockCFBuyAmtColor
        {
            get { return this.alrdyLockCFBuyAmtColor; }
            set
            {
                Set(() => this.AlrdyLockCFBuyAmtColor, ref alrdyLockCFBuyAmtColor, value);
            }
        }

        public System.Func<Double, string> FormatterN0 { get; set; }
        public System.Func<Double, string> FormatterN2 { get; set; }

        /// <summary>
        /// Page size for the amount series. InitializeView sets it to 12, so one page holds at most
        /// twelve points.
        /// </summary>
        private int rowsPerPage { get; set; }
        private int startRow;
        public int StartRow
        {
            get { return this.startRow; }
            set
            {
                Set(() => this.StartRow, ref startRow, value);
            }
        }
        /// <summary>
        /// Formatted totals from the RcrdIdr "2" records. Unlike CFAmt and the other shown
        /// properties, ShowSelectFXEsrAnl never touches these, so they keep the totals after a
        /// point is selected. They stay empty strings when no such record exists.
        /// </summary>
        public string sumCFAmt = "";
        public string sumAlrdyLockCFAmt = "";
        public string sumIntlgIvsCnsltPlAddAmt = "";
        public string sumIntlgIvsCnsltPlAddAmtFmtBsnTp = "";
        public string sumCFBuyAmt = "";
        public string sumAlrdyLockCFBuyAmt = "";
        public string sumIntlgIvsCnsltPlAddBuyAmt = "";
        public string sumIvsCnsltPlAddBuyAmtFmtBsnTp = "";

        private void InitializeView()
        {
            //获取客户信息
            this.CstNm = Environments.Instance.CurCompany.CompanyNm;
            this.CstID = Environments.Instance.CurCompany.CompanyId;
            this.FXEsrAnls = new ObservableCollection<FXEsrAnlModel>();
            this.YValuesCFAmt = new ChartValues<decimal>();
            this.YValuesAlrdyLockCFAmt = new ChartValues<decimal>();
            this.XLabels = new List<string>();
            this.XLabelsYear = new List<string>();
            this.XLabelHighLights = new List<string>();
            this.rowsPerPage = 12;
            this.rowsPerPageHistoryPrice = 180;
            // Assigning the pointer runs ShowSelectFXEsrAnl with seq StartRow + (-5) = -5. The
            // list is still the empty one from its initializer at this point, so nothing is shown
            // or changed.
            this.XPointerExposureAnalysis = -5d;
            this.YPointerExposureAnalysis = 0d;
            this.FormatterN0 = x => x.ToString("N0");
            this.FormatterN2 = x => x.ToString("N2");
        }
        private int rowsPerPageHistoryPrice { get; set; }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Records with RcrdIdr "2" carry totals, and each amount is formatted with thousand
            // separators and two decimals (N2). Code "01" fills the plain amount fields and any
            // other code fills the Buy fields. If two records land on the same branch, the later
            // one wins.
            List<FXEsrAnlModel> sumFxEsr = this._fXEsrAnlLst.FindAll(n => n.RcrdIdr == "2");
            if (sumFxEsr != null && sumFxEsr.Count > 0)
            {
                foreach (var fxesr in sumFxEsr)
                {
                    if (fxesr.FnMktBsnTpCd == "01")
                    {
                        this.sumCFAmt = string.Format("{0:N2}", fxesr.CFAmt.Object2Decimal());
                        this.sumAlrdyLockCFAmt = string.Format("{0:N2}", fxesr.AlrdyLockCFAmt.Object2Decimal());
                        this.sumIntlgIvsCnsltPlAddAmt = string.Format("{0:N2}", fxesr.IntlgIvsCnsltPlAddAmt.Object2Decimal());
                        this.sumIntlgIvsCnsltPlAddAmtFmtBsnTp = this.sumIntlgIvsCnsltPlAddAmt;
                        this.CFAmt = this.sumCFAmt;
                        this.AlrdyLockCFAmt = this.sumAlrdyLockCFAmt;
                    }
                    else
                    {
                        this.sumCFBuyAmt = string.Format("{0:N2}", fxesr.CFAmt.Object2Decimal());
                        this.sumAlrdyLockCFBuyAmt = string.Format("{0:N2}", fxesr.AlrdyLockCFAmt.Object2Decimal());
                        this.sumIntlgIvsCnsltPlAddBuyAmt = string.Format("{0:N2}", fxesr.IntlgIvsCnsltPlAddAmt.Object2Decimal());
                        this.sumIvsCnsltPlAddBuyAmtFmtBsnTp = this.sumIntlgIvsCnsltPlAddBuyAmt;
                        this.CFBuyAmt = this.sumCFBuyAmt;
                        this.AlrdyLockCFBuyAmt = this.sumAlrdyLockCFBuyAmt;
                    }
                }
            }
            // Colours are set after the loop, so each one reflects the final text of its amount
            // property.
            this.CFAmtColor = TextColorValue(this.CFAmt);
            this.AlrdyLockCFAmtColor = TextColorValue(this.AlrdyLockCFAmt);

            this.CFBuyAmtColor=TextColorValue(this.CFBuyAmt);
            this.AlrdyLockCFBuyAmtColor = TextColorValue(this.AlrdyLockCFBuyAmt);

            //获取反向外汇敞口分析
            this._fXEsrAnlLst.RemoveAll(n => n.RcrdIdr != "1");
            if (this._fXEsrAnlLst != null && this._fXEsrAnlLst.Count > 0)
            {
                List<double> YMinMax = new List<double>();
                // The whole list is walked, but only indices in [StartRow, StartRow + rowsPerPage)
                // feed the series. With StartRow 0 and 12 rows per page that is indices 0 through
                // 11, so a 30-record list charts its first 12.
                for (int i = 0; i < this._fXEsrAnlLst.Count; i++)
                {
                    if (i >= this.StartRow && i < (this.StartRow + this.rowsPerPage))
                    {
                        this.YValuesCFAmt.Add(this._fXEsrAnlLst[i].CFAmt.Object2Decimal());
                        this.YValuesAlrdyLockCFAmt.Add(this._fXEsrAnlLst[i].AlrdyLockCFAmt.Object2Decimal());
                        // The first point of the page always gets its year. A later point gets its
                        // year only when it differs from the previous record's, and an empty label
                        // otherwise, so each year is printed once, where it starts.
                        if (i == this.StartRow)
                        {
                            this.XLabelsYear.Add(this._fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                        }
                        else
                        {
                            String ys = this._fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy");
                            if (ys == this._fXEsrAnlLst[i - 1].PrcDt.Convert2DateTime().ToString("yyyy"))
                            {
                                this.XLabelsYear.Add("");
                            }
                            else
                            {
                                this.XLabelsYear.Add(this._fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("yyyy"));
                            }
                        }
                        // The label shows the month without padding and the day with two digits,
                        // so the fifth of March reads 3.05. Labels, year labels and highlights are
                        // added in step with the two series, so they share indices.
                        this.XLabels.Add(this._fXEsrAnlLst[i].PrcDt.Convert2DateTime().ToString("M.dd"));
                        // Highlight text joins TxnSrtDtFmt and TxnTmDtFmt with a hyphen.
                        this.XLabelHighLights.Add(this._fXEsrAnlLst[i].TxnSrtDtFmt + "-" + this._fXEsrAnlLst[i].TxnTmDtFmt);
                    }
                    if (!String.IsNullOrEmpty(this._fXEsrAnlLst[i].FrctPrc))
                    {
                        YMinMax.Add(this._fXEsrAnlLst[i].FrctPrc.Object2Double());
                    }
                    if (!String.IsNullOrEmpty(this._fXEsrAnlLst[i].CurMktPrc))
                    {
                        YMinMax.Add(this._fXEsrAnlLst[i].CurMktPrc.Object2Double());
                    }
                    if (!String.IsNullOrEmpty(this._fXEsrAnlLst[i].TrgtPrc))
                    {
                        YMinMax.Add(this._fXEsrAnlLst[i].TrgtPrc.Object2Double());
                    }
                    if (YMinMax.Count > 0)
                    {
                        double MinY = YMinMax.Min();
                        double MaxY = YMinMax.Max();
                    }
                }
            }


            //获取历史价格曲线数据
            this.MaxStartRowHistoryPrice = this._txnDtPrcLst.Count - this.rowsPerPageHistoryPrice;
        }

        private int maxStartRowHistoryPrice;
        public int MaxStartRowHistoryPrice
        {
            get { return this.maxStartRowHistoryPrice; }
            set
            {
                Set(() => this.MaxStartRowHistoryPrice, ref maxStartRowHistoryPrice, value);
            }
        }

        /// <summary>
        /// Shows one record's amounts. With code "01" it fills CFAmt and AlrdyLockCFAmt and blanks
        /// the Buy pair, and with any other code it does the reverse; then it recolours all four.
        /// When no record has the Seq, every shown value stays as it was.
        /// </summary>
        private void ShowSelectFXEsrAnl(int _seq)
        {
            if (this._fXEsrAnlLst != null && this._fXEsrAnlLst.Count > 0)
            {
                FXEsrAnlModel select=this._fXEsrAnlLst.FirstOrDefault(n=>n.Seq==_seq);
                if (select != null)
                {
                    if (select.FnMktBsnTpCd == "01")
                    {
                        this.CFAmt = select.CFAmtFmt;
                        this.AlrdyLockCFAmt = select.AlrdyLockCFAmtFmt;
                        this.CFBuyAmt = "";
                        this.AlrdyLockCFBuyAmt = "";
                    }
                    else
                    {
                        this.CFAmt = "";
                        this.AlrdyLockCFAmt = "";
                        this.CFBuyAmt = select.CFAmtFmt;
                        this.AlrdyLockCFBuyAmt = select.AlrdyLockCFAmtFmt;
                    }
                    this.CFAmtColor = TextColorValue(this.CFAmt);
                    this.AlrdyLockCFAmtColor = TextColorValue(this.AlrdyLockCFAmt);

                    this.CFBuyAmtColor = TextColorValue(this.CFBuyAmt);
                    this.AlrdyLockCFBuyAmtColor = TextColorValue(this.AlrdyLockCFBuyAmt);
                }
            }
        }

        /// <summary>
        /// Maps the sign of the parsed amount to the colour code documented on the properties: an
        /// amount parsing to 12.5 gives 1, zero gives 0, and -3 gives -1.
        /// </summary>
        private int TextColorValue(String value)
        {
            Decimal tmp = value.Object2Decimal();
            int curColorValue = -1;
            if (tmp > 0)
            {
                curColorValue = 1;
            }
            else if (tmp == 0)
            {
                curColorValue = 0;
            }
            else
            {
                curColorValue = -1;
            }
            return curColorValue;
        }
    }
}
