/*
 * Request body for A0551C406 with five string auto-properties; none has a default or a check, so
 * any may be null.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C406
{
    public class RequestA0551C406 : RequestMsgBodyEntity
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

        public string FormPrcCndTpCd
        {
            get;
            set;
        }

        public string CmprTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a string like the rest, so this class parses no number from it.
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc
        {
            get;
            set;
        }
    }
}
