/*
 * Declares a paged search of distribution agreements and a detail lookup for one agreement.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H038;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// 代销协议
    /// </summary>
    public interface ISalesProtocolBllService
    {
        List<DstrAgrmGrpVO> SearchData(RequestA0541H038 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// Full type names are used because no using directive here covers the A0541H037 namespace.
        /// </summary>
        Allemex.Communication.VO.P8.A0541H037.ResponseA0541H037 SearchDetail(Allemex.Communication.VO.P8.A0541H037.RequestA0541H037 request, ResponseMsgBodyComb pageParam);
    }
}
