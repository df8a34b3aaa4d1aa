/*
 * Request message body that adds two string properties, CstId and FxTnRsrvtnBsnID, stored as given
 * without checks.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E668
{
    public class RequestA0551E668 : RequestMsgBodyEntity
    {
        string cstId;

        string fxTnRsrvtnBsnID;

        public string CstId { get => cstId; set => cstId = value; }
        public string FxTnRsrvtnBsnID { get => fxTnRsrvtnBsnID; set => fxTnRsrvtnBsnID = value; }
    }
}
