/*
 * Listens on the message queue for the result of an invest report save and shows it to the user. A
 * single instance is created by the static constructor and registers for the company-switch
 * message, which leads to UnSubsrcibe. SubsrcibeInvestReport builds a per-company, per-operator
 * topic and hooks MsgHandler_OnMsg. That handler parses the JSON payload and hands it to DealMsg,
 * which runs on a background task, may send a follow-up request through the cash-flow service and
 * then shows a dialog on the UI thread. asnyncLock and IsIntialized keep subscribing and
 * unsubscribing from being repeated.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Common.Env;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Velritor.Plugin.Foreign.ForeignHelper
{
    public class InvestReportSaveMsgListener
    {
        private string topic;
        private MsgHandler msgHandler;

        private static InvestReportSaveMsgListener saveMsgListener;

        /// <summary>
        /// Used only for the follow-up request sent after a status-2 message.
        /// </summary>
        private ICashFlowBllService cashFlowBllService = new CashFlowBllService();

        /// <summary>
        /// Guards topic, msgHandler and IsIntialized, which both SubsrcibeInvestReport and
        /// UnSubsrcibe read and change.
        /// </summary>
        private object asnyncLock = new object();

        private InvestReportSaveMsgListener()
        {
            // Because of this registration, a company switch tears down the current subscription.
            // A registration failure is only logged, and the listener is still created.
            try
            {
                //初始化时先注册切换机构消息
                Messenger.Default.Register<string>(this, ApplicationContext.Instance.SwitchCompanyToken, OnSwitchCompanyMsg);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }


        /// <summary>
        /// Runs once before the type is first used, so Instance always returns this one listener.
        /// </summary>
        static InvestReportSaveMsgListener()
        {
            saveMsgListener = new InvestReportSaveMsgListener();
        }

        public static InvestReportSaveMsgListener Instance
        {
            get
            {
                return saveMsgListener;
            }
        }

        /// <summary>
        /// Read when a status-2 message is handled rather than when subscribing, so it must be set
        /// before such a message arrives.
        /// </summary>
        public string CstLevelCd { get; set; }
        public bool IsIntialized { get; private set; }

        /// <summary>
        /// 订阅投顾报告录入保存消息
        /// </summary>
        public void SubsrcibeInvestReport()
        {
            // Checked once outside the lock to return quickly when already subscribed, and again
            // inside so two callers cannot both subscribe. An exception leaves it false, so the
            // next call retries.
            if (!IsIntialized)
            {
                lock (asnyncLock)
                {
                    if (!IsIntialized)
                    {
                        try
                        {
                            string companyId = Environments.Instance.CurCompany.CompanyId;
                            string entpOprId = Environments.Instance.CurUser.EntpOprId;
                            // Each company and operator pair gets its own topic. After a company
                            // switch, a new call picks up the new ids.
                            topic = string.Format("Foreign.zntgsave.{0}.{1}", companyId, entpOprId);
                            msgHandler = MQManager.Instance.Subscribe(new string[] { topic });
                            if (msgHandler != null)
                                msgHandler.OnMsg += MsgHandler_OnMsg;
                            IsIntialized = true;
                        }
                        catch (Exception ex)
                        {
                            ExManager.ProcessException(ex, "订阅投顾报告录入保存消息失败", new ExceptonMessageWindow());
                        }
                    }
                }
            }
        }

        private void MsgHandler_OnMsg(string msgTraceId, string topic, string data)
        {
            // Blank payloads are ignored, and JSON that fails to deserialize is logged and
            // dropped.
            if (!string.IsNullOrWhiteSpace(data))
            {
                try
                {
                    InvestReportSaveMsgModel msg = JsonConvert.DeserializeObject<InvestReportSaveMsgModel>(data);
                    if (msg != null)
                    {
                        //处理msg
                        DealMsg(msg);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("The invertReport save msg format error", ex);
                }
            }
        }

        private void DealMsg(InvestReportSaveMsgModel msg)
        {
            // The work runs off the receiving thread, and the dialog is sent back to the UI thread
            // through DispatcherHelper.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    string title = "提示";
                    string tip = "投顾报告录入失败";
                    // PROCSTATUS picks the dialog text: 0 and 2 use success texts, and 1 and 3
                    // show the remark text. Any other value keeps the default title and failure
                    // text.
                    if (msg.PROCSTATUS == "0")
                    {
                        tip = "投顾报告保存成功";
                    }
                    else if (msg.PROCSTATUS == "1")
                    {
                        title = "投顾报告保存失败";
                        tip = msg.RmrkDsc;
                    }
                    else if (msg.PROCSTATUS == "2")
                    {
                        title = "投顾报告录入成功";
                        tip = "报告编号:" + msg.IntlgIvsCnsltRptID;//报告编号
                    }
                    else if (msg.PROCSTATUS == "3")
                    {
                        title = "投顾报告录入失败";
                        tip = msg.RmrkDsc;
                    }

                    // Only status 2 sends the follow-up request, built from the report id and
                    // CstLevelCd. If that request fails, the error is logged and the dialog is
                    // still shown.
                    if (msg.PROCSTATUS == "2")
                    {
                        RequestA0551Z006 requestA0551Z006 = new RequestA0551Z006()
                        {
                            IntlgIvsCnsltRptID = msg.IntlgIvsCnsltRptID,
                            CstRskTlrncCpyCd = this.CstLevelCd,
                            MsgCntrDsc = msg.IntlgIvsCnsltRptID
                        };
                        try
                        {
                            this.cashFlowBllService.ForeginInvestReport(requestA0551Z006);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Error(ex);
                        }
                    }
                    //alert
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ConfirmMessageBox.Show(title, tip);
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            });
        }

        private void OnSwitchCompanyMsg(string msg)
        {
            // A company switch drops the subscription, and SubsrcibeInvestReport must be called
            // again to listen under the new company.
            this.UnSubsrcibe();
        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        public void UnSubsrcibe()
        {
            // IsIntialized is cleared here under the lock, before this method returns, so a
            // subscribe call made right away runs again. Only the broker teardown runs on a
            // background task, using the topic and handler captured here.
            string oldTopic;
            MsgHandler oldHandler;
            lock (asnyncLock)
            {
                // Returns early unless a subscription is fully in place, so a second call does
                // nothing.
                if (!(IsIntialized && !string.IsNullOrWhiteSpace(topic) && msgHandler != null))
                    return;
                oldTopic = topic;
                oldHandler = msgHandler;
                IsIntialized = false;
            }
            Task task = new Task(() =>
            {
                string[] topics = { oldTopic };
                try
                {
                    // The handler is detached before UnSubscribe, so messages that still arrive on
                    // this handler no longer reach DealMsg; any failure here is only logged.
                    oldHandler.OnMsg -= MsgHandler_OnMsg;
                    MQManager.Instance.UnSubscribe(topics, oldHandler);
                }
                catch (Exception ex)
                {
                    LogHelper.Error("取消订阅投顾报告录入保存消息失败", ex);
                }
            });
            task.Start();
        }
    }
}
