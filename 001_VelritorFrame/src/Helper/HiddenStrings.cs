// Stand-in for the obfuscator's string table (hidden strings are not decoded): every id gives an empty string.
namespace XG02RDpo1gxqvgcJxWo
{
    internal static class GwsQwdpi8aMAhql4LgC
    {
        internal static string X7kSpyQ4hN(int id)
        {
            return string.Empty;
        }
    }
}
