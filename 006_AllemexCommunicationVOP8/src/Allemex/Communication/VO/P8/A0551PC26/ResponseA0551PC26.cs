using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PC26
{
    /// <summary>
    /// ResponseA0551PC26.cs
    /// 持仓均价交易数据生成
    /// </summary>
    public class ResponseA0551PC26 : ResponseMsgBodyEntity
    {


    }
}
