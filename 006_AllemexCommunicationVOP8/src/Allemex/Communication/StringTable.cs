// Stand-in: the code reads hidden strings from a string table that is not part of this tree; this stand-in decodes nothing and returns an empty string.
namespace Allemex.Communication
{
    /// <summary>
    /// 字符串表(替身：不解码，返回空串)
    /// </summary>
    public static class StringTable
    {
        public static string Get(int index)
        {
            return string.Empty;
        }
    }
}
