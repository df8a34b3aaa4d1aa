using System;
using System.IO;
using System.Text;
using Allemex.Core.Encrypt;
using Org.BouncyCastle.Utilities.Encoders;
using Xunit;

namespace Velritor.Tests.Core
{
    public class CryptTests
    {
        [Fact]
        public void Sm2RoundTripWithGeneratedKeys()
        {
            var sm2 = new SM2CryptUntil();
            sm2.GenerateKey(out byte[] pub, out byte[] priv);
            string pubKey = Base64.ToBase64String(pub), privKey = Base64.ToBase64String(priv);
            string cipher = sm2.EncryptBase64Str(pubKey, "会话密钥 key-123");
            Assert.Equal("会话密钥 key-123", sm2.DecryptBase64Str(privKey, cipher));

            sm2.InitEcpParaeter(pubKey, privKey);
            Assert.Equal("abc", sm2.DecryptBase64Str(sm2.EncryptBase64Str("abc")));
        }

        [Fact]
        public void Sm3HmacVerifiesOnlyTheSignedText()
        {
            var sm3 = new SM3CryptUntil();
            string key = new SM4CryptUntil().GenerateBase64Key();
            string mac = sm3.GenarateHashBase64Str(key, "{\"a\":1}");
            Assert.True(sm3.Verify(key, "{\"a\":1}", mac));
            Assert.False(sm3.Verify(key, "{\"a\":2}", mac));
            Assert.False(sm3.Verify(new SM4CryptUntil().GenerateBase64Key(), "{\"a\":1}", mac));
        }

        [Fact]
        public void Sm4WrongKeyDoesNotDecrypt()
        {
            var sm4 = new SM4CryptUntil();
            string cipher = sm4.EncryptCbcPKCS5PaddingBase64Str(sm4.GenerateBase64Key(), "secret");
            string other = sm4.GenerateBase64Key();
            string result;
            try { result = sm4.DecryptCbcPKCS5PaddingBase64Str(other, cipher); }
            catch (Exception) { result = null; }
            Assert.NotEqual("secret", result);
        }

        [Fact]
        public void TripleDesCbcAndEcbRoundTrip()
        {
            string cbc = DESCryptUtil.DesEncrypt("交易员 trader01");
            Assert.NotEqual("交易员 trader01", cbc);
            Assert.Equal("交易员 trader01", DESCryptUtil.DesDecrypt(cbc));
            Assert.Equal("交易员 trader01", DESCryptUtil.DesDecryptECBMode(DESCryptUtil.DesEncryptECBMode("交易员 trader01")));
            Assert.Equal(string.Empty, DESCryptUtil.DesEncrypt(""));
        }

        [Fact]
        public void Md5OfBytesAndFileMatchKnownDigest()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Until.GenerateMD5Arr(Encoding.ASCII.GetBytes("abc")));
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "abc");
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Until.GenerateMD5File(file));
            }
            finally
            {
                File.Delete(file);
            }
            Assert.Null(MD5Until.GenerateMD5File(file));
        }
    }
}
