/*
 * Groups four string values with a list of Pricegroup items, all behind plain get/set accessors
 * that store and return exactly what they are given. Nothing here fills, parses or orders the
 * data, and the list holds only what a caller assigns.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551Z004
{
    public class CFFrqGroup
    {
        /// <summary>
        /// Read and written only through ARMdSN, whose name differs from this field's.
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

        private string cFSmyFrqCd;
        /// <summary>
        /// CF_SMY_FRQ_CD
        /// </summary>		
        public string CFSmyFrqCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cFSmyFrqCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cFSmyFrqCd = value; }
        }

        private string txnSrtDt;
        /// <summary>
        /// TXN_SRT_DT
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
        /// TXN_TM_DT
        /// </summary>		
        public string TxnTmDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.txnTmDt; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.txnTmDt = value; }
        }

        /// <summary>
        /// Starts null, not empty, so callers must check for null before iterating or adding.
        /// </summary>
        private List<Pricegroup> pricegroup;
        /// <summary>
        /// AMS 价格分组
        /// </summary>
        public List<Pricegroup> Pricegroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pricegroup; }
            // Stores the caller's list reference itself, so later changes made to that list
            // through any other reference show up here too.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.pricegroup = value; }
        }
    }
}
