/*
 * Response message body extending ResponseMsgBodyEntity with one string value, which the property
 * stores and returns unchanged; it stays null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0551C522
{
    public class ResponseA0551C522 : Allemex.Communication.Msg.ResponseMsgBodyEntity
    {
        private string bulkCmdtyTxnInsnID;
        public string BulkCmdtyTxnInsnID
        {
            get
            {
                return bulkCmdtyTxnInsnID;
            }
            set
            {
                bulkCmdtyTxnInsnID = value;
            }
        }

        public ResponseA0551C522()
        {
        }
    }
}
