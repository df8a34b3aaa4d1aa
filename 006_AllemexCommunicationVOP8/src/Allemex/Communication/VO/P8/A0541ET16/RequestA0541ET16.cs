/*
 * Defines a request body, derived from RequestMsgBodyEntity, whose only added value is the
 * StmAhnId string. It is null until set, and nothing here narrows or checks it.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET16
{
    using System.Xml.Serialization;

    public class RequestA0541ET16 : RequestMsgBodyEntity
    {
		private string stmAhnId;

		public RequestA0541ET16()
		{
		}

		public string StmAhnId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return stmAhnId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { stmAhnId = value; }
		}


    }
}
