/*
 * Holds one shared set of SM2, SM4 and SM3 state: an SM2 public key fetched from the server, an
 * SM4 session key that is generated locally and then accepted by the server, and a random terminal
 * ID. The key getters fill their cached fields lazily under one lock, so the first encrypt,
 * decrypt or MAC call triggers the network exchange. ICryptInfoService must be registered before
 * any key is fetched. Each crypto method obtains the public key first, then the session key, and
 * hands the key it needs to the SM2, SM4 or SM3 utility object.
 */
using Allemex.Communication.VO.P1.P1030C013;
using System;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Resource;
using Allemex.Core.Server;
using Allemex.Core.Encrypt;

namespace Allemex.Communication.Helper
{
    /// <summary>
    /// 加密处理类
    /// </summary>
    public class CryptInfoHandler
    {
        #region 变量定义

        // 加密信息查询接口，外部可注入
        private ICryptInfoService cryptInfoService;

        /// <summary>
        /// SM2加密公钥
        /// </summary>
        private string publicBase64Key;

        /// <summary>
        /// SM4加密密钥
        /// </summary>
        private string sessionSourceBase64Key;

        /// <summary>
        ///  SM4加密密钥(外部提供)
        /// </summary>
        private string sessionSecretKey;

        // 终端ID(唯一)-->SM3加密验证
        private string clientId;

        //Base64编码的sm2加密工具
        private SM2CryptUntil sm2CryptUntil;

        //Base64编码的sm4加密工具
        private SM4CryptUntil sm4CryptUntil;

        //Base64编码的sm3加密工具
        private SM3CryptUntil sm3CryptUntil;

        #endregion 变量定义

        /// <summary>
        /// 线程锁
        /// </summary>
        private object lockObj;

        /// <summary>
        /// 静态单例实例对象
        /// </summary>
        private static CryptInfoHandler instance = new CryptInfoHandler();

        /// <summary>
        /// 获取静态单例实例
        /// </summary>
        public static CryptInfoHandler Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Each instance gets its own terminal ID (32 uppercase hex digits from a GUID in N format)
        /// and its own candidate SM4 key, so an object made with this public constructor shares no
        /// keys with Instance.
        /// </summary>
        public CryptInfoHandler()
        {
            lockObj = new object();
            this.sm2CryptUntil = new SM2CryptUntil();
            this.sm4CryptUntil = new SM4CryptUntil();
            this.sm3CryptUntil = new SM3CryptUntil();
            this.clientId = System.Guid.NewGuid().ToString("N").ToUpper();
            this.sessionSourceBase64Key = this.sm4CryptUntil.GenerateBase64Key();
        }

        /// <summary>
        /// 设置消息加解密API接口类
        /// </summary>
        public void RegisterCryptInfoService(ICryptInfoService cryptInfoService)
        {
            // Must run before the first key fetch, because GetPublicBase64Key and
            // GetSessionSecretKey call this service without a null check.
            this.cryptInfoService = cryptInfoService;
        }

        /// <summary>
        /// 初始化公钥
        /// </summary>
        public void InitKey()
        {
            // 初始化SM2加密公钥
            string publicBase64Key = this.GetPublicBase64Key();

            // 初始化SM4加密密钥
            string clientId = this.GetClientId();
            // The returned values are discarded; the calls only fill the cached public key,
            // sub-host and session key so that later crypto calls skip the exchange. The public
            // key is fetched first, the same order the crypto methods use.
            string sessionSecretKey = this.GetSessionSecretKey(clientId);
        }

        /// <summary>
        /// 获取终端ID(在SM3加密算法中作为key)
        /// </summary>
        /// <returns></returns>
        public string GetClientId()
        {
            return this.clientId;
        }

        /// <summary>
        /// 多线程同步请求返回公钥
        /// </summary>
        /// <returns></returns>
        public string GetPublicBase64Key()
        {
            // Double-checked locking: the unlocked test skips the lock once the key is cached, and
            // the second test inside the lock stops a thread that was waiting from fetching again.
            // The session key uses the same lock, so on one instance the two exchanges never run
            // at the same time.
            if (string.IsNullOrWhiteSpace(this.publicBase64Key))
            {
                lock (this.lockObj)
                {
                    if (string.IsNullOrWhiteSpace(this.publicBase64Key))
                    {
                        ResponseP1030C013 responseP1030C013 = this.cryptInfoService.GetPublicKeyAndSubHost();

                        string publicBase64Key = responseP1030C013.PublicKey;
                        string dmnNm = responseP1030C013.DmnNm;
                        // On an empty key or domain name nothing is cached, so the next call
                        // repeats the request.
                        if (string.IsNullOrWhiteSpace(publicBase64Key))
                        {
                            throw new ArgumentNullException("请求服务端后返回的公钥不能为空！");
                        }
                        if (string.IsNullOrWhiteSpace(dmnNm))
                        {
                            throw new ArgumentNullException("请求服务端后返回的二级域名不能为空！");
                        }
                        // 设置公钥
                        LogHelper.Info("发货通知书响应类型中请求后返回二级域名=" + dmnNm);
                        // Both values come from one response, so the sub-host is registered only
                        // on the call that caches the key.
                        this.publicBase64Key = publicBase64Key;
                        // 设置二级域名
                        ServerManager.Instance.PutServerSubHost(dmnNm);
                    }
                }
            }
            return this.publicBase64Key;
        }

