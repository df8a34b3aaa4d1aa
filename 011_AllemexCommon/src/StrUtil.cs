// Stand-in for the string helper that hides SmbsncdBusinessDateCache's strings: it decodes nothing.
using System;

namespace Allemex.Common
{
    public static class StrUtil
    {
        public static string Base64Decode(string value)
        {
            throw new NotSupportedException("StrUtil stand-in: hidden strings are not decoded.");
        }
    }
}
