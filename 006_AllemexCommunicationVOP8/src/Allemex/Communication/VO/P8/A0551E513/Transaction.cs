/*
 * Holds one transaction record as a flat set of private fields, each exposed through a public
 * property whose getter returns the field and whose setter stores the incoming value unchanged.
 * Almost every value is a string, including those whose names end in Amt, Dt or Cnt; SitmLmtAmt,
 * BrSetlAmt and FixCostExRt are the only nullable decimals. No property validates, converts or
 * cross-checks anything, so the object carries exactly what its producer set, and parsing and
 * consistency are left to callers. The constructor runs Init before it returns.
 */
namespace Allemex.Communication.VO.P8.A0551E513
{
    using System;
    using GalaSoft.MvvmLight;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
    
    public partial class Transaction
    {
        #region Primitive
        /// <summary>
        /// The fields have no access modifier, so C# makes them private, and code outside the class
        /// can reach them only through the property of the same name. Any declaration of this
        /// partial class can still assign a field directly and bypass the setter. Each field is
        /// null before the constructor body runs.
        /// </summary>
        string fxTnARID;

        /// <summary>
        /// The getter and setter pass the value straight through, with no trimming, no null check
        /// and no change notification. Null, an empty string, whitespace or a duplicate of another
        /// record's key are all stored as given. Every property below repeats this plain pattern,
        /// so adding validation to one property leaves all the others unguarded.
        /// </summary>
        public string FxTnARID
        {
            get
            {
                return this.fxTnARID;
            }
            set
            {
                this.fxTnARID = value;
            }
        }
        
        string orgInstRgonCd;

        public string OrgInstRgonCd
        {
            get
            {
                return this.orgInstRgonCd;
            }
            set
            {
                this.orgInstRgonCd = value;
            }
        }
        
        string hdlInsID;

        public string HdlInsID
        {
            get
            {
                return this.hdlInsID;
            }
            set
            {
                this.hdlInsID = value;
            }
        }
        
        /// <summary>
        /// TxnDt, like every other value here whose name ends in Dt, is a string that is never
        /// parsed, so its format is whatever the producer supplied. If every producer uses a
        /// fixed-width digit form ordered year, month, day, then ordinal string comparison also
        /// orders the values in time. Mixed or separated forms break that ordering, and
        /// DateTime.ParseExact throws on any value that does not match its pattern.
        /// </summary>
        string txnDt;

        public string TxnDt
        {
            get
            {
                return this.txnDt;
            }
            set
            {
                this.txnDt = value;
            }
        }
        
        string fixExRtDt;

        public string FixExRtDt
        {
            get
            {
                return this.fixExRtDt;
            }
            set
            {
                this.fixExRtDt = value;
            }
        }
        
        string cstID;

        public string CstID
        {
            get
            {
                return this.cstID;
            }
            set
            {
                this.cstID = value;
            }
        }
        
        string ipNm;

        public string IPNm
        {
            get
            {
                return this.ipNm;
            }
            set
            {
                this.ipNm = value;
            }
        }
        
        string frCltFxTnPDTpCd;

        public string FrCltFxTnPDTpCd
        {
            get
            {
                return this.frCltFxTnPDTpCd;
            }
            set
            {
                this.frCltFxTnPDTpCd = value;
            }
        }
        
        string fnMktBsnTpCd;

        public string FnMktBsnTpCd
        {
            get
            {
                return this.fnMktBsnTpCd;
            }
            set
            {
                this.fnMktBsnTpCd = value;
            }
        }
        
        string cmdtyCcyCd;

        public string CmdtyCcyCd
        {
            get
            {
                return this.cmdtyCcyCd;
            }
            set
            {
                this.cmdtyCcyCd = value;
            }
        }
        
        string valCcyCd;

        public string ValCcyCd
        {
            get
            {
                return this.valCcyCd;
            }
            set
            {
                this.valCcyCd = value;
            }
        }
        
