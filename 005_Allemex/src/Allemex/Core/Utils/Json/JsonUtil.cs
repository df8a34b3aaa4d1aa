/*
 * Thin wrappers over JsonConvert. Deserialize returns default(T), which is null for reference
 * types, when the input is null, empty or whitespace, and only otherwise calls the parser.
 */
using Newtonsoft.Json;

namespace Allemex.Core.Utils.Json
{
    /// <summary>
    /// JSON序列化帮助类
    /// </summary>
    public static class JsonUtil
    {
        public static string Serializer<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
