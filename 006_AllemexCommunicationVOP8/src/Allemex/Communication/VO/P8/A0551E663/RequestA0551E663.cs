/*
 * Request message body that adds one string property, FXEtrsTxArID, to what RequestMsgBodyEntity
 * carries.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E663
{
    public class RequestA0551E663 : RequestMsgBodyEntity
    {
        string fXEtrsTxArID;

        public string FXEtrsTxArID { get => fXEtrsTxArID; set => fXEtrsTxArID = value; }
    }
}
