/*
 * Response body for A0551C406 that adds a single BulkCmdtyTxnInsnID string to the base response
 * members.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C406
{
    public class ResponseA0551C406 : ResponseMsgBodyEntity
    {
        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }
    }
}
