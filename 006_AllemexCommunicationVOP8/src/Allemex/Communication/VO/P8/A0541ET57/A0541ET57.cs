/*
 * Message bodies for one exchange: the request carries a single string, StmAhnId, and the response
 * declares no members of its own beyond the ResponseMsgBodyEntity base.
 */
using Allemex.Communication.Msg;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET57
{
	/// <summary>
	/// 관계연산정보 갱신
	/// </summary>
	public class RequestA0541ET57 : RequestMsgBodyEntity
	{
		/// <summary>
		/// 사업장관리번호
		/// </summary>
		private string stmAhnId;

		/// <summary>
		/// 사업장관리번호
		/// </summary>
		public string StmAhnId
		{
			// NoInlining makes the JIT keep each accessor as a real method call, not folded into
			// the caller.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stmAhnId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				stmAhnId = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET57()
		{
		}
	}

	/// <summary>
	/// 관계연산정보 갱신
	/// </summary>
	public class ResponseA0541ET57 : ResponseMsgBodyEntity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET57()
		{
		}
	}
}
