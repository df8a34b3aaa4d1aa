/*
 * Wraps one topic name string so a request can send several of them as a list.
 */
namespace Allemex.Communication.VO.P8.A0541ET32
{
    public class TopicNameVO
    {
        public string TopicName { get; set; }
    }
}
