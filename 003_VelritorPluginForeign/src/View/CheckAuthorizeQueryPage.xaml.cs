/*
 * Code-behind for a WPF page on BasePage that holds no state or handlers of its own, only its
 * XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Allemex.Communication;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame;
using System.Windows.Controls.Primitives;
using LiveCharts;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// 交易复审与录入查询
    /// </summary>
    public partial class CheckAuthorizeQueryPage : BasePage
    {
        public CheckAuthorizeQueryPage()
        {
            // Loads the markup into this page; any logic added to the constructor belongs after
            // this call, once named controls exist.
            InitializeComponent();
        }
    }
}
