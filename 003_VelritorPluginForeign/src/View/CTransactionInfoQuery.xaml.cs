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
using Allemex.Core.Scene.Infrastructure;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// 交易查询
    /// </summary>
    public partial class CTransactionInfoQuery : BasePage
    {
        public CTransactionInfoQuery()
        {
            // InitializeComponent builds the five filter combos from the XAML; the page has no
            // buttons, so the filters are its only declared content and are null before this call.
            InitializeComponent();
        }
    }
}
