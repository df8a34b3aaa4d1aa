/*
 * Keeps a static, process-wide table of exception codes with a Chinese and an English description.
 * GetExDesc returns the description for the language LanguageManager currently selects, and falls
 * back to a generic text chosen by the code's prefix.
 */
using Allemex.Core.Language;
using System;
using System.Collections.Generic;

namespace Allemex.Core.Ex
{
    public class ExCodeMsg
    {
        private static Dictionary<string, string> cnExDescDic = new Dictionary<string, string>();
        private static Dictionary<string, string> enExDescDic = new Dictionary<string, string>();

        /// <summary>
        /// Registers a code in both tables at once; Dictionary.Add throws on a null or already
        /// registered code, so each code can be put only once.
        /// </summary>
        public static void PutExDesc(string code, string cnDesc, string enDesc)
        {
            cnExDescDic.Add(code, cnDesc);
            enExDescDic.Add(code, enDesc);
        }

        public static string GetExDesc(string code)
        {
            // Chinese reads the Chinese table, and every other language reads the English one.
            if (LanguageManager.Instance.CurLanguage == LanguageManager.LanguageEnum.Chinese)
            {
                if (code == null || !cnExDescDic.ContainsKey(code))
                {
                    return GetDefaultExDesc(code);
                }

                return cnExDescDic[code];
            }
            else
            {
                if (code == null || !enExDescDic.ContainsKey(code))
                {
                    return GetDefaultExDesc(code);
                }

                return enExDescDic[code];
            }
        }

        private static string GetDefaultExDesc(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return LanguageManager.Instance.CurLanguage != LanguageManager.LanguageEnum.Chinese ? "Empty ex code" : "空异常码";
            }

            // Prefix fallback: with English active, "VLD_001" gives "Validate exception", while a
            // non-blank code with no known prefix comes back unchanged.
            if (code.StartsWith("PVD"))
            {
                return LanguageManager.Instance.CurLanguage != LanguageManager.LanguageEnum.Chinese ? "Server exception" : "服务器异常";
            }
            else if (code.StartsWith("VLD"))
            {
                return LanguageManager.Instance.CurLanguage != LanguageManager.LanguageEnum.Chinese ? "Validate exception" : "校验异常";
            }
            else if (code.StartsWith("INTERNAL_SYSTEM"))
            {
                return LanguageManager.Instance.CurLanguage != LanguageManager.LanguageEnum.Chinese ? "Internal system exception" : "内部系统异常";
            }
            return code;
        }
    }
}
