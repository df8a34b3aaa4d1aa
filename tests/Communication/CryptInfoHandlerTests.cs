/*
 * Drives CryptInfoHandler against an in-process ICryptInfoService that serves a real SM2 public
 * key and accepts or refuses the session key the handler sends. The tests check that SM4 and SM3
 * work with the exchanged key and that the service really received that key. They also check that
 * an answer of "N" or "?" makes the call throw PlatformException and leaves the exchange to be
 * asked again, and that a missing public key fails in InitKey.
 */
using System;
using Allemex.Communication.Helper;
using Allemex.Communication.VO.P1.P1030C013;
using Allemex.Core.Encrypt;
using Allemex.Core.Ex;
using Xunit;

namespace Velritor.Tests.Communication
{
    public class CryptInfoHandlerTests
    {
        /// <summary>
        /// Counts exchange requests, keeps the last key sent, and replies with Answer.
        /// </summary>
        private class KeyServer : ICryptInfoService
        {
            public string PublicKey;
            public string Answer = "Y";
            public string ReceivedKey;
            public int Exchanges;

            public ResponseP1030C013 GetPublicKeyAndSubHost()
            {
                return new ResponseP1030C013 { PublicKey = PublicKey, DmnNm = "127.0.0.1" };
            }

            public string GetSessionSecretKey(string clientId, string secretKey)
            {
                Exchanges++;
                ReceivedKey = secretKey;
                return Answer;
            }
        }

        private static KeyServer NewServer(out string privateKey)
        {
            // The public half is served to the handler; the private half lets the test decrypt
            // what the handler encrypts with SM2.
            new SM2CryptUntil().GenerateKey(out byte[] pub, out byte[] priv);
            privateKey = Convert.ToBase64String(priv);
            return new KeyServer { PublicKey = Convert.ToBase64String(pub) };
        }

        [Fact]
        public void Sm4BodyAndSm3MacRoundTripWithTheExchangedKey()
        {
            KeyServer server = NewServer(out string privateKey);
            var handler = new CryptInfoHandler();
            handler.RegisterCryptInfoService(server);
            handler.InitKey();
            const string body = "{\"CstID\":\"C0001\",\"Dsc\":\"远期结汇\"}";

            string cipher = handler.SM4EncryptCbcPKCS5PaddingBase64Str(body);
            Assert.NotEqual(body, cipher);
            Assert.Equal(body, handler.SM4DecrypCbcPKCS5PaddingBase64Str(cipher));
            // the server decrypts with the key it was sent
            Assert.Equal(body, new SM4CryptUntil().DecryptCbcPKCS5PaddingBase64Str(server.ReceivedKey, cipher, SM4CryptUntil.Iv));

            string mac = handler.SM3GenerateMac(body);
            Assert.True(handler.SM3Verify(mac, body));
            Assert.False(handler.SM3Verify(mac, body.Replace("C0001", "C0002")));

            // SM2 uses the server's public key
            Assert.Equal(body, new SM2CryptUntil().DecryptBase64Str(privateKey, handler.SM2EncryptBase64(body)));
            // InitKey and every later call above shared a single exchange.
            Assert.Equal(1, server.Exchanges);
        }

        [Fact]
        public void RefusedKeyExchangeThrowsAndIsAskedAgainNextTime()
        {
            KeyServer server = NewServer(out _);
            server.Answer = "N";
            var handler = new CryptInfoHandler();
            handler.RegisterCryptInfoService(server);

            // Each refused exchange throws and leaves no key, so the next call asks again: two
            // refusals plus one acceptance make three exchanges.
            Assert.Throws<PlatformException>(() => handler.SM4EncryptCbcPKCS5PaddingBase64Str("x"));
            server.Answer = "?";
            Assert.Throws<PlatformException>(() => handler.SM3GenerateMac("x"));

            server.Answer = "Y";
            Assert.NotEmpty(handler.SM4EncryptCbcPKCS5PaddingBase64Str("x"));
            Assert.Equal(3, server.Exchanges);
        }

        [Fact]
        public void MissingPublicKeyIsRejected()
        {
            var handler = new CryptInfoHandler();
            handler.RegisterCryptInfoService(new KeyServer());
            // This KeyServer's PublicKey is null.
            Assert.Throws<ArgumentNullException>(() => handler.InitKey());
        }
    }
}
