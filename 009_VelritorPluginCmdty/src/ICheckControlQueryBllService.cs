/*
 * Declares one paged query returning VogrpsIn rows for a RequestA0551C401. Besides the two ints
 * pageJump and recPerPage, pageParam is passed by ref, so the caller's variable can be changed by
 * the implementation.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C401;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface ICheckControlQueryBllService
    {
        /// <summary>
        /// 查询风控
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<VogrpsIn> GetCheckControlQueryList(RequestA0551C401 request, int pageJump, int recPerPage, 
            ref ResponseMsgBodyComb pageParam);
    }
}
