using Allemex.Core.Encrypt;
using Xunit;

namespace Velritor.Tests.Core
{
    public class SM4CryptUntilTests
    {
        [Fact]
        public void EcbAndCbcRoundTripWithGeneratedKey()
        {
            var sm4 = new SM4CryptUntil();
            string key = sm4.GenerateBase64Key();
            string ecb = sm4.EncryptEcbPKCS5PaddingBase64Str(key, "交易密码 Pa55!");
            Assert.NotEqual("交易密码 Pa55!", ecb);
            Assert.Equal("交易密码 Pa55!", sm4.DecryptEcbPKCS5PaddingBase64Str(key, ecb));
            string cbc = sm4.EncryptCbcPKCS5PaddingBase64Str(key, "交易密码 Pa55!");
            Assert.Equal("交易密码 Pa55!", sm4.DecryptCbcPKCS5PaddingBase64Str(key, cbc));
        }
    }
}
