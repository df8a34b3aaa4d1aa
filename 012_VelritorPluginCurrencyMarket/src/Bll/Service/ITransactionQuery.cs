using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H234;
using Allemex.Communication.VO.P8.A0541H239;
using Allemex.Communication.VO.P8.A0541H200;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.VO.P8.A0551R421;

namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{   /// <summary>
    /// 查询交易订单
    /// </summary>
    public interface ITransactionQuery
    {/// <summary>
    /// 获取交易订单
    /// </summary>
    /// <param name="request">请求实体对象</param>
    /// <returns>返回某一时间段或某一币种查询后的所有资金订单交易信息条数</returns>
    ResponseA0551R421 GetCapitalOrders(RequestA0551R421 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 获取历史交易订单
        /// </summary>
        /// <param name="request">请求实体对象</param>
        ResponseA0541H234 GetCapitalHistoryOrders(RequestA0541H234 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 导出历史记录
        /// </summary>
        ResponseA0541H239 ExportHistoryOrders(RequestA0541H239 request);
        /// <summary>
        /// 获取外汇币种
        /// </summary>
        ResponseA0541H200 GetFnMkTnVrtyList(RequestA0541H200 request);
        /// <summary>
        /// 获取交易员
        /// </summary>
        ResponseA0541ET13 GetTraders(RequestA0541ET13 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
    }
}
