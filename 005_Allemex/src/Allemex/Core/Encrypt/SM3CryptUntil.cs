/*
 * Computes an HMAC over UTF-8 text with SM3 as the hash, using a base64-encoded key, and returns
 * the tag as base64 text. Verify recomputes the tag the same way and compares the two strings.
 * Both public methods go through Encode, which builds a new HMac on every call, so nothing is
 * shared between calls.
 */
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Digests;
using System;
using System.Text;
using Org.BouncyCastle.Crypto;

namespace Allemex.Core.Encrypt
{
    public class SM3CryptUntil
    {
        /// <summary>
        /// 返回BASE64格式的HASH字符串
        /// </summary>
        /// <param name="base64Key">BASE64编码的密钥字符串</param>
        /// <param name="plainText">明文</param>
        /// <returns></returns>
        public string GenarateHashBase64Str(string base64Key, string plainText)
        {
            if (string.IsNullOrWhiteSpace(base64Key))
            {
                throw new ArgumentNullException(nameof(base64Key));
            }
            // Blank text, including whitespace only, returns null rather than the tag of an empty
            // message.
            if (string.IsNullOrWhiteSpace(plainText))
            {
                return null;
            }
            var hash = Encode(base64Key, plainText);
            return Encoding.UTF8.GetString(Base64.Encode(hash));
        }

        /// <summary>
        /// 验证HASH是否正确
        /// </summary>
        /// <param name="base64Key"></param>
        /// <param name="plainText"></param>
        /// <param name="md3HashText"></param>
        /// <returns></returns>
        public bool Verify(string base64Key, string plainText, string md3HashText)
        {
            if (string.IsNullOrWhiteSpace(base64Key))
            {
                throw new ArgumentNullException(nameof(base64Key));
            }
            string result = null;
            if (!string.IsNullOrWhiteSpace(plainText))
            {
                var hashBt = Encode(base64Key, plainText);
                result = Encoding.UTF8.GetString(Base64.Encode(hashBt));
            }
            // Ordinal, case-sensitive comparison of base64 text. With blank plaintext the result
            // stays null, so the method returns true only when md3HashText is also null.
            return md3HashText == result;
        }

        /// <summary>
        /// 计算HMAC-SM3
        /// </summary>
        /// <param name="base64Key">64 Key</param>
        /// <param name="plainText">明文</param>
        /// <returns></returns>
        private byte[] Encode(string base64Key, string plainText)
        {
            // A key string that is not base64 throws here; the HMAC accepts a key of any length.
            var key = Base64.Decode(base64Key);
            var dataBytes = Encoding.UTF8.GetBytes(plainText);
            var keyParameter = new KeyParameter(key);
            var h = new HMac(new SM3Digest());
            h.Init(keyParameter);

            h.BlockUpdate(dataBytes, 0, dataBytes.Length);
            // GetMacSize equals the SM3 output size of 32 bytes, which becomes 44 base64
            // characters.
            var result = new byte[h.GetMacSize()];
            h.DoFinal(result, 0);
            return result;
        }
    }
}
