/*
 * Holds one record's worth of values for a large-amount foreign exchange transaction group, as 45
 * plain string properties. Each property reads and writes its own private backing field directly,
 * with no parsing, validation, defaulting or change notification. Callers fill the object through
 * the setters and read it back through the getters. No member reads or depends on another, so
 * properties can be set in any order and any subset can be left unset.
 */
namespace Allemex.Communication.VO.P8.A0551E652 {
    /// <summary>
    /// The class has only the implicit parameterless constructor, so every field starts as null. A
    /// getter returns null for any property that was never assigned, and anyone consuming the
    /// object must handle that for each value.
    /// </summary>
    public class BigAmtGroup {
        /// <summary>
        /// The fields have no access modifier, so they are private. Outside code reaches them only
        /// through the matching public properties, which pass values through unchanged.
        /// </summary>
        string frCltFnMkTnARID;
        string chnlTpCd;
        string chnlLrgClssCd;
        string chnlSmlCgyCd;
        string aplCmptNo;
        string cstID;
        string ipNm;
        string frCltFxTnPDTpCd;
        string fnMkTnTpCd;
        string fnMktBsnTpCd;
        string fnMkTnDrcCd;
        string ccyPairEngShtNm;
        string txnCcyCd;
        string cmdtyCcyCd;
        string valCcyCd;
        string dstlTxnDdlnCd;
        string aplyAmt;
        string fnMktSplLmt;
        string frCltFxTnFndsCharCd;
        string statCdNmSbjCharCd;
        string statCdNmSBdyCharCd;
        string safeTxnID;
        string safeExStUseCd;
        string exStDtlUseDsc;
        string safeBtchPtsIDDsc;
        string rmrk;
        string smyCd;
        string txnDt;
        string txnTm;
        string adtDt;
        string adtTm;
        string eBnkgBigAmtLmtAhnStCd;
        string retRDsc;
        string lastUdtOprgDay;
        string expDt;
        string hdlInsID;
        string orgInstRgonCd;
        string frCltFxTnDslCcy1AccNo;
        string frCltFxTnDslCcy2AccNo;
        string frCltFxTnPcsgStCd;
        string rgonCgyCd;
        string ccy1CshExStCd;
        string ccy2CshExStCd;
        string mblPhNo;
        string txnTrID;

