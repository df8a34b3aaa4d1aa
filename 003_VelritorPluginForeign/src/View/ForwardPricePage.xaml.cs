/*
 * Code-behind for a BasePage whose constructor only loads the page's XAML markup.
 */
using System.Windows;
using Velritor.Plugin.Foreign.ViewModel.SmartTrade;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ForwardPricePage : BasePage
    {
        bool _isNewAdd;

        public ForwardPricePage()
        {
            InitializeComponent();
        }
    }
}
