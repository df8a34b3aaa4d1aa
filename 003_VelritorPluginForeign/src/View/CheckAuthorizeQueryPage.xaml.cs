using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FreeMarketLibrary;
using Allemex.Core.Service;
using Allemex.Core.Service.BaseParameter;
using Allemex.Communication;
using Allemex.Communication.ServiceProxy;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame;
using Velritor.Plugin.Foreign.Common;
using System.Windows.Controls.Primitives;
using LiveCharts;
using Velritor.Plugin.Foreign.ResourceLocator;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// 交易复审与录入查询
    /// </summary>
    public partial class CheckAuthorizeQueryPage : BasePage
    {
        public CheckAuthorizeQueryPage()
        {
            // InitializeComponent builds the filter combos, document date picker and the review,
            // authorization and detail buttons from the XAML; named elements stay null until it
            // has run, so code touching them must come after this call.
            InitializeComponent();
        }
    }
}
