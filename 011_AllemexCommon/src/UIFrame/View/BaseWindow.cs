/*
 * Base window that adds bindable title, toolbar and close-button-visibility properties and
 * connects itself to its view-model. Once loaded, it hooks the template parts named HeadGrid, for
 * dragging the window, and CloseBtn, for closing it. When the DataContext implements
 * IViewViewModel, it hands that view-model the window and signals load; unloading signals
 * ViewUnLoaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Allemex.Core.Logger;

namespace Allemex.Common.UIFrame.View
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class BaseWindow : Window
    {
        #region Properties

        /// <summary>
        /// 标题栏内容
        /// </summary>
        public static readonly DependencyProperty TitleContentProperty =
            DependencyProperty.Register("TitleContent", typeof(object), typeof(BaseWindow));

        public object TitleContent
        {
            get
            {
                return GetValue(TitleContentProperty); 
            }

            set
            {
                SetValue(TitleContentProperty, value); 
            }
        }

        /// <summary>
        /// 窗口顶部右侧工具栏内容
        /// </summary>
        public static readonly DependencyProperty SubTitleContentProperty =
            DependencyProperty.Register("SubTitleContent", typeof(object), typeof(BaseWindow));

        public object SubTitleContent
        {
            get
            {
                return GetValue(SubTitleContentProperty);
            }

            set
            {
                SetValue(SubTitleContentProperty, value);
            }
        }

        /// <summary>
        /// 关闭按钮可见性
        /// </summary>
        public static readonly DependencyProperty CloseBtnVisibleProperty =
            DependencyProperty.Register("CloseBtnVisible", typeof(Visibility), typeof(BaseWindow), 
                new PropertyMetadata() { DefaultValue = Visibility.Visible});

        /// <summary>
        /// Defaults to Visible through the registration metadata.
        /// </summary>
        public Visibility CloseBtnVisible
        {
            get
            {
                return (Visibility)GetValue(CloseBtnVisibleProperty);
            }

            set
            {
                SetValue(CloseBtnVisibleProperty, value);
            }
        }
        #endregion

        #region Constractor

        /// <summary>
        /// Template parts are looked up in Loaded rather than here because the control template is
        /// applied only after construction.
        /// </summary>
        public BaseWindow()
        {
            Loaded += MainWindow_Loaded;
            Unloaded += BaseWindow_Unloaded;
        }
        #endregion

        #region Load阶段注册事件

        /// <summary>
        /// 视图加载完成处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both parts are optional: a template lacking an element of that name and type simply
            // leaves that feature unwired.
            Grid HeadGrid = this.Template.FindName("HeadGrid", this) as Grid;
            if (HeadGrid != null)
            {
                HeadGrid.MouseLeftButtonDown += WindowDrapMove;
            }

            Button CloseBtn = this.Template.FindName("CloseBtn", this) as Button;
            if (CloseBtn != null)
            {
                CloseBtn.Click += CloseBtn_Click;
            }

            // Window is assigned before ViewLoaded, so it is already available inside that call,
            // and IsViewLoaded turns true only after ViewLoaded returns. A DataContext that is not
            // an IViewViewModel is ignored.
            IViewViewModel vm = (this.DataContext as IViewViewModel);
            if (vm != null)
            {
                vm.Window = this;
                vm.ViewLoaded();
                vm.IsViewLoaded = true;
            }
        }

        private void BaseWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            IViewViewModel vm = this.DataContext as IViewViewModel;
            if (vm != null)
            {
                vm.ViewUnLoaded();
            }
        }
        #endregion

        #region EventHandler

       
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // ClosePopupWinAction runs first; the window then closes whether or not a view-model
            // or action exists.
            IViewViewModel vm = (this.DataContext as IViewViewModel);
            if (vm != null && vm.ClosePopupWinAction != null)
            {
                vm.ClosePopupWinAction();

            }

            this.Close();
        }

        /// <summary>
        /// 窗体移动
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void WindowDrapMove(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left mouse button is not pressed, so failures are logged
            // instead of escaping the mouse handler.
            try
            {
                this.DragMove();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        #endregion
    }
}
