/*
 * Declares one query that returns trading page data as a ResponseA0551EA21 for the given mnpltInd
 * value.
 */
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Frame.Bll.Interface
{
    public interface ITradingViewService
    {
        /// <summary>
        /// 交易页面查询
        /// </summary>
        /// <returns></returns>
        ResponseA0551EA21 SearchData(string mnpltInd);
    }
}
