/*
 * Response body holding one string, IntlgIvsCnsltRptID, the same property name that
 * RequestA0551Z006 carries; it starts null and is returned as stored.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z006
{
    public class ResponseA0551Z006 : ResponseMsgBodyEntity   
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
	}
}
