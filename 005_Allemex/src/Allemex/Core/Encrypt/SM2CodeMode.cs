/*
 * Names the two orders in which the C1, C2 and C3 parts of SM2 ciphertext can be laid out.
 */
namespace Allemex.Core.Encrypt
{
	public enum SM2CodeMode
	{
		C1C2C3,
		C1C3C2
	}
}
