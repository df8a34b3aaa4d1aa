using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541H038
{
    /// <summary>
    /// One row of the distribution screen, combining bond details, the customer's subscription
    /// order, the bid-inquiry result and the issuer. Only non-ignored properties are serialized by
    /// Newtonsoft.Json.
    /// </summary>
    public class DstrAgrmGrpVO : ObservableObject
    {
        /// <summary>
        /// 承销类型编码
        /// </summary>
        public string FnMkImtECD { get; set; }
        /// <summary>
        /// 投标询价发行信息ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 客户经纪委托单ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        /// <summary>
        /// 客户经纪申购信息ID
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }

        /// <summary>
        /// Backed by a field so the setter can raise PropertyChanged through ObservableObject.Set,
        /// letting a bound checkbox update the view.
        /// </summary>
        private bool _CheckedStatus;
        /// <summary>
        /// 勾选状态
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            // Marked JsonIgnore, so the selection flag is never sent or read when the row is
            // serialized.
            get => _CheckedStatus;
            // Set raises PropertyChanged only when the new value differs from the stored one.
            set => Set(() => CheckedStatus, ref _CheckedStatus, value);
        }
        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm { get; set; }
        /// <summary>
        /// 投标询价日期
        /// </summary>
        public string BidInvDt { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 期限
        /// </summary>
        public string TrmYr { get; set; }
        /// <summary>
        /// 发行当期债券期数
        /// </summary>
        public string IssuNum { get; set; }
        /// <summary>
        /// 凭证号/单位编码
        /// </summary>
        public string TxnNumUnCd { get; set; }
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 经纪专户申购数量
        /// </summary>
        public string DstrNum { get; set; }
        /// <summary>
        /// 申购数量单位
        /// </summary>
        public string BidUnCd { get; set; }
        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShrtNm { get; set; }
        /// <summary>
        /// 债券类型
        /// </summary>
        public string BondTpCd { get; set; }
        /// <summary>
        /// 发行人机构ID
        /// </summary>
        public string IssuInsID { get; set; }
        /// <summary>
        /// 发行人机构名称
        /// </summary>
        public string IssuInstNm { get; set; }

        /// <summary>
        /// Display text for BondTpCd. It raises no change notification, so it must be filled before
        /// the row is bound.
        /// </summary>
        private string _BondTpVal;
        /// <summary>
        /// 债券类型值
        /// </summary>
        [JsonIgnore]
        public string BondTpVal
        {
            get { return _BondTpVal; }
            set { _BondTpVal = value; }
        }
        /// <summary>
        /// 投标询价结果为成交状态
        /// </summary>
        public string WinBidCfmStInd { get; set; }

        /// <summary>
        /// Display text for WinBidCfmStInd. JsonIgnore keeps it out of the serialized form.
        /// </summary>
        private string _WinBidCfmStIndVal;
        /// <summary>
        /// 投标询价结果值
        /// </summary>
        [JsonIgnore]
        public string WinBidCfmStIndVal
        {
            get { return _WinBidCfmStIndVal; }
            set { _WinBidCfmStIndVal = value; }
        }
        /// <summary>
        /// 交易机构类型
        /// </summary>
        public string TsInstCd { get; set; }

        /// <summary>
        /// Display text for TsInstCd. Like the other display values, later changes do not refresh
        /// the view.
        /// </summary>
        private string _TsInstCdVal;
        /// <summary>
        /// 交易机构类型值
        /// </summary>
        [JsonIgnore]
        public string TsInstCdVal
        {
            get { return _TsInstCdVal; }
            set { _TsInstCdVal = value; }
        }
        /// <summary>
        /// 机构展示类型编码
        /// </summary>
        public string DstrShowTpCd { get; set; }
        /// <summary>
        /// 分销商合并类型编码
        /// </summary>
        public string DstrMrgStCd { get; set; }

        /// <summary>
        /// Display value kept apart from DstrMrgStCd and excluded from serialization.
        /// </summary>
        private string _MergeStatus;
        /// <summary>
        /// 合并状态
        /// </summary>
        [JsonIgnore]
        public string MergeStatus
        {
            get { return _MergeStatus; }
            set { _MergeStatus = value; }
        }
        
        /// <summary>
        /// Client-side value only, so it is lost whenever the row is serialized and deserialized.
        /// </summary>
        private string _RetailSource;
        /// <summary>
        /// 经纪客户类型
        /// </summary>
        [JsonIgnore]
        public string RetailSource
        {
            get { return _RetailSource; }
            set { _RetailSource = value; }
        }
    }
}
