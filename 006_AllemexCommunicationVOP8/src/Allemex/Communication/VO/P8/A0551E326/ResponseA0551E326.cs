/*
 * Holds the body of a response message as one list plus many string values, each in a private
 * field behind a get/set property that passes the value straight through. Nothing is computed,
 * parsed or checked. Amounts, prices, dates, times and account numbers all stay as text exactly as
 * assigned, and unset members read back as null. The list is kept by reference, so this object
 * shares state with whoever supplied or later fetches it. Because no property affects another,
 * they can be filled and read in any order.
 */
namespace Allemex.Communication.VO.P8.A0551E326 {
    using Allemex.Communication.Msg;
    using System.Collections.Generic;
    /**
     * 
     * 外汇交易查询（最近1条）
     * 
     */
    public class ResponseA0551E326 : ResponseMsgBodyEntity {
        /// <summary>
        /// 外币掉期交易
        /// </summary>
        private List<ElementGroup> elementGroup;
        /// <summary>
        /// 流水号
        /// </summary>
        private string fxTnARID;
        /// <summary>
        /// 原流水号
        /// </summary>
        private string srcFxTnARID;
        /// <summary>
        /// 指定成交单编号
        /// </summary>
        private string fnMkTnTpCd;
        /// <summary>
        /// 审批编号
        /// </summary>
        private string iPNm;
        /// <summary>
        /// 修改原因
        /// </summary>
        private string modRsn;
        /// <summary>
        /// 对方金融机构外汇固定基准价使用说明
        /// </summary>
        private string exStDtlUseDsc;
        /// <summary>
        /// 计价币种
        /// </summary>
        private string dfltCcyCd;
        /// <summary>
        /// 对方金融机构外汇交易默认盈亏金额
        /// </summary>
        private string frCltFxTnDfltPnyAmt;
        /// <summary>
        /// 近端交割日
        /// </summary>
        private string nrEndDlvDt;
        /// <summary>
        /// 远端交割日
        /// </summary>
        private string dstlDlvDt;
        /// <summary>
        /// 对方金融机构外汇交易近端成交价
        /// </summary>
        private string frCltFxTnCstNrEndPrc;
        /// <summary>
        /// 对方金融机构外汇交易远端成交价
        /// </summary>
        private string frCltFxTnCstDstlPrc;
        /// <summary>
        /// 成本盈亏币种
        /// </summary>
        private string cstPftAndLossCcyCd;
        /// <summary>
        /// 对方金融机构外汇交易远端盈亏金额
        /// </summary>
        private string frCltFxTnDPAndLossAmt;
        /// <summary>
        /// 交易日期
        /// </summary>
        private string txnDt;
        /// <summary>
        /// 交易时间
        /// </summary>
        private string txnTm;
        /// <summary>
        /// 折算近端成本价
        /// </summary>
        private string costNrEndPrc;
        /// <summary>
        /// 折算远端成本价
        /// </summary>
        private string costDstlPrc;
        /// <summary>
        /// 汇入机构名称
        /// </summary>
        private string hdlInstNm;
        /// <summary>
        /// 本地年月日
        /// </summary>
        private string lclYrMoDay;
        /// <summary>
        /// 付款人账户名称
        /// </summary>
        private string pyrAccNm;
        /// <summary>
        /// 收款人账户名称
        /// </summary>
        private string rcvPtAcNm;
        /// <summary>
        /// 对方金融机构外汇交易货币1账号
        /// </summary>
        private string frCltFxTnCcy1AccNo;
        /// <summary>
        /// 付款人开户行名称
        /// </summary>
        private string pyrDpBkNm;
        /// <summary>
        /// 对方金融机构外汇交易货币2账号
        /// </summary>
        private string frCltFxTnCcy2AccNo;
        /// <summary>
        /// 收款人开户行名称
        /// </summary>
        private string rcvPrtDpBkNm;
        /// <summary>
        /// 远端提款账号
        /// </summary>
        private string dstlDrwAccNo;
        /// <summary>
        /// 远端存款账号
        /// </summary>
        private string dstlDepAccNo;
        /// <summary>
        /// 对方金融机构交易远端提款货币代码
        /// </summary>
        private string frCltFxTnDstlDrwCcyCd;
        /// <summary>
        /// 对方金融机构交易远端存款货币代码
        /// </summary>
        private string frCltFxTnDstlDepCcyCd;
        /// <summary>
        /// 对方金融机构外汇交易远端提款金额
        /// </summary>
        private string frCltFxTnDstlDrwAmt;
        /// <summary>
        /// 对方金融机构外汇交易远端存款金额
        /// </summary>
        private string frCltFxTnDstlDepAmt;
        /// <summary>
        /// 授权交易ID
        /// </summary>
        private string ahnTrID;
        /// <summary>
        /// 交易交易ID
        /// </summary>
        private string txnTrID;
        /// <summary>
        /// 复核交易ID
        /// </summary>
        private string rvwTrID;
        /// <summary>
        /// Returns the very list instance that was assigned, not a copy, so adding or removing
        /// items through either reference changes this response. Until it is set it is null rather
        /// than an empty list, so callers iterating it must check first.
        /// </summary>
        public List<ElementGroup> ElementGroup {
            get {
                return this.elementGroup;
            }
            set {
                this.elementGroup = value;
            }
        }
        public string FxTnARID {
            get {
                return this.fxTnARID;
            }
            set {
                this.fxTnARID = value;
            }
        }
        /// <summary>
        /// FxTnARID and SrcFxTnARID are separate fields with no link enforced here. Setting one
        /// never changes the other, and either may be null or equal to the other.
        /// </summary>
        public string SrcFxTnARID {
            get {
                return this.srcFxTnARID;
            }
            set {
                this.srcFxTnARID = value;
            }
        }
        public string FnMkTnTpCd {
            get {
                return this.fnMkTnTpCd;
            }
            set {
                this.fnMkTnTpCd = value;
            }
        }
        public string IPNm {
            get {
                return this.iPNm;
            }
            set {
                this.iPNm = value;
            }
        }
        /// <summary>
        /// ModRsn and ExStDtlUseDsc are kept as given, with no length limit or trimming, so
        /// surrounding whitespace passes through unchanged.
        /// </summary>
        public string ModRsn {
            get {
                return this.modRsn;
            }
            set {
                this.modRsn = value;
            }
        }
        public string ExStDtlUseDsc {
            get {
                return this.exStDtlUseDsc;
            }
            set {
                this.exStDtlUseDsc = value;
            }
        }
        public string DfltCcyCd {
            get {
                return this.dfltCcyCd;
            }
            set {
                this.dfltCcyCd = value;
            }
        }
        /// <summary>
        /// FrCltFxTnDfltPnyAmt holds an amount as text, and no parsing happens here. A malformed or
        /// empty value only surfaces when a caller converts it; for example, decimal.Parse("")
        /// throws FormatException.
        /// </summary>
        public string FrCltFxTnDfltPnyAmt {
            get {
                return this.frCltFxTnDfltPnyAmt;
            }
            set {
                this.frCltFxTnDfltPnyAmt = value;
            }
        }
        public string NrEndDlvDt {
            get {
                return this.nrEndDlvDt;
            }
            set {
                this.nrEndDlvDt = value;
            }
        }
        /// <summary>
        /// NrEndDlvDt and DstlDlvDt are stored independently, and nothing checks their format or
        /// that one falls before the other.
        /// </summary>
        public string DstlDlvDt {
            get {
                return this.dstlDlvDt;
            }
            set {
                this.dstlDlvDt = value;
            }
        }
        public string FrCltFxTnCstNrEndPrc {
            get {
                return this.frCltFxTnCstNrEndPrc;
            }
            set {
                this.frCltFxTnCstNrEndPrc = value;
            }
        }
        /// <summary>
        /// Prices stay strings, so ordering them as text misleads. Ordinally "10.5" sorts before
        /// "9.8" because '1' precedes '9', so convert to a number before comparing.
        /// </summary>
        public string FrCltFxTnCstDstlPrc {
            get {
                return this.frCltFxTnCstDstlPrc;
            }
            set {
                this.frCltFxTnCstDstlPrc = value;
            }
        }
        public string CstPftAndLossCcyCd {
            get {
                return this.cstPftAndLossCcyCd;
            }
            set {
                this.cstPftAndLossCcyCd = value;
            }
        }
        /// <summary>
        /// The code in CstPftAndLossCcyCd is not bound to FrCltFxTnDPAndLossAmt. A reader must pair
        /// them itself, and either can be set without the other.
        /// </summary>
        public string FrCltFxTnDPAndLossAmt {
            get {
                return this.frCltFxTnDPAndLossAmt;
            }
            set {
                this.frCltFxTnDPAndLossAmt = value;
            }
        }
        public string TxnDt {
            get {
                return this.txnDt;
            }
            set {
                this.txnDt = value;
            }
        }
        /// <summary>
        /// TxnDt and TxnTm are separate strings. Building one timestamp means combining both, and a
        /// null in either must be handled by the caller.
        /// </summary>
        public string TxnTm {
            get {
                return this.txnTm;
            }
            set {
                this.txnTm = value;
            }
        }
        /// <summary>
        /// CostNrEndPrc and CostDstlPrc only hold whatever was assigned. Nothing here derives them
        /// from the FrCltFxTnCst prices or from any other member.
        /// </summary>
        public string CostNrEndPrc {
            get {
                return this.costNrEndPrc;
            }
            set {
                this.costNrEndPrc = value;
            }
        }
        public string CostDstlPrc {
            get {
                return this.costDstlPrc;
            }
            set {
                this.costDstlPrc = value;
            }
        }
        public string HdlInstNm {
            get {
                return this.hdlInstNm;
            }
            set {
                this.hdlInstNm = value;
            }
        }
        /// <summary>
        /// LclYrMoDay is independent of TxnDt. The two may differ, and nothing here reconciles
        /// them.
        /// </summary>
        public string LclYrMoDay {
            get {
                return this.lclYrMoDay;
            }
            set {
                this.lclYrMoDay = value;
            }
        }
        public string PyrAccNm {
            get {
                return this.pyrAccNm;
            }
            set {
                this.pyrAccNm = value;
            }
        }
        public string RcvPtAcNm {
            get {
                return this.rcvPtAcNm;
            }
            set {
                this.rcvPtAcNm = value;
            }
        }
        /// <summary>
        /// Account numbers such as FrCltFxTnCcy1AccNo stay strings, which keeps leading zeros that
        /// a numeric type would drop; for example, "0012" parsed as an integer becomes 12.
        /// </summary>
        public string FrCltFxTnCcy1AccNo {
            get {
                return this.frCltFxTnCcy1AccNo;
            }
            set {
                this.frCltFxTnCcy1AccNo = value;
            }
        }
        /// <summary>
        /// PyrDpBkNm and RcvPrtDpBkNm are not paired in code with any account number property, so
        /// keeping them consistent is up to whoever fills the response.
        /// </summary>
        public string PyrDpBkNm {
            get {
                return this.pyrDpBkNm;
            }
            set {
                this.pyrDpBkNm = value;
            }
        }
        public string FrCltFxTnCcy2AccNo {
            get {
                return this.frCltFxTnCcy2AccNo;
            }
            set {
                this.frCltFxTnCcy2AccNo = value;
            }
        }
        public string RcvPrtDpBkNm {
            get {
                return this.rcvPrtDpBkNm;
            }
            set {
                this.rcvPrtDpBkNm = value;
            }
        }
        /// <summary>
        /// DstlDrwAccNo and DstlDepAccNo may hold the same value, because no check keeps them
        /// distinct.
        /// </summary>
        public string DstlDrwAccNo {
            get {
                return this.dstlDrwAccNo;
            }
            set {
                this.dstlDrwAccNo = value;
            }
        }
        public string DstlDepAccNo {
            get {
                return this.dstlDepAccNo;
            }
            set {
                this.dstlDepAccNo = value;
            }
        }
        /// <summary>
        /// Each currency code is stored apart from its amount property below. Changing
        /// FrCltFxTnDstlDrwCcyCd leaves FrCltFxTnDstlDrwAmt untouched, and the reverse also holds.
        /// </summary>
        public string FrCltFxTnDstlDrwCcyCd {
            get {
                return this.frCltFxTnDstlDrwCcyCd;
            }
            set {
                this.frCltFxTnDstlDrwCcyCd = value;
            }
        }
        public string FrCltFxTnDstlDepCcyCd {
            get {
                return this.frCltFxTnDstlDepCcyCd;
            }
            set {
                this.frCltFxTnDstlDepCcyCd = value;
            }
        }
        public string FrCltFxTnDstlDrwAmt {
            get {
                return this.frCltFxTnDstlDrwAmt;
            }
            set {
                this.frCltFxTnDstlDrwAmt = value;
            }
        }
        /// <summary>
        /// These amounts are text like the others, so any arithmetic needs parsing first. Applying
        /// + to two strings concatenates them: "100" + "50" gives "10050", not 150.
        /// </summary>
        public string FrCltFxTnDstlDepAmt {
            get {
                return this.frCltFxTnDstlDepAmt;
            }
            set {
                this.frCltFxTnDstlDepAmt = value;
            }
        }
        /// <summary>
        /// AhnTrID, TxnTrID and RvwTrID are three separate identifiers, and nothing here requires
        /// them to differ or to be present together.
        /// </summary>
        public string AhnTrID {
            get {
                return this.ahnTrID;
            }
            set {
                this.ahnTrID = value;
            }
        }
        public string TxnTrID {
            get {
                return this.txnTrID;
            }
            set {
                this.txnTrID = value;
            }
        }
        /// <summary>
        /// Like every property in this class, RvwTrID is a plain pass-through with no side effects,
        /// so assignment order never matters.
        /// </summary>
        public string RvwTrID {
            get {
                return this.rvwTrID;
            }
            set {
                this.rvwTrID = value;
            }
        }
    }

}
