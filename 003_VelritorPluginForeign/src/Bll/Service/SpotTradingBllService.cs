/*
 * Sends a spot delivery request under transaction code A0551E114 through CommonService.Request and
 * returns the response unchanged.
 */
namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class SpotTradingBllService : Interface.ISpotTradingBllService
    {
        /// <summary>
        /// 即期交割交易请求
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E114.ResponseA0551E114 SpotDelivery(Allemex.Communication.VO.P8.A0551E114.RequestA0551E114 request)
        {
            // A null response is passed on to the caller as null.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E114.ResponseA0551E114>(request, "A0551E114");
        }

    }
}
