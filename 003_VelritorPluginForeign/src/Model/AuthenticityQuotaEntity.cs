/*
 * Holds one row of an authenticity-proof application query as an MvvmLight ObservableObject, so
 * most properties notify bound views when they change. Backed properties go through Set, which
 * stores the value and raises PropertyChanged only when it differs; the plain auto-properties
 * FndsCharCd, BsnTpCd, CcyCd and ExstUseCd raise nothing. Formatted text is worked out on each
 * read: ApplyMonyFormat and BalanceFormat pass the raw string to ForeignHelper, and ApplyDtVal and
 * CODtVal reformat the stored dates to yyyy/MM/dd and are left out of JSON.
 */
namespace Velritor.Plugin.Foreign.Model
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Velritor.Plugin.Foreign.ForeignHelper;
    using Allemex.Communication.VO.P8.A0551E568;
    using Allemex.Core.Extension;
    using GalaSoft.MvvmLight;
    using Newtonsoft.Json;

    /// <summary>
    /// 真实业务证明开立申请查询
    /// </summary>
    public class AuthenticityQuotaEntity : ObservableObject
    {
        /// <summary>
        /// Each field below backs one notifying property; writing a field directly skips the change
        /// notification, so assign through the property when a bound view must see the change.
        /// </summary>
        private string applyStatus;
        private string applyStCd;
        private string applyNo;
        private string channel;
        private string fndsCharCdVal;
        private string bsnTpVal;
        private string ccyCdVal;
        private string applyMony;
        private string balance;
        private string usdLmt;
        private string txnID;
        private string ctrNo;
        private string bsnID;
        private string applyDt;
        private string cODt;
        private string exstUseVal;
        /// <summary>
        /// 外汇局使用码
        /// </summary>
        private string exstUseDesc;
        /// <summary>
        /// 交易币种1账号
        /// </summary>
        private string ccy1AccNo;
        /// <summary>
        /// 交易性质说明科目代码
        /// </summary>
        private string sbjCharCd;
        /// <summary>
        /// 备注
        /// </summary>
        private string rmrk;
        /// <summary>
        /// 交易性质说明子目代码
        /// </summary>
        private string sBdyCharCd;
        /// <summary>
        /// 交易上传的附件状态
        /// </summary>
        private string upLoadState;
        /// <summary>
        /// 附件
        /// </summary>
        private List<AttachFile> group;
        /// <summary>
        /// 外汇收支申请状态
        /// </summary>
        public string ApplyStatus
        {
            get { return applyStatus; }
            // The lambda names the property for the PropertyChanged event, and because it is an
            // expression checked at compile time it stays in step with a property rename.
            set { this.Set(() => ApplyStatus, ref applyStatus, value); }
        }
        /// <summary>
        /// 外汇收支申请状态
        /// </summary>
        public string ApplyStCd
        {
            get { return applyStCd; }
            // ApplyStCd and ApplyStatus have separate fields; setting one neither updates nor
            // notifies the other.
            set { this.Set(() => ApplyStCd, ref applyStCd, value); }
        }
        /// <summary>
        /// 外汇收支申请编号
        /// </summary>
        public string ApplyNo
        {
            get { return applyNo; }
            set { this.Set(()=>ApplyNo, ref applyNo, value); }
        }
        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel
        {
            get { return channel; }
            set { this.Set(()=>Channel, ref channel, value); }
        }
        /// <summary>
        /// 钞汇方式
        /// </summary>
        public string FndsCharCdVal
        {
            get { return fndsCharCdVal; }
            set { this.Set(()=>FndsCharCdVal, ref fndsCharCdVal, value); }
        }
        /// <summary>
        ///钞汇方式
        /// </summary>
        public string FndsCharCd { get; set; }
        /// <summary>
        /// 业务种类
        /// </summary>
        public string BsnTpVal
        {
            get { return bsnTpVal; }
            set { this.Set(()=>BsnTpVal, ref bsnTpVal, value); }
        }
        /// <summary>
        /// 业务种类
        /// </summary>
        public string BsnTpCd { get; set; }
        /// <summary>
        /// 货币
        /// </summary>
        public string CcyCdVal
        {
            get { return ccyCdVal; }
            set { this.Set(()=>CcyCdVal, ref ccyCdVal, value); }
        }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 申请金额
        /// </summary>
        public string ApplyMony
        {
            get { return applyMony; }
            set { this.Set(()=>ApplyMony, ref applyMony, value); }
        }
        /// <summary>
        /// 申请金额格式化
        /// </summary>
        public string ApplyMonyFormat
        {
            // Computed on every read from ApplyMony and has no field of its own; setting ApplyMony
            // notifies only ApplyMony, so no PropertyChanged is raised for ApplyMonyFormat itself.
            get { return ForeignHelper.Instance.QueryBalanceToFormat(ApplyMony); }
        }
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance
        {
            get { return balance; }
            set { this.Set(()=>Balance, ref balance, value); }
        }
        /// <summary>
        /// 余额格式化
        /// </summary>
        public string BalanceFormat
        {
            // Same derivation as ApplyMonyFormat, from Balance through
            // ForeignHelper.QueryBalanceToFormat, with no change notification of its own.
            get { return ForeignHelper.Instance.QueryBalanceToFormat(Balance); }
        }
        /// <summary>
        /// 美元折算额
        /// </summary>
        public string UsdLmt
        {
            get { return usdLmt; }
            // UsdLmt is kept as a raw string like the other amounts and gets no formatted
            // counterpart here.
            set { this.Set(()=>UsdLmt, ref usdLmt, value); }
        }
        /// <summary>
        /// 交易ID
        /// </summary>
        public string TxnID
        {
            get { return txnID; }
            set { this.Set(()=>TxnID, ref txnID, value); }
        }
        /// <summary>
        /// 合同号
        /// </summary>
        public string CtrNo
        {
            get { return ctrNo; }
            set { this.Set(()=>CtrNo, ref ctrNo, value); }
        }
        /// <summary>
        /// 业务ID
        /// </summary>
        public string BsnID
        {
            get { return bsnID; }
            set { this.Set(()=>BsnID, ref bsnID, value); }
        }
        /// <summary>
        /// 收付汇申请时间
        /// </summary>
        public string ApplyDt
        {
            get { return applyDt; }
            // ApplyDt keeps the text as assigned; its reformatted copy is ApplyDtVal below.
            set { this.Set(()=>ApplyDt, ref applyDt, value); }
        }
        /// <summary>
        /// 兑付日期
        /// </summary>
        public string CODt
        {
            get { return cODt; }
            set { this.Set(()=>CODt, ref cODt, value); }
        }

        /// <summary>
        /// 收付汇申请时间(yyyy/MM/dd)格式化后的时间格式 主要给接口传值
        /// </summary>
        [JsonIgnore]
        public string ApplyDtVal
        {
            // Reads the field, not the property; a null date gives null through ?. without calling
            // the extension, and JsonIgnore keeps this derived text out of Newtonsoft
            // serialization so only ApplyDt is written as JSON.
            get { return this.applyDt?.ParseExactValueToStr(format: "yyyy/MM/dd"); }
        }

        /// <summary>
        /// 兑付日期
        /// </summary>
        [JsonIgnore]
        public string CODtVal
        {
            // Mirrors ApplyDtVal for the cODt field, with the same null handling and format
            // string.
            get { return this.cODt?.ParseExactValueToStr(format: "yyyy/MM/dd"); }
        }
        /// <summary>
        /// 外汇局使用码
        /// </summary>
        public string ExstUseVal
        {
            get { return exstUseVal; }
            // ExstUseVal and ExstUseDesc notify, while ExstUseCd is a plain auto-property that
            // stays silent when set.
            set { this.Set(() => ExstUseVal, ref exstUseVal, value); }
        }

        /// <summary>
        /// 外汇局使用码
        /// </summary>
        public string ExstUseCd { get; set; }
        /// <summary>
        /// 外汇局使用码
        /// </summary>
        public string ExstUseDesc {
            get { return exstUseDesc; }
            set { this.Set(()=>ExstUseDesc, ref exstUseDesc, value); }
        }
        /// <summary>
        /// 交易币种1账号
        /// </summary>
        public string Ccy1AccNo
        {
            get { return ccy1AccNo; }
            // Ccy1AccNo, SbjCharCd, Rmrk and SBdyCharCd follow the same Set pattern and hold raw
            // strings.
            set { this.Set(()=>Ccy1AccNo, ref ccy1AccNo, value); }
        }
        /// <summary>
        /// 交易性质说明科目代码
        /// </summary>
        public string SbjCharCd
        {
            get { return sbjCharCd; }
            set { this.Set(()=>SbjCharCd, ref sbjCharCd, value); }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk
        {
            get { return rmrk; }
            set { this.Set(()=>Rmrk, ref rmrk, value); }
        }
        /// <summary>
        /// 交易性质说明子目代码
        /// </summary>
        public string SBdyCharCd
        {
            get { return sBdyCharCd; }
            set { this.Set(()=>SBdyCharCd, ref sBdyCharCd, value); }
        }
        /// <summary>
        /// 交易上传的附件状态
        /// </summary>
        public string UpLoadState
        {
            get { return upLoadState; }
            // UpLoadState is a free string; no values are checked here.
            set { this.Set(()=>UpLoadState, ref upLoadState, value); }
        }
        /// <summary>
        /// 附件
        /// </summary>
        public List<AttachFile> GROUP
        {
            get { return group; }
            // Notification fires only when a different list instance is assigned; adding or
            // removing items in the current List does not notify, because List<T> raises no
            // collection events.
            set { this.Set(()=>GROUP, ref group, value); }
        }
    }
}
