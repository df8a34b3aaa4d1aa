using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H236;

namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{
    /// <summary>
    /// 资金报价
    /// </summary>
    public interface ICapitalOffer
    {/// <summary>
     /// 获取资金订单信息
     /// </summary>
     /// <param name="request">请求实体对象</param>
     /// <returns>返回资金订单信息</returns>
        ResponseA0541H236 GetCapitalOrders(RequestA0541H236 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 获取资金订单详情
        /// </summary>
        /// <param name="request">报价信息记录id</param>
        /// <returns>返回资金订单详情</returns>
        Allemex.Communication.VO.P8.A0541H217.ResponseA0541H217 GetOffersDetails(Allemex.Communication.VO.P8.A0541H217.RequestA0541H217 request);
        /// <summary>
        /// 撤销订单
        /// </summary>
        Allemex.Communication.VO.P8.A0541H238.ResponseA0541H238 RecallOffersOrders(Allemex.Communication.VO.P8.A0541H238.RequestA0541H238 request);
        //获取客户的额度
        Allemex.Communication.VO.P8.A0541H242.ResponseA0541H242 GetCustomerQuota(Allemex.Communication.VO.P8.A0541H242.RequestA0541H242 request);
    }
}
