namespace Allemex.Core.Server
{
	public enum ProtocalEnum
	{
		/// <summary>
		/// Values are numbered from zero, so a new member should be added only at the end.
		/// </summary>
		HTTP,
		HTTPS,
		TCP,
		WEBSOCKET,
		WEBSERVICE
	}
}
