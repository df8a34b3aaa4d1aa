/*
 * User control that takes its view model through the CurrentTrade dependency property and makes it
 * the control's DataContext, so the XAML bindings follow whichever trade object is assigned. Each
 * change to the property runs the static callback. The callback forwards to SetCurTrade on the
 * instance. Any exception raised there is passed to ExManager.ProcessException instead of escaping
 * from the property setter.
 */
using Velritor.Plugin.Foreign.ViewModel;
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignExchangTransactionControl.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignExchangTransactionControl : UserControl
    {
        public static readonly DependencyProperty CurrentTradeProperty = DependencyProperty.Register("CurrentTrade", typeof(ForeignExchangTransactionCtrViewModel), typeof(ForeignExchangTransactionControl), new PropertyMetadata(null, OnCurrentTradeChanged));

        private static void OnCurrentTradeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var foreignExchangTransactionControl = d as ForeignExchangTransactionControl;
                if (foreignExchangTransactionControl != null)
                {
                    foreignExchangTransactionControl.SetCurTrade();
                }
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, null, null);
            }
        }

        public ForeignExchangTransactionCtrViewModel CurrentTrade
        {
            get { return (ForeignExchangTransactionCtrViewModel)GetValue(CurrentTradeProperty); }
            set { SetValue(CurrentTradeProperty, value); }
        }

        void SetCurTrade()
        {
            // A null value returns early, so clearing CurrentTrade leaves the previous DataContext
            // in place.
            if (CurrentTrade == null)
                return;
            
            DataContext = CurrentTrade;
        }
        public ForeignExchangTransactionControl()
        {
            InitializeComponent();
        }
    }
}
