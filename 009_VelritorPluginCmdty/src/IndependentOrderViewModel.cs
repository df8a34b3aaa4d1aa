/*
 * Backs a standalone order window that hosts an order control and its width. CloseWindow first
 * raises OnCloseWindowEvent, when anyone subscribed, so the owner can close the window. It then
 * clears the hosted control, so handlers still see it while running.
 */
using Allemex.Common.UIFrame.View;
using System;
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Model For Order Window
    /// </summary>
    public class IndependentOrderViewModel : BaseViewModel
    {
        #region delegate & event

        /// <summary>
        /// Close Window Event
        /// </summary>
        public event CloseWindowHandler OnCloseWindowEvent;

        #endregion delegate & event


        /// <summary>
        /// 委托界面
        /// </summary>
        private FrameworkElement _orderControlContent = null;
        /// <summary>
        /// 委托界面
        /// </summary>
        public FrameworkElement OrderControlContent
        {
            get { return _orderControlContent; }
            // MvvmLight's Set raises PropertyChanged only on a real change, so the window swaps
            // its content when a new control is assigned.
            set { Set(() => OrderControlContent, ref _orderControlContent, value); }
        }

        private double _ControlWidth;
        /// <summary>
        /// Bindable width for the window; nothing in this class sets it.
        /// </summary>
        public double ControlWidth
        {
            get
            {
                return _ControlWidth;
            }
            set
            {
                Set(() => ControlWidth, ref _ControlWidth, value);
            }
        }


        #region constructor

        /// <summary>
        /// initiate Model
        /// </summary>
        public IndependentOrderViewModel()
        {
        }


        #endregion constructor

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void CloseWindow()
        {
            // The null check avoids raising the event when no handler is attached.
            if (OnCloseWindowEvent != null)
            {
                OnCloseWindowEvent();
            }
            OrderControlContent = null;
        }

        #region Define Delegate

        /// <summary>
        /// If need to close window
        /// </summary>
        public delegate void CloseWindowHandler();

        #endregion Define Delegate
    }
}
