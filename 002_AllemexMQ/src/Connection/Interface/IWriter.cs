/*
 * Lifecycle-managed byte sink that sends one byte array per Write call.
 */
using Allemex.MQ.Comm;

namespace Allemex.MQ.Connection.Interface
{
	public interface IWriter: ILifeCycle
	{
		void Write(byte[] data);
	}
}
