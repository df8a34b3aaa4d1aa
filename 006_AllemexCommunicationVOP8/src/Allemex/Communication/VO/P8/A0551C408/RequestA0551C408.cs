/*
 * Request body for A0551C408 with BulkCmdtyTxnInsnID plus ErrCD and ERRDSC strings; these names
 * keep their mixed casing as is.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C408
{
    public class RequestA0551C408 : RequestMsgBodyEntity
    {
        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }

        public string ErrCD
        {
            get;
            set;
        }

        public string ERRDSC
        {
            get;
            set;
        }
    }
}
