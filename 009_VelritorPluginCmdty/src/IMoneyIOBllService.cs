/*
 * Declares two GetMoneyIOList overloads over RequestA0551C478. One returns ACC_CHG_JRNL_GROUP rows
 * unpaged. The other adds pageJump, recPerPage and a ref ResponseMsgBodyComb.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C478;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public interface IMoneyIOBllService
    {
        List<ACC_CHG_JRNL_GROUP> GetMoneyIOList(RequestA0551C478 request);
        
        List<ACC_CHG_JRNL_GROUP> GetMoneyIOList(RequestA0551C478 request, int pageJump, int recPerPage,
            ref ResponseMsgBodyComb pageParam);
    }
}
