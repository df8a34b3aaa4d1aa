/*
 * Confirmation window whose code-behind only loads its XAML layout; its content and actions come
 * from the markup and its bindings.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Common.Env;
using Allemex.Common;

using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingDocumentConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingDocumentConfirmWindow : BaseWindow
    {
        public SwapTradingDocumentConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
