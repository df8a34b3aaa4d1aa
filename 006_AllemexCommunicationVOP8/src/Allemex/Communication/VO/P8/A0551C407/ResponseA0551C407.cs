/*
 * Response body for A0551C407 with two strings, BulkCmdtyTxnInsnID and LCSCd, named like the first
 * two request members.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C407
{
    public class ResponseA0551C407 : ResponseMsgBodyEntity
    {
        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }

        public string LCSCd
        {
            get;
            set;
        }
    }
}
