/*
 * Holds one string value in a read-write property backed by a private field, with no validation,
 * so it stays null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0551C521
{
    public class MdrLqtGRP
    {
        private string bulkCmdtyTnArID;
        public string BulkCmdtyTnArID
        {
            get
            {
                return bulkCmdtyTnArID;
            }
            set
            {
                bulkCmdtyTnArID = value;
            }
        }

        public MdrLqtGRP()
        {
        }
    }
}
