using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z010;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 套期保值评估接口
    /// </summary>
    public interface IHedgingEvaluationBllService
    {
        /// <summary>
        /// A0551Z010套期保值评估信息交易
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z010 SelectA0551Z010(RequestA0551Z010 request);

        /// <summary>
        /// A0551EA21 外汇报价请求和外汇账户信息查询交易
        /// </summary>
        /// <param name="mnpltInd">M=-操作员设置,P=-柜台平台，L=-外汇吧</param>
        /// <returns></returns>
        ResponseA0551EA21 SelectA0551EA21(string mnpltInd);
    }
}
