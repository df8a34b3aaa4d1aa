/*
 * Holds one row of settlement details and keeps one derived display value in step. The object
 * listens to its own PropertyChanged and recomputes CapitalCostShow from CapitalCost whenever
 * DstrMtdCd changes. Every other property is independent: notifying ones go through
 * ViewModelBase.Set, while the raw clearing code, account IDs and original prices are plain
 * properties. CapitalCost must be set before DstrMtdCd, because a later change to CapitalCost
 * alone does not refresh CapitalCostShow.
 */
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Windows;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 一级半结算信息
    /// </summary>
    public class FirstHalfInfo : ViewModelBase
    {

        public FirstHalfInfo()
        {
            // Subscribing in the constructor means even the first DstrMtdCd assignment, including
            // one in an object initializer, updates CapitalCostShow.
            this.PropertyChanged += FirstHalfInfo_PropertyChanged;
        }

        private void FirstHalfInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Set raises PropertyChanged only on an actual change, so this runs only when
            // DstrMtdCd takes a new value. Code "0" shows the capital cost rate, and every other
            // code, null included, shows "--". Example: CapitalCost "2.5" with DstrMtdCd "0" gives
            // "2.5", and switching to "1" gives "--".
            if ("DstrMtdCd" == e.PropertyName)
            {
                this.CapitalCostShow = this.DstrMtdCd == "0" ? this.CapitalCost : "--";
            }
        }

        private string lastAmount;
        /// <summary>
        /// 余量
        /// </summary>
        public string LastAmount
        {
            get { return this.lastAmount; }
            set
            {
                this.Set(() => this.LastAmount, ref this.lastAmount, value);
            }
        }

        private string costRetPct;
        /// <summary>
        /// 成本收益率
        /// </summary>
        public string CostRetPct
        {
            get { return this.costRetPct; }
            set
            {
                this.Set(() => this.CostRetPct, ref this.costRetPct, value);
            }
        }

        private string dstrEpsRetMtdCd;
        /// <summary>
        /// 成本计算方式
        /// </summary>
        public string DstrEpsRetMtdCd
        {
            get { return this.dstrEpsRetMtdCd; }
            set
            {
                this.Set(() => this.DstrEpsRetMtdCd, ref this.dstrEpsRetMtdCd, value);
            }
        }

        private string fullPrc;
        /// <summary>
        /// 全价
        /// </summary>
        public string FullPrc
        {
            get { return this.fullPrc; }
            set
            {
                this.Set(() => this.FullPrc, ref this.fullPrc, value);
            }
        }

        /// <summary>
        /// 清算速度原始值
        /// </summary>
        public string TsInstCd { get; set; }

        /// <summary>
        /// Display text for the clearing speed. The raw TsInstCd above is a plain property and does
        /// not update it.
        /// </summary>
        private string tsInstShow;
        /// <summary>
        /// 清算速度
        /// </summary>
        public string TsInstShow
        {
            get { return this.tsInstShow; }
            set
            {
                this.Set(() => this.TsInstShow, ref this.tsInstShow, value);
            }
        }

        private string dstrMtdCd;
        /// <summary>
        /// 标的代码类型 0：现金收益率 1：资金成本率
        /// </summary>
        public string DstrMtdCd
        {
            get { return this.dstrMtdCd; }
            set
            {
                this.Set(() => this.DstrMtdCd, ref this.dstrMtdCd, value);
            }
        }

        private string buyAmount;
        /// <summary>
        /// 买入全价
        /// </summary>
        public string BuyAmount
        {
            get { return this.buyAmount; }
            set
            {
                this.Set(() => this.BuyAmount, ref this.buyAmount, value);
            }
        }

        private string capitalCost;
        /// <summary>
        /// 资金成本率
        /// </summary>
        public string CapitalCost
        {
            get { return this.capitalCost; }
            set
            {
                this.Set(() => this.CapitalCost, ref this.capitalCost, value);
            }
        }

        private string settlementPath;
        /// <summary>
        /// 路径方式
        /// </summary>
        public string SettlementPath
        {
            get { return this.settlementPath; }
            set
            {
                this.Set(() => this.SettlementPath, ref this.settlementPath, value);
            }
        }

        /// <summary>
        /// 交易商上代理交易账户
        /// </summary>
        public string OpntClrAcInfID { get; set; }

        /// <summary>
        /// 标准券托管账户
        /// </summary>
        public string OpntTsAccInfID { get; set; }

        /// <summary>
        /// Starts false, so the row is read-only until it is enabled.
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                this.Set(() => this.IsEnabled, ref this.isEnabled, value);
            }
        }

        /// <summary>
        /// Written by the handler above when DstrMtdCd changes. A value set directly here is
        /// overwritten at the next DstrMtdCd change.
        /// </summary>
        private string capitalCostShow;
        /// <summary>
        /// 资金成本率展示
        /// </summary>
        public string CapitalCostShow
        {
            get { return this.capitalCostShow; }
            set
            {
                this.Set(() => this.CapitalCostShow, ref this.capitalCostShow, value);
            }
        }

        private string fnMkTnVrtyCd;
        /// <summary>
        /// 标的名
        /// </summary>
        public string FnMkTnVrtyCd
        {
            get { return this.fnMkTnVrtyCd; }
            set
            {
                this.Set(() => this.FnMkTnVrtyCd, ref this.fnMkTnVrtyCd, value);
            }
        }

        /// <summary>
        /// Both account visibilities start collapsed, and nothing in this class changes them.
        /// </summary>
        private Visibility visi1 = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 帐号显示
        /// </summary>
        public Visibility Visi1
        {
            get
            {
                return this.visi1;
            }
            set
            {
                this.Set(() => this.Visi1, ref this.visi1, value);
            }
        }

        private Visibility visi2 = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 帐号显示
        /// </summary>
        public Visibility Visi2
        {
            get
            {
                return this.visi2;
            }
            set
            {
                this.Set(() => this.Visi2, ref this.visi2, value);
            }
        }

        /// <summary>
        /// 原全价
        /// </summary>
        public string InsnFullPrc { get; set; }

        /// <summary>
        /// 原净价
        /// </summary>
        public string InsnNetPrc { get; set; }
    }
}
