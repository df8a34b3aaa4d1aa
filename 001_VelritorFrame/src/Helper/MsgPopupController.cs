/*
 * Keeps one process-wide controller that turns reminder messages into desktop popups and optional
 * speech. Callers on any thread hand messages to PutEdaMsg, which queues them and wakes a
 * long-running worker. The worker drains the queue one message at a time and posts each popup to
 * the UI thread. An XML mapping read once at construction gives each reminder type its flow type.
 * A separate list of registered reminder types decides which messages Say reads aloud.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using Velritor.Frame.Model.MainWindow;
using Velritor.Frame.View;
using Velritor.Frame.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using Allemex.Core.VoicePlayer;
using GalaSoft.MvvmLight.Threading;

namespace Velritor.Frame.Helper
{
    public class MsgPopupController
    {
        /// <summary>
        /// The static initializer creates this eagerly, so the mappings load and the worker starts
        /// the first time the type is touched.
        /// </summary>
        private static MsgPopupController instance = new MsgPopupController();

        private Queue msgQueue;
        /// <summary>
        /// AutoResetEvent releases one wait per signal, so several Set calls collapse into one
        /// wake-up. No message is lost, because the worker drains until Count reaches zero.
        /// </summary>
        private AutoResetEvent queueEvent;
        private ConcurrentDictionary<string, AlertMsgMapingModel> msgMappers;
        private List<string> voiceRmndrs;

        public static MsgPopupController Instance
        {
            get { return instance; }
        }

        private MsgPopupController()
        {
            queueEvent = new AutoResetEvent(false);
            voiceRmndrs = new List<string>();
            msgMappers = new ConcurrentDictionary<string, AlertMsgMapingModel>();
            // Mappings load before the worker starts, so the first popup can already find its flow
            // type.
            LoadMsgMappers();
            msgQueue = Queue.Synchronized(new Queue());
            Task.Factory.StartNew(() => ProcessQueue(), TaskCreationOptions.LongRunning);
        }

        private void LoadMsgMappers()
        {
            try
            {
                string[] config = "Config/AlertMsgMapping.xml|AlertMsgMapping".Split('|');
                // The first part of the split is the file path; the second part goes to XmlUtil
                // with it. Each Mapping/Item node becomes one entry.
                XmlNodeList nodes = new XmlUtil(config[0], true, config[1]).GetNodeList("Mapping/Item");
                int count = nodes.Count;
                for (int i = 0; i < count; i++)
                {
                    XmlNode node = nodes.Item(i);
                    string rmndrTpId = node.Attributes["RmndrTpId"].Value;
                    // The first child's text is the flow type and the last child's text is the
                    // local flag, so an item with one child uses the same text for both.
                    string flowTypeStr = node.FirstChild?.InnerText;
                    string isLocal = node.LastChild?.InnerText;
                    AlertMsgMapingModel model = new AlertMsgMapingModel()
                    {
                        RmndrTpId = rmndrTpId,
                        FlowTypeStr = flowTypeStr,
                        IsLocal = isLocal
                    };
                    model.FlowType = flowTypeStr.ParseEnum<FlowType>();
                    // A repeated RmndrTpId replaces the earlier entry, so the last item in the
                    // file wins.
                    msgMappers.AddOrUpdate(rmndrTpId, model, (key, oldValue) => model);
                }
            }
            catch (Exception ex)
            {
                // A failure stops reading at that item. Entries added so far stay, and the
                // constructor still completes.
                LogHelper.Error(ex);
            }
        }

        public AlertMsgMapingModel GetMsgMappperByMTpId(string msgTypeId)
        {
            AlertMsgMapingModel mapper = null;
            // Returns null for a blank id or one missing from the XML.
            if (!string.IsNullOrWhiteSpace(msgTypeId) && msgMappers.ContainsKey(msgTypeId))
            {
                mapper = msgMappers[msgTypeId];
            }
            return mapper;
        }

        public void PutEdaMsg(TradingMessageSysRmndr msgData)
        {
            msgQueue.Enqueue(msgData);
            queueEvent.Set();
        }

        private void ProcessQueue()
        {
            while (true)
            {
                if (msgQueue.Count > 0)
                {
                    try
                    {
                        // The worker takes one message per pass, then pauses 100 ms, so a burst of
                        // five messages opens popups roughly half a second apart.
                        TradingMessageSysRmndr msgData = (TradingMessageSysRmndr)msgQueue.Dequeue();
                        // The worker is not the UI thread, so the popup is posted asynchronously.
                        // Errors while building the window arise on the UI thread, not in this
                        // catch.
                        DispatcherHelper.CheckBeginInvokeOnUI(() => ShowPopup(msgData));
                        Thread.Sleep(100);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                        continue;
                    }
                }
                // The worker reaches this only when the queue is empty, and blocks here until
                // PutEdaMsg signals.
                queueEvent.WaitOne();
            }
        }

        private void ShowPopup(TradingMessageSysRmndr msgData)
        {
            MsgPopupWindow window = new MsgPopupWindow();
            AlertMsgMapingModel mapper = GetMsgMappperByMTpId(msgData.RmndrTpId);
            // With no mapping, the view model gets the enum's zero value.
            FlowType flowType = mapper != null ? mapper.FlowType : default(FlowType);
            MsgPopupViewModel viewModel = new MsgPopupViewModel(msgData, flowType);
            window.DataContext = viewModel;
            SetPopupPosition(window);
            window.Show();
            // Toggling Topmost brings the new popup in front of other windows without pinning it
            // there.
            window.Topmost = true;
            window.Topmost = false;
        }

        private void SetPopupPosition(Window window)
        {
            double workWidth = SystemParameters.WorkArea.Width;
            double workHeight = SystemParameters.WorkArea.Height;
            // Anchors the popup at the bottom-right of the work area using a fixed height of 126.
            // For example, a 1920×1040 work area and a 300-wide window give Left 1607 and Top 882.
            double left = workWidth - window.Width - 13d;
            int popupHeight = 126;
            double top = workHeight - popupHeight - 32d;
            window.Left = left;
            window.Top = top;
        }

        public void PutVoiceRmndr(string rmndrInd)
        {
            if (!voiceRmndrs.Contains(rmndrInd))
            {
                voiceRmndrs.Add(rmndrInd);
            }
        }

        public void RemoveVoiceRmndr(string rmndrInd)
        {
            if (voiceRmndrs.Contains(rmndrInd))
            {
                voiceRmndrs.Remove(rmndrInd);
            }
        }

        public void Say(TradingMessageSysRmndr msgData)
        {
            // Speaks only when the reminder type was registered through PutVoiceRmndr and the
            // message carries text.
            if (!string.IsNullOrWhiteSpace(msgData.RmndrTpId) && voiceRmndrs.Contains(msgData.RmndrTpId) && !string.IsNullOrWhiteSpace(msgData.RmndrCntDsc))
            {
                VoiceSpeech.Instance.Say(msgData.RmndrCntDsc);
            }
        }
    }
}
