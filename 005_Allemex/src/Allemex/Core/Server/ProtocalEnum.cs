/*
 * Lists connection protocols; only HTTP and HTTPS carry a Description, which holds their URL
 * scheme prefix.
 */
using System.ComponentModel;

namespace Allemex.Core.Server
{
	public enum ProtocalEnum
	{
		[Description("http://")]
		HTTP,
		[Description("https://")]
		HTTPS,
		TCP,
		WEBSOCKET,
		WEBSERVICE
	}
}
