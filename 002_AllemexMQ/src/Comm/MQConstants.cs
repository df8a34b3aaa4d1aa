/*
 * String keys and integer codes shared across the messaging code: names for identifiers and topic
 * fields, a language tag, a success code, and four communication-type flags numbered 0 to 3.
 */
namespace Allemex.MQ.Comm
{
    public class MQConstants
    {
        public const string MSG_TRACE_ID = "msgTraceId";
        public const string TOPIC = "topic";
        public const string CLIENT_ID = "clientId";
        public const string SESSION_ID = "sessionId";
        public const string MULTITENANCY_ID = "multiTenancyId";
        public const string TOPIC_PROTOCOL = "protocol";
        public const string TOPIC_SERVICE_NAME = "serviceName";
        public const string TOPIC_SVC = "svc";
        public const string TOPIC_NAME = "name";

        public const string LANGUAGE_DOTNET = "DOTNET";

        /// <summary>
        /// This code has the value 0, the same as SYNC_REQUEST_FLAG, so a bare 0 only has meaning
        /// once you know which of the two kinds it is.
        /// </summary>
        public const int SVC_SUCCESS_CODE = 0;
        /** 同步请求通信类型 */
        public const int SYNC_REQUEST_FLAG = 0;

        /** 同步响应通信类型 */
        public const int SYNC_RESPONSE_FLAG = 1;

        /** 异步请求通信类型 */
        public const int ONEWAY_REQUEST_FLAG = 2;

        /** 异步响应通信类型 */
        public const int ONEWAY_RESPONSE_FLAG = 3;
    }
}
