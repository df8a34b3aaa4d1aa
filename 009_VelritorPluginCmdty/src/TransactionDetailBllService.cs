/*
 * Wraps two service calls, a paged detail query and a carry-over request, both sent through
 * CommonService with their message codes.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C426;
using Allemex.Communication.VO.P8.A0551C502;
using Allemex.Common.Service;

namespace Velritor.Plugin.Cmdty
{
    public class TransactionDetailBllService : ITransactionDetailBllService
    {
        public List<TNARGRP> GetTransactionDetailList(RequestA0551C426 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            var response = CommonService.Request<ResponseA0551C426>((RequestMsgBodyEntity)request, "A0551C426", pageJump, recPerPage, ref pageParam);
            // A null response yields null rather than an empty list, so callers must check for
            // null.
            if (response == null)
            {
                return null;
            }
            return response.TnarGRP;
        }

        public bool RequestCarryOver(RequestA0551C502 request)
        {
            var response = CommonService.Request<ResponseA0551C502>((RequestMsgBodyEntity)request, "A0551C502");
            // Success only when a response arrives with SvcRspSt equal to "00"; a null response or
            // any other status gives false.
            if (response != null && response.SvcRspSt == "00")
            {
                return true;
            }
            return false;
        }
    }
}
