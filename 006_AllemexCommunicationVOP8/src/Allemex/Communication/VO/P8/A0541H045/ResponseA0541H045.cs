using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H045
{
	/// <summary>
	/// [对手方声明/修改清算账户流水号] [A0541H045] IO参数
	/// </summary>
	public class ResponseA0541H045 : ResponseMsgBodyEntity
    {

    }
}
