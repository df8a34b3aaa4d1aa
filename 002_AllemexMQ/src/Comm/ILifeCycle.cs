/*
 * Start and Stop contract shared by readers, writers and message processors.
 */
namespace Allemex.MQ.Comm
{
	public interface ILifeCycle
	{
		void Start();
		void Stop();
	}
}
