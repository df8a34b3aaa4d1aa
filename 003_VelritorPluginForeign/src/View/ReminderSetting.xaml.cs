/*
 * Code-behind for a BaseWindow whose constructor only loads the window's XAML markup.
 */
using Velritor.Plugin.Foreign.ViewModel.SmartTrade;
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ReminderSetting : BaseWindow
    {
        public ReminderSetting()
        {
            InitializeComponent();
        }
    }
}
