/*
 * Fetches code-table and customer data by forwarding requests through the static
 * CommonService.Request, passing the response type and a transaction code that matches its suffix.
 * The class holds no fields, so no method depends on an earlier call.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551E666;
using Allemex.Communication.VO.P8.A0551E667;
using Allemex.Communication.VO.P8.A0551EA20;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
   public class CodeBllService:ICodeBllService
    {
        /// <summary>
        /// A0551E666 代码表取值
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<STATCDNMSBDYCHARCD> LoadA0551E666(RequestA0551E666 request)
        {
            var result = CommonService.Request<ResponseA0551E666>(request, "A0551E666");

            // Only the STATCDNMSBDYCHARCDGUP list is returned. A null response makes this access
            // throw NullReferenceException.
            return result.STATCDNMSBDYCHARCDGUP;
        }
        public ResponseA0551E667 LoadA0551E667(string CstID)
        {
            // The request is built from the customer id alone.
            var request = new RequestA0551E667() 
            { 
                CstID= CstID
            };
            return CommonService.Request<ResponseA0551E667>(request, "A0551E667");
        }

        public ResponseA0551EA20 LoadA0551EA20(RequestA0551EA20 request)
        {
            return CommonService.Request<ResponseA0551EA20>(request, "A0551EA20");
        }
    }
}
