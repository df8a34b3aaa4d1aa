/*
 * Wraps BouncyCastle SM4 so callers can encrypt and decrypt UTF-8 text with keys and ciphertext
 * given as hex or Base64 strings, in ECB or CBC mode with PKCS5 padding. Most methods keep no
 * state: they decode the key, build a new cipher through GenerateCipher or GenerateCipherWithIv,
 * run one DoFinal and encode the result. The two single-argument CBC overloads instead reuse a
 * cipher pair stored on the instance, so InitBcbSessionKey has to run before them. Blank text
 * yields null in both directions, while a blank key throws.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Allemex.Core.Encrypt
{
    /// <summary>
    /// 国密SM4工具
    /// </summary>
    public class SM4CryptUntil
    {
        #region ECB

        /// <summary>
        ///     sm4加密方式，ECB，NoPadding
        /// </summary>
        public const string ECB_NoPadding = "SM4/ECB/NoPadding";

        /// <summary>
        ///     sm4加密方式，ECB，PKCS5Padding
        /// </summary>
        public const string ECB_PKCS5Padding = "SM4/ECB/PKCS5Padding";

        /// <summary>
        ///     sm4加密方式，ECB，PKCS7Padding
        /// </summary>
        public const string ECB_PKCS7Padding = "SM4/ECB/PKCS7Padding";

        /// <summary>
        ///     sm4加密方式，CBC，NoPadding
        /// </summary>
        public const string CBC_NoPadding = "SM4/CBC/NoPadding";

        /// <summary>
        ///     sm4加密方式，CBC，PKCS5Padding
        /// </summary>
        public const string CBC_PKCS5Padding = "SM4/CBC/PKCS5Padding";

        /// <summary>
        ///     sm4加密方式，CBC，PKCS7Padding
        /// </summary>
        public const string CBC_PKCS7Padding = "SM4/CBC/PKCS7Padding";

        /// <summary>
        /// 初始化向量(UCuCD9LAFcW9HG2G)
        /// </summary>
        public const string Iv = "UCuCD9LAFcW9HG2G"; //16位

        /// <summary>
        /// 会话密钥加解密器
        /// </summary>
        private IBufferedCipher _encryptCipher;

        /// <summary>
        /// Decrypting partner of _encryptCipher. InitBcbSessionKey builds both from the same key
        /// and IV, and both stay null until then, which the single-argument overloads check.
        /// </summary>
        private IBufferedCipher _decryptCipher;

        /// <summary>
        /// 初始化（CBC, PKCS5Padding, UCuCD9LAFcW9HG2G）
        /// </summary>
        /// <param name="base64Key"></param>
        /// <param name="iv"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitBcbSessionKey(string base64Key, string iv = Iv)
        {
            #region MyRegion

            // The Base64 key should decode to 16 bytes, the SM4 key size. The IV string is read as
            // UTF-8 bytes, so it has to come to exactly 16 bytes, the SM4 block size, as the
            // 16-character ASCII default does.
            var key = Base64.Decode(base64Key);
            var _iv = Encoding.UTF8.GetBytes(iv);

            //加密器
            _encryptCipher = CipherUtilities.GetCipher(CBC_PKCS5Padding);
            // The encryptor and decryptor get separate parameter objects but the same key and IV.
            // Text from EncryptCbcPKCS5PaddingBase64Str(string) therefore decrypts with
            // DecryptCbcPKCS5PaddingBase64Str(string) on the same instance.
            var encryptCipher = new ParametersWithIV(ParameterUtilities.CreateKeyParameter("SM4", key), _iv);
            _encryptCipher.Init(true, encryptCipher);

            //解密器
            _decryptCipher = CipherUtilities.GetCipher(CBC_PKCS5Padding);
            // Each call builds new cipher objects. Initialising again with another key replaces
            // both, and every later session-key call uses the newest key.
            var decryptCipher = new ParametersWithIV(ParameterUtilities.CreateKeyParameter("SM4", key), _iv);
            _decryptCipher.Init(false, decryptCipher);

            #endregion
        }

        #region HexStr

        /// <summary>
        ///     生成一个 Base64Str 密钥
        ///     return Base64Str 密钥
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GenerateBase64Key()
        {
            string base64Key = null;
            try
            {
                // The SM4 key generator returns a random 128-bit key. Its Base64 form is 24
                // characters, ending in "==" because 16 bytes is not a multiple of 3.
                byte[] key = GeneratorUtilities.GetKeyGenerator("SM4").GenerateKey();
                base64Key = Encoding.UTF8.GetString(Base64.Encode(key));
            }
            catch (Exception)
            {
                // Used if the generator throws. "N" formats the Guid as 32 hex digits with no
                // dashes. The first 16 characters become 16 ASCII bytes, so the key still has the
                // SM4 length and the same 24-character Base64 size.
                string guidKey = Guid.NewGuid().ToString("N").Substring(0, 16);
                byte[] key = Encoding.UTF8.GetBytes(guidKey);
                base64Key = Encoding.UTF8.GetString(Base64.Encode(key));
            }
            return base64Key;
        }

        /// <summary>
        ///     SM4 加密，加密方式ECB_PKCS5Padding，输出HexStr格式的加密串
        /// </summary>
        /// <param name="hexKey">HexStr 密钥</param>
        /// <param name="plainText">明文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptEcbPKCS5PaddingHexStr(string hexKey, string plainText)
        {
            // A blank key throws, but blank plaintext returns null instead of a ciphertext. The
            // other public methods follow the same pattern.
            if (string.IsNullOrWhiteSpace(hexKey)) throw new ArgumentNullException(nameof(hexKey));
            if (string.IsNullOrWhiteSpace(plainText)) return null;

            // The hex key should be 32 hex characters, which gives the 16 bytes SM4 needs.
            byte[] key = Hex.Decode(hexKey);
            byte[] msg = Encoding.UTF8.GetBytes(plainText);
            // ECB takes no IV, so GenerateCipher with just the key is enough here.
            IBufferedCipher cipher = GenerateCipher(true, key, ECB_PKCS5Padding);
            // PKCS5 padding always adds 1 to 16 bytes to reach a multiple of 16. A 5-byte message
            // gives 16 bytes of ciphertext (32 hex characters), while a 16-byte message gains a
            // full extra block and gives 32 bytes.
            byte[] arrIn = cipher.DoFinal(msg, 0, msg.Length);
            return Hex.ToHexString(arrIn);
        }

        #endregion

        #region Base64Str

        /// <summary>
        ///     SM4 加密，ECB，PKCS5Padding，输出Base64Str
        /// </summary>
        /// <param name="base64Key">Base64Str 密钥</param>
        /// <param name="plainText">明文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptEcbPKCS5PaddingBase64Str(string base64Key, string plainText)
        {
            if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentNullException(nameof(base64Key));
            if (string.IsNullOrWhiteSpace(plainText)) return null;

            byte[] key = Base64.Decode(base64Key);
            byte[] msg = Encoding.UTF8.GetBytes(plainText);
            IBufferedCipher cipher = GenerateCipher(true, key, ECB_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            // Base64.Encode returns the ASCII bytes of the Base64 text, which are then read back
            // as a string. For 32 bytes of ciphertext this gives 44 characters.
            byte[] c = Base64.Encode(arrOut);
            return Encoding.UTF8.GetString(c);
        }


        /// <summary>
        ///     SM4 解密，ECB，PKCS5Padding，输入HexStr格式的加密串
        /// </summary>
        /// <param name="hexKey">HexStr 密钥</param>
        /// <param name="cipherText">密文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DecryptEcbPKCS5PaddingHexStr(string hexKey, string cipherText)
        {
            if (string.IsNullOrWhiteSpace(hexKey)) throw new ArgumentNullException(nameof(hexKey));
            if (string.IsNullOrWhiteSpace(cipherText)) return null;

            byte[] key = Hex.Decode(hexKey);
            // The hex text decodes back to raw ciphertext, whose length must be a whole number of
            // 16-byte blocks or DoFinal throws.
            byte[] msg = Hex.Decode(cipherText);
            IBufferedCipher cipher = GenerateCipher(false, key, ECB_PKCS5Padding);
            // DoFinal checks and strips the padding. A wrong key or damaged ciphertext usually
            // leaves invalid padding, so it throws instead of returning text.
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            return Encoding.UTF8.GetString(arrOut);
        }

        /// <summary>
        ///     SM4 解密，ECB，PKCS5Padding，输入Base64Str格式的加密串
        /// </summary>
        /// <param name="base64Key">Base64Str 密钥</param>
        /// <param name="cipherText">密文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DecryptEcbPKCS5PaddingBase64Str(string base64Key, string cipherText)
        {
            if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentNullException(nameof(base64Key));
            if (string.IsNullOrWhiteSpace(cipherText)) return null;

            byte[] key = Base64.Decode(base64Key);
            // Same steps as the hex variant, but both key and ciphertext are Base64. Output of
            // EncryptEcbPKCS5PaddingBase64Str with the same key decrypts here.
            byte[] msg = Base64.Decode(cipherText);
            IBufferedCipher cipher = GenerateCipher(false, key, ECB_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            return Encoding.UTF8.GetString(arrOut);
        }

        #endregion

        /// <summary>
        ///     生成密码器
        /// </summary>
        /// <param name="isEncryptor">是否是加密</param>
        /// <param name="key">key</param>
        /// <param name="algorithm">算法,{SM4}/{ECB}/{PKCS5Padding}</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IBufferedCipher GenerateCipher(bool isEncryptor, byte[] key, string algorithm)
        {
            // A new cipher is created on every call, so the key-argument methods share nothing
            // between calls.
            IBufferedCipher cipher = CipherUtilities.GetCipher(algorithm);
            KeyParameter keyParameter = ParameterUtilities.CreateKeyParameter("SM4", key);
            cipher.Init(isEncryptor, keyParameter);
            return cipher;
        }

        #endregion

        #region CBC

        #region HexStr

     

        /// <summary>
        ///     SM4 加密，CBC，PKCS5Padding，输出HexStr
        /// </summary>
        /// <param name="hexKey">HexStr 密钥</param>
        /// <param name="plainText">明文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptCbcPKCS5PaddingHexStr(string hexKey, string plainText, string iv = Iv)
        {
            if (string.IsNullOrWhiteSpace(hexKey)) throw new ArgumentNullException(nameof(hexKey));
            if (string.IsNullOrWhiteSpace(plainText)) return null;

            byte[] key = Hex.Decode(hexKey);
            byte[] msg = Encoding.UTF8.GetBytes(plainText);
            // The IV string is read as UTF-8 and must give 16 bytes. Decrypting needs the same key
            // and IV to get the text back.
            byte[] _iv = Encoding.UTF8.GetBytes(iv);
            IBufferedCipher cipher = GenerateCipherWithIv(true, key, _iv, CBC_PKCS5Padding);
            byte[] arrIn = cipher.DoFinal(msg, 0, msg.Length);
            return Hex.ToHexString(arrIn);
        }

        #endregion

        #region Base64Str

        /// <summary>
        ///     SM4 加密，CBC，PKCS5Padding，输出Base64Str
        /// </summary>
        /// <param name="base64Key">Base64Str 密钥</param>
        /// <param name="plainText">明文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptCbcPKCS5PaddingBase64Str(string base64Key, string plainText, string iv = Iv)
        {
            if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentNullException(nameof(base64Key));
            if (string.IsNullOrWhiteSpace(plainText)) return null;

            byte[] key = Base64.Decode(base64Key);
            byte[] msg = Encoding.UTF8.GetBytes(plainText);
            byte[] _iv = Encoding.UTF8.GetBytes(iv);
            // CBC chains each block to the one before it, starting from the IV. With the default
            // IV, the same plaintext and key therefore always produce the same output string.
            IBufferedCipher cipher = GenerateCipherWithIv(true, key, _iv, CBC_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            byte[] c = Base64.Encode(arrOut);
            return Encoding.UTF8.GetString(c);
        }

        /// <summary>
        ///     SM4 加密，CBC，PKCS5Padding，输出Base64字节数组
        /// </summary>
        /// <param name="base64Key">Base64Str 密钥</param>
        /// <param name="plainText">明文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] EncryptCbcPKCS5PaddingBase64Arr(string base64Key, string plainText, string iv = Iv)
        {
            if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentNullException(nameof(base64Key));
            if (string.IsNullOrWhiteSpace(plainText)) return null;

            byte[] key = Base64.Decode(base64Key);
            byte[] msg = Encoding.UTF8.GetBytes(plainText);
            byte[] _iv = Encoding.UTF8.GetBytes(iv);
            IBufferedCipher cipher = GenerateCipherWithIv(true, key, _iv, CBC_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            // Unlike the string overload, this returns the Base64 text as ASCII bytes rather than
            // the raw ciphertext. Callers must treat it as Base64 text, not as cipher bytes.
            return Base64.Encode(arrOut);
        } 
        /// <summary>
        /// SM4 加密，CBC，PKCS5Padding，输出Base64Str
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string EncryptCbcPKCS5PaddingBase64Str(string plainText)
        {
            if (string.IsNullOrWhiteSpace(plainText)) return null;
            // Uses the session cipher from InitBcbSessionKey in place of a key argument. Without
            // that call the field is null and this throws.
            if (_encryptCipher == null) throw new ArgumentNullException("请优先调用InitBcbSessionKey");
            byte[] arrIn = Encoding.UTF8.GetBytes(plainText);
            // Reset returns the shared cipher to the state Init gave it, with the CBC chain
            // restarting at the IV. Each message is then encrypted on its own and matches
            // EncryptCbcPKCS5PaddingBase64Str with the same key and IV.
            _encryptCipher.Reset();
            // Every session-key call on this instance uses this same cipher object, so calls that
            // overlap in time would mix their buffered data.
            byte[] arrOut = Base64.Encode(_encryptCipher.DoFinal(arrIn, 0, arrIn.Length));
            return Encoding.UTF8.GetString(arrOut);
        }

        /// <summary>
        ///     SM4 解密，CBC，PKCS5Padding，输入HexStr格式的加密串
        /// </summary>
        /// <param name="hexKey">HexStr 密钥</param>
        /// <param name="cipherText">密文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DecryptCbcPKCS5PaddingHexStr(string hexKey, string cipherText, string iv = Iv)
        {
            if (string.IsNullOrWhiteSpace(hexKey)) throw new ArgumentNullException(nameof(hexKey));
            if (string.IsNullOrWhiteSpace(cipherText)) return null;

            byte[] key = Hex.Decode(hexKey);
            byte[] msg = Hex.Decode(cipherText);
            // The IV must match the one used to encrypt. With a wrong IV, CBC garbles only the
            // first 16 decrypted bytes. A longer message can then return damaged text without an
            // exception, while a one-block message usually fails the padding check.
            byte[] _iv = Encoding.UTF8.GetBytes(iv);
            IBufferedCipher cipher = GenerateCipherWithIv(false, key, _iv, CBC_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            return Encoding.UTF8.GetString(arrOut);
        }

        /// <summary>
        ///     SM4 解密，CBC，PKCS5Padding，输入Base64Str格式的加密串
        /// </summary>
        /// <param name="base64Key">Base64Str 密钥</param>
        /// <param name="cipherText">密文</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DecryptCbcPKCS5PaddingBase64Str(string base64Key, string cipherText, string iv = Iv)
        {
            if (string.IsNullOrWhiteSpace(base64Key)) throw new ArgumentNullException(nameof(base64Key));
            if (string.IsNullOrWhiteSpace(cipherText)) return null;

            byte[] key = Base64.Decode(base64Key);
            // Base64 counterpart of the hex decryptor that accepts output from
            // EncryptCbcPKCS5PaddingBase64Str. The bytes from EncryptCbcPKCS5PaddingBase64Arr also
            // work once read as a string.
            byte[] msg = Base64.Decode(cipherText);
            byte[] _iv = Encoding.UTF8.GetBytes(iv);
            IBufferedCipher cipher = GenerateCipherWithIv(false, key, _iv, CBC_PKCS5Padding);
            byte[] arrOut = cipher.DoFinal(msg, 0, msg.Length);
            return Encoding.UTF8.GetString(arrOut);
        }

        /// <summary>
        /// 解密Base64Str
        /// </summary>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DecryptCbcPKCS5PaddingBase64Str(string cipherText)
        {
            if (string.IsNullOrWhiteSpace(cipherText)) return null;
            if (_decryptCipher == null) throw new ArgumentNullException("请优先调用InitBcbSessionKey");
            byte[] msg = Base64.Decode(cipherText);
            // Restarting at the IV, as on the encrypt side, means each ciphertext decrypts
            // independently of earlier session calls.
            _decryptCipher.Reset();
            byte[] arrOut = _decryptCipher.DoFinal(msg, 0, msg.Length);
            return Encoding.UTF8.GetString(arrOut);
        }
        #endregion

        /// <summary>
        ///     生成密码器
        /// </summary>
        /// <param name="isEncryptor">是否是加密</param>
        /// <param name="key">key</param>
        /// <param name="algorithm">算法,{SM4}/{CBC}/{PKCS5Padding}</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IBufferedCipher GenerateCipherWithIv(bool isEncryptor, byte[] key, byte[] iv, string algorithm)
        {
            // Like GenerateCipher, but it wraps the key with the IV in ParametersWithIV, which CBC
            // needs. Init rejects an IV whose length differs from the 16-byte block.
            IBufferedCipher cipher = CipherUtilities.GetCipher(algorithm);
            KeyParameter keyParameter = ParameterUtilities.CreateKeyParameter("SM4", key);
            ParametersWithIV param1 = new ParametersWithIV(keyParameter, iv);
            cipher.Init(isEncryptor, param1);
            return cipher;
        }

        #endregion
    }
}
