/*
 * Sends the main frame's server requests through CommonService: offline message receipt, last
 * message id, paged searches, read-status marking, raw URL fetches and report download. The paged
 * methods forward the page number and page size together with the caller's pageParam by ref, so
 * CommonService.Request can write paging data back into the caller's variable. Several of them
 * return only the response's list field, giving null when the response is null. The single-id
 * MarkTradingMsgStatus funnels into the list overload, which builds the A0541ET92 request. No
 * state is kept between calls.
 */
using Velritor.Frame.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Communication.VO.P8.A0541ET29;
using Allemex.Communication.VO.P8.A0541ET32;
using Allemex.Communication.VO.P8.A0541ET49;
using Allemex.Communication.VO.P8.A0541ET92;
using Allemex.Communication.VO.P8.A0541ET99;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Communication.VO.P8.A0591U301;
using Allemex.Communication.VO.P8.A0591U308;
using Allemex.Communication.VO.P8.A0831BN19;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;
using Allemex.Core.Extension;

namespace Velritor.Frame.Bll.Services
{
    public class MainFrameBllService : IMainFrameBllService
    {
        public void RecvOfflineMsg(string userId, string topicName, string sndIdr)
        {
            RequestA0541ET29 request = new RequestA0541ET29()
            {
                EmpeIdLandNm = userId,
                TopicName = topicName,
                SndIdr = sndIdr
            };
            CommonService.Request<ResponseA0541ET29>(request, EUrlId.A0541ET29);
        }
        public void SendLastedMsgId(string userId, String msgId)
        {
            // This request type spells the user id field EMPEIDLANDNM, unlike the EmpeIdLandNm
            // used by the other requests.
            RequestA0541ET99 request = new RequestA0541ET99()
            {
                EMPEIDLANDNM = userId,
                MsgID = msgId
            };
            CommonService.Request<ResponseA0541ET99>(request, EUrlId.A0541ET99);
        }

        public List<ZbGrp> RetriveBondNewIssues(RequestA0541H001 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0541H001 response = CommonService.Request<ResponseA0541H001>(request, EUrlId.A0541H001, pageJump, recPerPage, ref pageParam);
            // A null response gives null rather than an empty list.
            return null == response ? null : response.ZbGrp;
        }

        public List<RptPo> SearchReports(RequestA0541ET49 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            ResponseA0541ET49 response = CommonService.Request<ResponseA0541ET49>(request, EUrlId.A0541ET49, pageJump, recPerPage, ref pageParam);
            return null == response ? null : response.RptGrp;
        }

        /// <summary>
        /// The two SearchDetail overloads are chosen by request type: RequestA0591U301 goes to
        /// A0591U301 and RequestA0591U308 goes to A0591U308, and each returns the full response.
        /// </summary>
        public ResponseA0591U301 SearchDetail(RequestA0591U301 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam)
        {
            return CommonService.Request<ResponseA0591U301>(request, EUrlId.A0591U301, page, pageCount, ref pageParam);
        }

        public ResponseA0591U308 SearchDetail(RequestA0591U308 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam)
        {
            return CommonService.Request<ResponseA0591U308>(request, EUrlId.A0591U308, page, pageCount, ref pageParam);
        }

        public ResponseA0831BN19 SearchList(RequestA0831BN19 request)
        {
            return CommonService.Request<ResponseA0831BN19>(request, EUrlId.A0831BN19);
        }

        public List<EdaMsgCntntVO> RetriveTradingMsgHistory(RequestA0541ET32 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // The null-conditional returns null when the response is null, matching the explicit
            // checks in the methods above.
            return CommonService.Request<ResponseA0541ET32>(request, EUrlId.A0541ET32, pageJump, recPerPage, ref pageParam)?.EdaMsgCntntGrp;
        }

        public void MarkTradingMsgStatus(String msgId)
        {
            // Null, empty or whitespace ids are dropped here and no request is sent; otherwise the
            // id is wrapped in a one-item list.
            if (!string.IsNullOrWhiteSpace(msgId))
            {
                List<string> msgIdList = new List<string>() { msgId };
                MarkTradingMsgStatus(msgIdList);
            }
        }
        public void MarkTradingMsgStatus(List<String> msgIdList)
        {
            // A null or empty list sends nothing. Ids are copied one per MsgInfoGrpVO in list
            // order, with no check for blanks or duplicates, so ["a","a"] sends two entries.
            if (msgIdList != null && msgIdList.Count > 0)
            {
                List<MsgInfoGrpVO> msgIdsGrp = new List<MsgInfoGrpVO>();
                foreach (string id in msgIdList)
                {
                    msgIdsGrp.Add(new MsgInfoGrpVO() { MsgID = id });
                }
                RequestA0541ET92 request = new RequestA0541ET92()
                {
                    MsgInfoGrp = msgIdsGrp
                };
                CommonService.Request<ResponseA0541ET92>(request, EUrlId.A0541ET92);
            }
        }

        public string RequestUrl(string url)
        {
            return CommonService.RequestUrl(url);
        }

        public void DownloadReport(string f9FileIndexNo, string file)
        {
            // Any exception from the download is caught and logged with LogHelper.Error, so the
            // caller receives neither an exception nor a return value marking failure.
            try
            {
                CommonService.Download(new RequestP1030C009()
                {
                    P9BusId = f9FileIndexNo
                }, EUrlId.P1030C009, file);
            }
            catch (Exception ex)
            {
                LogHelper.Error("下载文件失败", ex);
            }
        }
    }
}
