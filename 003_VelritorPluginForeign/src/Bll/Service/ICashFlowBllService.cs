using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z005;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Communication.VO.P8.A0551Z009;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0052IQ02;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// Each method maps to one back-end transaction code, as sent in CashFlowBllService.
    /// </summary>
    public interface ICashFlowBllService
    {
        /// <summary>
        /// 查询币种信息
        /// </summary>
        ResponseA0551EA21 QueryCurrency(RequestA0551EA21 request);

        /// <summary>
        /// 目标价格偏离度校验
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z003 TrgtPrcVerification(RequestA0551Z003 request);

        /// <summary>
        /// 智能投顾信息录入
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z004 InvestmentInfoInput(RequestA0551Z004 request);

        /// <summary>
        /// 本行历史交易明细查询
        /// </summary>
        /// <returns></returns>
        ResponseA0551Z005 QueryTeltevanUnExchangeDb(RequestA0551Z005 request);

        /// <summary>
        /// 智能投顾信息录入修改查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z009 InvestmentInfoQuery(RequestA0551Z009 request);

        /// <summary>
        /// 查询智能投顾问卷信息
        /// </summary>
        /// <returns></returns>
        ResponseA0052IQ01 CustomerSurveyQuery(RequestA0052IQ01 request);


        /// <summary>
        /// 智能投顾问卷维护
        /// </summary>
        /// <returns></returns>
        ResponseA0052IQ02 CustomerSurvey(RequestA0052IQ02 request);

        /// <summary>
        /// 智能投顾分析
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z006 ForeginInvestReport(RequestA0551Z006 request);
    }
}
