/*
 * Response message body holding two string values as plain auto-properties; it adds no logic of
 * its own, so no checks happen here.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C409
{
    public class ResponseA0551C409 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 報繁寂心嶄峇啾ID
        /// </summary>
        public string BulkCmdtyTnArID { get ; set ; }

        /// <summary>
        /// 報繁寂心鯉ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get ; set ; }
    }
}
