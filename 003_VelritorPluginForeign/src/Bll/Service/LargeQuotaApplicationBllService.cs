/*
 * Applies for and deletes large-quota entries through the same transaction, A0551E651, and runs a
 * renewal search as A0541ET04, all via CommonService.Request. The class keeps no state between
 * calls.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551E651;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class LargeQuotaApplicationBllService:ILargeQuotaApplicationBllService
    {
        /// <summary>
        /// 大额限提申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E651 ApplicationLargeQuota(RequestA0551E651 request)
        {
            return CommonService.Request<ResponseA0551E651>(request, "A0551E651");
        }
        public bool DeleteLargeQuota(string largequotaId)
        {
            // Deletion reuses A0551E651, with the entry id in FrCltFnMkTnARID and AncInd fixed to
            // "3". The result is true for any non-null response, whatever its fields hold, and
            // false only when the response is null.
            var response = CommonService.Request<ResponseA0551E651>(new RequestA0551E651()
            {
                FrCltFnMkTnARID = largequotaId,
                AncInd="3"
            },
            "A0551E651");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 到期续签查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541ET04 SignSeach(RequestA0541ET04 request)
        {
            return CommonService.Request<ResponseA0541ET04>(request, "A0541ET04");
        }
    }
}
