/*
 * Row model for the enterprise interest-rate hedging limit query, an MvvmLight observable object.
 * Only the checkbox state raises change notifications; all credit-line data are plain string
 * auto-properties. Each Display companion is an ordinary settable string with no link to its code
 * or amount field, so whoever fills the row must set both.
 */
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 利率避险额度查询(企业)
    /// </summary>
    public class RateHedgingQueryEnterpriseModel: ObservableObject
    {
        #region 检查状态

        /// <summary>
        /// Backing field for CheckedStatus, written through Set.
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
                // Set assigns the field and raises PropertyChanged only when the value changes.
                // JsonIgnore keeps this UI flag out of Newtonsoft JSON.
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }
        #endregion
        
        #region 利率框架协议ID
        /// <summary>
        /// Agreement id stored as received; no notification is raised when it changes.
        /// </summary>
        public string CtrMnulId { get; set; }
        #endregion
                
        #region 额度包ID
        /// <summary>
        /// 额度包ID
        /// </summary>
        public string AspdId { get; set; }
        #endregion

        #region 授信基础渠道
        /// <summary>
        /// 授信基础渠道
        /// </summary>
        public string CrLnCtrSN { get; set; }
        #endregion

        #region 客户ID
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstId { get; set; }
        #endregion

        #region 客户名称
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        #endregion

        #region 授信总量
        /// <summary>
        /// 授信总量
        /// </summary>
        public string CtrTAmt { get; set; }
        /// <summary>
        /// Filled separately from CtrTAmt; nothing in the class derives one from the other.
        /// </summary>
        public string CtrTAmtDisplay { get; set; }
        #endregion

        #region 授信起始时间
        /// <summary>
        /// 授信起始时间
        /// </summary>
        public string StDt { get; set; }
        /// <summary>
        /// Display text for StDt, set by the caller. The class neither parses nor formats the date.
        /// </summary>
        public string StDtDisplay { get; set; }
        #endregion

        #region 授信到期时间
        /// <summary>
        /// 授信到期时间
        /// </summary>
        public string Ddln { get; set; }
        #endregion

        #region 授信期限单位
        /// <summary>
        /// 授信期限单位
        /// </summary>
        public string TrmUnCd { get; set; }
        #endregion

        #region 额度限制类型的标识
        /// <summary>
        /// 额度限制类型的标识
        /// </summary>
        public string LmtRvlInd { get; set; }
        #endregion

        #region 彻底机构
        /// <summary>
        /// 彻底机构
        /// </summary>
        public string HdlInsId { get; set; }
        #endregion
                
        #region 彻底机构名称
        /// <summary>
        /// 彻底机构名称
        /// </summary>
        public string HdlInstNm { get; set; }
        #endregion

        #region 合约ID
        /// <summary>
        /// 合约ID
        /// </summary>
        public string CtrId { get; set; }
        #endregion

        #region 授信合约币种
        /// <summary>
        /// 授信合约币种
        /// </summary>
        public string CtrCcyCd { get; set; }
        /// <summary>
        /// Currency text set by the caller; it is not computed from CtrCcyCd.
        /// </summary>
        public string CtrCcyDisplay { get; set; }
        #endregion

        #region 额度合约余额
        /// <summary>
        /// 额度合约余额
        /// </summary>
        public string CtrBal { get; set; }
        /// <summary>
        /// Balance text set by the caller alongside the raw CtrBal string; no numeric formatting
        /// happens here.
        /// </summary>
        public string CtrBalDisplay { get; set; }
        #endregion
    }
}
