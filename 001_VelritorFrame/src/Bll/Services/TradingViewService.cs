/*
 * Sends one A0551EA21 request carrying the caller's mnpltInd value through CommonService.Request
 * and returns the response as received, keeping no state.
 */
using Velritor.Frame.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Frame.Bll.Services
{
    public class TradingViewService : ITradingViewService
    {
        public ResponseA0551EA21 SearchData(string mnpltInd)
        {
            return CommonService.Request<ResponseA0551EA21>(new RequestA0551EA21()
            {
                MnpltInd = mnpltInd
            }, EUrlId.A0551EA21);
        }
    }
}