        /// <summary>
        /// FrCltFxTnCcy1Amt is text rather than a number, so a caller must parse it before doing
        /// arithmetic. By default decimal.Parse uses the current culture: "1000.50" gives 1000.50
        /// under an English or invariant culture, but under a culture whose decimal separator is a
        /// comma the same text is read differently. Passing CultureInfo.InvariantCulture keeps the
        /// result the same on every machine.
        /// </summary>
        string frCltFxTnCcy1Amt;

        public string FrCltFxTnCcy1Amt
        {
            get
            {
                return this.frCltFxTnCcy1Amt;
            }
            set
            {
                this.frCltFxTnCcy1Amt = value;
            }
        }
        
        /// <summary>
        /// The Ccy2 amount is set independently of the Ccy1 amount and of CmdtyCcyCd and ValCcyCd.
        /// Nothing here checks that the two amounts agree with any rate, such as FixCostExRt, so a
        /// record can hold amounts that do not reconcile.
        /// </summary>
        string frCltFxTnCcy2Amt;

        public string FrCltFxTnCcy2Amt
        {
            get
            {
                return this.frCltFxTnCcy2Amt;
            }
            set
            {
                this.frCltFxTnCcy2Amt = value;
            }
        }
        
        /// <summary>
        /// The Dstl amounts have no link to the Ccy1 and Ccy2 amounts above, so assigning one never
        /// updates or clears another.
        /// </summary>
        string frCltFxTnCcy1DstlAmt;

        public string FrCltFxTnCcy1DstlAmt
        {
            get
            {
                return this.frCltFxTnCcy1DstlAmt;
            }
            set
            {
                this.frCltFxTnCcy1DstlAmt = value;
            }
        }
        
        string frCltFxTnCcy2DstlAmt;

        public string FrCltFxTnCcy2DstlAmt
        {
            get
            {
                return this.frCltFxTnCcy2DstlAmt;
            }
            set
            {
                this.frCltFxTnCcy2DstlAmt = value;
            }
        }
        
        /// <summary>
        /// NrEndDlvDt and DstlDlvDt are separate strings, and the code enforces no order between
        /// them. Null, an empty string or an unparseable value is accepted in either one.
        /// </summary>
        string nrEndDlvDt;

        public string NrEndDlvDt
        {
            get
            {
                return this.nrEndDlvDt;
            }
            set
            {
                this.nrEndDlvDt = value;
            }
        }
        
        string dstlDlvDt;

        public string DstlDlvDt
        {
            get
            {
                return this.dstlDlvDt;
            }
            set
            {
                this.dstlDlvDt = value;
            }
        }
        
        string frCltFxTnGrcPrdSDDt;

        public string FrCltFxTnGrcPrdSDDt
        {
            get
            {
                return this.frCltFxTnGrcPrdSDDt;
            }
            set
            {
                this.frCltFxTnGrcPrdSDDt = value;
            }
        }
        
        string sltvTmDt;

        public string SltvTmDt
        {
            get
            {
                return this.sltvTmDt;
            }
            set
            {
                this.sltvTmDt = value;
            }
        }
        
        /// <summary>
        /// SrcFxTnARID has the same type as FxTnARID, but no check ties the two together. A record
        /// may therefore name itself, name an identifier that matches no record, or hold null or an
        /// empty string here.
        /// </summary>
        string srcFxTnARID;

        public string SrcFxTnARID
        {
            get
            {
                return this.srcFxTnARID;
            }
            set
            {
                this.srcFxTnARID = value;
            }
        }
        
        string prItmFxARID;

        public string PrItmFxARID
        {
            get
            {
                return this.prItmFxARID;
            }
            set
            {
                this.prItmFxARID = value;
            }
        }
        
        string frCltFxTnExstnStCd;

        public string FrCltFxTnExstnStCd
        {
            get
            {
                return this.frCltFxTnExstnStCd;
            }
            set
            {
                this.frCltFxTnExstnStCd = value;
            }
        }
        
        string chnlTpCd;

        public string ChnlTpCd
        {
            get
            {
                return this.chnlTpCd;
            }
            set
            {
                this.chnlTpCd = value;
            }
        }
        
        string chnlLrgClssCd;

