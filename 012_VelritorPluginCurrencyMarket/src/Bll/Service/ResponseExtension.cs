/*
 * A pass-through extension: OpenProcessing returns the same response object unchanged, so it can
 * be chained after a paged request.
 */
using Allemex.Communication.Msg;

namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{
    /// <summary>
    /// 分页请求应答的后续处理
    /// </summary>
    internal static class ResponseExtension
    {
        /// <summary>
        /// 交出分页请求的应答。失败已由请求抛出，分页信息已写回pageParam，
        /// 调用方自行判断应答及其列表是否为空，故原样返回。
        /// </summary>
        public static T OpenProcessing<T>(this T response) where T : ResponseMsgBodyEntity
        {
            return response;
        }
    }
}