        /// <summary>
        /// 金融联通机构ID
        /// </summary>
        public string FrCltFnMkTnARID {
            // Assigning again replaces the stored value (last write wins). Nothing here locks, so
            // an instance shared across threads relies on callers to coordinate writes.
            get { return frCltFnMkTnARID; }
            set { frCltFnMkTnARID = value; }
        }
        /// <summary>
        /// 渠道类型
        /// </summary>
        public string ChnlTpCd {
            get { return chnlTpCd; }
            set { chnlTpCd = value; }
        }
        /// <summary>
        /// 渠道大类代码
        /// </summary>
        public string ChnlLrgClssCd {
            get { return chnlLrgClssCd; }
            set { chnlLrgClssCd = value; }
        }
        /// <summary>
        /// 渠道小类代码
        /// </summary>
        public string ChnlSmlCgyCd {
            get { return chnlSmlCgyCd; }
            set { chnlSmlCgyCd = value; }
        }
        /// <summary>
        /// 申请部件号
        /// </summary>
        public string AplCmptNo {
            get { return aplCmptNo; }
            set { aplCmptNo = value; }
        }
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID {
            get { return cstID; }
            set { cstID = value; }
        }
        /// <summary>
        /// IP名称
        /// </summary>
        public string IPNm {
            // The property is spelled IPNm while its field is ipNm. Anything that matches on
            // member names, such as reflection or serialization, sees the property spelling
            // "IPNm".
            get { return ipNm; }
            set { ipNm = value; }
        }
        /// <summary>
        /// 外汇交易类型代码
        /// </summary>
        public string FrCltFxTnPDTpCd {
            get { return frCltFxTnPDTpCd; }
            set { frCltFxTnPDTpCd = value; }
        }
        /// <summary>
        /// 外汇交易方向代码
        /// </summary>
        public string FnMkTnTpCd {
            // FnMkTnTpCd and FnMkTnDrcCd have separate backing fields, fnMkTnTpCd and fnMkTnDrcCd.
            // Setting one never changes the other, even though their summaries read the same.
            get { return fnMkTnTpCd; }
            set { fnMkTnTpCd = value; }
        }
        /// <summary>
        /// 外汇业务类型代码
        /// </summary>
        public string FnMktBsnTpCd {
            get { return fnMktBsnTpCd; }
            set { fnMktBsnTpCd = value; }
        }
        /// <summary>
        /// 外汇交易方向代码
        /// </summary>
        public string FnMkTnDrcCd {
            get { return fnMkTnDrcCd; }
            set { fnMkTnDrcCd = value; }
        }
        /// <summary>
        /// 货币对英文简写名称
        /// </summary>
        public string CcyPairEngShtNm {
            get { return ccyPairEngShtNm; }
            set { ccyPairEngShtNm = value; }
        }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string TxnCcyCd {
            // TxnCcyCd, CmdtyCcyCd and ValCcyCd each store an independent string. Nothing checks
            // them against each other or against CcyPairEngShtNm, so the object accepts any
            // combination.
            get { return txnCcyCd; }
            set { txnCcyCd = value; }
        }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string CmdtyCcyCd {
            get { return cmdtyCcyCd; }
            set { cmdtyCcyCd = value; }
        }
        /// <summary>
        /// 货币代码
        /// </summary>
        public string ValCcyCd {
            get { return valCcyCd; }
            set { valCcyCd = value; }
        }
        /// <summary>
        /// 期权交易截止代码
        /// </summary>
        public string DstlTxnDdlnCd {
            get { return dstlTxnDdlnCd; }
            set { dstlTxnDdlnCd = value; }
        }
        /// <summary>
        /// 申请金额
        /// </summary>
        public string AplyAmt {
            // The amount is kept as a string and never converted. An empty, non-numeric or
            // oversized value is stored as given, so any code that does arithmetic with it must
            // parse it and handle failure itself.
            get { return aplyAmt; }
            set { aplyAmt = value; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public string FnMktSplLmt {
            // FnMktSplLmt is also a raw string. No comparison with AplyAmt happens in this class,
            // so any limit check has to be done by whoever reads both values.
            get { return fnMktSplLmt; }
            set { fnMktSplLmt = value; }
        }
        /// <summary>
        /// 外汇交易白名单查询_账号
        /// </summary>
        public string FrCltFxTnFndsCharCd {
            get { return frCltFxTnFndsCharCd; }
            set { frCltFxTnFndsCharCd = value; }
        }
        /// <summary>
        /// 结售汇申报_收支类型
        /// </summary>
        public string StatCdNmSbjCharCd {
            get { return statCdNmSbjCharCd; }
            set { statCdNmSbjCharCd = value; }
        }
        /// <summary>
        /// 结售汇申报_收支行为
        /// </summary>
        public string StatCdNmSBdyCharCd {
            get { return statCdNmSBdyCharCd; }
            set { statCdNmSBdyCharCd = value; }
        }
        /// <summary>
        /// 国家外汇管理局交易编码
        /// </summary>
        public string SAFETxnID {
            // The property name starts with the uppercase prefix SAFE while the field is
            // safeTxnID. SAFEExStUseCd and SAFEBtchPtsIDDsc follow the same pattern, and
            // name-based mapping sees the uppercase forms.
            get { return safeTxnID; }
            set { safeTxnID = value; }
        }
        /// <summary>
        /// 外汇局用途分类编号
        /// </summary>
        public string SAFEExStUseCd {
            get { return safeExStUseCd; }
            set { safeExStUseCd = value; }
        }
        /// <summary>
        /// 外汇局用途分类编号备注
        /// </summary>
        public string ExStDtlUseDsc {
            get { return exStDtlUseDsc; }
            set { exStDtlUseDsc = value; }
        }
        /// <summary>
        /// 外汇局申报批次号
        /// </summary>
        public string SAFEBtchPtsIDDsc {
            get { return safeBtchPtsIDDsc; }
            set { safeBtchPtsIDDsc = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk {
            get { return rmrk; }
            set { rmrk = value; }
        }
        /// <summary>
        /// 小额购汇摘要
        /// </summary>
        public string SmyCd {
            get { return smyCd; }
            set { smyCd = value; }
        }
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt {
            // The date and time are stored as two separate strings, and AdtDt and AdtTm work the
            // same way. No format is enforced and the parts are never combined, so the text layout
            // is whatever the producer supplied.
            get { return txnDt; }
            set { txnDt = value; }
        }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string TxnTm {
            get { return txnTm; }
            set { txnTm = value; }
        }
        /// <summary>
        /// 审校日期
        /// </summary>
        public string AdtDt {
            get { return adtDt; }
            set { adtDt = value; }
        }
        /// <summary>
        /// 审校时间
        /// </summary>
        public string AdtTm {
            get { return adtTm; }
            set { adtTm = value; }
        }
        /// <summary>
        /// 二代银行级别50W以上大额交易审核状态编码
        /// </summary>
        public string EBnkgBigAmtLmtAhnStCd {
            get { return eBnkgBigAmtLmtAhnStCd; }
            set { eBnkgBigAmtLmtAhnStCd = value; }
        }
        /// <summary>
        /// 返回码描述
        /// </summary>
        public string RetRDsc {
            get { return retRDsc; }
            set { retRDsc = value; }
        }
        /// <summary>
        /// 最后更新操作员（65）
        /// </summary>
        public string LastUdtOprgDay {
            // Whatever string is assigned is returned as-is. The class applies no type or content
            // check, regardless of what the summary says the value means.
            get { return lastUdtOprgDay; }
            set { lastUdtOprgDay = value; }
        }
        /// <summary>
        /// 期限日期（RNTIME）
        /// </summary>
        public string ExpDt {
            // ExpDt is an unparsed string like the other date fields. Comparing it with TxnDt or
            // any other date requires the caller to parse both values.
            get { return expDt; }
            set { expDt = value; }
        }
        /// <summary>
        /// 处理中心ID
        /// </summary>
        public string HdlInsID {
            get { return hdlInsID; }
            set { hdlInsID = value; }
        }
        /// <summary>
        /// 机构地区代码
        /// </summary>
        public string OrgInstRgonCd {
            get { return orgInstRgonCd; }
            set { orgInstRgonCd = value; }
        }
        /// <summary>
        /// 【外汇交易接口表】货币对外汇交易资金账号
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo {
            // The Ccy1 and Ccy2 account numbers are independent fields. Filling one does not fill
            // or clear the other, so a caller that needs both must set both.
            get { return frCltFxTnDslCcy1AccNo; }
            set { frCltFxTnDslCcy1AccNo = value; }
        }
        /// <summary>
        /// 【外汇交易接口表】货币对外汇交易资金账号
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo {
            get { return frCltFxTnDslCcy2AccNo; }
            set { frCltFxTnDslCcy2AccNo = value; }
        }
        /// <summary>
        /// 金融联通终端业务验证状态代码
        /// </summary>
        public string FrCltFxTnPcsgStCd {
            get { return frCltFxTnPcsgStCd; }
            set { frCltFxTnPcsgStCd = value; }
        }
        /// <summary>
        /// 地区类别代码
        /// </summary>
        public string RgonCgyCd {
            get { return rgonCgyCd; }
            set { rgonCgyCd = value; }
        }
        /// <summary>
        /// 外汇交易渠道已占用现钞额度
        /// </summary>
        public string Ccy1CshExStCd {
            // Ccy1CshExStCd and Ccy2CshExStCd mirror the Ccy1/Ccy2 split. They also use
            // independent backing fields, with no link to the account number pair.
            get { return ccy1CshExStCd; }
            set { ccy1CshExStCd = value; }
        }
        /// <summary>
        /// 外汇交易渠道已占用现钞额度
        /// </summary>
        public string Ccy2CshExStCd {
            get { return ccy2CshExStCd; }
            set { ccy2CshExStCd = value; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MblPhNo {
            get { return mblPhNo; }
            set { mblPhNo = value; }
        }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string TxnTrID {
            // TxnTrID is the last of the 45 pass-through properties. Like all the others, the
            // class never assigns it itself, so its value comes only from outside.
            get { return txnTrID; }
            set { txnTrID = value; }
        }
    }
}
