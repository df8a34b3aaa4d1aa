/*
 * Request body that adds only CstID to what RequestMsgBodyEntity supplies, and CstID stays null
 * until set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K640
{
	public class RequestA0541K640 : RequestMsgBodyEntity
	{

		private string cstID;

		public string CstID
		{
			get
			{
				return this.cstID;
			}
			set
			{
				this.cstID = value;
			}
		}


		public RequestA0541K640()
		{
        }
	}
}
