using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0551C406;
using Allemex.Communication.VO.P8.A0551C523;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Has no access modifier, so it is internal and usable only inside this assembly.
    /// </summary>
    interface IOffsetBllService
    {
        /// <summary>
        /// 改变订单
        /// </summary>
        /// <param name="request"></param> 
        /// <returns></returns>
        string ChangeOrder(RequestA0551C406 request);

        /// <summary>
        /// 改变挂起订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        string ChangeOrderExternal(RequestA0551C523 request);
    }
}
