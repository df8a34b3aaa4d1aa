/*
 * One row of a tree rooted at ResponseA0551Z007: that response holds RptCcyCd groups, and each
 * group holds a list of these rows. The row carries fourteen string values, each behind a plain
 * accessor pair over its own field. No value is parsed or cross-checked, so even fields whose
 * names end in Amt or Prc hold text. Any numeric conversion, including how null or empty strings
 * are treated, falls to the code that reads the row.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551Z007
{
    /// <summary>
    /// Has no base class of its own and only the implicit constructor, so a fresh row has all
    /// fourteen properties null.
    /// </summary>
    public class FXEsrAnl
    {
        /// <summary>
        /// Exposed through the ARMdSN property rather than a property named after this field;
        /// CFFrqGroup uses the same field and property pairing.
        /// </summary>
        private string naRcdYrMth;
        /// <summary>
        /// NA_RCD_YR_MTH
        /// </summary>		
        public string ARMdSN
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.naRcdYrMth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.naRcdYrMth = value; }
        }

        private string txnSrtDt;
        /// <summary>
        /// SRT_DT
        /// </summary>		
        public string TxnSrtDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.txnSrtDt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.txnSrtDt = value; }
        }

        private string txnTmDt;
        /// <summary>
        /// TM_DT
        /// </summary>		
        public string TxnTmDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.txnTmDt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.txnTmDt = value; }
        }

        /// <summary>
        /// The Amt-suffixed fields (CFAmt, AlrdyLockCFAmt, EsrAmt and the two IntlgIvsCnsltPl
        /// amounts) are independent strings; nothing here checks that one stays within another or
        /// that they add up to anything.
        /// </summary>
        private string cFAmt;
        /// <summary>
        /// CF_AMT
        /// </summary>		
        public string CFAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cFAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cFAmt = value; }
        }

        private string alrdyLockCFAmt;
        /// <summary>
        /// ALRDY_LOCK_CF_AMT
        /// </summary>		
        public string AlrdyLockCFAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.alrdyLockCFAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.alrdyLockCFAmt = value; }
        }

        private string esrAmt;
        /// <summary>
        /// ESR_AMT
        /// </summary>		
        public string EsrAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.esrAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.esrAmt = value; }
        }

        private string fnMktBsnTpCd;
        /// <summary>
        /// FN_MExRcdFrgMMP_BSN_TP_CD
        /// </summary>		
        public string FnMktBsnTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fnMktBsnTpCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fnMktBsnTpCd = value; }
        }

        private string intlgIvsCnsltPlHdgAmt;
        /// <summary>
        /// IS_RKMNG_PLN_HDG_AMT
        /// </summary>		
        public string IntlgIvsCnsltPlHdgAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.intlgIvsCnsltPlHdgAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.intlgIvsCnsltPlHdgAmt = value; }
        }

        private string intlgIvsCnsltPlAddAmt;
        /// <summary>
        /// IS_RKMNG_PLN_ADD_AMT
        /// </summary>		
        public string IntlgIvsCnsltPlAddAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.intlgIvsCnsltPlAddAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.intlgIvsCnsltPlAddAmt = value; }
        }

        /// <summary>
        /// Stored as text like the rest; nothing here makes it unique across the rows in a group.
        /// </summary>
        private string rcrdIdr;
        /// <summary>
        /// RCRD_IDR
        /// </summary>		
        public string RcrdIdr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rcrdIdr; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rcrdIdr = value; }
        }

        /// <summary>
        /// Date-named fields such as PrcDt, TxnSrtDt and TxnTmDt are plain strings, so their format
        /// is whatever the sender used, and no ordering of rows by date is done here.
        /// </summary>
        private string prcDt;
        /// <summary>
        /// PRC_DT
        /// </summary>		
        public string PrcDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.prcDt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.prcDt = value; }
        }

        /// <summary>
        /// TrgtPrc, CurMktPrc and FrctPrc are kept side by side without comparison; any difference
        /// between them must be computed by the reader after parsing.
        /// </summary>
        private string trgtPrc;
        /// <summary>
        /// TRGT_PRC
        /// </summary>		
        public string TrgtPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.trgtPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.trgtPrc = value; }
        }

        private string curMktPrc;
        /// <summary>
        /// CUR_MKT_PRC
        /// </summary>		
        public string CurMktPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.curMktPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.curMktPrc = value; }
        }

        private string frctPrc;
        /// <summary>
        /// FRCT_PRC
        /// </summary>		
        public string FrctPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.frctPrc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.frctPrc = value; }
        }
	}
}
