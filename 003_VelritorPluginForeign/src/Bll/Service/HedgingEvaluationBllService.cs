/*
 * Passes an A0551Z010 request through CommonService.Request. It also builds an A0551EA21 request
 * from mnpltInd alone, the same one ForeignExChangeBllService.GetCurrencyPairInfo and
 * ForwardPriceBllService.RequestCcyPairDataList send. Both methods return the whole response.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551Z010;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class HedgingEvaluationBllService : IHedgingEvaluationBllService
    {
        public ResponseA0551Z010 SelectA0551Z010(RequestA0551Z010 request)
        {
            return CommonService.Request<ResponseA0551Z010>(request, "A0551Z010");
        }

        public ResponseA0551EA21 SelectA0551EA21(string mnpltInd)
        {
            var request = new RequestA0551EA21()
            {
                MnpltInd = mnpltInd
            };
            return CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
        }
    }
}
