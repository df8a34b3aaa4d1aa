using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PF01
{
    /// <summary>
    /// ResponseA0551PF01.cs
    /// CltRunNode
    /// </summary>
    public class ResponseA0551PF01 : ResponseMsgBodyEntity
    {


    }
}
