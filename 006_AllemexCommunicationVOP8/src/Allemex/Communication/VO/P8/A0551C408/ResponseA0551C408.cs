/*
 * Response body for A0551C408 with LCSCd and BulkCmdtyTxnInsnID strings, in the reverse order of
 * the A0551C407 response.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C408
{
    public class ResponseA0551C408 : ResponseMsgBodyEntity
    {
        public string LCSCd
        {
            get;
            set;
        }

        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }
    }
}
