/*
 * Passes four requests straight to CommonService.Request and returns each whole response. They are
 * a margin-account query as A0551R011, a term-deposit sequence number lookup as A0181T701, a
 * margin-account signing as A0551E622 and a branch inquiry-permission check as A0551E657. No
 * method checks for null or changes the request, and the class keeps no state.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E622;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551E651;
using Allemex.Communication.VO.P8.A0551R011;

namespace Velritor.Plugin.Foreign.Bll.Service
{
   public class SettlementForwardService:ISettlementForwardBllService
    {
        /// <summary>
        /// 保证金账户查询（交割服务的预签约签字）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551R011 QueryForwardBondAccount(RequestA0551R011 request)
        {
            return CommonService.Request<ResponseA0551R011>(request, "A0551R011");
        }
        /// <summary>
        ///查询保证金账户定期参考序号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0181T701 QueryBondAccountTrmDepSeqNo(RequestA0181T701 request)
        {
            return CommonService.Request<ResponseA0181T701>(request, "A0181T701");
        }
        /// <summary>
        /// 保证金账户签署
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E622 ExhibitionApply(RequestA0551E622 request)
        {
            // Sends A0551E622, not the A0551E226 or A0551E326 exhibition codes that
            // ForwardSwapDeliveryService uses.
            return CommonService.Request<ResponseA0551E622>(request, "A0551E622");
        }
        /// <summary>
        /// 判断支行询价权限
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E657 BranchInquiryAuthority(RequestA0551E657 request)
        {
            return CommonService.Request<ResponseA0551E657>(request, "A0551E657");
        }
    }
}
