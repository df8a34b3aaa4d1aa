/*
 * Delegate type for a function that turns an object into its string form; it is the counterpart of
 * Deserialize.
 */
namespace Allemex.Core.Utils.Json
{
	public delegate string Serialize(object data);
}
