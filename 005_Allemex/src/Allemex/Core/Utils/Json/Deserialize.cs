/*
 * Delegate type for a function that turns a string into an object, so any parser with this shape
 * can be plugged in.
 */
namespace Allemex.Core.Utils.Json
{
	public delegate object Deserialize(string data);
}
