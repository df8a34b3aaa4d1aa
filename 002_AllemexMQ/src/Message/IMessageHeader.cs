namespace Allemex.MQ.Message
{
    /// <summary>
    /// 消息头：编码器创建、编码和解码的报文头，具体格式由实现类(SvcMessageHeader)决定
    /// </summary>
    public interface IMessageHeader
    {
    }
}
