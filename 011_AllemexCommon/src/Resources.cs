/*
 * Singleton lookup of fixed string resources held in a private dictionary; the private constructor
 * makes Instance the only object.
 */
using System.Collections.Generic;

namespace Allemex.Common
{
    /// <summary>
    /// 公共字符串资源
    /// </summary>
    public class Resources
    {
        private static readonly Resources instance = new Resources();

        private readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            // 模块附加参数：可用（ModuleHandler对授权模块设为"0"，无授权产品设为"2"）
            { "ConstString.N", "0" },
            // 工具栏菜单的模块组编号，逗号分隔；未配置时工具栏为空
            { "ModuleItemFactory.ToolGroupCodeList", "" }
        };

        public static Resources Instance
        {
            get { return instance; }
        }

        private Resources()
        {
        }

        /// <summary>
        /// 查找字符串资源，未找到返回空串
        /// </summary>
        public string FindString(string key)
        {
            string value;
            // A null key or a key not in the table yields an empty string, never null, so callers
            // need no null check.
            return key != null && strings.TryGetValue(key, out value) ? value : string.Empty;
        }
    }
}