        public string ChnlLrgClssCd
        {
            get
            {
                return this.chnlLrgClssCd;
            }
            set
            {
                this.chnlLrgClssCd = value;
            }
        }
        
        string txnPpsCd;

        public string TxnPpsCd
        {
            get
            {
                return this.txnPpsCd;
            }
            set
            {
                this.txnPpsCd = value;
            }
        }
        
        string dfltCcyCd;

        public string DfltCcyCd
        {
            get
            {
                return this.dfltCcyCd;
            }
            set
            {
                this.dfltCcyCd = value;
            }
        }
        
        /// <summary>
        /// FrCltFxTnDfltPnyAmt is paired with DfltCcyCd only by name, so either one may be set
        /// without the other.
        /// </summary>
        string frCltFxTnDfltPnyAmt;

        public string FrCltFxTnDfltPnyAmt
        {
            get
            {
                return this.frCltFxTnDfltPnyAmt;
            }
            set
            {
                this.frCltFxTnDfltPnyAmt = value;
            }
        }
        
        string frCltFxTnPcsgStCd;

        public string FrCltFxTnPcsgStCd
        {
            get
            {
                return this.frCltFxTnPcsgStCd;
            }
            set
            {
                this.frCltFxTnPcsgStCd = value;
            }
        }
        
        string fxFwdTxnModCd;

        public string FxFwdTxnModCd
        {
            get
            {
                return this.fxFwdTxnModCd;
            }
            set
            {
                this.fxFwdTxnModCd = value;
            }
        }
        
        string fnMkTnTpCd;

        public string FnMkTnTpCd
        {
            get
            {
                return this.fnMkTnTpCd;
            }
            set
            {
                this.fnMkTnTpCd = value;
            }
        }
        
        string ccyPairEngShtNm;

        public string CcyPairEngShtNm
        {
            get
            {
                return this.ccyPairEngShtNm;
            }
            set
            {
                this.ccyPairEngShtNm = value;
            }
        }
        
        string fnMkTnDrcCd;

        public string FnMkTnDrcCd
        {
            get
            {
                return this.fnMkTnDrcCd;
            }
            set
            {
                this.fnMkTnDrcCd = value;
            }
        }
        
        string costNrEndPrc;

        public string CostNrEndPrc
        {
            get
            {
                return this.costNrEndPrc;
            }
            set
            {
                this.costNrEndPrc = value;
            }
        }
        
        string costSwpPtNum;

        public string CostSwpPtNum
        {
            get
            {
                return this.costSwpPtNum;
            }
            set
            {
                this.costSwpPtNum = value;
            }
        }
        
        string costDstlPrc;

        public string CostDstlPrc
        {
            get
            {
                return this.costDstlPrc;
            }
            set
            {
                this.costDstlPrc = value;
            }
        }
        
        /// <summary>
        /// TxnTrID, RvwTrID, AhnTrID and HQAhnTrID are independent strings. The code does not
        /// require any of them to be present or to differ from one another.
        /// </summary>
        string txnTrID;

        public string TxnTrID
        {
            get
            {
                return this.txnTrID;
            }
            set
            {
                this.txnTrID = value;
            }
        }
        
        string rvwTrID;

        public string RvwTrID
        {
            get
            {
                return this.rvwTrID;
            }
            set
            {
                this.rvwTrID = value;
            }
        }
        
        string ahnTrID;

        public string AhnTrID
        {
            get
            {
                return this.ahnTrID;
            }
            set
            {
                this.ahnTrID = value;
            }
        }
        
        string hqAhnTrID;

        public string HQAhnTrID
        {
            get
            {
                return this.hqAhnTrID;
            }
            set
            {
                this.hqAhnTrID = value;
            }
        }
        
        string frCltFxTnCstDstlPrc;

        public string FrCltFxTnCstDstlPrc
        {
            get
            {
                return this.frCltFxTnCstDstlPrc;
            }
            set
            {
                this.frCltFxTnCstDstlPrc = value;
            }
        }
        
        /// <summary>
        /// The Drw and Dep account numbers are stored as strings, so leading zeros survive that a
        /// numeric type would drop.
        /// </summary>
        string dstlDrwAccNo;

