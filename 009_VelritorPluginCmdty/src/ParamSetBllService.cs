/*
 * Sends parameter-settings requests to the backend through CommonService.Request: one call reads
 * the list and one saves it.
 */
using Allemex.Communication.VO.P8.A0551C459;
using Allemex.Communication.VO.P8.A0551C460;
using Allemex.Common.Service;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 参数设置接口类
    /// </summary>
    public class ParamSetBllService : IParamSetBllService
    {
        /// <summary>
        /// 获取参数设置列表
        /// </summary>
        /// <returns></returns>
        public ResponseA0551C460 GetParamSetInfoList(RequestA0551C460 request)
        {
            // Each method passes the request through unchanged, together with the code that also
            // appears in its request and response type names; the two methods differ only in that
            // code and those types.
            return CommonService.Request<ResponseA0551C460>(request, "A0551C460");
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns></returns>
        public ResponseA0551C459 SetParamSetInfoList(RequestA0551C459 request)
        {
            return CommonService.Request<ResponseA0551C459>(request, "A0551C459");
        }
    }    
}
