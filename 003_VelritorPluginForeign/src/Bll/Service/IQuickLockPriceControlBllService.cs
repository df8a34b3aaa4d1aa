using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA08;
using Allemex.Communication.VO.P8.A0551EA17;
using Allemex.Communication.VO.P8.A0551EA18;
using Allemex.Communication.VO.P8.A0551PP02;
using Allemex.Communication.VO.P8.A0551E556;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// Maintains quick rate-lock permissions and reads currency-pair data. Both
    /// GetQuickLockPriceDisCountPoints overloads share a name but differ by request type, so the
    /// request passed decides which call is made and what response comes back.
    /// </summary>
    public interface IQuickLockPriceControlBllService
    {
        /// <summary>
        /// 快速锁价权限新增
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA17 QuickLockPriceControlAdd(RequestA0551EA17 request);

        /// <summary>
        /// 快速锁价权限删除
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA18 QuickLockPriceControlDel(RequestA0551EA18 request);

        /// <summary>
        /// 查询外币对信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<FrCltFnMktCnd> QueryQuickLockPriceCcyPair(RequestA0551PP02 request);


        /// <summary>
        /// 获取折点价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA08 GetQuickLockPriceDisCountPoints(RequestA0551EA08 request);

        /// <summary>
        /// 查询外币对配置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E556 GetQuickLockPriceDisCountPoints(RequestA0551E556 request);
    }
}
