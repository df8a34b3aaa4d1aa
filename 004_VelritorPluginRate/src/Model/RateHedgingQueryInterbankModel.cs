/*
 * Row model for the interbank interest-rate hedging limit query, holding one bond's data as
 * strings. Only the checkbox state raises change notifications, through MvvmLight's Set; every
 * other property is a plain auto-property. Each Display property pairs with a code property but is
 * set on its own, so the caller decides both values and nothing here keeps them consistent.
 */
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 利率避险额度查询(同业)
    /// </summary>
    public class RateHedgingQueryInterbankModel : ObservableObject
    {
        #region 检查状态

        /// <summary>
        /// Backing field for CheckedStatus.
        /// </summary>
        private bool checkedStatus;
        /// <summary>
        /// checkbox选状态
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            get { return checkedStatus; }
            set
            {
                // Notifies only on an actual change. JsonIgnore keeps the flag out of serialised
                // JSON.
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }
        #endregion

        #region 债券记录标识
        /// <summary>
        /// 债券记录标识
        /// </summary>
        public string RcrdID { get; set; }
        #endregion

        #region 债券代码
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd { get; set; }
        #endregion

        #region 债券代码
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondDisplay { get; set; }
        #endregion

        #region 市场代码
        /// <summary>
        /// Market code kept as received text.
        /// </summary>
        public string MktCd { get; set; }
        #endregion

        #region 债券交易币种
        public string BondCcyCd { get; set; }

        /// <summary>
        /// Filled by the caller; it is not derived from BondCcyCd.
        /// </summary>
        public string BondCcyDisplay { get; set; }
        #endregion

        #region 本息兑付日期
        /// <summary>
        /// Dates in this class stay as strings and are never parsed here.
        /// </summary>
        public string ValDt { get; set; }

        #endregion

        #region 行使日期
        public string ExDat { get; set; }
        #endregion

        #region 发行人
        public string IssuInstNm { get; set; }
        #endregion

        #region 票面利率
        /// <summary>
        /// Coupon rate kept as text; the class does no numeric parsing or rounding.
        /// </summary>
        public string FcIntRt { get; set; }

        #endregion

        #region 债项评级
        public string BondRtgLvlCd { get; set; }

        /// <summary>
        /// Rating text set by the caller, independent of BondRtgLvlCd.
        /// </summary>
        public string BondRtgLvlDisplay { get; set; }
        #endregion

        #region 券面总额
        /// <summary>
        /// Face amount as received text; no formatting is applied.
        /// </summary>
        public string FaceVal { get; set; }
        #endregion

        #region 到期收益率
        /// <summary>
        /// ByDt and YldRto sit under the same region heading but are separate properties, and
        /// neither is computed from the other.
        /// </summary>
        public string ByDt { get; set; }
        #endregion

        #region 交易价格
        /// <summary>
        /// Price kept as text exactly as supplied.
        /// </summary>
        public string TxnPrc { get; set; }

        #endregion

        #region 到期收益率
        public string YldRto { get; set; }
        #endregion

        #region 利息起算日计算依据
        /// <summary>
        /// IntArDyBssCd, IntArDyBssDisplay and IntArDyBss are three separate strings; no property
        /// is derived from another.
        /// </summary>
        public string IntArDyBssCd { get; set; }
        #endregion

        #region 利息起算日计算依据
        public string IntArDyBssDisplay { get; set; }
        #endregion

        #region 支付利息方式
        /// <summary>
        /// 支付利息方式
        /// </summary>
        public string IntPymtMtdCd { get; set; }
        #endregion

        #region 支付利息方式
        /// <summary>
        /// 支付利息方式
        /// </summary>
        public string IntPymtMtdDisplay { get; set; }
        #endregion

        #region 付息日调整规则
        /// <summary>
        /// 付息日调整规则
        /// </summary>
        public string IntPymtDayAdjRlCd { get; set; }
        #endregion

        #region 付息日调整规则
        /// <summary>
        /// 付息日调整规则
        /// </summary>
        public string IntPymtDayAdjRlDisplay { get; set; }
        #endregion

        #region 起息日计算依据
        /// <summary>
        /// 起息日计算依据
        /// </summary>
        public string IntArDyBss { get; set; }
        #endregion

        #region 彭博电子债券交割金额
        /// <summary>
        /// Amount kept as received text.
        /// </summary>
        public string BlmbrgTheTFPaymentInt { get; set; }
        #endregion

        #region 利率类型
        public string FnMktIntRtTpCd { get; set; }

        /// <summary>
        /// Set by the caller next to FnMktIntRtTpCd; no lookup happens here.
        /// </summary>
        public string FnMktIntRtTpDisplay { get; set; }
        #endregion

        #region 年附息次数
        public string YrIntPymtCnt { get; set; }

        /// <summary>
        /// Display text for the yearly payment count. The count itself stays a string and is never
        /// converted to a number.
        /// </summary>
        public string YrIntPymtCntDisplay { get; set; }
        #endregion

        #region 简称
        /// <summary>
        /// Short name kept as received.
        /// </summary>
        public string FnMkImtShrtNm { get; set; }
        #endregion
    }
}
