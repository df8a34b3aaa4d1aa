/*
 * Code-behind for a BaseWindow whose constructor only loads the window's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Velritor.Plugin.Foreign.ViewModel.SmartTrade;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    public partial class CustomSurvey : BaseWindow
    {
        public CustomSurvey()
        {
            InitializeComponent();
        }
    }
}
