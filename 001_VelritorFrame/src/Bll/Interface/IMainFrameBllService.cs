using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET49;
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0591U301;
using Allemex.Communication.VO.P8.A0591U308;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Communication.VO.P8.A0831BN19;
using Allemex.Communication.VO.P8.A0541ET32;

namespace Velritor.Frame.Bll.Interface
{
    /// <summary>
    /// Main frame contract. The paged queries share one pattern: pageJump selects the page,
    /// recPerPage sets its size, and pageParam is passed by ref so paging details returned by the
    /// server come back to the caller.
    /// </summary>
    public interface IMainFrameBllService
    {
        /// <summary>
        /// 请求接受离线消息(上线后点击消息提示框时请求)
        /// </summary>
        /// <param name="userId"></param>
        void RecvOfflineMsg(string userId, string topicName, string sndIdr);

        /// <summary>
        /// 发送已收到的消息ID
        /// </summary>
        /// <param name="userId">用户名</param>
        /// <param name="msgId">订阅主题下的用于记录某主题下的最后一条消息的ID</param>
        void SendLastedMsgId(string userId, string msgId);

        /// <summary>
        /// 新债网上网下发行申购列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<ZbGrp> RetriveBondNewIssues(RequestA0541H001 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 检索研报
        /// </summary>
        /// <param name="request">请求体</param>
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">每页条数</param>
        /// <param name="pageParam">分页信息</param>
        /// <returns></returns>
        List<RptPo> SearchReports(RequestA0541ET49 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 确认分配通知书/合同详情-查询条件
        /// </summary>
        /// <param name="request">请求体</param>
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">每页条数</param>
        /// <param name="pageParam">分页信息</param>
        /// <returns></returns>
        ResponseA0591U301 SearchDetail(RequestA0591U301 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 要约条件详情/合同详情
        /// </summary>
        /// <param name="request">请求体</param>
        /// <param name="pageJump">页码</param>
        /// <param name="recPerPage">每页条数</param>
        /// <param name="pageParam">分页信息</param>
        /// <returns></returns>
        ResponseA0591U308 SearchDetail(RequestA0591U308 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 估值查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0831BN19 SearchList(RequestA0831BN19 request);

        /// <summary>
        /// 交易邮件查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<EdaMsgCntntVO> RetriveTradingMsgHistory(RequestA0541ET32 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 更新交易邮件消息状态
        /// </summary>
        /// <param name="msgId">消息ID</param>
        void MarkTradingMsgStatus(string msgId);


        /// <summary>
        /// 更新交易邮件消息状态
        /// </summary>
        /// <param name="msgIdList">消息ID</param>
        void MarkTradingMsgStatus(List<string> msgIdList);

        /// <summary>
        /// 请求URL
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        string RequestUrl(string url);

        /// <summary>
        /// 下载研报
        /// </summary>
        /// <param name="f9FileIndexNo"></param>
        /// <param name="file"></param>
        void DownloadReport(string f9FileIndexNo, string file);
    }
}
