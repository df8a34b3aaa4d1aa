/*
 * Encrypts and decrypts strings with TripleDES using one static key and IV shared by every call,
 * and holds two RSA helpers that work from supplied key parameters. The public wrappers choose ECB
 * or CBC mode with PKCS7 padding and pass it to one private encrypt routine and one private
 * decrypt routine. Encryption turns UTF-8 text into base64 ciphertext and decryption reverses it.
 * A string must therefore be decrypted with the same mode it was encrypted with.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Allemex.Core.Encrypt
{
    /// <summary>
    /// DES加解密（证书加解密）
    /// </summary>
    public class DESCryptUtil
    {
        /// <summary>
        /// DES密钥
        /// </summary>
        static byte[] key = Encoding.UTF8.GetBytes("YOUR_DES_KEY_PLACEHOLDER");

        /// <summary>
        /// 偏移向量（加解密需要保持一致）
        /// </summary>
        static byte[] IV = Encoding.UTF8.GetBytes("YOUR_IV8");
        /// <summary>
        /// 基础加密方法
        /// </summary>
        /// <param name="originalString">原字符</param>
        /// <param name="mode">加密模式</param>
        /// <param name="padding">填充类型</param>
        /// <returns></returns>
        static string DESEncrypt(string originalString, CipherMode mode, PaddingMode padding)
        {
            // Null or empty input returns an empty string at once, so "" never becomes ciphertext,
            // and decrypting "" returns "" without touching the cipher.
            if (String.IsNullOrEmpty(originalString)) return String.Empty;

            // The UTF-8 bytes are what get encrypted; DESDecrypt reads the result back through a
            // StreamReader, whose default encoding is UTF-8, so non-ASCII text survives a round
            // trip.
            byte[] inputByteArray = Encoding.UTF8.GetBytes(originalString);
            // TripleDES accepts only 16- or 24-byte keys and an 8-byte IV, and setting Key or IV
            // to another length throws. In ECB mode the IV is not used.
            var des = new TripleDESCryptoServiceProvider
            {
                Key = key,
                IV = IV,
                Mode = mode,
                Padding = padding
            };

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock pads and writes the last block; without it the final block would be
            // missing from ms. With PKCS7 the output is always a whole number of 8-byte blocks: 5
            // input bytes give 8 bytes (12 base64 chars), and 8 input bytes give 16.
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());
        }
        /// <summary>
        /// 基础解密方法
        /// </summary>
        /// <param name="originalString">原字符</param>
        /// <param name="mode">解密模式</param>
        /// <param name="padding">填充类型</param>
        /// <returns></returns>
        static string DESDecrypt(string originalString, CipherMode mode, PaddingMode padding)
        {
            if (String.IsNullOrEmpty(originalString)) return String.Empty;

            // Text that is not base64 throws FormatException here. A wrong key or mode usually
            // shows up later, as a CryptographicException on bad padding while reading.
            byte[] inputByteArray = Convert.FromBase64String(originalString);
            var des = new TripleDESCryptoServiceProvider
            {
                Key = key,
                IV = IV,
                Mode = mode,
                Padding = padding
            };

            MemoryStream ms = new MemoryStream(inputByteArray);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cs);
            // ReadToEnd pulls every block through the decryptor, which removes the PKCS7 padding
            // before the bytes are decoded as text.
            return sr.ReadToEnd();
        }
        /// <summary>
        /// DES加密采用ECB模式
        /// </summary>
        /// <param name="originalString"></param>
        /// <returns></returns>
        public static String DesEncryptECBMode(string originalString)
        {
            // ECB encrypts each 8-byte block on its own, so equal plaintexts give equal
            // ciphertexts; only DesDecryptECBMode can read the result.
            return DESEncrypt(originalString, CipherMode.ECB, PaddingMode.PKCS7);
        }

        /// <summary>
        /// 加密数据，默认采用CBC加密模式
        /// </summary>
        /// <param name="originalString">原字符</param>
        /// <returns></returns>
        public static string DesEncrypt(string originalString)
        {
            // CBC chains the blocks starting from the static IV; only DesDecrypt can read the
            // result.
            return DESEncrypt(originalString, CipherMode.CBC, PaddingMode.PKCS7);
        }
        /// <summary>
        /// 解密数据 默认采用CBC解密模式
        /// </summary>
        /// <param name="originalString">原字符</param>
        /// <returns></returns>
        public static string DesDecrypt(string originalString)
        {
            return DESDecrypt(originalString, CipherMode.CBC, PaddingMode.PKCS7);
        }
        /// <summary>
        /// 解密数据 采用ECB解密模式
        /// </summary>
        /// <param name="originalString">原字符</param>
        /// <returns></returns>
        public static string DesDecryptECBMode(string originalString)
        {
            return DESDecrypt(originalString, CipherMode.ECB, PaddingMode.PKCS7);
        }
        /// <summary>
        /// C#证书的加解密方式 从证书文件读取公私钥
        /// </summary>
        /// <returns></returns>
        public static string CertificationEncrpt()
        {
            var pubCert = new X509Certificate2("PUBLIC_CERT_PATH_PLACEHOLDER");
            var pubkey = (RSACryptoServiceProvider)pubCert.PublicKey.Key;
            var cert2 = new X509Certificate2("PRIVATE_CERT_PATH_PLACEHOLDER", "CERT_PASSWORD_PLACEHOLDER", X509KeyStorageFlags.Exportable);
            var privatekey = (RSACryptoServiceProvider)cert2.PrivateKey;
            return "";
        }
        /// <summary>
        /// Imports the given parameters into a new provider, which the using block disposes.
        /// DoOAEPPadding true selects OAEP, false selects PKCS#1 v1.5. On a CryptographicException,
        /// such as data too long for the key, it writes the message to the console and returns
        /// null, so callers must check for null.
        /// </summary>
        static byte[] RSAEncrypt(byte[] DataToEncrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] encryptedData;
                using (var RSA = new RSACryptoServiceProvider())
                {
                    RSA.ImportParameters(RSAKeyInfo);
                    encryptedData = RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
                return encryptedData;
            }
            catch (CryptographicException e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Mirrors RSAEncrypt, but needs the private parameters. On failure it writes the whole
        /// exception text and returns null.
        /// </summary>
        static byte[] RSADecrypt(byte[] DataToDecrypt, RSAParameters RSAKeyInfo, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;
                using (var RSA = new RSACryptoServiceProvider())
                {
                    RSA.ImportParameters(RSAKeyInfo);
                    decryptedData = RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }
                return decryptedData;
            }
            catch (CryptographicException e)
            {
                Console.WriteLine(e.ToString());

                return null;
            }
        }
    }
}
