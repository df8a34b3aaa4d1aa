/*
 * Request body for A0551C482, derived from RequestMsgBodyEntity, carrying only a CstID string.
 */
using Allemex.Communication.Msg;
using System.Xml.Serialization;

namespace Allemex.Communication.VO.P8.A0551C482
{
    public class RequestA0551C482 : RequestMsgBodyEntity
    {

        public string CstID
        {
            get;
            set;
        }
    }
}
