/*
 * Request message body that adds one string property, CstID, to RequestMsgBodyEntity.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E667
{
    public class RequestA0551E667 : RequestMsgBodyEntity
    {
        string cstID;

        public string CstID { get => cstID; set => cstID = value; }
    }
}
