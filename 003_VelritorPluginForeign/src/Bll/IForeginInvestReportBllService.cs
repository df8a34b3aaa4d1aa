using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551Z007;
using Allemex.Communication.VO.P8.A0551Z008;
using Allemex.Communication.VO.P8.A0551Z018;
using Allemex.Communication.VO.P8.A0551Z024;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Plugin.Foreign.Bll
{
    /// <summary>
    /// 外汇投资报告bll
    /// </summary>
    public interface IForeginInvestReportBllService
    {
        /// <summary>
        /// 外汇报价报价和外币账户信息查询交易 EA21
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        ResponseA0551EA21 QueryIvsCnsltCcy(RequestA0551EA21 request);

        /// <summary>
        /// 查询投顾报告明细交易
        /// </summary>
        /// <param name="request">查询投顾报告明细参数</param>
        /// <returns>查询投顾报告明细信息</returns>
        ResponseA0551Z007 QueryIvsCnsltRptByIvsCnsltRptID(RequestA0551Z007 request);

        /// <summary>
        /// 查询已生成智能投顾报告ID
        /// </summary>
        /// <param name="request">查询报告参数</param>
        /// <param name="page">page</param>
        /// <param name="pageCount">每页条数</param>
        /// <param name="pageParam">pageParam</param>
        /// <returns>投顾报告</returns>
        ResponseA0551Z008 QueryIvsCnsltRptLstByCstIDFrnCyCcyCd(RequestA0551Z008 request, int page = 1, int pageCount = 700, ResponseMsgBodyComb pageParam = null);

        /// <summary>
        /// 历史价格走势交易
        /// </summary>
        /// <param name="request">查询投顾报告明细参数</param>
        /// <returns>查询投顾报告明细信息</returns>
        ResponseA0551Z024 QueryHistoryPriceByIvsCnsltRptID(RequestA0551Z024 request);

        /// <summary>
        /// 外汇汇率市场描述
        /// </summary>
        /// <param name="request">外汇汇率市场描述参数</param>
        /// <returns>外汇汇率市场描述信息</returns>
        ResponseA0551Z018 QueryCcyPairBsnDscByCcyPair(RequestA0551Z018 request);

    }
}
