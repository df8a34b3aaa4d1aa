namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 请求交易消息体实体类
	/// </summary>
	public class RequestMsgBodyEntityBase : RequestMsgBodyEntity
	{
		/// <summary>
		/// Protected with no setter, so only a derived class can set the transaction code.
		/// </summary>
		protected string m_SysTxCode;

		/// <summary>
		/// *当前交易码
		/// </summary>
		public string SysTxCode
		{
			// Returns null when a derived class never assigns m_SysTxCode.
			get
			{
				return m_SysTxCode;
			}
		}
	}
}
