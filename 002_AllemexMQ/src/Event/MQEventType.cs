using Allemex.MQ.Comm;

namespace Allemex.MQ.Event
{
	/// <summary>
	/// Failure kinds come first and the two success kinds come last, so adding members shifts
	/// numeric values.
	/// </summary>
	public enum MQEventType
	{
		CONNECT_FAIL,       // 链接失败
		START_READER_FAIL,  // 启动Reader失败
		START_WRITER_FAIL,  // 启动Writer失败
		READ_FAIL,          // 读数据失败
		WRITE_FAIL,         // 写数据失败
		MSG_DECODE_FAIL,    // 消息解码失败
		HEART_BEAT_ERROR,   // 心跳错误
        READ_WRONG_DATA,    // 读到错误数据

        LOGIN_FAIL,         // 登陆失败
        SUBSCRIBE_FAIL,     // 订阅失败

        READER_WRITER_NULL,
        CONNECT_SUCCESS,    // 连接成功
        LOGIN_SUCCESS       // 登录成功
	}
}
