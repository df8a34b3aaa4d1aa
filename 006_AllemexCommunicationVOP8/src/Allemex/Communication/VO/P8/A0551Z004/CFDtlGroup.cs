/*
 * Holds one detail record of five string values with no logic of its own: each public property
 * reads and writes its own private field, which stays null until a caller sets it. Nothing is
 * parsed, trimmed or checked, so the text passes through exactly as given.
 */
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551Z004
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so a new instance has all five properties
    /// null.
    /// </summary>
    public class CFDtlGroup
    {
        private string origCcyCd;
        /// <summary>
        /// ORIG_CCY_CD
        /// </summary>		
        public string OrigCcyCd
        {
            // NoInlining stops the JIT from inlining this accessor, so each read or write stays a
            // real method call; the same attribute sits on every accessor in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.origCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.origCcyCd = value; }
        }

        private string fnMkTnDrcCd;
        /// <summary>
        /// FN_MktTN_DRC_CD
        /// </summary>		
        public string FnMkTnDrcCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fnMkTnDrcCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fnMkTnDrcCd = value; }
        }

        private string eachCFAmt;
        /// <summary>
        /// 每次CF金额（Each_CF_AMT）
        /// </summary>		
        public string EachCFAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.eachCFAmt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.eachCFAmt = value; }
        }

        private string cFDt;
        /// <summary>
        /// CF_DT
        /// </summary>		
        public string CFDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cFDt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cFDt = value; }
        }

        private string exStDtlUseDsc;
        /// <summary>
        /// EX_STDTL_USE_DSC
        /// </summary>		
        public string ExStDtlUseDsc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.exStDtlUseDsc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.exStDtlUseDsc = value; }
        }
    }
}
