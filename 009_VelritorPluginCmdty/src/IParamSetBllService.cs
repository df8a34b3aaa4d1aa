using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0551C459;
using Allemex.Communication.VO.P8.A0551C460;

namespace Velritor.Plugin.Cmdty
{
    public interface IParamSetBllService
    {
        /// <summary>
        /// 获取合约参数变更
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C460 GetParamSetInfoList(RequestA0551C460 request);

        /// <summary>
        /// 改变合约设置信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C459 SetParamSetInfoList(RequestA0551C459 request);
    }
}
