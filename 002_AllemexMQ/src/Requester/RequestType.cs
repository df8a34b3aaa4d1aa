namespace Allemex.MQ.Requester
{
	/// <summary>
	/// Each request sent to the server is tagged with one of these kinds.
	/// </summary>
	public enum RequestType {
		Subscribe,  // 订阅使用类型
		UnSubscribe,// 取消订阅
		Heartbeat,  // 心跳检测
		Login,      // 登录
		Logout,     // 退出
		BusiRequest,        // 业务请求
		MQSynRequest,
	}
}
