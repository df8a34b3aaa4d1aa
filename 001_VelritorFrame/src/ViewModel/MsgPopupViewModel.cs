/*
 * Backs a popup that shows one system reminder message and closes itself after a short countdown.
 * The constructor copies the reminder's ids and texts into bindable properties and works out the
 * message source from its product and reminder type ids. When the view loads, access to the
 * reminder's flow is checked for the current company to enable the view button, and a one-second
 * timer starts counting down to an automatic close. The view command sends a panel message asking
 * for the flow to be opened and restores the main window if it is minimized. The close command
 * stops the countdown and closes the popup.
 */
using Velritor.Frame.Helper;
using Velritor.Frame.Model.MainWindow;
using Velritor.Frame.View;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Xml.Schema;

namespace Velritor.Frame.ViewModel
{
    public class MsgPopupViewModel : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// Countdown decremented once per timer tick; starting at 5, it reaches -1 on the sixth
        /// tick, about six seconds after load, and the window then closes.
        /// </summary>
        private int currentSecond = 5;
        private System.Timers.Timer timer;
        /// <summary>
        /// Flow the reminder belongs to, used both for the access check and for the message sent by
        /// Look.
        /// </summary>
        private FlowType flowType;
        #endregion

        #region 属性
        /// <summary>
        /// 提醒类型ID
        /// </summary>
        public string RmndrTpId { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string PdId { get; set; }

        private string cstWarnGrd;
        /// <summary>
        /// 信息提示标红部分
        /// </summary>
        public string CstWarnGrd
        {
            get
            {
                return cstWarnGrd;
            }
            set
            {
                Set(() => CstWarnGrd, ref cstWarnGrd, value);
            }
        }

        private string msgTtl;
        /// <summary>
        /// 提示标题
        /// </summary>
        public string MsgTtl
        {
            get
            {
                return msgTtl;
            }
            set
            {
                Set(() => MsgTtl, ref msgTtl, value);
            }
        }

        private string rmndrCntDsc;
        /// <summary>
        /// 提示内容
        /// </summary>
        public string RmndrCntDsc
        {
            get
            {
                return rmndrCntDsc;
            }
            set
            {
                Set(() => RmndrCntDsc, ref rmndrCntDsc, value);
            }
        }

        private string source;
        /// <summary>
        /// 来源
        /// </summary>
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                Set(() => Source, ref source, value);
            }
        }

        private bool isLookEnable;
        /// <summary>
        /// 查看是否可用
        /// </summary>
        public bool IsLookEnable
        {
            get
            {
                return isLookEnable;
            }
            set
            {
                Set(() => IsLookEnable, ref isLookEnable, value);
            }
        }


        private ICommand closeWindowCommand;
        /// <summary>
        /// 关闭窗体
        /// </summary>
        public ICommand CloseWindowCommand
        {
            get
            {
                return closeWindowCommand ?? (closeWindowCommand = new RelayCommand(CloseWindown));
            }
        }

        private ICommand lookCommand;
        /// <summary>
        /// 查看命令
        /// </summary>
        public ICommand LookCommand
        {
            get
            {
                return lookCommand ?? (lookCommand = new RelayCommand(Look));
            }
        }
        #endregion
        #region 构造函数
        public MsgPopupViewModel(TradingMessageSysRmndr msg, FlowType flowType)
        {
            // Set through the field so the view button starts enabled; InitButtonAccess may turn
            // it off once the view loads.
            isLookEnable = true;
            this.RmndrTpId = msg.RmndrTpId;
            this.PdId = msg.PdId;
            //计算当前消息的来源
            Source = AlertMsgHelper.GetAlertSource(msg.PdId, msg.RmndrTpId);
            this.CstWarnGrd = msg.CstWarnGrd;
            this.MsgTtl = msg.MsgTtl;
            this.RmndrCntDsc = msg.RmndrCntDsc;
            this.flowType = flowType;
        }
        #endregion
        #region 方法

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            InitButtonAccess();
            // System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms, which is
            // why Timer_Elapsed dispatches the close to the UI thread.
            timer = new Timer(1000);
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        /// <summary>
        /// 初始化查看按钮是否可以操作
        /// </summary>
        private void InitButtonAccess()
        {
            // If reading the company or checking access throws, the error is logged and the button
            // keeps its current enabled state.
            try
            {
                string company = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;

                this.IsLookEnable = ModuleItemHandler.Instance.HasModuleItemAccess(company, this.flowType);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 查看
        /// </summary>
        private void Look()
        {
            try
            {
                PanelMsgDefinition msg = new PanelMsgDefinition()
                {
                    FlowType = this.flowType,
                    IsUseServiceModule = true
                };
                // Delivered only to messenger recipients registered with ApplicationContext's
                // PanelMsgToken; the popup itself stays open and its countdown keeps running.
                this.MessengerInstance.Send<PanelMsgDefinition>(msg, ApplicationContext.Instance.PanelMsgToken);
                //如果最小化了主界面，则需要还原主界面
                var tradeWindow = Application.Current.MainWindow;
                if (tradeWindow != null && tradeWindow.WindowState == WindowState.Minimized)
                {
                    tradeWindow.WindowState = WindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("MsgPopupViewModel.Look异常 ：", ex);
            }
        }
        /// <summary>
        /// 定时器时间
        /// </summary>
        /// <param name="sender">通知</param>
        /// <param name="e">参数</param>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            currentSecond--;
            if (currentSecond < 0)
            {
                // Stopping first prevents further ticks from decrementing the counter again and
                // queuing repeated closes.
                timer.Stop();

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //关闭窗口
                    Close();
                });
            }
        }

        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        private void CloseWindown()
        {
            // The timer exists only after ViewLoaded, so it is null-checked; stopping it keeps a
            // later tick from closing the window a second time.
            if (this.timer != null && this.timer.Enabled)
            {
                this.timer.Stop();
            }
            Close();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void Close()
        {
            // With no attached window, closing does nothing.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }
        #endregion
    }
}
