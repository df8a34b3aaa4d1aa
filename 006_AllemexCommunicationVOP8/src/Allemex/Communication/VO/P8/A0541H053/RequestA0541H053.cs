/*
 * A request body of three independent string properties that are set after the parameterless
 * constructor. None of them has a default or any validation, so any left unset stays null.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541H053
{
	public class  RequestA0541H053  : RequestMsgBodyEntity
	{
		private string cstEntrstOrdrRcrdID;
		public  string CstEntrstOrdrRcrdID
		{
			get{ return cstEntrstOrdrRcrdID;}
			set{ cstEntrstOrdrRcrdID = value;}
		}
		private string adlFldHpnInd;
		public  string AdlFldHpnInd
		{
			get{ return adlFldHpnInd;}
			set{ adlFldHpnInd = value;}
		}
		private string cstID;
		public  string CstID
		{
			get{ return cstID;}
			set{ cstID = value;}
		}
		public RequestA0541H053() : base()
		{
		}
	}
}
