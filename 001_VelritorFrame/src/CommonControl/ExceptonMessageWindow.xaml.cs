/*
 * Shows an exception in a modal window: the caller supplies the title, and the body text is the
 * DtlMsg of an AbstractCommonException or the Message of any other exception, with its visibility
 * toggled by clicking the details label. Popup fills the text, optionally starts a one-second
 * timer that counts down on the button and then closes the window, and finally blocks in
 * ShowDialog. The timer raises its ticks off the UI thread, so each UI change goes through the
 * Dispatcher, and the OK and Cancel handlers stop the timer before closing. The theme constructor
 * merges a Light or Dark skin dictionary into the window's resources.
 */
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Skin;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// ExceptonMessageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExceptonMessageWindow : Window, IExceptionHandler
    {
        /// <summary>
        /// True while the exception text is hidden; each click on the details label flips it
        /// together with the text's visibility and the label caption.
        /// </summary>
        bool isDetailHide = true;

        /// <summary>
        /// 异常提示时自动关闭的倒计时时间
        /// </summary>
        int delayTime = 5;

        /// <summary>
        /// The exception being shown, set by the private constructor or by Popup.
        /// </summary>
        private Exception ex;
        /// <summary>
        /// Set by Popup; Handle stops the timer only when this is true.
        /// </summary>
        private bool isAutoClosed = false;
        /// <summary>
        /// Created by each auto-closing Popup call and stopped and disposed either by Handle or by
        /// the countdown itself.
        /// </summary>
        private Timer timer;

        private ExceptonMessageWindow(Exception exception)
        {
            isDetailHide = true;
            this.delayTime = 5;
            InitializeComponent();
            ex = exception;
            // A null exception leaves the body text as the XAML defines it.
            if (ex != null)
            {
                // 如果是公司通用异常类型
                if (exception is AbstractCommonException)
                {
                    AbstractCommonException tmpException = (AbstractCommonException)exception;
                    ExceptionTxb.Text = tmpException.DtlMsg;
                }
                else
                {
                    ExceptionTxb.Text = exception.Message;
                }
            }
        }
        public ExceptonMessageWindow(SkinEnum theme)
        {
            isDetailHide = true;
            this.delayTime = 5;

            InitializeComponent();
            try
            {
                // SkinEnum.White selects Light, and every other value selects Dark.
                string skinName = (theme == SkinEnum.White ? "Light" : "Dark");
                // If loading the dictionary fails, the error is logged and the window still opens
                // without that theme.
                this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("Skins/Themes/" + skinName + ".xaml", UriKind.RelativeOrAbsolute) });
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        public ExceptonMessageWindow()
        {            
            isDetailHide = true;
            this.delayTime = 5;
            InitializeComponent();
        }
        /// <summary>
        /// 抛出异常的窗口
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="exTitle"></param>
        public void Popup(Exception ex, string exTitle)
        {
            // Shows the window without auto-close; the 0 delay has no effect because the timer is
            // never started.
            Popup(ex, exTitle, false, 0);
        }

        /// <summary>
        /// 弹出异常的窗口
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="exTitle"></param>
        /// <param name="isAutoClosed"></param>
        /// <param name="delayTime"></param>
        public void Popup(Exception ex, string exTitle, bool isAutoClosed, int delayTime)
        {
            this.ex = ex;
            this.isAutoClosed = isAutoClosed;
            this.delayTime = delayTime;

            ExceptionTitle.Text = exTitle;
            if (ex != null)
            {
                // 如果是公司通用异常类型
                if (this.ex is AbstractCommonException)
                {
                    AbstractCommonException tmpException = (AbstractCommonException)ex;
                    ExceptionTxb.Text = tmpException.DtlMsg;
                }
                else
                {
                    ExceptionTxb.Text = ex.Message;
                }
            }

            if (isAutoClosed)
            {
                // A delay below 1 falls back to 5 seconds.
                this.delayTime = (isAutoClosed && delayTime < 1 ? 5 : delayTime);
                SendBtn.Content = String.Format("关闭({0})", this.delayTime);
                // System.Timers.Timer raises Elapsed every 1000 ms on a thread-pool thread, not on
                // the UI thread.
                timer = new Timer(1000);
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }

            // Turning Topmost on and then off brings the window to the front once without keeping
            // it above other windows.
            Topmost = true;
            Topmost = false;
            // Blocks the caller until the window closes, either from a button or from the
            // countdown.
            this.ShowDialog();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Starting from 5, the ticks count down 4, 3, 2, 1, 0, and the sixth tick takes
                // the count below 0 and closes the window, about six seconds after it opened.
                delayTime--;
                // Invoke runs the label update on the UI thread and waits for it to finish.
                this.Dispatcher.Invoke(() =>
                {
                    SendBtn.Content = String.Format("关闭({0})", delayTime);
                });
                if (delayTime < 0)
                {
                    timer.Stop();
                    timer.Dispose();
                    // Close must also run on the UI thread; it ends the ShowDialog call in Popup.
                    this.Dispatcher.Invoke(() =>
                    {
                        this.Close();
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            Handle();
            Close();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Handle();
            Close();
        }

        private void Handle()
        {
            // Stops the countdown so that it cannot try to close the window again after a button
            // has already closed it.
            if (isAutoClosed && timer != null)
            {
                try
                {
                    timer.Stop();
                    timer.Dispose();
                }
                catch (Exception e)
                {
                    LogHelper.Error(e);
                }
            }
        }

        /// <summary>
        /// 显示或隐藏详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblDetail_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (isDetailHide)
                {
                    isDetailHide = false;
                    ExceptionTxb.Visibility = Visibility.Visible;
                    DetailTxb.Text = "隐藏详细信息";
                }
                else
                {
                    isDetailHide = true;
                    ExceptionTxb.Visibility = Visibility.Collapsed;
                    DetailTxb.Text = "显示详细信息";
                }
                // Remeasures the window at once so it fits the shown or hidden text.
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                LogHelper.Error(String.Format("LblDetail_MouseDown error!{0}", ex));
            }
        }

        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {   
            // DragMove works only while the left mouse button is down, which holds inside this
            // MouseLeftButtonDown handler.
            this.DragMove();
        }
    }
}
