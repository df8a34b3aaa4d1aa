using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E114;

namespace Velritor.Plugin.Foreign.Bll.Interface
{
    /// <summary>
    /// 即期交易 BLL接口
    /// </summary>
    public interface ISpotTradingBllService
    {
        /// <summary>
        /// 即期交收
        /// </summary>
        /// <param name="request">A0551E114</param>
        /// <returns>response</returns>
        ResponseA0551E114 SpotDelivery(RequestA0551E114 request);

    }

}
