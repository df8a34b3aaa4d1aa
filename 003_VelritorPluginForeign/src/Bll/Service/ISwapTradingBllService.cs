using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E621;
using Allemex.Communication.VO.P8.A0551PF18;
using Allemex.Communication.VO.P8.A0551E322;
using Allemex.Communication.VO.P8.A0551E323;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551E779;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 外汇互换Service
    /// </summary>
    public interface ISwapTradingBllService
    {
        /// <summary>
        /// 外汇互换-外汇交易查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<FxTnClTxnAplyMgtVO> QueryA0551E565(RequestA0551E565 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 外汇互换-附件列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<OutlistVO> QueryA0551E621(RequestA0551E621 request);
        /// <summary>
        /// 结售汇定制化启动远掉-查询负债账户
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551PF18 QueryA0551PF18(RequestA0551PF18 request);

        /// <summary>
        /// 结售汇定制化启动远掉-查询存款到期交易查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E322 QueryA0551E322(RequestA0551E322 request);

        /// <summary>
        /// 结售汇定制化启动远掉-查询存款到期交易查询后续
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E323 QueryA0551E323(RequestA0551E323 request);

        /// <summary>
        /// 结售汇定制化启动远掉-查询存款到期交易查询并检查
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E779 QueryA0551E779(RequestA0551E779 request);

        /// <summary>
        /// 去团队查询柜员可执行的柜员授权交易
        /// </summary>
        bool QueryA0551E657(RequestA0551E657 request);
    }
}
