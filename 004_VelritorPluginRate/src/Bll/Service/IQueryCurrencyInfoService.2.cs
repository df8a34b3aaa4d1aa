/*
 * Two currency lookups: accounter data via A0541ET68 and currency info via P1551PC03.
 */
using Allemex.Communication.VO.P8.A0541ET68;
using Allemex.Communication.VO.P8.P1551PC03;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IQueryCurrencyInfoService
    {
        ResponseA0541ET68 QueryCurrencyAccounter(RequestA0541ET68 request);

        ResponseP1551PC03 QueryCurrencyInfo(RequestP1551PC03 request);
    }
}
