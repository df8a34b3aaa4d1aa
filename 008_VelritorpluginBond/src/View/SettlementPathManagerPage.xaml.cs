/*
 * Code-behind for the settlement path management page, limited to constructing its XAML view.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core;
using GalaSoft.MvvmLight.Messaging;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Velritor.Frame;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 交易管理/债券天标
    /// 结算途径管理
    /// </summary>
    public partial class SettlementPathManagerPage : BasePage
    {
        /// <summary>
        /// InitializeComponent creates the page's XAML-declared content; any code added here should
        /// come after this call.
        /// </summary>
        public SettlementPathManagerPage()
        {
            InitializeComponent();
        }
    }
}
