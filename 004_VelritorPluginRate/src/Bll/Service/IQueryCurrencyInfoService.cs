using Allemex.Communication.VO.P8.A0541ET68;
using Allemex.Communication.VO.P8.P1551PC03;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 查询汇率品种信息
    /// </summary>
    public interface IQueryCurrencyInfoService
    {
        /// <summary>
        /// 查询汇率品种信息，不区分衍生交易/即期交易
        /// </summary>
        ResponseP1551PC03 QueryCurrencyInfo(RequestP1551PC03 request);

        /// <summary>
        /// 查询结算帐户的币种
        /// </summary>
        ResponseA0541ET68 QueryCurrencyAccounter(RequestA0541ET68 request);
    }
}
