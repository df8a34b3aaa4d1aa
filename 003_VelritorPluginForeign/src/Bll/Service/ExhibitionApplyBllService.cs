/*
 * Runs a paged query of application records as A0551E565 through CommonService.Request, the same
 * call ForwardSwapDeliveryService.QueryBondAccount makes, and returns only the group list.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E226;
using Allemex.Communication.VO.P8.A0551E322;
using Allemex.Communication.VO.P8.A0551E326;
using Allemex.Communication.VO.P8.A0551E565;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
   public class ExhibitionApplyBllService:IExhibitionApplyBllService
    {
        public List<FxTnClTxnAplyMgtVO> Querey(RequestA0551E565 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
           // A null response makes this member access throw NullReferenceException.
           return CommonService.Request<ResponseA0551E565>(request, "A0551E565", pageJump, recPerPage, ref pageParam).FxTnClTxnAplyMgtGroup;
        }

        public void Delete(string applyId)
        {
        }
    }
}
