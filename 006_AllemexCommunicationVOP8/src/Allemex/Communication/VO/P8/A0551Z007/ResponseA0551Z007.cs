/*
 * Top of a three-level response built on ResponseMsgBodyEntity: besides four strings, it holds a
 * list of RptCcyCd groups, and each group holds its own list of FXEsrAnl rows. Every level is
 * plain storage that stays null until assigned, so code that walks the tree needs a null check at
 * each list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z007
{
    public class ResponseA0551Z007 : ResponseMsgBodyEntity   
    {
        private string intlgIvsCnsltRptID;
        /// <summary>
        /// RPT_NO
        /// </summary>		
        public string IntlgIvsCnsltRptID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.intlgIvsCnsltRptID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.intlgIvsCnsltRptID = value; }
        }

        private string cstID;
        /// <summary>
        /// CST_ID
        /// </summary>		
        public string CstID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cstID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cstID = value; }
        }

        private string iPNm;
        /// <summary>
        /// IP_NM
        /// </summary>		
        public string IPNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.iPNm; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.iPNm = value; }
        }

        /// <summary>
        /// Backs HdlInsID, whose name differs both from this field and from the CNTR_OP_DEPT_NO in
        /// its summary.
        /// </summary>
        private string useHdlDept;
        /// <summary>
        /// CNTR_OP_DEPT_NO
        /// </summary>		
        public string HdlInsID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.useHdlDept; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.useHdlDept = value; }
        }

	    /// <summary>
	    /// Exposed as CcyCdGroup, so outside code must use that name rather than one matching this
	    /// field.
	    /// </summary>
	    private List<RptCcyCd> rptCcyCdGroup;

        /// <summary>
        /// 报价币种分组
	    /// </summary>
	    public List<RptCcyCd> CcyCdGroup
	    {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rptCcyCdGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's list instance, so adding groups to that list afterwards
                // changes this response too.
                this.rptCcyCdGroup = value; 
            }
	    }
	}
}
