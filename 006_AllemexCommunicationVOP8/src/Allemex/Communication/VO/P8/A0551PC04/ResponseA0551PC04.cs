using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PC04
{
    /// <summary>
    /// ResponseA0551PC04.cs
    /// ISOPUA
    /// </summary>
    public class ResponseA0551PC04 : ResponseMsgBodyEntity
    {


    }
}
