using System;

namespace Allemex.Communication.Msg
{
	/// <summary>
	/// 响应交易消息体实体类
	/// </summary>
	[Serializable]
	public class ResponseMsgBodyEntity : MsgBodyFieldEntity
	{
	}
}
