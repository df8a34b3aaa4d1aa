using Allemex.Communication.Msg;
using Allemex.Communication.Util;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0052IQ02;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z005;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Communication.VO.P8.A0551Z009;
using Allemex.Communication.VO.P8.A0551Z010;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    ///  现金流业务BLL接口
    /// </summary>
     public interface ICashFlowBllService
    {
  
        #region 对账 业务

        /// <summary>
        /// 查询币种信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA21 QueryCurrency(RequestA0551EA21 request);

        #endregion
        /// <summary>
        /// 目标价格验证
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z003 TrgtPrcVerification(RequestA0551Z003 request);
        /// <summary>
        /// 输入投资信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z004 InvestmentInfoInput(RequestA0551Z004 request);
        /// <summary>
        /// 查询未兑付柜台债（典当性质）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z005 QueryTeltevanUnExchangeDb(RequestA0551Z005 request);
        /// <summary>
        /// 查询投顾报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z009 InvestmentInfoQuery(RequestA0551Z009 request);
        /// <summary>
        /// 客户调查问卷查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0052IQ01 CustomerSurveyQuery(RequestA0052IQ01 request);
        /// <summary>
        /// 客户调查问卷修改
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0052IQ02 CustomerSurvey(RequestA0052IQ02 request);
        /// <summary>
        /// 外汇智能投顾报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z006 ForeginInvestReport(RequestA0551Z006 request);
    }
}
