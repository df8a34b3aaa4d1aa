using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E667;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 展期申请管理
    /// </summary>
    public interface IExhibitionApplyBllService
    {
        /// <summary>
        /// E565申请查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<FxTnClTxnAplyMgtVO> Querey(RequestA0551E565 request
            , int pageJump
            , int recPerPage
            , ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 删除组合中未确认申请 719
        /// </summary>
        /// <param name="applyId"></param>
        void Delete(string applyId);
    }
}
