/*
 * Enumerates four kinds of server host, from the service host to the quote hosts.
 */
namespace Allemex.Core.Server
{
	public enum ServerTypeEnum
	{
		SvcServiceHost,
		MsgHost,
		MarketQuoteHost,
		KLineQuoteHost
	}
}
