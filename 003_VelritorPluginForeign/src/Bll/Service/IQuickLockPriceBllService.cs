using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E556;
using Allemex.Communication.VO.P8.A0551E103;
using Allemex.Communication.VO.P8.A0551E106;
using Allemex.Communication.VO.P8.A0551E203;
using Allemex.Communication.VO.P8.A0551E206;
using Allemex.Communication.VO.P8.A0551E430;
using Allemex.Communication.VO.P8.A0551E496;
using Allemex.Communication.VO.P8.A0551E497;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA01;
using Allemex.Communication.VO.P8.A0651C016;
using Allemex.Communication.VO.P8.A0551EA08;
using Allemex.Communication.VO.P8.A0551EA19;
using Allemex.Communication.VO.P8.A0541K356;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// Quick rate-lock service: lock queries, spot and forward quotes and inputs, settlement and
    /// deadline lookups, and real-time quotations. Overloads taking pageJump, recPerPage and a ref
    /// pageParam are the paged forms of the same query; pageParam carries paging state between
    /// calls, so callers should pass back the instance returned by the previous page.
    /// </summary>
    public interface IQuickLockPriceBllService
    {
        /// <summary>
        /// 快速锁价查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E496 QuickLockPriceQuery(RequestA0551E496 request);

        /// <summary>
        /// 快速锁价查询--分页
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        ResponseA0551E496 QuickLockPriceQuery(RequestA0551E496 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 即期询价 快速锁价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E106 SpotAskQuickPrice(RequestA0551E106 request);

        /// <summary>
        /// 远期询价 快速锁价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E206 FwdAskQuickPrice(RequestA0551E206 request);

        /// <summary>
        /// 即期输入 快速锁价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E103 SpotInputQuickPrice(RequestA0551E103 request);

        /// <summary>
        /// 远期输入 快速锁价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E203 FwdInputQuickPrice(RequestA0551E203 request);

        /// <summary>
        /// 查询输入要素
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E497 QueryInputData(RequestA0551E497 request);

        /// <summary>
        ///询价输入 快速锁价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E430 PriceInquiryInput(RequestA0551E430 request);

        /// <summary>
        /// 查询交割日
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551PW02 QuerySettlementDay(RequestA0551PW02 request);

        /// <summary>
        /// 返回交易截止日
        /// </summary>
        ResponseA0551PW03 QueryTradingDeadline(RequestA0551PW03 request);

        /// <summary>
        /// 销售人员查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA01 QueryBranchName(RequestA0551EA01 request);
        /// <summary>
        /// Paged form of QueryBranchName; same request type, with paging state exchanged through
        /// the ref pageParam.
        /// </summary>
        ResponseA0551EA01 QueryBranchName(RequestA0551EA01 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 查询是否本行客户
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0651C016 QueryTELTEVANInsID(RequestA0651C016 request);

        /// <summary>
        /// 实时报价查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<RlTmOfrGroup> QueryRealTimeQuotation(RequestA0551EA19 request);

        /// <summary>
        /// 实时报价查询--分页
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<RlTmOfrGroup> QueryRealTimeQuotation(RequestA0551EA19 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 交易状态查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541K356 TranscationStatus(RequestA0541K356 request);
    }
}
