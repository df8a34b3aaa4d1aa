/*
 * Request body with three string values added to RequestMsgBodyEntity, each stored as given with
 * no length or format check.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z006
{
    public class RequestA0551Z006 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Its summary names RPT_NO while the property is IntlgIvsCnsltRptID; the same pairing
        /// appears in ResponseA0551Z006 and in the A0551Z007 request and response.
        /// </summary>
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

        private string cstRskTlrncCpyCd;
        /// <summary>
        /// CST_RSK_TLRNC_CPY_CD
        /// </summary>		
        public string CstRskTlrncCpyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cstRskTlrncCpyCd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cstRskTlrncCpyCd = value; }
        }

        /// <summary>
        /// The same property name, MsgCntrDsc, also appears on RequestA0551Z007.
        /// </summary>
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
