/*
 * Page code-behind that loads its XAML, then leaves no grid columns frozen.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 当前挂单模块页面
    /// </summary>
    public partial class CurrentEntrustPage : Allemex.Common.UIFrame.TabPanel.BasePage 
    {
        public CurrentEntrustPage()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which assigns BondDataGird.
            BondDataGird.FrozenColumnCount = 0; 
        }
    }
}