        public string DstlDrwAccNo
        {
            get
            {
                return this.dstlDrwAccNo;
            }
            set
            {
                this.dstlDrwAccNo = value;
            }
        }
        
        string dstlDepAccNo;

        public string DstlDepAccNo
        {
            get
            {
                return this.dstlDepAccNo;
            }
            set
            {
                this.dstlDepAccNo = value;
            }
        }
        
        /// <summary>
        /// The Drw and Dep amounts form pairs only by naming, as do the account numbers above and
        /// the FxBySl currency codes below. Each half is set on its own, so code that needs a
        /// complete pair must check both sides itself.
        /// </summary>
        string frCltFxTnDstlDrwAmt;

        public string FrCltFxTnDstlDrwAmt
        {
            get
            {
                return this.frCltFxTnDstlDrwAmt;
            }
            set
            {
                this.frCltFxTnDstlDrwAmt = value;
            }
        }
        
        string frCltFxTnDstlDepAmt;

        public string FrCltFxTnDstlDepAmt
        {
            get
            {
                return this.frCltFxTnDstlDepAmt;
            }
            set
            {
                this.frCltFxTnDstlDepAmt = value;
            }
        }
        
        string fxBySlDrwCcyCd;

        public string FxBySlDrwCcyCd
        {
            get
            {
                return this.fxBySlDrwCcyCd;
            }
            set
            {
                this.fxBySlDrwCcyCd = value;
            }
        }
        
        string fxBySlDepCcyCd;

        public string FxBySlDepCcyCd
        {
            get
            {
                return this.fxBySlDepCcyCd;
            }
            set
            {
                this.fxBySlDepCcyCd = value;
            }
        }
        
        string txnJrnlId;

        public string TxnJrnlId
        {
            get
            {
                return this.txnJrnlId;
            }
            set
            {
                this.txnJrnlId = value;
            }
        }
        
        string rgonCgyCd;

        public string RgonCgyCd
        {
            get
            {
                return this.rgonCgyCd;
            }
            set
            {
                this.rgonCgyCd = value;
            }
        }
        
        string fxPrcDetrModCd;

        public string FXPrcDetrModCd
        {
            get
            {
                return this.fxPrcDetrModCd;
            }
            set
            {
                this.fxPrcDetrModCd = value;
            }
        }
        
        string prtInd;

        public string PrtInd
        {
            get
            {
                return this.prtInd;
            }
            set
            {
                this.prtInd = value;
            }
        }
        
        string frCltFxTnDlFndsCharCd;

        public string FrCltFxTnDlFndsCharCd
        {
            get
            {
                return this.frCltFxTnDlFndsCharCd;
            }
            set
            {
                this.frCltFxTnDlFndsCharCd = value;
            }
        }
        
        string chnlSmlCgyCd;

        public string ChnlSmlCgyCd
        {
            get
            {
                return this.chnlSmlCgyCd;
            }
            set
            {
                this.chnlSmlCgyCd = value;
            }
        }
        
        /// <summary>
        /// FxTnExnCnt is a string, so counting up means parsing and writing the result back: "3"
        /// goes through int.Parse to 3, becomes 4, and is stored as "4". int.Parse throws
        /// ArgumentNullException on null and FormatException on an empty string. int.TryParse
        /// avoids both exceptions but returns false and yields zero.
        /// </summary>
        string fxTnExnCnt;

        public string FxTnExnCnt
        {
            get
            {
                return this.fxTnExnCnt;
            }
            set
            {
                this.fxTnExnCnt = value;
            }
        }
        
        string valtAmt;

        public string ValtAmt
        {
            get
            {
                return this.valtAmt;
            }
            set
            {
                this.valtAmt = value;
            }
        }
        
        string smlMicrTxCstInd;

        public string SmlMicrTxCstInd
        {
            get
            {
                return this.smlMicrTxCstInd;
            }
            set
            {
                this.smlMicrTxCstInd = value;
            }
        }
        
        string crGTLmtID;

        public string CrGTLmtID
        {
            get
            {
                return this.crGTLmtID;
            }
            set
            {
                this.crGTLmtID = value;
            }
        }
        
