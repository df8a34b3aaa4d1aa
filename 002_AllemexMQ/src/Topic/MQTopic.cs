/*
 * Topic data passed to message header creation, with a validity check over the required fields.
 */
namespace Allemex.MQ.Topic
{
   public class MQTopic
    {
       public string TopicName { get; set; }
 		public string [] TopicRealName { get; set; }
        public string SvcName { get; set; }
        public string Protocol { get; set; }
       public string ServiceName { get; set; }
       public bool IsValidTopic()
       {
           // ServiceName is not checked, and TopicRealName needs at least one element.
           return !string.IsNullOrWhiteSpace(TopicName)
           && TopicRealName != null && TopicRealName.Length != 0
           && !string.IsNullOrWhiteSpace(SvcName)
           && !string.IsNullOrWhiteSpace(Protocol);

       }
    }
}
