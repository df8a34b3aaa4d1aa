/*
 * A request body that carries one string ID, given through its only constructor after the
 * RequestMsgBodyEntity base constructor has run.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541H050
{
	public class  RequestA0541H050  : RequestMsgBodyEntity
	{
		private string cstEntrstOrdrRcrdID;
		public  string CstEntrstOrdrRcrdID
		{
			get{ return cstEntrstOrdrRcrdID;}
			set{ cstEntrstOrdrRcrdID = value;}
		}
		/// <summary>
		/// With no parameterless constructor, each instance must be given the ID, and a null
		/// argument is stored as null.
		/// </summary>
		public RequestA0541H050(string cstEntrstOrdrRcrdID) : base()
		{
            CstEntrstOrdrRcrdID = cstEntrstOrdrRcrdID;
        }

	}
	
}
