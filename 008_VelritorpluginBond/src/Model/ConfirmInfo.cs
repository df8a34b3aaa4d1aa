/*
 * Holds the settlement details of one bid position for display and editing. Raw codes and prices
 * are paired with separate display strings (TsInstCd with TsInstValue, BuyFullPrc with
 * BuyFullPrcShow, BuyNetPrc with BuyNetPrcShow) that are set independently, since nothing here
 * converts between them. Bound fields notify through ViewModelBase.Set, and the rest are plain
 * auto-properties. The two editability flags marked JsonIgnore are left out when Json.NET
 * serializes the object.
 */
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using System.Windows;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 结算信息
    /// </summary>
    public class ConfirmInfo : ViewModelBase
    {
        /// <summary>
        /// ViewModelBase.Set raises PropertyChanged only when the new value differs from the stored
        /// one.
        /// </summary>
        private string sn;
        /// <summary>
        /// 标位序号
        /// </summary>
        public string SN
        {
            get { return this.sn; }
            set
            {
                this.Set(() => this.SN, ref this.sn, value);
            }
        }
        /// <summary>
        /// 停走标志
        /// </summary>
        public string SpltInd { get; set; }

        private string dstrMtdCd;
        /// <summary>
        /// 结算方式
        /// </summary>
        public string DstrMtdCd
        {
            get { return this.dstrMtdCd; }
            set
            {
                this.Set(() => this.DstrMtdCd, ref this.dstrMtdCd, value);
            }
        }

        /// <summary>
        /// The default win amount is kept as text, and this class applies no numeric check to it.
        /// </summary>
        private string ordrTotWinBidNum;
        /// <summary>
        /// 缺省中标量
        /// </summary>
        public string OrdrTotWinBidNum
        {
            get { return this.ordrTotWinBidNum; }
            set
            {
                this.Set(() => this.OrdrTotWinBidNum, ref this.ordrTotWinBidNum, value);
            }
        }

        /// <summary>
        /// 清算速度原始值
        /// </summary>
        public string TsInstCd { get; set; }

        /// <summary>
        /// Display text for the clearing speed, separate from the raw TsInstCd; only this property
        /// notifies bindings when it changes.
        /// </summary>
        private string tsInstValue;
        /// <summary>
        /// 清算速度
        /// </summary>
        public string TsInstValue
        {
            get { return this.tsInstValue; }
            set
            {
                this.Set(() => this.TsInstValue, ref this.tsInstValue, value);
            }
        }

        private string mtSlReHpnInd;
        /// <summary>
        /// 成交后买返标识
        /// </summary>
        public string MtSlReHpnInd
        {
            get
            {
                return this.mtSlReHpnInd;
            }
            set
            {
                this.Set(() => this.MtSlReHpnInd, ref this.mtSlReHpnInd, value);
            }
        }

        /// <summary>
        /// 标的代码类型
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// Starts collapsed, so the account field stays hidden until something sets it to Visible.
        /// </summary>
        private Visibility fnMkTnVrtyCdVisibility = Visibility.Collapsed;

        /// <summary>
        /// 帐号显示
        /// </summary>
        public Visibility FnMkTnVrtyCdVisibility
        {
            get
            {
                return this.fnMkTnVrtyCdVisibility;
            }
            set
            {
                this.Set(() => this.FnMkTnVrtyCdVisibility, ref this.fnMkTnVrtyCdVisibility, value);
            }
        }

        /// <summary>
        /// 资金成本率
        /// </summary>
        public string CptlCtRt { get; set; }

        /// <summary>
        /// 买入全价原始值
        /// </summary>
        public string BuyFullPrc { get; set; }

        /// <summary>
        /// 买入全价
        /// </summary>
        public string BuyFullPrcShow { get; set; }

        /// <summary>
        /// 买入净价原始值
        /// </summary>
        public string BuyNetPrc { get; set; }

        /// <summary>
        /// 买入净价
        /// </summary>
        public string BuyNetPrcShow { get; set; }

        /// <summary>
        /// 交易商上代理交易账户
        /// </summary>
        public string OpntClrAcInfID { get; set; }

        /// <summary>
        /// 标准券托管账户
        /// </summary>
        public string OpntTsAccInfID { get; set; }

        /// <summary>
        /// Both editability flags start true, so the settlement method and clearing speed are
        /// editable until turned off.
        /// </summary>
        private bool dstrMtdCdIsEnabled = true;
        /// <summary>
        /// 结算方式是否可编辑
        /// </summary>
        [JsonIgnore]
        public bool DstrMtdCdIsEnabled
        {
            get { return this.dstrMtdCdIsEnabled; }
            set
            {
                this.Set(() => this.DstrMtdCdIsEnabled, ref this.dstrMtdCdIsEnabled, value);
            }
        }

        private bool tsInstCdIsEnabled = true;
        /// <summary>
        /// 清算速度是否可编辑
        /// </summary>
        [JsonIgnore]
        public bool TsInstCdIsEnabled
        {
            get { return this.tsInstCdIsEnabled; }
            set
            {
                this.Set(() => this.TsInstCdIsEnabled, ref this.tsInstCdIsEnabled, value);
            }
        }

        /// <summary>
        /// 从Fn接口返回的清算信息是否可编辑
        /// </summary>
        public bool FnIsEnabled { get; set; } = true;

        /// <summary>
        /// Also starts true and notifies on change. FnIsEnabled above is a plain property and
        /// raises no change event.
        /// </summary>
        private bool isEnabled = true;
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
        /// 询价代客交易指令标识
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }

        /// <summary>
        /// 首次协议流水号
        /// </summary>
        public string PrimAgrmID { get; set; }

        /// <summary>
        /// 客户中标确认状态
        /// </summary>
        public string WinBidCfmStInd { get; set; }

        /// <summary>
        /// 停走队列
        /// </summary>
        public string AlrdySpltInd { get; set; }
    }
}
