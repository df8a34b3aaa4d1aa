/*
 * Holds one rate entrust row as a bindable object. Each property keeps a string in a private field
 * and writes it through MvvmLight's Set, so views bound to the object refresh when a value
 * changes. Several fields come in pairs: a code (the Cd name) and a display value (the Val name).
 * The two halves are set separately, and nothing here keeps them in step. The constructor
 * pre-fills a one-year quote validity window that ends now. Three properties, including that
 * window, carry JsonIgnore, so Newtonsoft.Json skips them when writing or reading JSON.
 */
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using System;
using System.Linq.Expressions;

namespace Allemex.Communication.VO.P8.A0551R402
{
    public class RateEntrustVO : ObservableObject
    {
        /// <summary>
        /// Assigns the backing fields directly, so no PropertyChanged is raised during
        /// construction. Every other property starts as null.
        /// </summary>
        public RateEntrustVO() {
            // The start is the local time minus one year, turned into text by DateTime.ToString
            // with the current culture, so it includes a time of day and its layout follows the
            // machine's settings. AddYears turns a 29 February into 28 February of the earlier
            // year. The end value reads the clock separately, so the window is one year plus the
            // small gap between the two reads.
            this._QtnVldStDt = DateTime.Now.AddYears(-1).ToString();

            //报价有效终止日期 ,默认值当天
            this._QtnVldEdDt = DateTime.Now.ToString();
        }
        ///<summary>
        ///柜台市盘商品ID
        ///</summary>		
        private string _FnMktInsnID;
        public string FnMktInsnID
        {
            get { return _FnMktInsnID; }
            // Set compares the new string with the field. Only when they differ does it store the
            // value and raise PropertyChanged for the name taken from the lambda, so assigning the
            // same text twice notifies once. Every setter in this class follows the same pattern.
            set { Set<string>(() => this.FnMktInsnID, ref _FnMktInsnID, value); }
        }
        ///<summary>
        ///衍生品业务类别 字典表：260（DrvtBsnTp）：python：dict_poutrun_type
        ///</summary>		
        private string _DrvtBsnTpCd;
        public string DrvtBsnTpCd
        {
            get { return _DrvtBsnTpCd; }
            set { Set<string>(() => this.DrvtBsnTpCd, ref _DrvtBsnTpCd, value); }
        }
        ///<summary>
        ///衍生品业务类别 字典表：260（DrvtBsnTp）：python：dict_poutrun_type
        ///</summary>		
        private string _DrvtBsnTpCdVal;
        /// <summary>
        /// Display counterpart of DrvtBsnTpCd. It is a separate field, so changing the code leaves
        /// this text unchanged until a caller sets it too.
        /// </summary>
        public string DrvtBsnTpCdVal
        {
            get { return _DrvtBsnTpCdVal; }
            set { Set<string>(() => this.DrvtBsnTpCdVal, ref _DrvtBsnTpCdVal, value); }
        }
        ///<summary>
        ///柜台市盘审核状态代码 字典表：470（InfFnMktAprvSt）：0未审核,1已审核,9审核未通过
        ///</summary>		
        private string _FnMktAprvStCd;
        public string FnMktAprvStCd
        {
            get { return _FnMktAprvStCd; }
            set { Set<string>(() => this.FnMktAprvStCd, ref _FnMktAprvStCd, value); }
        }
        ///<summary>
        ///柜台市盘审核状态代码 字典表：470（InfFnMktAprvSt）：0未审核,1已审核,9审核未通过
        ///</summary>		
        private string _FnMktAprvStCdVal;
        public string FnMktAprvStCdVal
        {
            get { return _FnMktAprvStCdVal; }
            set { Set<string>(() => this.FnMktAprvStCdVal, ref _FnMktAprvStCdVal, value); }
        }
        ///<summary>
        ///柜台市盘交易类型代码 
        ///python: "卖出" -> '1', "买入" -> '2', "行权" -> '3', "放弃行权" -> '4'
        ///</summary>		
        private string _FnMkTnTpCd;
        /// <summary>
        /// The setter does no validation, so any string is stored as given, including null or a
        /// value outside the listed codes.
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return _FnMkTnTpCd; }
            set { Set<string>(() => this.FnMkTnTpCd, ref _FnMkTnTpCd, value); }
        }
        ///<summary>
        ///柜台市盘交易类型代码 
        /// python: "卖出" -> '1', "买入" -> '2', "行权" -> '3', "放弃行权" -> '4'
        ///</summary>		
        private string _FnMkTnTpCdVal;
        public string FnMkTnTpCdVal
        {
            get { return _FnMkTnTpCdVal; }
            set { Set<string>(() => this.FnMkTnTpCdVal, ref _FnMkTnTpCdVal, value); }
        }
        ///<summary>
        ///委托日期
        ///</summary>		
        private string _IttDt;
        public string IttDt
        {
            get { return _IttDt; }
            set { Set<string>(() => this.IttDt, ref _IttDt, value); }
        }
        ///<summary>
        ///交割日
        ///</summary>		
        private string _ValDt;
        public string ValDt
        {
            get { return _ValDt; }
            set { Set<string>(() => this.ValDt, ref _ValDt, value); }
        }
        ///<summary>
        ///<para>[到期日封送]</para>
        ///柜台市盘合约到期日 不为空，或者不能以00开头
        ///</summary>		
        private string _CptlTxnExDat;
        /// <summary>
        /// The summary asks for a non-empty value that does not start with 00, but this setter
        /// checks neither; any such check has to happen where the value is filled in.
        /// </summary>
        public string CptlTxnExDat
        {
            get { return _CptlTxnExDat; }
            set { Set<string>(() => this.CptlTxnExDat, ref _CptlTxnExDat, value); }
        }
        ///<summary>
        ///币种代码 字典表：70（Currency）menuId
        ///</summary>		
        private string _NmlPnpCcyCd;
        public string NmlPnpCcyCd
        {
            get { return _NmlPnpCcyCd; }
            set { Set<string>(() => this.NmlPnpCcyCd, ref _NmlPnpCcyCd, value); }
        }
        ///<summary>
        ///币种代码 字典表：70（Currency）menuId 
        ///</summary>		
        private string _NmlPnpCcyCdVal;
        public string NmlPnpCcyCdVal
        {
            get { return _NmlPnpCcyCdVal; }
            set { Set<string>(() => this.NmlPnpCcyCdVal, ref _NmlPnpCcyCdVal, value); }
        }
        ///<summary>
        ///面额（现券、回购、远期、掉期、期权适用）
        ///</summary>		
        private string _BOPNmlPnAmt;
        public string BOPNmlPnAmt
        {
            get { return _BOPNmlPnAmt; }
            set { Set<string>(() => this.BOPNmlPnAmt, ref _BOPNmlPnAmt, value); }
        }
        ///<summary>
        ///面额显示值
        ///</summary>		
        private string _BOPNmlPnAmtVal;
        /// <summary>
        /// Kept apart from BOPNmlPnAmt, both as strings, so any formatting from the raw amount to
        /// this shown text is up to the caller.
        /// </summary>
        public string BOPNmlPnAmtVal
        {
            get { return _BOPNmlPnAmtVal; }
            set { Set<string>(() => this.BOPNmlPnAmtVal, ref _BOPNmlPnAmtVal, value); }
        }
        ///<summary>
        ///当前登录用户配置的负责交易员编号 只有解析经理和主管才能看到各个职员的委托追踪
        ///</summary>		
        private string _EmpID;
        public string EmpID
        {
            get { return _EmpID; }
            set { Set<string>(() => this.EmpID, ref _EmpID, value); }
        }
        ///<summary>
        ///当前登录用户配置的负责交易员名称 只有解析经理和主管才能看到各个职员的委托追踪
        ///</summary>		
        private string _EMPENM;
        public string EMPENM
        {
            get { return _EMPENM; }
            set { Set<string>(() => this.EMPENM, ref _EMPENM, value); }
        }
        ///<summary>
        ///交易员状态
        ///</summary>		
        private string _Status;
        /// <summary>
        /// JsonIgnore keeps Status out of Newtonsoft.Json output and input. A deserialized object
        /// therefore leaves it null, while change notification for bindings still works.
        /// </summary>
        [JsonIgnore]
        public string Status
        {
            get { return _Status; }
            set { Set<string>(() => this.Status, ref _Status, value); }
        }
        ///<summary>
        ///报价有效开始日期 
        ///根据nquoteStartDate、nquoteStartTime进行内部加工生成
        ///</summary>		
        private string _QtnVldStDt;
        /// <summary>
        /// Newtonsoft.Json builds the object through the parameterless constructor and then skips
        /// this property, so a deserialized instance keeps the constructor's one-year-back default.
        /// </summary>
        [JsonIgnore]
        public string QtnVldStDt
        {
            get { return _QtnVldStDt; }
            set { Set<string>(() => this.QtnVldStDt, ref _QtnVldStDt, value); }
        }
        ///<summary>
        ///报价有效终止日期 
        ///根据nquotedeadlineDate、nquotedeadlineTime进行内部加工生成
        ///</summary>		
        private string _QtnVldEdDt;
        [JsonIgnore]
        public string QtnVldEdDt
        {
            get { return _QtnVldEdDt; }
            set { Set<string>(() => this.QtnVldEdDt, ref _QtnVldEdDt, value); }
        }
    }
}
