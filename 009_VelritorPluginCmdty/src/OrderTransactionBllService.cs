/*
 * Exposes order-entry and trading-support calls. Each is a one-line pass-through to
 * CommonService.Request that sends the request with the code string matching its type and returns
 * the typed response unchanged. Six ApplyOrder overloads share one name. The compiler picks among
 * them by the request's static type, so each request class reaches its own code. The class keeps
 * no state of its own.
 */
using  Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C401;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Communication.VO.P8.A0551C403;
using Allemex.Communication.VO.P8.A0551C404;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Communication.VO.P8.A0551C470;
using Allemex.Communication.VO.P8.A0551C471;
using Allemex.Communication.VO.P8.A0551C520;
using Allemex.Communication.VO.P8.A0551C521;
using Allemex.Communication.VO.P8.A0551C522;
using Allemex.Communication.VO.P8.A0541T185;

namespace Velritor.Plugin.Cmdty
{
    public class OrderTransactionBllService: IOrderTransactionBllService
    {
        /// <summary>
        /// 订单下量验证
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C401 ApplyOrderTradeVolume(RequestA0551C401 request)
        {
           // Unlike CheckControlQueryBllService, this sends the same request type without paging
           // arguments and hands back the full response.
           return CommonService.Request<ResponseA0551C401>(request,"A0551C401");
        }

        /// <summary>
        /// 订单下量申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C402 ApplyOrder(RequestA0551C402 request)
        {
             // A RequestA0551C402 argument binds to this overload and is sent with "A0551C402";
             // the other ApplyOrder overloads follow the same pattern with their own types.
             return CommonService.Request<ResponseA0551C402>(request,"A0551C402");
        }

        /// <summary>
        /// 场外订单确认，移动端需要检查权限，判断该角色是否能进行场外，新增的参数 LocCmbnFlg
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C403 ApplyOrder(RequestA0551C403 request)
        {
             // This method does no permission check; whatever fields the request carries are
             // passed on unchanged.
             return CommonService.Request<ResponseA0551C403>(request,"A0551C403");
        }

        /// <summary>
        /// 模拟指令书申请（场外点价）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C404 ApplyOrder(RequestA0551C404 request)
        {
            return CommonService.Request<ResponseA0551C404>(request, "A0551C404");
        }

        /// <summary>
        /// 即时单条办理LongsTop申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C520 ApplyOrder(RequestA0551C520 request)
        {
            // Pairs with the RequestA0551C521 overload below; the two differ only in request type,
            // response type and code.
            return CommonService.Request<ResponseA0551C520>(request, "A0551C520");
        }

        /// <summary>
        /// 即时单条办理LongsStop申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C521 ApplyOrder(RequestA0551C521 request)
        {
            return CommonService.Request<ResponseA0551C521>(request, "A0551C521");
        }

        /// <summary>
        /// 订单下量申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C522 ApplyOrder(RequestA0551C522 request)
        {
            // Shares its summary text with the RequestA0551C402 overload but sends a different
            // request type and code, so the two are not interchangeable.
            return CommonService.Request<ResponseA0551C522>(request, "A0551C522");
        }

        /// <summary>
        /// 描述信息:计算交易员可交易量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C470 CalCanTradeVolume(RequestA0551C470 request)
        {
          // The tradable volume comes back inside the response; no calculation happens in this
          // method.
          return CommonService.Request<ResponseA0551C470>(request,"A0551C470");
        }

        /// <summary>
        /// 描述信息:查询头寸品种合约信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C445 ProductContracts(RequestA0551C445 request)
        {
           // The contract data stays inside the returned response object, and nothing is filtered
           // here.
           return CommonService.Request<ResponseA0551C445>(request,"A0551C445");
        }

        /// <summary>
        /// 描述信息:查询交易营业日信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551C471 InquireBussinessDay(RequestA0551C471 request)
        {
            return CommonService.Request<ResponseA0551C471>(request, "A0551C471");
        }

        /// <summary>
        /// 描述信息:查询伦敦铅锌交易即期报价（IMS和联动）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541T185 SubscribeLmeSdDt(RequestA0541T185 request)
        {
            // Unlike the other methods, this uses an A0541-prefixed request type; the call pattern
            // is otherwise identical.
            return CommonService.Request<ResponseA0541T185>(request, "A0541T185");
        }
    }
}
