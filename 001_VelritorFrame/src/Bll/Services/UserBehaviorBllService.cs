/*
 * Forwards a caller-built RequestA0541ETA1 record unchanged to CommonService.Request under
 * A0541ETA1 and discards the response.
 */
using Velritor.Frame.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541ETA1;

namespace Velritor.Frame.Bll.Services
{
    public class UserBehaviorBllService : IUserBehaviorBllService
    {
        public void UploadRecord(RequestA0541ETA1 request)
        {
            CommonService.Request<ResponseA0541ETA1>(request, EUrlId.A0541ETA1);
        }
    }
}
