/*
 * Computes MD5 digests of a file's contents or of a byte array and renders each digest as a
 * lowercase hexadecimal string. Both public methods hash with a new MD5CryptoServiceProvider and
 * pass the 16-byte digest to getResult, which turns each byte into two characters from hexDigits.
 * Each returns null when its input is missing: a path that does not exist or a null array.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Allemex.Core.Encrypt
{
    public class MD5Until
    {


        /// <summary>
        /// Lookup table indexed by a 4-bit value from 0 to 15, which yields lowercase hex digits.
        /// </summary>
        private static char[] hexDigits = new char[] { '0', '1', '2',
            '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

        /// <summary>
        /// 根据路径获得路径指定文件MD5码
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateMD5File(string filePath)
        {

            string md5result = null;
            // A missing file opens no stream and leaves the result null.
            if (File.Exists(filePath))
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {

                    // ComputeHash reads the stream through to its end before the digest is
                    // converted.
                    md5result = getResult(md5.ComputeHash(fs));
                    fs.Close();
                }

            }

            return md5result;
        }

        /// <summary>
        /// 获得byte[]的MD5码
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateMD5Arr(byte[] bytes)
        {

            string md5result = null;
            if (bytes != null)
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                md5result = getResult(md5.ComputeHash(bytes));
            }

            return md5result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getResult(byte[] b)
        {
            if (b == null)
            {
                return null;
            }
            int l = b.Length;
            // Each byte becomes two characters, so the capacity is twice the length; for example,
            // the byte 0xA7 gives 'a' and then '7'.
            StringBuilder sb = new StringBuilder(2 * l);
            for (int i = 0; i < l; i++)
            {
                byte bs = b[i];
                char c0 = hexDigits[(bs & 0xf0) >> 4];//取字节中高 4 位的数字转换
                char c1 = hexDigits[bs & 0xf];//取字节中低 4 位的数字转换
                sb.Append(c0);
                sb.Append(c1);
            }
            return sb.ToString();
        }






    }
}
