/*
 * One call returning the current customer's exposure data for trade risk warnings.
 */
using Allemex.Communication.VO.P8.A0551R418;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateTradeRiskWarningBllService
    {
        //获取当前客户敞口数据
        ResponseA0551R418 GetTradeRiskWarningData(RequestA0551R418 request);
    }
}
