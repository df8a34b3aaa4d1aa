using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E652;
using Allemex.Communication.VO.P8.A0551E653;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 大额额度查询查询接口
    /// </summary>
    public interface ILargeQuotaSelectBllService
    {
        /// <summary>
        /// 大额额度查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<BigAmtGroup> Select(RequestA0551E652 request);
        /// <summary>
        /// 大额额度查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<BigAmtGroup> Select(RequestA0551E652 request
        , int pageJump
        , int recPerPage
        , ref ResponseMsgBodyComb pageParam);
      
        /// <summary>
        /// 大额额度单笔查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E653 SelectSingle(RequestA0551E653 request);
    }
}
