/*
 * Main shell window that keeps the IsCanRestore flag in step with its own maximize and restore
 * commands. It forwards tab-control load and resize events to MainViewModel. It also scales the
 * whole window content by the zoom factor from SystemConfigHandler.Instance. That factor is
 * applied again on each window resize and whenever the handler raises FactorChangeEvent, which the
 * constructor subscribes to.
 */
using Velritor.Frame.Helper;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using System.Windows.Threading;

namespace Velritor.Frame.View
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : BaseWindow
    {
        /// <summary>
        /// Defaults to false. Within this class it is set only by the constructor and the maximize
        /// and restore handlers, so a window state change made any other way does not update it.
        /// </summary>
        public static readonly DependencyProperty IsCanRestoreProperty = DependencyProperty.Register("IsCanRestore", typeof(bool), typeof(MainWindow), new PropertyMetadata(false));
        public bool IsCanRestore
        {
            get
            {
                return (bool)base.GetValue(IsCanRestoreProperty);
            }
            set
            {
                base.SetValue(IsCanRestoreProperty, value);
            }
        }
        public MainWindow()
        {
            InitializeComponent();
            // Covers a window that starts maximized from its XAML, where the maximize command
            // never ran.
            if (WindowState == WindowState.Maximized)
            {
                this.IsCanRestore = true;
            }
            // Later factor changes rescale the content at once, without waiting for a resize.
            SystemConfigHandler.Instance.FactorChangeEvent += DoVisualZoom;
        }

        private void CaptionControlBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A double click returns before DragMove. DragMove throws when the left button is
                // no longer pressed, which is why the call is wrapped in the catch.
                if (e.ClickCount == 2) return;
                DragMove();
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex);
            }
        }
        #region 顶部工具栏
        private void MinWindowButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MaxWindowButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
            IsCanRestore = true;
        }
        private void RestoreWindowButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
            IsCanRestore = false;
        }
       #endregion

        /// <summary>
        /// 页签控件加载与尺寸变化交给VM计算可显示的页签数
        /// </summary>
        private void MainTabControl_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModel.MainViewModel)?.MainTabcontrol_Loaded(sender, e);
        }

        private void MainTabControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            (DataContext as ViewModel.MainViewModel)?.MainTabcontrol_SizeChanged(sender, e);
        }

        void NotifyCtl_NotifyMsgClick(double boardW)
        {
            DoVisualZoom(boardW);
        }

        void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each resize reapplies the current factor, building a new transform every time.
            double visualFactor = SystemConfigHandler.Instance.Factor;
            DoVisualZoom(visualFactor);
        }
        /// <summary>
        /// Sets a uniform ScaleTransform as a LayoutTransform, so layout is measured at the scaled
        /// size. For example, a factor of 1.25 makes all content 25% larger. If Content is not a
        /// FrameworkElement, the resulting null reference is caught and logged.
        /// </summary>
        private void DoVisualZoom(double visualFactor)
        {
            try
            {
                double w = (this.ActualWidth / visualFactor);
                double h = (this.ActualHeight / visualFactor);
                //按系数缩放窗体内容
                (this.Content as FrameworkElement).LayoutTransform = new System.Windows.Media.ScaleTransform(visualFactor, visualFactor);

            }
            catch (Exception err)
            {
                LogHelper.Error(err);
            }
        }
    }
}
