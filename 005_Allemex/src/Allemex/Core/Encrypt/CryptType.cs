namespace Allemex.Core.Encrypt
{
	/// <summary>
	/// NO_CRYPT is zero, so an unset field of this type means no encryption.
	/// </summary>
	public enum CryptType
	{
		NO_CRYPT,
		SM4Crypt,
		SM2Crypt,
		SM3Crypt,
		DESCrypt
	}
}
