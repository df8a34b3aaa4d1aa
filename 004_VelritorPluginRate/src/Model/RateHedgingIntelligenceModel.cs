namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 利率套期保值详情信息查询
    /// </summary>
    public class RateHedgingIntelligenceModel
    {

    }
}
