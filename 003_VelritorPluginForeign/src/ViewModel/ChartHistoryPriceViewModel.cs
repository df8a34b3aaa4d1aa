/*
 * Builds a price history line for a chart from a list of dated prices, and shows the price of the
 * point under the X pointer. The constructor first creates empty collections and formatters.
 * InitData then turns each price record into one Y value and one "M.dd" date label, and takes the
 * first record's year as the axis title. Moving the X pointer later picks the record at that index
 * in the same list and writes its price into HPrice.
 */
using Allemex.Common.StaticData;
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using LiveCharts.Wpf;
using LiveCharts;
using Allemex.Communication.VO.P8.A0551Z024;
using Allemex.Common.Env;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ChartHistoryPriceViewModel : ViewModelBase
    {
        #region 属性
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
        private List<TxnDtPrc> _txnDtPrcLst;

        /// <summary>
        /// The list is stored by reference and read again on every pointer move. Its record order
        /// therefore fixes both the chart order and which record a pointer value maps to.
        /// </summary>
        public ChartHistoryPriceViewModel(List<TxnDtPrc> txnDtPrcLst)
        {
            this.InitializeView();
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

        #region 历史价格
        private ChartValues<decimal> yValuesHistoryPrice;
        public ChartValues<decimal> YValuesHistoryPrice
        {
            get
            {
                return yValuesHistoryPrice;
            }
            set
            {
                Set(() => YValuesHistoryPrice, ref yValuesHistoryPrice, value);
            }
        }

        /// <summary>
        /// Unlike the Set-backed properties, assigning these two auto-properties raises no
        /// PropertyChanged.
        /// </summary>
        public List<string> XLabelsHPDt { get; set; }

        public List<string> XLabelsHPDtHighLight { get; set; }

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
                // The pointer value is converted to int and used as the point index in the history
                // series. The export passes its latest prices with Seq still counted from the first.
                ShowSelectHistoryPrice(this.XPointerHistoryPrice.Object2Int());
            }
        }

        private double yPointerHistoryPrice;
        public double YPointerHistoryPrice
        {
            get { return this.yPointerHistoryPrice; }
            set
            {
                Set(() => this.YPointerHistoryPrice, ref yPointerHistoryPrice, value);
            }
        }

        private System.String hPrice;
        public System.String HPrice
        {
            get { return this.hPrice; }
            set
            {
                Set(() => this.HPrice, ref hPrice, value);
            }
        }

        private System.String xLabelTitleHP;
        public System.String XLabelTitleHP
        {
            get { return this.xLabelTitleHP; }
            set
            {
                Set(() => this.XLabelTitleHP, ref xLabelTitleHP, value);
            }
        }
        #endregion

        public System.Func<Double, string> FormatterN0 { get; set; }
        public System.Func<Double, string> FormatterN2 { get; set; }
        #endregion


        private void InitializeView()
        {
            //获取客户信息
            this.CstNm = Environments.Instance.CurCompany.CompanyNm;
            this.CstID = Environments.Instance.CurCompany.CompanyId;
            this.YValuesCFAmt = new ChartValues<decimal>();
            this.YValuesAlrdyLockCFAmt = new ChartValues<decimal>();
            this.XLabels = new List<string>();
            this.XLabelsYear = new List<string>();
            this.XLabelHighLights = new List<string>();
            // Empty collections exist before InitData runs, so with a null price list the chart
            // properties stay empty instead of null.
            this.YValuesHistoryPrice = new ChartValues<decimal>();
            this.XLabelsHPDt = new List<string>();
            this.XLabelsHPDtHighLight = new List<string>();
            this.FormatterN0 = x => x.ToString("N0");
            this.FormatterN2 = x => x.ToString("N2");
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //获取历史价格曲线数据
            if (this._txnDtPrcLst != null)
            {
                // Values and labels are gathered into fresh collections and assigned once after
                // the loop, replacing the empty ones from InitializeView.
                ChartValues<decimal> y = new ChartValues<decimal>();
                List<String> xhp = new List<String>();
                for (int i = 0; i < this._txnDtPrcLst.Count;++i )
                {
                    if (i == 0)
                    {
                        // Only index 0 sets the title, so a series that crosses into another year
                        // keeps the first record's year as its title.
                        this.XLabelTitleHP = this._txnDtPrcLst[i].TxnDt.Convert2DateTime().ToString("yyyy");
                    }
                    y.Add(this._txnDtPrcLst[i].TxnPrc.Object2Decimal());
                    // Labels line up one-to-one with the values by index. That is what lets the
                    // pointer index in ShowSelectHistoryPrice address both.
                    xhp.Add(this._txnDtPrcLst[i].TxnDt.Convert2DateTime().ToString("M.dd"));
                }
                this.YValuesHistoryPrice = y;
                this.XLabelsHPDt = xhp;
            }
        }

        /// <summary>
        /// _seq is a list position, not a Seq field: 0 selects the first record, and the int cast
        /// truncates any fraction.
        /// </summary>
        private void ShowSelectHistoryPrice(double _seq)
        {
            if (this._txnDtPrcLst != null&&this._txnDtPrcLst.Count>0)
            {
                // If no point has this index, HPrice keeps its previous text.
                TxnDtPrc select = this._txnDtPrcLst.ElementAtOrDefault((int)_seq);
                if (select != null)
                {
                    this.HPrice = String.Format("{0:N2}", select.TxnPrc);
                }
            }
        }
    }
}
