/*
 * Contract for fetching a public key with a sub-host, and a session secret key from a client id
 * and secret key.
 */
using Allemex.Communication.VO.P1.P1030C013;

namespace Allemex.Communication.Helper
{
    public interface ICryptInfoService
    {
        ResponseP1030C013 GetPublicKeyAndSubHost();
        string GetSessionSecretKey(string clientId, string secretKey);
    }
}
