/*
 * Fetches trade risk warning data by sending the request under transaction code A0551R418 and
 * returning the response unchanged.
 */
using Allemex.Communication.VO.P8.A0551R418;
using Allemex.Common.Service;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public class RateTradeRiskWarningBllService:IRateTradeRiskWarningBllService
    {
        public ResponseA0551R418 GetTradeRiskWarningData(RequestA0551R418 request)
        {
            return CommonService.Request<ResponseA0551R418>(request, "A0551R418");
        }
    }
}
