using Allemex.Communication.VO.P8.A0541ET28;
using Allemex.Communication.VO.P8.A0541ET94;
using Allemex.Communication.VO.P8.A0541ET96;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    /// <summary>
    /// Reads and saves reminder settings: bond settings by user, general settings by user and
    /// product, and FX rate settings.
    /// </summary>
    public interface IAlertSettingBllService
    {
        /// <summary>
        /// 债券提醒设置详情检索
        /// </summary>
        /// <returns></returns>
        List<RmndrTpGroupVO> RetriveBondAlertSetting(string userId);

        /// <summary>
        /// 保存债券提醒设置
        /// </summary>
        /// <param name="request"></param>
        void SaveBondAlertSetting(RequestA0541ET28 request);

        /// <summary>
        /// 获取提醒设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        List<RmndrTpGrpVo> RetriveAlertSetting(string userId, string pdId);

        /// <summary>
        /// 保存提醒设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pdId"></param>
        /// <param name="rmndrTpGrp"></param>
        void SaveAlertSetting(string userId, string pdId, List<RmndrTpGrpVo> rmndrTpGrp);

        /// <summary>
        /// 获取外汇提醒设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        List<RmndrTpGrp> RetriveFxRateSetting(string userId, string pdId);

        /// <summary>
        /// 保存外汇提醒设置
        /// </summary>
        /// <param name="request"></param>
        void SaveFxRateSetting(RequestA0541ET96 request);
    }
}
