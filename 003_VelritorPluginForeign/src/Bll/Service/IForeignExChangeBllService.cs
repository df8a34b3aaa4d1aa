using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E223;
using Allemex.Communication.VO.P8.A0551E434;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Communication.VO.P8.A0551E513;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E656;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A0551E493;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551E226;


namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 外汇结售汇BLL接口
    /// </summary>
    public interface IForeignExChangeBllService
    {

        /// <summary>
        /// 银行净敞口查询交易 E656
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        ResponseA0551E656 LoadA0551E656(RequestA0551E656 request);

        /// <summary>
        /// 外汇结售汇申请书提交交易 EA10
        /// </summary>
        /// <param name="request">request</param>
        /// <returns>response</returns>
        ResponseA0551EA10 ForeignExChangeSubmitTrade(RequestA0551EA10 request);

        /// <summary>
        /// 境外套保类型查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551EA14 LoadA0551EA14(RequestA0551EA14 request);

        /// <summary>
        /// 外汇报价请求和外汇账户信息查询交易 EA21
        /// </summary>
        /// <param name="mnpltInd">mnpltInd</param>
        /// <returns>response</returns>
        ResponseA0551EA21 GetCurrencyPairInfo(string mnpltInd);

       /// <summary>
        /// 查询外汇敞口信息
       /// </summary>
       /// <param name="request"></param>
       /// <returns></returns>
        ResponseA09462003 RiskExposure(RequestA09462003 request);

        /// <summary>
        /// 刷新账户余额 421
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseE0181S421 RefreshCurrencyBalance(RequestE0181S421 request);

       #region 下载报价 交易信息/修改提交价格业务
        /// <summary>
        /// 下载报价 交易信息查询 - 分页处理
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        ResponseA0551E513 SeachInquirySheet(RequestA0551E513 request
       , int pageJump
       , int recPerPage
       , ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 获取交易信息详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E512 GetInquirySheetDetail(RequestA0551E512 request);
        /// <summary>
        /// 下载报价 交易信息,价格信息查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E222 GetInquirySheetPrice(RequestA0551E222 request);
        /// <summary>
        /// 下载报价 交易信息，价格信息提交
        /// </summary>
        ResponseA0551E223 ForwardInquiryPriceSubmit(RequestA0551E223 request);

        /// <summary>
        /// 下载报价 获取交易权限查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E492 DollarDiscount(RequestA0551E492 request);

        /// <summary>
        /// 提价/下载报价-修改报价单
        /// </summary>
        /// <param name="fxTnARID"></param>
        /// <param name="hqinprcexeccnt"></param>
        /// <returns></returns>
        string SubmitPrice(string fxTnARID, string hqinprcexeccnt="");
        /// <summary>
        /// 提价/下载报价-修改报价单
        /// </summary>
        /// <param name="fxTnARID"></param>
        /// <param name="frCltFxTnPcsgStCd"></param>
        string EditInquirySheet(string fxTnARID, string frCltFxTnPcsgStCd);
        #endregion


        #region 交易查询
        /// <summary>
        /// Trade query. The request and response types are paired by the same transaction code,
        /// R419, like every other member of this interface.
        /// </summary>
        ResponseA0551R419 LoadA0551R419(RequestA0551R419 request);
        #endregion

        /// <summary>
        /// Takes and returns the E434 request and response pair. Like the other members, it exposes
        /// only the typed request and response, with no paging parameters, unlike
        /// SeachInquirySheet.
        /// </summary>
        ResponseA0551E434 QuickPriceSkip434(RequestA0551E434 request);

        /// <summary>
        /// E779外币定期对应期权组合的期权费明细查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E779 LoadA0551E779(RequestA0551E779 request);

        /// <summary>
        /// STP 返回期权对应汇率查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551E493 QueryPDCLCd(RequestA0551E493 request);
        /// <summary>
        /// 查询合规报告
        /// </summary>
        /// <param name="cstId"></param>
        /// <returns></returns>
        string QueryValidationReport(string cstId);
    }
}
