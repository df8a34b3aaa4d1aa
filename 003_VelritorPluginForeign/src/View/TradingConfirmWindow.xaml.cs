/*
 * Window code-behind; the constructor just loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    public partial class TradingConfirmWindow : BaseWindow
    {
        public TradingConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
