/*
 * One call that creates a new rate trade from an A0551R401 request.
 */
using Allemex.Communication.VO.P8.A0551R401;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateCreatNewRateTradeBllService
    {
        ResponseA0551R401 CreatNewRateTrade(RequestA0551R401 request);
    }
}
