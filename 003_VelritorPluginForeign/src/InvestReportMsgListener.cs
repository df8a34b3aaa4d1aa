/*
 * Keeps one process-wide subscription to a message-queue topic for the current company and
 * operator, and turns each incoming report message into UI work. SubsrcibeInvestReport builds the
 * topic and attaches MsgHandler_OnMsg. Each payload is parsed from JSON into InvestReportMsgModel
 * and handed to DealMsg, which runs on a background task and posts panel or error-dialog work to
 * the UI thread. A company-switch message, registered in the private constructor, triggers
 * UnSubsrcibe, which clears IsIntialized so the next subscribe call builds a topic for the new
 * company.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Velritor.Plugin.Foreign
{
    public class InvestReportMsgListener
    {
        /// <summary>
        /// Created by the static initializer, so the constructor and its messenger registration run
        /// once, when the class is first used.
        /// </summary>
        private static InvestReportMsgListener investReportMsgListener = new InvestReportMsgListener();

        private object asnyncLock = new object();

        private InvestReportMsgListener()
        {

            try
            {
                // The switch-company callback is registered with the singleton as recipient; a
                // failure here is only logged, and the instance then has no unsubscribe trigger.
                Messenger.Default.Register<string>(this, ApplicationContext.Instance.SwitchCompanyToken, OnSwitchCompanyMsg);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        public static InvestReportMsgListener Instance
        {
            get { return investReportMsgListener; }
        }

        public bool IsIntialized { get; private set; }

        private string topic;

        private MsgHandler msgHandler;

        /// <summary>
        /// May be called repeatedly: the flag is checked outside the lock and again inside it, so
        /// concurrent callers subscribe only once while it stays set.
        /// </summary>
        public void SubsrcibeInvestReport()
        {
            if (!IsIntialized)
            {
                lock (asnyncLock)
                {
                    if (!IsIntialized)
                    {
                        try
                        {
                            var companyId = Environments.Instance.CurCompany.CompanyId;

                            var entOpId = Environments.Instance.CurUser.EntpOprId;

                            // For example, company C01 and operator U9 give Foreign.zntg.C01.U9,
                            // so each company and operator pair has its own topic.
                            topic = $"Foreign.zntg.{companyId}.{entOpId}";

                            msgHandler = MQManager.Instance.Subscribe(new string[] { topic });

                            if (msgHandler != null)
                            {
                                msgHandler.OnMsg += MsgHandler_OnMsg;
                            }

                            // Set even when Subscribe returned null; if anything above throws, the
                            // flag stays false and the next call tries again.
                            IsIntialized = true;
                        }
                        catch (Exception er)
                        {
                            ExManager.ProcessException(er, "订阅投顾报告失败", new ExceptonMessageWindow());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attached to the handler's OnMsg. Blank payloads are ignored, and a payload that fails
        /// JSON parsing is logged instead of being thrown back to the handler.
        /// </summary>
        private void MsgHandler_OnMsg(string msgTraceId, string topic, string data)
        {
            if (!string.IsNullOrWhiteSpace(data))
            {
                try
                {
                    var msg = Newtonsoft.Json.JsonConvert.DeserializeObject<InvestReportMsgModel>(data);

                    if (msg != null)
                    {
                        DealMsg(msg);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("The invertReport msg format error", ex);
                }
            }
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="msg"></param>
        private void DealMsg(InvestReportMsgModel msg)
        {
            // Work leaves the receiving thread here; exceptions inside are logged, and anything
            // that touches WPF is posted to the UI thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Only the exact string 1 counts as success; any other value, including null,
                    // shows the failure dialog.
                    if (msg.PROCSTATUS == "1")
                    {
                        if (!string.IsNullOrWhiteSpace(msg.IntlgIvsCnsltRptID))
                        {
                            LogHelper.Info($"Foreign the ForeignInvestReport Id:{msg.IntlgIvsCnsltRptID}");

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                PanelMsgDefinition pmd = new PanelMsgDefinition
                                {
                                    FlowType = FlowType.ForeignInvestReport,
                                    ChnNm = "投顾报告",
                                    EngNm = "ForeignInvestReport",
                                    OriginalData = msg.IntlgIvsCnsltRptID
                                };

                                Messenger.Default.Send<PanelMsgDefinition>(pmd, ApplicationContext.Instance.PanelMsgToken);
                            });
                        }
                        else
                        {
                            LogHelper.Info("Foreign the ForeignInvestReport Id null");
                        }
                    }
                    else
                    {
                        // Uses the generic failure text when RmrkDsc is blank, so the dialog body
                        // is never empty.
                        var errorTip = string.IsNullOrWhiteSpace(msg.RmrkDsc) ? "生成投顾报告失败" : msg.RmrkDsc;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ConfirmMessageBox.Show("生成投顾报告失败", errorTip);
                        });
                    }
                }

                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            });
        }

        private void OnSwitchCompanyMsg(string msg)
        {
            UnSubsrcibe();
        }

        private void UnSubsrcibe()
        {
            // IsIntialized is reset under the lock before this method returns, so a subscribe call
            // made right after a company switch builds the new topic. Only the unsubscribe runs
            // off the calling thread, on the topic and handler taken here.
            string oldTopic;
            MsgHandler oldHandler;
            lock (asnyncLock)
            {
                // Returns without changing the flag unless a subscription with a topic and a
                // handler exists.
                if (!(IsIntialized && !string.IsNullOrWhiteSpace(topic) && msgHandler != null))
                    return;
                // Copies are taken under the lock, so the task below works on the old subscription
                // even if a new subscribe replaces the fields meanwhile.
                oldTopic = topic;
                oldHandler = msgHandler;
                //无论是否退订成功都重新订阅
                IsIntialized = false;
            }
            Task task = new Task(() =>
            {
                string[] toptics = { oldTopic };

                try
                {
                    // The handler is detached first, so messages from the old topic stop reaching
                    // DealMsg even if UnSubscribe then throws.
                    oldHandler.OnMsg -= MsgHandler_OnMsg;

                    MQManager.Instance.UnSubscribe(toptics, oldHandler);
                }
                catch (Exception ex)
                {
                    LogHelper.Error("取消订阅投顾报告失败", ex);
                }
            });

            task.Start();
        }

    }

    /// <summary>
    /// Newtonsoft fills these properties from matching payload keys; a key that is missing leaves
    /// its property null.
    /// </summary>
    public class InvestReportMsgModel
    {
        /// <summary>
        /// 投顾分析报告ID
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 操作状态"1":成功 其他:失败
        /// </summary>
        public string PROCSTATUS { get; set; }

        /// <summary>
        /// 备注描述
        /// </summary>
        public string RmrkDsc { get; set; }

        /// <summary>
        /// 自定义消息内容（保留）
        /// </summary>
        public string MsgCntrDsc { get; set; }


    }


}
