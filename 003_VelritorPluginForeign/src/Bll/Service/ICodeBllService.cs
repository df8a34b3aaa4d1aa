using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E666;
using Allemex.Communication.VO.P8.A0551E667;
using Allemex.Communication.VO.P8.A0551EA20;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 系统代码Bll
    /// </summary>
    public interface ICodeBllService
    {
        /// <summary>
        /// 查询新系统代码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA20 LoadA0551EA20(RequestA0551EA20 request);
        /// <summary>
        /// 查询交易写入权限
        /// </summary>
        /// <returns></returns>
        ResponseA0551E667 LoadA0551E667(string CstID);
        /// <summary>
        /// 查询审查状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<STATCDNMSBDYCHARCD> LoadA0551E666(RequestA0551E666 request);
    }
}
