/*
 * Declares the business contract for position limits: one call reads a trader's limit groups by
 * trader id, and another saves a list of VrtyLimitGropVo entries for that same trader id.
 */
using Allemex.Communication.VO.P8.A0551C517;
using Allemex.Communication.VO.P8.A0551C518;

using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    public interface IPositionLimitBllService
    {
        /// <summary>
        /// 检索头寸限额
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        List<RespTrdrGroVo> RetivePositionLimit(string traderId);

        /// <summary>
        /// 保存头寸限额
        /// </summary>
        /// <param name="vrtyLimitList"></param>
        void SavePositionLimit(string traderId, List<VrtyLimitGropVo> vrtyLimitList);
    }
}
