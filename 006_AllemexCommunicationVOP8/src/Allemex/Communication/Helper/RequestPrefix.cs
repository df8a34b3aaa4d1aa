/*
 * Builds the text placed before the message JSON as LN, SessionId and ServiceName pairs ending in
 * msg=; ssNo fills SessionId.
 */
namespace Allemex.Communication.Helper
{
    /// <summary>
    /// 请求消息前缀信息实现类
    /// </summary>
    public class RequestPrefix : IRequestPrefix
    {
        public string GetRequestPrefix(string ssNo, string sysTxCode, string empeIdLandNm)
        {
            return string.Format("LN={0}&SessionId={1}&ServiceName={2}&msg=", empeIdLandNm, ssNo, sysTxCode);
        }
    }
}
