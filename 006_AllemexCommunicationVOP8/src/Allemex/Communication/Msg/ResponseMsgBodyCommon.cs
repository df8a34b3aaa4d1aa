/*
 * Shared response section whose only member is the paging information, which is null until
 * assigned.
 */
namespace Allemex.Communication.Msg
{
	public class ResponseMsgBodyCommon
	{
		private ResponseMsgBodyComb m_Comb;

		/// <summary>
		/// *分页信息
		/// </summary>
		public ResponseMsgBodyComb Comb
		{
			get
			{
				return m_Comb;
			}
			set
			{
				m_Comb = value;
			}
		}
	}
}
