/*
 * Code-behind for a BasePage-derived tab page. Construction does nothing beyond
 * InitializeComponent, so whatever the page shows comes from its XAML part.
 */
using Velritor.Plugin.Cmdty.Model;
using Allemex.Common;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using System.Windows.Resources;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 交易查询控件
    /// </summary>
    public partial class TransactionQueryPage : Allemex.Common.UIFrame.TabPanel.BasePage
    {
        public TransactionQueryPage()
        {
            InitializeComponent();
        }

    }
}
