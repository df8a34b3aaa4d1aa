/*
 * Enumerates the message encryption choices: none, SM4, SM2, SM3, DES and three further named
 * modes.
 */
namespace Allemex.Core.Encrypt
{
	public enum CryptType
	{
		/// <summary>
		/// NO_CRYPT is the first member, so it is the value 0 that an uninitialised CryptType
		/// holds.
		/// </summary>
		NO_CRYPT,
		SM4Crypt,
		SM2Crypt,
		SM3Crypt,
		DESCrypt,
		/// <summary>
		/// 点票、民农、其余交易各自的报文加密方式（CommonService.GetCryptType）
		/// </summary>
		NEEC,
		CATL,
		GX
	}
}
