using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E214;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E225;
using Allemex.Communication.VO.P8.A0551E226;
using Allemex.Communication.VO.P8.A0551E314;
using Allemex.Communication.VO.P8.A0551E322;
using Allemex.Communication.VO.P8.A0551E325;
using Allemex.Communication.VO.P8.A0551E326;
using Allemex.Communication.VO.P8.A0551E445;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E668;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 远期换汇掉期交收BLL接口
    /// </summary>
     public interface IForwardSwapDeliveryBllService
    {
        /// <summary>
        /// 远期交收
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E214 ForwardDelivery(RequestA0551E214 request);      

        /// <summary>
        /// 远期提前交收，获取交收金额
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E225 ForwardAdvanceDelivery(RequestA0551E225 request);

        /// <summary>
        /// 掉期交收
        /// </summary>       
        /// <returns>response</returns>
        ResponseA0551E314 SwapDelivery(RequestA0551E314 request);

      

        /// <summary>
        /// 掉期提前交收，获取交收金额
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E325 SwapAdvanceDelivery(RequestA0551E325 request);

        /// <summary>
        /// 远期确认交收日交易
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E445 ForwardConfirmDeliveryDt(RequestA0551E445 request);

        /// <summary>
        /// 债券账户信息查询交易
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<FxTnClTxnAplyMgtVO> QueryBondAccount(RequestA0551E565 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam); 
        
        /// <summary>
        /// 外汇交易信息查询交易 -32
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E512 GetInquiryInfoDetail(RequestA0551E512 request);


        /// <summary>
        /// 掉期异地，期限点不同，新账户，价格询价{两条交易} -产生32
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E222 InquiryForwardPrice(RequestA0551E222 request);

        /// <summary>
        /// 外汇核准展期
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E226 ForwardExhibition(RequestA0551E226 request);

        /// <summary>
        /// 外汇掉期交收 核准展期
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E326 SwapExhibition(RequestA0551E326 request);
        /// <summary>
        /// 掉期异地，期限点不同，新账户，价格询价{两条交易} -产生32
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E322 InquirySwapPrice(RequestA0551E322 request);
    }
}
