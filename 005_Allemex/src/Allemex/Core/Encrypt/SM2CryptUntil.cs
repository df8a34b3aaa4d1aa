/*
 * Provides SM2 public-key encryption on the sm2p256v1 curve through BouncyCastle, plus key-pair
 * generation. Keys can be stored once through InitEcpParaeter for the one-argument
 * EncryptBase64Str and DecryptBase64Str, or passed to each call as base64 or hex text. Every
 * encryption path ends in Encrypt and every decryption path in Decrypt. These two share one lazily
 * created SM2Engine and one SM3 digest held by the instance. The engine emits ciphertext as
 * C1C2C3, and by default it is reordered to C1C3C2 on the way out and back again on the way in.
 * Ciphertext is therefore 97 bytes longer than the plaintext: a 65-byte point, then the data, then
 * a 32-byte hash.
 */
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Allemex.Core.Encrypt
{
    public class SM2CryptUntil
    {
        /// <summary>
        /// The digest is handed to the engine and is Reset before each encrypt or decrypt, so no
        /// state from an earlier call is carried over.
        /// </summary>
        private SM3Digest _localDigest = new SM3Digest();
        /// <summary>
        /// Created on first use by Encrypt or Decrypt and reused after that, with Init called again
        /// on every use.
        /// </summary>
        private SM2Engine _localEng;
        /// <summary>
        /// 公钥参数
        /// </summary>
        private ICipherParameters _publickeyParameters;
        /// <summary>
        /// 私钥参数
        /// </summary>
        private ICipherParameters _privatekeyParameters;

        /// <summary>
        /// 初始化ECP公私钥
        /// </summary>
        /// <param name="publicBase64Key">公钥串</param>
        /// <param name="privateBase64Key">私钥串</param>
        public void InitEcpParaeter(string publicBase64Key, string privateBase64Key)
        {
            // Both keys are required, and a blank value in either one throws an
            // ArgumentNullException that names publicBase64Key.
            if (string.IsNullOrWhiteSpace(publicBase64Key) || string.IsNullOrWhiteSpace(privateBase64Key))
            {
                throw new ArgumentNullException(nameof(publicBase64Key));
            }
            // The decoded bytes may be DER-encoded key structures or a raw point and scalar; the
            // getEc helpers try the DER form first and then fall back to the raw form.
            var pubBts = Base64.Decode(publicBase64Key);
            _publickeyParameters = getEcPublicKeyParameters(pubBts);

            var priBts = Base64.Decode(privateBase64Key);
            _privatekeyParameters = getEcPrivateKeyParameters(priBts);
        }

        /// <summary>
        /// 产生公私钥的Hex字符串
        /// </summary>
        /// <param name="pubkey">公钥</param>
        /// <param name="privkey">私钥</param>
        public void GenerateKeyHex(out string pubkey, out string privkey)
        {
            byte[] pbkey = null, pvkey = null;
            // Generate the key pair to use for this run
            GenerateKey(out pbkey, out pvkey);
            pubkey = Hex.ToHexString(pbkey);
            privkey = Hex.ToHexString(pvkey);
        }
        /// <summary>
        /// 产生公私钥的Byte的Arr
        /// </summary>
        /// <param name="pubkey">公钥</param>
        /// <param name="privkey">私钥</param>
        public void GenerateKey(out byte[] pubkey, out byte[] privkey)
        {
            var gen = new ECKeyPairGenerator("EC");
            // GenerateKey builds its domain parameters from the same named curve that the encoding
            // and decoding helpers use.
            var domainParams = new ECDomainParameters(GMNamedCurves.GetByName("sm2p256v1"));
            gen.Init(new ECKeyGenerationParameters(domainParams, new SecureRandom()));
            //Generate the key pair to use for this run.
            var aKeyPair = gen.GenerateKeyPair();

            // GetEncoded(false) gives the uncompressed point, 65 bytes starting with 0x04, which
            // the fallback in getEcPublicKeyParameters decodes with DecodePoint.
            pubkey = ((ECPublicKeyParameters)aKeyPair.Public).Q.GetEncoded(false);
            // ToByteArray is signed and minimal, so the result can be 33 bytes with a leading
            // zero, or shorter than 32. getEcPrivateKeyParameters reads it back as unsigned, so
            // either form gives the same key.
            privkey = ((ECPrivateKeyParameters)aKeyPair.Private).D.ToByteArray();
        }
        /// <summary>
        /// SM2加密算法
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public string EncryptBase64Str(string data)
        {
            // Empty data returns null rather than ciphertext. A missing InitEcpParaeter call shows
            // up as the exception below.
            if (null == data || data.Length == 0)
            {
                return null;
            }
            if (null == _publickeyParameters)
            {
                throw new ArgumentNullException(nameof(_publickeyParameters));
            }
            byte[] reslut;
            var dataBye = Encoding.UTF8.GetBytes(data);
            reslut = Encrypt(_publickeyParameters, dataBye);
            // For 5 bytes of UTF-8 data the ciphertext is 102 bytes in C1C3C2 order, which gives
            // 136 base64 characters.
            return Encoding.UTF8.GetString(Base64.Encode(reslut));
        }
        /// <summary>
        /// SM2加密算法
        /// </summary>
        /// <param name="publicBase64Key">Base64公钥字符串</param>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public string EncryptBase64Str(string publicBase64Key, string data)
        {
            // A null or empty key throws before the data is checked, and empty data returns null.
            if (null == publicBase64Key || publicBase64Key.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (null == data || data.Length == 0)
            {
                return null;
            }

            var pubBts = Base64.Decode(publicBase64Key);
            byte[] dataBye = Encoding.UTF8.GetBytes(data);

            ICipherParameters cipherParameters = getEcPublicKeyParameters(pubBts);
            byte[] reslut = Encrypt(cipherParameters, dataBye);

            return Encoding.UTF8.GetString(Base64.Encode(reslut));
        }

        /// <summary>
        /// SM2加密算法
        /// </summary>
        /// <param name="publicBase64Key">Base64公钥字符串</param>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public byte[] EncryptBase64Arr(string publicBase64Key, string data)
        {
            if (null == publicBase64Key || publicBase64Key.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (null == data || data.Length == 0)
            {
                return null;
            }

            var pubBts = Base64.Decode(publicBase64Key);
            byte[] dataBye = Encoding.UTF8.GetBytes(data);

            ICipherParameters cipherParameters = getEcPublicKeyParameters(pubBts);
            // Returns the ASCII bytes of the base64 text, not the raw ciphertext.
            return Base64.Encode(Encrypt(cipherParameters, dataBye));
        }

        /// <summary>
        ///  SM2加密算法
        /// </summary>
        /// <param name="publicHexKey">Hex公钥字符串</param>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public string EncryptHexStr(string publicHexKey, string data)
        {
            if (null == publicHexKey || publicHexKey.Length == 0)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (null == data || data.Length == 0)
            {
                return null;
            }

            var pubBts = Hex.Decode(publicHexKey);
            byte[] dataBye = Encoding.UTF8.GetBytes(data);

            ICipherParameters cipherParameters = getEcPublicKeyParameters(pubBts);
            var resut = Encrypt(cipherParameters, dataBye);

            // BouncyCastle's Hex.Encode writes lowercase digits, two per byte, so 5 data bytes
            // give 204 characters.
            return Encoding.UTF8.GetString(Hex.Encode(resut));
        }

        /// <summary>
        ///  SM2加密算法
        /// </summary>
        /// <param name="publicKeyParameters">公钥参数</param>
        /// <param name="data">待加密数据</param>
        /// <param name="mode">加密方式</param>
        /// <returns></returns>
        public byte[] Encrypt(ICipherParameters publicKeyParameters, byte[] data, SM2CodeMode mode = SM2CodeMode.C1C3C2)
        {
            if (null == publicKeyParameters)
            {
                throw new ArgumentNullException(nameof(publicKeyParameters));
            }
            if (null == _localEng)
            {
                _localEng = new SM2Engine(_localDigest);
            }
            _localDigest.Reset();
            // A new SecureRandom is passed on each call, so the same plaintext and key give
            // different ciphertext every time.
            _localEng.Init(true, new ParametersWithRandom(publicKeyParameters, new SecureRandom()));
            //加密
            data = _localEng.ProcessBlock(data, 0, data.Length);
            // Any mode other than C1C3C2 leaves the engine's C1C2C3 order unchanged.
            if (mode == SM2CodeMode.C1C3C2)
            {
                data = C1C2C3ToC1C3C2(data);
            }
            return data;
        }

        /// <summary>
        /// 对BASE64编码的加密结果串进行解密
        /// </summary>
        /// <param name="data">BASE64编码的加密结果串</param>
        /// <returns></returns>
        public string DecryptBase64Str(string data)
        {
            if (null == data || data.Length == 0)
            {
                return null;
            }
            // Only the key stored by InitEcpParaeter is used here, and it throws if that call was
            // never made.
            if (null == _privatekeyParameters)
            {
                throw new ArgumentNullException(nameof(_privatekeyParameters));
            }
            var ct = Base64.Decode(data);
            var pt = Decrypt(_privatekeyParameters, ct);
            return Encoding.UTF8.GetString(pt);
        }

        /// <summary>
        /// 对BASE64编码的加密结果串进行解密
        /// </summary>
        /// <param name="privateBase64Key">BASE64编码的私钥字符串</param>
        /// <param name="data">BASE64编码的加密结果串</param>
        /// <returns></returns>
        public string DecryptBase64Str(string privateBase64Key, string data)
        {
            if (null == privateBase64Key || privateBase64Key.Length == 0)
            {
                throw new ArgumentNullException(nameof(privateBase64Key));
            }
            if (null == data || data.Length == 0)
            {
                return null;
            }
            var pri = Base64.Decode(privateBase64Key);
            var ct = Base64.Decode(data);
            ICipherParameters cipherParameters = getEcPrivateKeyParameters(pri);
            var pt = Decrypt(cipherParameters, ct);
            return Encoding.UTF8.GetString(pt);
        }

        /// <summary>
        /// 对Hex编码的加密结果串进行解密
        /// </summary>
        /// <param name="privateHexKey">Hex编码的私钥字符串</param>
        /// <param name="data">Hex编码的加密结果串</param>
        /// <returns></returns>
        public string DecryptHexStr(string privateHexKey, string data)
        {
            if (null == privateHexKey || privateHexKey.Length == 0)
            {
                throw new ArgumentNullException(nameof(privateHexKey));
            }
            if (null == data || data.Length == 0)
            {
                return null;
            }
            var pri = Hex.Decode(privateHexKey);
            var ct = Hex.Decode(data);
            ICipherParameters cipherParameters = getEcPrivateKeyParameters(pri);
            var pt = Decrypt(cipherParameters, ct);
            return Encoding.UTF8.GetString(pt);
        }

        private byte[] Decrypt(ICipherParameters privateKeyParameters, byte[] cipherData,
            SM2CodeMode mode = SM2CodeMode.C1C3C2)
        {
            if (null == privateKeyParameters)
            {
                throw new ArgumentNullException(nameof(privateKeyParameters));
            }
            // The engine only understands C1C2C3, so C1C3C2 input is put back into that order
            // first; a mode mismatch with the encrypting side leads to a failed hash check.
            if (mode == SM2CodeMode.C1C3C2)
            {
                cipherData = C1C3C2ToC1C2C3(cipherData);
            }

            if (null == _localEng)
            {
                _localEng = new SM2Engine(_localDigest);
            }
            _localDigest.Reset();
            _localEng.Init(false, privateKeyParameters);
            // The engine recomputes C3 over the recovered data. A wrong key or damaged ciphertext
            // makes it throw InvalidCipherTextException instead of returning bytes.
            return _localEng.ProcessBlock(cipherData, 0, cipherData.Length);
        }

        /// <summary>
        /// 用于C1 + C2 + C3 改为C1 + C3 + C2
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private byte[] C1C2C3ToC1C3C2(byte[] content)
        {
            // C1 is an uncompressed point: FieldSize 256 gives (256+7)/8 = 32 bytes per
            // coordinate, times 2, plus a 1-byte prefix, which is 65.
            int curve_length = (GMNamedCurves.GetByName("sm2p256v1").Curve.FieldSize + 7) / 8 * 2 + 1;
            // C3 is an SM3 digest, always 32 bytes. Input shorter than 65+32 bytes makes
            // Array.Copy throw.
            int C3length = 32;
            byte[] outcontent = new byte[content.Length];
            Array.Copy(content, 0, outcontent, 0, curve_length);
            // For 102 bytes: C1 is bytes 0–64, C2 is 65–69 and C3 is 70–101. The output holds C1
            // at 0–64, C3 at 65–96 and C2 at 97–101.
            Array.Copy(content, content.Length - C3length, outcontent, curve_length, C3length);
            Array.Copy(content, curve_length, outcontent, curve_length + C3length, content.Length - curve_length - C3length);
            return outcontent;
        }

        /// <summary>
        /// 用于C1 + C3 + C2 改为C1 + C2 + C3
        /// </summary>
        /// <returns></returns>
        private byte[] C1C3C2ToC1C2C3(byte[] data)
        {
            int curve_length = (GMNamedCurves.GetByName("sm2p256v1").Curve.FieldSize + 7) / 8 * 2 + 1;
            int C3length = 32;
            byte[] resutlt = new byte[data.Length];
            Array.Copy(data, 0, resutlt, 0, curve_length);
            // Reverses the trace above: C2 comes from byte 97 onward and goes right after C1, and
            // C3 from bytes 65–96 goes to the last 32 positions.
            Array.Copy(data, curve_length + C3length, resutlt, curve_length, data.Length - curve_length - C3length);
            Array.Copy(data, curve_length, resutlt, data.Length - C3length, C3length);
            return resutlt;
        }

        /// <summary>
        /// 得到公钥对象
        /// </summary>
        /// <param name="pubKeyBytes"></param>
        /// <returns></returns>
        private ECPublicKeyParameters getEcPublicKeyParameters(byte[] pubKeyBytes)
        {
            try
            {
                // Tries a DER SubjectPublicKeyInfo first. A parse error, or a key that is not EC
                // and fails the cast, drops into the fallback.
                return (ECPublicKeyParameters)PublicKeyFactory.CreateKey(pubKeyBytes);
            }
            catch (Exception)
            {
                var gMNamedPara = GMNamedCurves.GetByName("sm2p256v1");
                var ecParameters = new ECDomainParameters(gMNamedPara);
                // The fallback reads the bytes as a bare point, either 04‖X‖Y or compressed, on
                // sm2p256v1; bytes that are not a point throw from DecodePoint.
                return new ECPublicKeyParameters(gMNamedPara.Curve.DecodePoint(pubKeyBytes), ecParameters);
            }
        }

        /// <summary>
        /// 得到私钥对象
        /// </summary>
        /// <param name="priKeyBytes"></param>
        /// <returns></returns>
        private ECPrivateKeyParameters getEcPrivateKeyParameters(byte[] priKeyBytes)
        {
            try
            {
                // Tries a DER PKCS#8 PrivateKeyInfo first, and any failure drops into the
                // fallback.
                return (ECPrivateKeyParameters)PrivateKeyFactory.CreateKey(priKeyBytes);
            }
            catch (Exception)
            {
                var gMNamedPara = GMNamedCurves.GetByName("sm2p256v1");
                var ecParameters = new ECDomainParameters(gMNamedPara);
                // The sign argument 1 reads the bytes as an unsigned big-endian scalar, so 00‖d
                // and d give the same key.
                return new ECPrivateKeyParameters(new BigInteger(1, priKeyBytes), ecParameters);
            }
        }
        /// <summary>
        /// 根据格式未知的情况,自动转换到hex或base64
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] TransFormatString(string str)
        {
            // Hex
            Regex r = new Regex("^[A-Fa-f0-9]+$", RegexOptions.IgnoreCase);
            if (!r.IsMatch(str)) return Convert.FromBase64String(str);
            return Org.BouncyCastle.Utilities.Encoders.Hex.Decode(str);
        }
    }
}
