/*
 * Wraps two server requests for crypt info: one sends an empty P1030C013 request and returns the
 * whole response, and the other sends a client id and secret key under P1030C014 and returns only
 * the response's ResponseStatus string.
 */
using Allemex.Common.Service;
using Allemex.Communication.Helper;
using Allemex.Communication.VO.P1.P1030C013;
using Allemex.Communication.VO.P1.P1030C014;
using System;

namespace Velritor.Frame.Bll.Services
{
    public class CryptInfoService : ICryptInfoService
    {
        public ResponseP1030C013 GetPublicKeyAndSubHost()
        {
            RequestP1030C013 request = new RequestP1030C013();
            return CommonService.Request<ResponseP1030C013>(request, EUrlId.P1030C013);
        }

        public String GetSessionSecretKey(String clientId, string secretKey)
        {
            RequestP1030C014 request = new RequestP1030C014()
            {
                ClientID = clientId,
                SecretKey = secretKey
            };
            return CommonService.Request<ResponseP1030C014>(request, EUrlId.P1030C014).ResponseStatus;
        }
    }
}
