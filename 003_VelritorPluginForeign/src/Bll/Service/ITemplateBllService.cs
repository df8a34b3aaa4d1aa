using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA25;
using Allemex.Communication.VO.P8.A0551EA26;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 交易模板的BLL逻辑
    /// </summary>
    public interface ITemplateBllService
    {
        /// <summary>
        /// 查询交易模板定义
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<TXNTPLVo> LoadA0551EA26(RequestA0551EA26 request);

        /// <summary>
        /// 关联交易模板详情表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA26 LoadTemplatedDetail(RequestA0551EA26 request);

        /// <summary>
        /// 新增交易模板
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        bool AddATemplate(RequestA0551EA25 request);

        /// <summary>
        /// 删除交易模板
        /// </summary>
        /// <param name="txnTplID"></param>
        /// <param name="CstID"></param>
        /// <returns></returns>
        bool DeleteTemplate(string txnTplID, string CstID);
    }
}
