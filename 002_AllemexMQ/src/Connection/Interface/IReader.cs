/*
 * Lifecycle-managed byte source; each Read call returns one raw byte array.
 */
using Allemex.MQ.Comm;

namespace Allemex.MQ.Connection.Interface
{
	public interface IReader: ILifeCycle
	{
        byte[] Read();
	}
}
