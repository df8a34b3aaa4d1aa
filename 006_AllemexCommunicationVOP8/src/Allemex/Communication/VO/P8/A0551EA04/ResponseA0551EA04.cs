/*
 * Holds the body of a response message as a flat set of text values, with one private field behind
 * each public property and no logic beyond storing and returning them. The class derives from
 * ResponseMsgBodyEntity and adds only these values, so code that fills or reads a response body
 * works with an instance through the property accessors. Nothing is computed, validated, parsed or
 * cross-checked: amounts, prices, account numbers, dates and times all stay as strings. Every
 * value starts as null, and the properties are independent, so setting them in any order gives the
 * same object. The parameterless constructor has an empty body and carries NoInlining, so the JIT
 * always emits it as a separate call rather than inlining it into callers.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA04
{
    /// <summary>
    /// Response 消息报文VO层
    /// </summary>
    public class ResponseA0551EA04 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Backing fields for the properties below. None has an initializer, and only its own
        /// property reads or writes it, so a value whose setter never ran is returned as null.
        /// </summary>
        private string _fxPrcDetrModCd;
        private string _frCltFxTnDlFndsCharCd;
        private string _ccyPairEngShtNm;
        private string _fnMktBsnTpCd;
        private string _dstlTxnDdlnCd;
        /// <summary>
        /// Dates are plain strings, so no format is enforced. Comparing or ordering two of these
        /// dates needs a parse by the caller, because string order only matches date order when
        /// every value uses the same fixed-width layout.
        /// </summary>
        private string _setlDt;
        private string _frCltFxTnCstDstlPrc;
        private string _toCusLstPr;
        private string _exgSetlFrnCyAccNo;
        private string _exgSetlCNYAccNo;
        /// <summary>
        /// Amounts are held as text, so a value set as "1000.50" comes back as exactly "1000.50",
        /// trailing zero included. A value such as "1,000.50" is not rejected either, so any
        /// arithmetic has to parse and check first.
        /// </summary>
        private string _exgSetlFrnCyAmt;
        private string _exgSetlCNYAmt;
        private string _safeTxnID;
        private string _safeBtchPtsIDDsc;
        private string _safeExStUseCd;
        private string _exStDtlUseDsc;
        private string _rmrk;
        private string _smyCd;
        private string _statCdNmDsc;
        private string _txnTrID;
        private string _aplyEmpeNm;
        /// <summary>
        /// Input date and input time sit in two separate fields, and nothing in this class joins
        /// them. A caller that needs one moment in time must read both and combine them itself.
        /// </summary>
        private string _exRtInptDt;
        private string _exRtInptTm;
        private string _rvwTrID;
        private string _rvwPsnNm;
        private string _exRtRvwDt;
        private string _exRtRvwTm;
        private string _ahnTrID;
        private string _ahnPsnNm;
        private string _ahnDt;
        private string _ahnTm;
        private string _txnDt;
        private string _nxtStepPcsgStffNm;
        private string _fnMkTnDrcCd;
        /// <summary>
        /// This settlement amount and the similarly named field further down that lacks "Dstl" are
        /// separate fields. Setting one leaves the other untouched.
        /// </summary>
        private string _frCltFxTnCcy1DstlAmt;
        private string _frCltFxTnDslCcy1AccNo;
        private string _frCltFxTnCcy2DstlAmt;
        private string _frCltFxTnDslCcy2AccNo;
        private string _adtNPsRsn;
        private string _pdOrdTpCd;
        private string _entrstPrc;
        private string _stplsEntrstPrc;
        private string _balshrtPcsgTpCd;
        /// <summary>
        /// Unlike the date and time pairs above, this field holds a single string, so its content
        /// depends entirely on what the sender puts in it.
        /// </summary>
        private string _edDtTm;
        private string _pdID;
        private string _aprvStCd;
        private string _wrkOrdrNextPcsgPsnID;
        private string _expDt;
        private string _grcPrdInd;
        private string _fxFwdTxnModCd;
        private string _nrEndTxnDdlnCd;
        private string _nrEndDlvDt;
        private string _dstlDlvDt;
        /// <summary>
        /// Stored apart from the settlement-amount fields with the same currency number. The class
        /// never copies or compares these values, so a caller must not assume they agree.
        /// </summary>
        private string _frCltFxTnCcy1Amt;
        private string _frCltFxTnCcy1AccNo;
        private string _frCltFxTnCcy2Amt;
        private string _frCltFxTnCcy2AccNo;
        private string _fxTnPpsCd;
        private string _frCltFxTnNEFndsCharCd;
        private string _dfltCcyCd;
        private string _frCltFxTnDfltPnyAmt;
        /// <summary>
        /// Kept as a string like every other identifier here. No lookup or link to another response
        /// object exists in this class.
        /// </summary>
        private string _srcTxnID;
        private string _frCltFxTnExnRsn;
        private string _exnDdlnCd;
        private string _srcTxCstPrc;
        private string _frCltFxTnCstSwpPtNum;
        /// <summary>
        /// Last backing field. Adding a new value means adding a field here and a matching property
        /// below, since nothing generates them.
        /// </summary>
        private string _frCltFxTnCstTlrnNVal;

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0551EA04()
        {
            
        }
        /// <summary>
        /// [外换交易类型代码]
        /// </summary>
        public string FXPrcDetrModCd {
            // The setter stores the value with no check, so null or any text is accepted and a
            // later get returns that same reference. The public name starts with "FX" in capitals
            // while the field starts with "_fx", so a search by field name will not find the
            // property name.
            set { this._fxPrcDetrModCd = value; }
            get { return this._fxPrcDetrModCd; }
        }
        /// <summary>
        /// [外汇交易费用收费标准代码]
        /// </summary>
        public string FrCltFxTnDlFndsCharCd {
            set { this._frCltFxTnDlFndsCharCd = value; }
            get { return this._frCltFxTnDlFndsCharCd; }
        }
        /// <summary>
        /// [货币简称]
        /// </summary>
        public string  CcyPairEngShtNm {
            // The declaration has an extra space between "string" and the property name. This does
            // not change the type or the behaviour of this accessor pair.
            set { this._ccyPairEngShtNm = value; }
            get { return this._ccyPairEngShtNm; }
        }
        /// <summary>
        /// [金融市场业务类型代码]
        /// </summary>
        public string FnMktBsnTpCd {
            set { this._fnMktBsnTpCd = value; }
            get { return this._fnMktBsnTpCd; }
        }
        /// <summary>
        /// [结算交易截止时间代码]
        /// </summary>
        public string DstlTxnDdlnCd {
            set { this._dstlTxnDdlnCd = value; }
            get { return this._dstlTxnDdlnCd; }
        }
        /// <summary>
        /// [结算日期]
        /// </summary>
        public string SetlDt {
            // The value is kept verbatim. Reading it back before any set returns null, not an
            // empty string.
            set { this._setlDt = value; }
            get { return this._setlDt; }
        }
        /// <summary>
        /// [外汇交易结算金额(客户结售汇)]
        /// </summary>
        public string FrCltFxTnCstDstlPrc {
            // Despite being a price-style value, it is text, so precision and rounding are exactly
            // what the sender wrote.
            set { this._frCltFxTnCstDstlPrc = value; }
            get { return this._frCltFxTnCstDstlPrc; }
        }
        /// <summary>
        /// [对客户挂牌价]
        /// </summary>
        public string ToCusLstPr {
            set { this._toCusLstPr = value; }
            get { return this._toCusLstPr; }
        }
        /// <summary>
        /// [交易结算的外币账号]
        /// </summary>
        public string ExgSetlFrnCyAccNo {
            set { this._exgSetlFrnCyAccNo = value; }
            get { return this._exgSetlFrnCyAccNo; }
        }
        /// <summary>
        /// [交易结算的人名币账号]
        /// </summary>
        public string ExgSetlCNYAccNo {
            // The account number is stored as given. Leading zeros survive because nothing
            // converts it to a number.
            set { this._exgSetlCNYAccNo = value; }
            get { return this._exgSetlCNYAccNo; }
        }
        /// <summary>
        /// [交易结算的外币金额]
        /// </summary>
        public string ExgSetlFrnCyAmt {
            set { this._exgSetlFrnCyAmt = value; }
            get { return this._exgSetlFrnCyAmt; }
        }
        /// <summary>
        /// [交易结算的人民币金额]
        /// </summary>
        public string ExgSetlCNYAmt {
            set { this._exgSetlCNYAmt = value; }
            get { return this._exgSetlCNYAmt; }
        }
        /// <summary>
        /// [国家外汇管理局-交易批号]
        /// </summary>
        public string SAFETxnID {
            // The property name uses capital "SAFE" while its field is "_safeTxnID". The other
            // SAFE-prefixed properties follow the same pattern, so a rename needs to touch both
            // spellings.
            set { this._safeTxnID = value; }
            get { return this._safeTxnID; }
        }
        /// <summary>
        /// [国家外汇管理局-交易批次描述]
        /// </summary>
        public string SAFEBtchPtsIDDsc {
            set { this._safeBtchPtsIDDsc = value; }
            get { return this._safeBtchPtsIDDsc; }
        }
        /// <summary>
        /// [国家外汇管理局-交易用途代码]
        /// </summary>
        public string SAFEExStUseCd {
            set { this._safeExStUseCd = value; }
            get { return this._safeExStUseCd; }
        }
        /// <summary>
        /// [国家外汇管理局-交易用途明细描述]
        /// </summary>
        public string ExStDtlUseDsc {
            set { this._exStDtlUseDsc = value; }
            get { return this._exStDtlUseDsc; }
        }
        /// <summary>
        /// [备注]
        /// </summary>
        public string Rmrk {
            // The setter accepts text of any length. This class enforces no maximum size.
            set { this._rmrk = value; }
            get { return this._rmrk; }
        }
        /// <summary>
        /// [渠道代码]
        /// </summary>
        public string SmyCd {
            set { this._smyCd = value; }
            get { return this._smyCd; }
        }
        /// <summary>
        /// [交易状态代码名称描述]
        /// </summary>
        public string StatCdNmDsc {
            set { this._statCdNmDsc = value; }
            get { return this._statCdNmDsc; }
        }
        /// <summary>
        /// [交易柜员号]
        /// </summary>
        public string TxnTrID {
            // Teller identifiers are opaque strings here, so this class neither pads nor trims
            // them.
            set { this._txnTrID = value; }
            get { return this._txnTrID; }
        }
        /// <summary>
        /// [申请人员姓名]
        /// </summary>
        public string AplyEmpeNm {
            set { this._aplyEmpeNm = value; }
            get { return this._aplyEmpeNm; }
        }
        /// <summary>
        /// [外汇录入日期]
        /// </summary>
        public string ExRtInptDt {
            set { this._exRtInptDt = value; }
            get { return this._exRtInptDt; }
        }
        /// <summary>
        /// [外汇录入时间]
        /// </summary>
        public string ExRtInptTm {
            set { this._exRtInptTm = value; }
            get { return this._exRtInptTm; }
        }
        /// <summary>
        /// [复核交易柜员号]
        /// </summary>
        public string RvwTrID {
            // Review, authorization and input values each have their own fields. Writing one of
            // these properties leaves the others as they were.
            set { this._rvwTrID = value; }
            get { return this._rvwTrID; }
        }
        /// <summary>
        /// [复核人员姓名]
        /// </summary>
        public string RvwPsnNm {
            set { this._rvwPsnNm = value; }
            get { return this._rvwPsnNm; }
        }
        /// <summary>
        /// [外汇复核日期]
        /// </summary>
        public string ExRtRvwDt {
            set { this._exRtRvwDt = value; }
            get { return this._exRtRvwDt; }
        }
        /// <summary>
        /// [外汇复核时间]
        /// </summary>
        public string ExRtRvwTm {
            set { this._exRtRvwTm = value; }
            get { return this._exRtRvwTm; }
        }
        /// <summary>
        /// [授权交易柜员号]
        /// </summary>
        public string AhnTrID {
            set { this._ahnTrID = value; }
            // Identifiers and names are stored in separate fields, for example AhnTrID and
            // AhnPsnNm. This class never derives one from the other.
            get { return this._ahnTrID; }
        }
        /// <summary>
        /// [授权人员姓名]
        /// </summary>
        public string AhnPsnNm {
            set { this._ahnPsnNm = value; }
            get { return this._ahnPsnNm; }
        }
        /// <summary>
        /// [授权日期]
        /// </summary>
        public string AhnDt {
            set { this._ahnDt = value; }
            get { return this._ahnDt; }
        }
        /// <summary>
        /// [授权交易时间]
        /// </summary>
        public string AhnTm {
            set { this._ahnTm = value; }
            get { return this._ahnTm; }
        }
        /// <summary>
        /// [交易日期]
        /// </summary>
        public string TxnDt {
            // This date is independent of the input, review and authorization dates. No ordering
            // between them is checked.
            set { this._txnDt = value; }
            get { return this._txnDt; }
        }
        /// <summary>
        /// [下一步处理人姓名]
        /// </summary>
        public string NxtStepPcsgStffNm {
            set { this._nxtStepPcsgStffNm = value; }
            get { return this._nxtStepPcsgStffNm; }
        }
        /// <summary>
        /// [金融市场交易方向代码]
        /// </summary>
        public string FnMkTnDrcCd {
            set { this._fnMkTnDrcCd = value; }
            get { return this._fnMkTnDrcCd; }
        }
        /// <summary>
        /// [外汇交易客户结算一(收付)币种金额]
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt {
            set { this._frCltFxTnCcy1DstlAmt = value; }
            get { return this._frCltFxTnCcy1DstlAmt; }
        }
        /// <summary>
        /// [外汇交易客户结算一（收付）币种的账号]
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo {
            // The account field for currency one pairs by name with FrCltFxTnCcy1DstlAmt. Nothing
            // ties the two together, so one can be set while the other stays null.
            set { this._frCltFxTnDslCcy1AccNo = value; }
            get { return this._frCltFxTnDslCcy1AccNo; }
        }
        /// <summary>
        /// [外汇交易客户结算二(收付)币种金额]
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt {
            set { this._frCltFxTnCcy2DstlAmt = value; }
            get { return this._frCltFxTnCcy2DstlAmt; }
        }
        /// <summary>
        /// [外汇交易客户结算二（收付）币种的账号]
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo {
            set { this._frCltFxTnDslCcy2AccNo = value; }
            get { return this._frCltFxTnDslCcy2AccNo; }
        }
        /// <summary>
        /// [备注或拒绝原因]
        /// </summary>
        public string AdtNPsRsn {
            // Free text is stored unchanged. Setting it again replaces the earlier text rather
            // than appending to it.
            set { this._adtNPsRsn = value; }
            get { return this._adtNPsRsn; }
        }
        /// <summary>
        /// [产品订单类型代码]
        /// </summary>
        public string PdOrdTpCd {
            set { this._pdOrdTpCd = value; }
            get { return this._pdOrdTpCd; }
        }
        /// <summary>
        /// [委托价格]
        /// </summary>
        public string EntrstPrc {
            // Both order prices are strings, so a caller comparing EntrstPrc with StplsEntrstPrc
            // must parse them first. Comparing the strings directly would rank "9.5" above "10.2".
            set { this._entrstPrc = value; }
            get { return this._entrstPrc; }
        }
        /// <summary>
        /// [止盈委托价格]
        /// </summary>
        public string StplsEntrstPrc {
            set { this._stplsEntrstPrc = value; }
            get { return this._stplsEntrstPrc; }
        }
        /// <summary>
        /// [平仓方向类型代码]
        /// </summary>
        public string BalshrtPcsgTpCd {
            set { this._balshrtPcsgTpCd = value; }
            get { return this._balshrtPcsgTpCd; }
        }
        /// <summary>
        /// [处理完毕时间]
        /// </summary>
        public string EdDtTm {
            set { this._edDtTm = value; }
            get { return this._edDtTm; }
        }
        /// <summary>
        /// [产品识别ID]
        /// </summary>
        public string PDID {
            // The property is named PDID while the field is "_pdID". Only the property is visible
            // outside the class.
            set { this._pdID = value; }
            get { return this._pdID; }
        }
        /// <summary>
        /// [审批状态代码]
        /// </summary>
        public string AprvStCd {
            set { this._aprvStCd = value; }
            get { return this._aprvStCd; }
        }
        /// <summary>
        /// [工单下一步处理人员ID]
        /// </summary>
        public string WrkOrdrNextPcsgPsnID {
            // The identifier is stored separately from NxtStepPcsgStffNm, so the name and the
            // identifier can disagree or be missing independently.
            set { this._wrkOrdrNextPcsgPsnID = value; }
            get { return this._wrkOrdrNextPcsgPsnID; }
        }
        /// <summary>
        /// [到期日期]
        /// </summary>
        public string ExpDt {
            set { this._expDt = value; }
            get { return this._expDt; }
        }
        /// <summary>
        /// [保证金交易标志]
        /// </summary>
        public string GrcPrdInd {
            // The indicator is a string, not a bool. Any value the sender supplies is kept, and
            // tests must compare against the exact text expected.
            set { this._grcPrdInd = value; }
            get { return this._grcPrdInd; }
        }
        /// <summary>
        /// [即远期交易模式代码]
        /// </summary>
        public string FxFwdTxnModCd {
            set { this._fxFwdTxnModCd = value; }
            get { return this._fxFwdTxnModCd; }
        }
        /// <summary>
        /// [非结售汇交易截止时间代码]
        /// </summary>
        public string NrEndTxnDdlnCd {
            set { this._nrEndTxnDdlnCd = value; }
            get { return this._nrEndTxnDdlnCd; }
        }
        /// <summary>
        /// [非结售汇确定交割日期]
        /// </summary>
        public string NrEndDlvDt {
            // Each of the two delivery-date fields has its own backing field, and this class never
            // copies one into the other.
            set { this._nrEndDlvDt = value; }
            get { return this._nrEndDlvDt; }
        }
        /// <summary>
        /// [结算交易交割日期]
        /// </summary>
        public string DstlDlvDt {
            set { this._dstlDlvDt = value; }
            get { return this._dstlDlvDt; }
        }
        /// <summary>
        /// [客户结算账户交易一（收付）币种金额]
        /// </summary>
        public string FrCltFxTnCcy1Amt {
            set { this._frCltFxTnCcy1Amt = value; }
            get { return this._frCltFxTnCcy1Amt; }
        }
        /// <summary>
        /// [客户结算账户交易一（收付）币种账户]
        /// </summary>
        public string FrCltFxTnCcy1AccNo {
            // This account property and FrCltFxTnDslCcy1AccNo have different backing fields, even
            // though both hold a currency-one account number.
            set { this._frCltFxTnCcy1AccNo = value; }
            get { return this._frCltFxTnCcy1AccNo; }
        }
        /// <summary>
        /// [客户结算账户交易二（收付）币种金额]
        /// </summary>
        public string FrCltFxTnCcy2Amt {
            set { this._frCltFxTnCcy2Amt = value; }
            get { return this._frCltFxTnCcy2Amt; }
        }
        /// <summary>
        /// [客户结算账户交易二（收付）币种账户]
        /// </summary>
        public string FrCltFxTnCcy2AccNo {
            set { this._frCltFxTnCcy2AccNo = value; }
            get { return this._frCltFxTnCcy2AccNo; }
        }
        /// <summary>
        /// [外汇交易发送方式代码]
        /// </summary>
        public string FxTnPpsCd {
            set { this._fxTnPpsCd = value; }
            get { return this._fxTnPpsCd; }
        }
        /// <summary>
        /// [非结售汇交易费用收费标准代码]
        /// </summary>
        public string FrCltFxTnNEFndsCharCd {
            // Holds a separate charge code from FrCltFxTnDlFndsCharCd. Changing one does not reset
            // the other.
            set { this._frCltFxTnNEFndsCharCd = value; }
            get { return this._frCltFxTnNEFndsCharCd; }
        }
        /// <summary>
        /// [默认币种代码]
        /// </summary>
        public string DfltCcyCd {
            set { this._dfltCcyCd = value; }
            get { return this._dfltCcyCd; }
        }
        /// <summary>
        /// [外汇交易协议默认金额]
        /// </summary>
        public string FrCltFxTnDfltPnyAmt {
            // The amount stays text, so a missing value is null, not zero. A caller summing
            // amounts must handle that case itself.
            set { this._frCltFxTnDfltPnyAmt = value; }
            get { return this._frCltFxTnDfltPnyAmt; }
        }
        /// <summary>
        /// [原交易ID]
        /// </summary>
        public string SrcTxnID {
            set { this._srcTxnID = value; }
            get { return this._srcTxnID; }
        }
        /// <summary>
        /// [外汇交易免佣原因]
        /// </summary>
        public string FrCltFxTnExnRsn {
            set { this._frCltFxTnExnRsn = value; }
            get { return this._frCltFxTnExnRsn; }
        }
        /// <summary>
        /// [免佣截止时间代码]
        /// </summary>
        public string ExnDdlnCd {
            set { this._exnDdlnCd = value; }
            get { return this._exnDdlnCd; }
        }
        /// <summary>
        /// [原交易确认外币汇价]
        /// </summary>
        public string SrcTxCstPrc {
            // The rate from the source transaction is a string copy of what arrived. This class
            // does not recompute or round it.
            set { this._srcTxCstPrc = value; }
            get { return this._srcTxCstPrc; }
        }
        /// <summary>
        /// [外汇客户点差]
        /// </summary>
        public string FrCltFxTnCstSwpPtNum {
            set { this._frCltFxTnCstSwpPtNum = value; }
            get { return this._frCltFxTnCstSwpPtNum; }
        }
        /// <summary>
        /// [外汇交易客户可用余额（本币）]
        /// </summary>
        public string FrCltFxTnCstTlrnNVal {
            // Last accessor pair, matching the last field. Like the rest, the getter returns null
            // until the setter has run.
            set { this._frCltFxTnCstTlrnNVal = value; }
            get { return this._frCltFxTnCstTlrnNVal; }
        }
    }
}
