using Allemex.Common.UIFrame.View;
using Velritor.Plugin.Foreign.Data;
using Allemex.Common.Env;
using Velritor.Plugin.Foreign.Common;
using Allemex.Common;

using Allemex.UIFrame.DialogEx;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Plugin.Foreign.Messages;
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
            // Only loads the XAML, which declares the cbxForeignAccount combo box. This window
            // keeps no state in code-behind.
            InitializeComponent();
        }
    }
}
