using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PC04
{
    /// <summary>
    /// RequestA0551PC04.cs
    /// ISOPUA
    /// </summary>
    public class RequestA0551PC04 : RequestMsgBodyEntity
    {


    }
}
