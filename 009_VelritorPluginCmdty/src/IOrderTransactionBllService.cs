using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0541T185;
using Allemex.Communication.VO.P8.A0551C401;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Communication.VO.P8.A0551C403;
using Allemex.Communication.VO.P8.A0551C404;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Communication.VO.P8.A0551C470;
using Allemex.Communication.VO.P8.A0551C471;
using Allemex.Communication.VO.P8.A0551C520;
using Allemex.Communication.VO.P8.A0551C521;
using Allemex.Communication.VO.P8.A0551C522;

namespace Velritor.Plugin.Cmdty
{
    public interface IOrderTransactionBllService
    {
        /// <summary>
        /// 申报订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C402 ApplyOrder(RequestA0551C402 request);

        /// <summary>
        /// 申报订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C403 ApplyOrder(RequestA0551C403 request);

        /// <summary>
        /// 申报挂单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C404 ApplyOrder(RequestA0551C404 request);

        /// <summary>
        /// 申报挂起订单
        /// </summary>
        /// <param name="request"></param>
        ResponseA0551C520 ApplyOrder(RequestA0551C520 request);

        /// <summary>
        /// 申报订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C521 ApplyOrder(RequestA0551C521 request);

        /// <summary>
        /// 双边申报挂起订单
        /// </summary>
        /// <param name="request"></param>
        ResponseA0551C522 ApplyOrder(RequestA0551C522 request);

        /// <summary>
        /// 获取产品合约
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C445 ProductContracts(RequestA0551C445 request);

        /// <summary>
        /// 申报订单获取产品期限信息
        /// </summary>
        /// <param name="request"></param>
        ResponseA0551C401 ApplyOrderTradeVolume(RequestA0551C401 request);

        /// <summary>
        /// 计算可申报数量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C470 CalCanTradeVolume(RequestA0551C470 request);

        /// <summary>
        /// 订阅伦交所7:30后清算日变换
        /// </summary>
        /// <param name="request"></param>
        ResponseA0551C471 InquireBussinessDay(RequestA0551C471 request);

        /// <summary>
        /// 订阅伦交所点价期限变化推到
        /// </summary>
        /// <param name="request"></param>
        ResponseA0541T185 SubscribeLmeSdDt(RequestA0541T185 request);
    }
}