        /// <summary>
        /// SitmLmtAmt is nullable, so "no value" stays distinct from zero. C# lifted operators
        /// carry null through arithmetic: with SitmLmtAmt null, SitmLmtAmt + 5m is null and
        /// SitmLmtAmt &gt; 0m is false. A limit check written as a comparison therefore fails
        /// quietly instead of throwing, and reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        System.Nullable<decimal> sitmLmtAmt;

        public System.Nullable<decimal> SitmLmtAmt
        {
            get
            {
                return this.sitmLmtAmt;
            }
            set
            {
                this.sitmLmtAmt = value;
            }
        }
        
        /// <summary>
        /// ActDlvCcyCd accepts any text, whatever its length or letter case. Comparing two codes
        /// with == is ordinal and case-sensitive, so codes that differ only in case do not match.
        /// </summary>
        string actDlvCcyCd;

        public string ActDlvCcyCd
        {
            get
            {
                return this.actDlvCcyCd;
            }
            set
            {
                this.actDlvCcyCd = value;
            }
        }
        
        /// <summary>
        /// Because BrSetlAmt is a decimal, a value such as 0.1 is stored exactly rather than
        /// rounded as binary floating point would round it. GetValueOrDefault() returns 0 when the
        /// value is null, which makes "unset" look the same as a real zero.
        /// </summary>
        System.Nullable<decimal> brSetlAmt;

        public System.Nullable<decimal> BrSetlAmt
        {
            get
            {
                return this.brSetlAmt;
            }
            set
            {
                this.brSetlAmt = value;
            }
        }
        
        string exgSetlCshExCd;

        public string ExgSetlCshExCd
        {
            get
            {
                return this.exgSetlCshExCd;
            }
            set
            {
                this.exgSetlCshExCd = value;
            }
        }
        
        /// <summary>
        /// FixCostExRt has no range check, so zero and negative rates are accepted. Dividing a
        /// decimal by a zero rate throws DivideByZeroException, and dividing by a null rate
        /// produces null rather than an error.
        /// </summary>
        System.Nullable<decimal> fixCostExRt;

        public System.Nullable<decimal> FixCostExRt
        {
            get
            {
                return this.fixCostExRt;
            }
            set
            {
                this.fixCostExRt = value;
            }
        }
        
        string frCltFnMktLdgrTpID;

        public string FrCltFnMktLdgrTpID
        {
            get
            {
                return this.frCltFnMktLdgrTpID;
            }
            set
            {
                this.frCltFnMktLdgrTpID = value;
            }
        }
        
        string hdlInstNm;

        public string HdlInstNm
        {
            get
            {
                return this.hdlInstNm;
            }
            set
            {
                this.hdlInstNm = value;
            }
        }
        
        string prcTpCd;

        public string PrcTpCd
        {
            get
            {
                return this.prcTpCd;
            }
            set
            {
                this.prcTpCd = value;
            }
        }
        
        /// <summary>
        /// If instances go through Json.NET with default settings, each public property name, such
        /// as StatCdNmSbjCharCd, becomes its JSON key exactly as spelled, so renaming a property
        /// changes the key. Deserialization falls back to a case-insensitive name match, so a key
        /// written in different letter case still binds to the property.
        /// </summary>
        string statCdNmSbjCharCd;

        public string StatCdNmSbjCharCd
        {
            get
            {
                return this.statCdNmSbjCharCd;
            }
            set
            {
                this.statCdNmSbjCharCd = value;
            }
        }
        
        string statCdNmSBdyCharCd;

        public string StatCdNmSBdyCharCd
        {
            get
            {
                return this.statCdNmSBdyCharCd;
            }
            set
            {
                this.statCdNmSBdyCharCd = value;
            }
        }
        #endregion
        
        #region ctor
        /// <summary>
        /// The constructor calls Init before it returns. An object initializer's assignments run
        /// after the constructor, so any property set there overrides whatever Init assigned to the
        /// same field.
        /// </summary>
        public Transaction()
        {
			this.Init();
        }
        #endregion
    }
}
