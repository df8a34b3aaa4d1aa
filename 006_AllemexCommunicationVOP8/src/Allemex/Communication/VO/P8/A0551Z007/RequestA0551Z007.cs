/*
 * Request body adding three strings to RequestMsgBodyEntity: IntlgIvsCnsltRptID, FrnCyCcyCd and
 * MsgCntrDsc, each stored as set with no check. The first two property names also appear on
 * ResponseA0551Z007 and RptCcyCd, so a reader can compare the strings across request and response.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z007
{
    public class RequestA0551Z007 : RequestMsgBodyEntity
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

        /// <summary>
        /// Its summary says RPT_CCY_CD, while the same-named property on RptCcyCd is documented as
        /// CMPR_CCY_CD.
        /// </summary>
        private string frnCyCcyCd;
        /// <summary>
        /// RPT_CCY_CD
        /// </summary>		
        public string FrnCyCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.frnCyCcyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.frnCyCcyCd = value; }
        }

        private string msgCntrDsc;
        /// <summary>
        /// CNTR_OP_CONT_DESC
        /// </summary>		
        public string MsgCntrDsc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.msgCntrDsc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.msgCntrDsc = value; }
        }               
	}
}
