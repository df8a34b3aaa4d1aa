/*
 * One group in ResponseA0551Z007's CcyCdGroup list, pairing a FrnCyCcyCd string with a list of
 * FXEsrAnl rows; both start null and are stored as given.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551Z007
{
    public class RptCcyCd
    {
        private string frnCyCcyCd;
        /// <summary>
        /// CMPR_CCY_CD
        /// </summary>		
        public string FrnCyCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.frnCyCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.frnCyCcyCd = value; }
        }

	    private List<FXEsrAnl> fxEsrAnlGroup;

        /// <summary>
        /// 外汇期权效果分析分组
	    /// </summary>
        public List<FXEsrAnl> FXEsrAnlGroup
	    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fxEsrAnlGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the reference, not a copy, so the group and the caller share the same row
                // list.
                this.fxEsrAnlGroup = value;    
            }
	    }
	}
}
