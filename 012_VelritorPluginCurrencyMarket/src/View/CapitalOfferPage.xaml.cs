/*
 * Code-behind for a WPF page built from its XAML markup on a BasePage base; the constructor does
 * nothing but build that markup.
 */
using System.Windows;
using System.Windows.Controls;
using Velritor.Frame.Common;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication;
using Newtonsoft.Json.Linq;
using Velritor.Frame.CommonControl;
using System.Windows.Controls.Primitives;
using Allemex.MQ;
using Newtonsoft.Json;

namespace Velritor.Plugin.CurrencyMarket.View
{
    /// <summary>
    /// CapitalOfferPage.xaml 的交互逻辑
    /// </summary>
    public partial class CapitalOfferPage : BasePage
    {

        public CapitalOfferPage()
        {
            // Named XAML controls stay null until this call returns, so any setup added later must
            // follow it.
            InitializeComponent();
        }
    }
}
