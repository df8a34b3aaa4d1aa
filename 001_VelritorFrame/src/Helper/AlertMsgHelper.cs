/*
 * Turns the raw alert messages returned by the server into TradingMessageModel rows for display.
 * DealEdaMsgData parses each message's JSON content through JsonDeserializeObject and fills a
 * model from both the wrapper and the parsed content. It resolves display names through the
 * ParamHandler lookup, with GetAlertSource choosing which parameter key to query, and returns the
 * rows newest first. Messages whose content is blank or fails to parse are dropped, so the output
 * can be shorter than the input.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Frame.Model;
using Velritor.Frame.Model.MainWindow;
using Allemex.Communication.VO.P8.A0541ET32;
using Allemex.Common.StaticData;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Newtonsoft.Json;

namespace Velritor.Frame.Helper
{
    public class AlertMsgHelper
    {
        /// <summary>
        /// 获取预警消息来源
        /// </summary>
        /// <param name="pdId"></param>
        /// <param name="rmndrTpId"></param>
        /// <returns></returns>
        public static string GetAlertSource(string pdId, string rmndrTpId)
        {
            // The lookup key depends on whether a product ID is present: a non-blank pdId is
            // looked up under PRD_ID, otherwise rmndrTpId under MSG_RMND_TP; no fallback to the
            // raw ID is applied here.
            string result = null;
            //股指工作台下，预警来源为产品ID
            if (!string.IsNullOrWhiteSpace(pdId))
            {
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("PRD_ID", pdId);
            }else
            {
                //其他为持仓初爱查看源实体参数ID对应的参数名（产品、结算参与人）
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("MSG_RMND_TP", rmndrTpId);
                
            }

            return result;
        }
        /// <summary>
        /// 处理返回的消息提醒
        /// </summary>
        /// <param name="msgAlertList"></param>
        /// <returns></returns>
        public static ObservableCollection<TradingMessageModel> DealEdaMsgData(List<EdaMsgCntntVO> msgAlertList)
        {
            // A null or empty input list yields this empty collection rather than null.
            var showAlertMsgs = new ObservableCollection<TradingMessageModel>();
            if (msgAlertList != null && msgAlertList.Count > 0)
            {
                var msgDataSrc = new List<TradingMessageModel>();
                foreach (var item in msgAlertList)
                {
                    // Null here means blank or unparseable content, and such a message is skipped
                    // entirely.
                    var model = JsonDeserializeObject(item.EdaMsgCntnt);
                    if (model == null)
                    {
                        continue;
                    }

                    var messageModel = new TradingMessageModel();
                    messageModel.Sn = item.MsgId;
                    var rmndrTpId = model.RmndrTpId;
                    messageModel.RmndrTpId = rmndrTpId;
                    var rmndrTp = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("MSG_RMND_TP", rmndrTpId);
                    // Falls back to the raw type ID when the lookup gives no name, so the column
                    // still shows something.
                    messageModel.RmndrTp = string.IsNullOrWhiteSpace(rmndrTp) ? rmndrTpId : rmndrTp;
                    messageModel.PdId = model.PdId;
                    // Unlike RmndrTp, Source gets no fallback to the raw ID.
                    messageModel.Source = GetAlertSource(model.PdId, model.RmndrTpId);
                    messageModel.CstWarnGrd = model.CstWarnGrd;
                    messageModel.MsgTtl = model.MsgTtl;
                    messageModel.RmndrCntDsc = model.RmndrCntDsc;
                    // Read state is true only when SwtcCdVal equals the literal "1230"; any other
                    // value, null included, counts as unread.
                    messageModel.IsReaded = (item.SwtcCdVal == "1230");
                    messageModel.Time = DateTimeExtension.ParseDateNullValue(item.LastUdtOprgDay, null);

                    msgDataSrc.Add(messageModel);
                }
                // Rows are collected in a plain list and sorted once by Time, newest first, before
                // being wrapped in the returned collection.
                showAlertMsgs = new ObservableCollection<TradingMessageModel>(msgDataSrc.OrderByDescending(b => b.Time));
            }
            return showAlertMsgs;
        }
        /// <summary>
        /// 解析 预警消息
        /// </summary>
        /// <param name="EdaMsgCntnt"></param>
        /// <returns></returns>
        private static TradingMessageSysRmndr JsonDeserializeObject(string EdaMsgCntnt)
        {
            // Returns null instead of throwing: blank input skips deserialization, and any
            // Json.NET exception is logged and swallowed, which is what lets the caller skip bad
            // messages.
            TradingMessageSysRmndr rmndrMsg = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(EdaMsgCntnt))
                {
                    rmndrMsg = JsonConvert.DeserializeObject<TradingMessageSysRmndr>(EdaMsgCntnt);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("前端预警消息解析异常：", ex);
            }
            return rmndrMsg;
        }
    }
}
