/*
 * Holds one row of a trade extension application query as an MvvmLight ObservableObject. Backed
 * properties notify through Set with a nameof string, while the code fields FrCltFxTnArAdtStCd,
 * FnMkTnDrcCd and FrCltFxTnPDTpCd are plain auto-properties that never notify. FrCltFxTnPDTpCdDesc
 * is looked up through ParamHandler on each read, pairing a fixed source id with FrCltFxTnPDTpCd,
 * so it follows the code without a field of its own but raises no change event when the code
 * changes.
 */
namespace Velritor.Plugin.Foreign.Model
{
    using Allemex.Common.StaticData;
    using GalaSoft.MvvmLight;

    /// <summary>
    /// 交易展期申请查询视图模型
    /// </summary>
    public class ExhibitionApplyModel : ObservableObject
    {
        /// <summary>
        /// Per-row flag that notifies when toggled, in the same way as the data fields.
        /// </summary>
        private bool isSelected ;
        private string frCltFxTnArAdtStValue;
        private string frCltFxTnAplyID;
        private string ccyPair;
        private string fnMkTnDrcValue;
        private string exhibitionCcy;
        private decimal? exhibitionAmount;
        private string applyDate;
        private string orgTradingExpiredDate;
        private string exbitionExpiredDate;
        private string fxTnARID;
        private string frCltFxTnExnRsn;

        public bool IsSelected
        {
            get { return isSelected; }
            // nameof keeps the event name in step with the property when it is renamed; Set raises
            // PropertyChanged only when the new value differs.
            set { Set(nameof(IsSelected), ref isSelected, value); }
        }
        /// <summary>
        /// 金融市场交易实时引擇审批状态代码
        /// </summary>
        public string FrCltFxTnArAdtStCd { get; set; }
        public string FrCltFxTnArAdtStValue
        {
            // Only this value notifies; setting FrCltFxTnArAdtStCd above updates neither it nor
            // any view.
            get { return frCltFxTnArAdtStValue; }
            set { Set(nameof(FrCltFxTnArAdtStValue), ref frCltFxTnArAdtStValue, value); }
        }
        /// <summary>
        /// 外汇兑换申请编号
        /// </summary>
        public string FrCltFxTnAplyID
        {
            get { return frCltFxTnAplyID; }
            set { Set(nameof(FrCltFxTnAplyID), ref frCltFxTnAplyID, value); }
        }
        /// <summary>
        /// 币种对
        /// </summary>
        public string CcyPair
        {
            get { return ccyPair; }
            set{ Set(nameof(CcyPair), ref ccyPair, value); }
        }
        /// <summary>
        /// 外汇交易方向代码
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        public string FnMkTnDrcValue
        {
            // Set separately from FnMkTnDrcCd; the two are not kept in step here.
            get { return fnMkTnDrcValue; }
            set{ Set(nameof(FnMkTnDrcValue), ref fnMkTnDrcValue, value); }
        }
        /// <summary>
        /// 展期币种
        /// </summary>
        public string ExhibitionCcy
        {
            get { return exhibitionCcy; }
            set{ Set(nameof(ExhibitionCcy), ref exhibitionCcy, value); }
        }
        /// <summary>
        /// 展期金额
        /// </summary>
        public decimal? ExhibitionAmount
        {
            get { return exhibitionAmount; }
            // Nullable, so an unknown amount stays null and is distinct from zero; Set compares
            // the nullable values to decide whether to notify.
            set{ Set(nameof(ExhibitionAmount), ref exhibitionAmount, value); }
        }
        /// <summary>
        /// 申请日期
        /// </summary>
        public string ApplyDate
        {
            // Dates are held as strings exactly as assigned, with no parsing or format check.
            get { return applyDate; }
            set{ Set(nameof(ApplyDate), ref applyDate, value); }
        }
        /// <summary>
        /// 原交易到期日
        /// </summary>
        public string OrgTradingExpiredDate
        {
            get { return orgTradingExpiredDate; }
            set{ Set(nameof(OrgTradingExpiredDate), ref orgTradingExpiredDate, value); }
        }
        /// <summary>
        /// 展期到期日
        /// </summary>
        public string ExbitionExpiredDate
        {
            get { return exbitionExpiredDate; }
            set{ Set(nameof(ExbitionExpiredDate), ref exbitionExpiredDate, value); }
        }
        /// <summary>
        /// 交易ID
        /// </summary>
        public string FxTnARID
        {
            get { return fxTnARID; }
            set{ Set(nameof(FxTnARID), ref fxTnARID, value); }
        }
        /// <summary>
        /// 展期原因
        /// </summary>
        public string FrCltFxTnExnRsn
        {
            // Free-text reason, stored and notified like the other fields.
            get { return frCltFxTnExnRsn; }
            set { Set(nameof(FrCltFxTnExnRsn), ref frCltFxTnExnRsn, value); }
        }

        /// <summary>
        /// 产品种类代码
        /// </summary>
        public string FrCltFxTnPDTpCd { get; set; }
        /// <summary>
        /// 产品种类代码描述
        /// </summary>
        public string FrCltFxTnPDTpCdDesc => ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129562", FrCltFxTnPDTpCd);
    }
}
