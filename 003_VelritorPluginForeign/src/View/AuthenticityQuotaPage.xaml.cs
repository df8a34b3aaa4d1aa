/*
 * Code-behind for a BasePage-derived page. The constructor only loads the XAML content, so any
 * layout and behaviour come from the markup or the base class.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Controls;


using Allemex.Common.UIFrame.Flow;
using Newtonsoft.Json;
using Allemex.MQ.Manager;
using Allemex.Common.Env;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame.TabPanel;

using Allemex.Communication;
using System.Timers;


namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// AuthenticityQuotaPage.xaml 的交互逻辑
    /// </summary>
    public partial class AuthenticityQuotaPage : BasePage
    {
        public AuthenticityQuotaPage()
        {
            InitializeComponent();
        }
    }

    
}
