using Allemex.Communication.VO.P8.A0551R170;
using Allemex.Communication.VO.P8.A0551R414;
using Allemex.Communication.VO.P8.A0541MR22;
using Allemex.Communication.VO.P8.A0621R203;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551E492;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 敞口计算 客服领域
    /// </summary>
    public interface IRateExposureCalculateBllService
    {
        /// <summary>
        /// 取出该客户衍生交易背景
        /// </summary>
        ResponseA0551R414 GetCstActBKGRD(RequestA0551R414 request);

        /// <summary>
        /// 获取客户持仓风险等级
        /// </summary>
        ResponseA0551R170 GetPDCstMtch(RequestA0551R170 request);

        /// <summary>
        /// 取出客户可用额度
        /// </summary>
        ResponseA0621R203 GetCstAvlLmt(RequestA0621R203 request);

        /// <summary>
        /// 获得敞口试算结果
        /// </summary>
        ResponseA09462003 GetCalculateExposure(RequestA09462003 request);

        /// <summary>
        /// 币账户查询
        /// </summary>
        ResponseE0181S421 GetAccountBalance(RequestE0181S421 request);

        /// <summary>
        /// 本金折算/敞口折算
        /// </summary>
        ResponseA0551E492 GetExposureConvertByCcyCd(RequestA0551E492 request);

        /// <summary>
        /// 衍生交易风险敞口计算
        /// </summary>
        ResponseA0541MR22 GetRiskExposure(RequestA0541MR22 request);
    }
}
