/*
 * Request body carrying a single string, CstID, on top of whatever RequestMsgBodyEntity provides;
 * the value starts null and is stored as given.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z005
{
    public class RequestA0551Z005 : RequestMsgBodyEntity
    {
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
	}
}
