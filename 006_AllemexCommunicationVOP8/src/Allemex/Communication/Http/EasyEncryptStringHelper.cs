// Stand-in: HttpServiceWrapper hides its strings behind this helper; this stand-in decodes nothing, so every HTTP request through it fails before it is sent.
using System;

namespace Allemex.Communication.Http
{
    /// <summary>
    /// 隐藏字符串读取(替身：不解码)
    /// </summary>
    public static class EasyEncryptStringHelper
    {
        public static string GetStringFromBytes(byte[] bytes)
        {
            throw new NotSupportedException("EasyEncryptStringHelper stand-in: hidden strings are not decoded.");
        }
    }
}