        /// <summary>
        /// 读取会话秘钥，多线程同步
        /// </summary>
        /// <returns></returns>
        public string GetSessionSecretKey(string clientId)
        {
            if (string.IsNullOrWhiteSpace(this.sessionSecretKey))
            {
                lock (this.lockObj)
                {
                    // 对会话秘钥进行赋值
                    if (string.IsNullOrWhiteSpace(this.sessionSecretKey))
                    {
                        // 调用接口获取服务端保存的SM4private key
                        string result = this.cryptInfoService.GetSessionSecretKey(clientId, sessionSourceBase64Key);
                        // Only the exact reply Y adopts the locally generated key as the session
                        // key. N or any other reply, including null, throws with code 100301 and
                        // leaves the field empty, so a later call retries the exchange with the
                        // same generated key.
                        if (result == "Y")
                        {
                            this.sessionSecretKey = this.sessionSourceBase64Key;
                        }
                        else if (result == "N")
                        {
                            throw new PlatformException("100301", new string[] { "服务器端交换密钥冲突了" });
                        }
                        else
                        {
                            throw new PlatformException("100301", new string[] { "交换SM4密钥失败，存在冲突或者密钥不合法等原因" });
                        }
                    }
                }
            }
            return this.sessionSecretKey;
        }


        /// <summary>
        /// 【SM2加密】使用SM2公钥加密
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public string SM2EncryptBase64(string plainText)
        {
            // SM2 encryption needs only the public key, so no session key exchange happens on this
            // path.
            string publicBase64Key = this.GetPublicBase64Key();
            return this.sm2CryptUntil.EncryptBase64Str(publicBase64Key, plainText);
        }

        /// <summary>
        /// 【SM2加密-返回Base64格式的字节数组】使用SM2公钥加密
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public byte[] SM2EncryptBase64Arr(string plainText)
        {
            string publicBase64Key = this.GetPublicBase64Key();
            return this.sm2CryptUntil.EncryptBase64Arr(publicBase64Key, plainText);
        }

        /// <summary>
        /// 【SM4加密】使用服务端的密钥进行加密
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public string SM4EncryptCbcPKCS5PaddingBase64Str(string plainText)
        {
            // 填充秘钥
            string clientId = this.GetClientId();
            // The public key is fetched before the session key even though only the session key is
            // used, so the public key and sub-host are in place before the key exchange runs.
            string publicBase64Key = this.GetPublicBase64Key();
            string sessionSecretKey = this.GetSessionSecretKey(clientId);

            // Encryption and decryption both use the shared SM4CryptUntil.Iv, and the key and IV
            // must match for ciphertext to round-trip.
            return this.sm4CryptUntil.EncryptCbcPKCS5PaddingBase64Str(sessionSecretKey, plainText, SM4CryptUntil.Iv);
        }

        /// <summary>
        /// 【SM4加密-返回Base64格式的字节数组】使用服务端的密钥进行加密
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public byte[] SM4EncryptCbcPKCS5PaddingBase64Arr(string plainText)
        {
            // 填充秘钥
            string clientId = this.GetClientId();
            string publicBase64Key = this.GetPublicBase64Key();
            string sessionSecretKey = this.GetSessionSecretKey(clientId);

            return this.sm4CryptUntil.EncryptCbcPKCS5PaddingBase64Arr(sessionSecretKey, plainText, SM4CryptUntil.Iv);
        }

        /// <summary>
        /// 【SM4解密】使用服务端的密钥进行解密
        /// </summary>
        /// <param name="ciperText"></param>
        /// <returns></returns>
        public string SM4DecrypCbcPKCS5PaddingBase64Str(string ciperText)
        {
            // 填充秘钥
            string clientId = this.GetClientId();
            string publicBase64Key = this.GetPublicBase64Key();
            string sessionSecretKey = this.GetSessionSecretKey(clientId);
            // Decrypts with the same session key and IV as the two SM4 encrypt methods.
            return this.sm4CryptUntil.DecryptCbcPKCS5PaddingBase64Str(sessionSecretKey, ciperText, SM4CryptUntil.Iv);
        }

        /// <summary>
        /// 【SM3加密】生成终端ID的hashcode-->生成报文摘要
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public string SM3GenerateMac(string plainText)
        {
            string publicBase64Key = this.GetPublicBase64Key();
            // The MAC key is the SM4 session key returned by GetSessionSecretKey. The local
            // variable named clientId holds that key, and the terminal ID is only passed in for
            // the exchange.
            string clientId = this.GetSessionSecretKey(this.clientId);

            return this.sm3CryptUntil.GenarateHashBase64Str(clientId, plainText);
        }


        /// <summary>
        /// 【SM3加密】通过加密后的报文mac进行验证
        /// </summary>
        /// <param name="targetMac"></param>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public bool SM3Verify(string targetMac, string plainText)
        {
            string publicBase64Key = this.GetPublicBase64Key();
            string clientId = this.GetSessionSecretKey(this.clientId);

            // Passes the same session key that SM3GenerateMac uses, with the expected MAC as the
            // last argument.
            return this.sm3CryptUntil.Verify(clientId, plainText, targetMac);
        }

    }
}
