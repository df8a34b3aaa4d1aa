using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FreeMarketLibrary;
using Allemex.Core.Service;
using Allemex.Core.Service.BaseParameter;
using Allemex.Communication;
using Allemex.Communication.ServiceProxy;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Velritor.Plugin.Foreign.View.SpecialPage;
using Velritor.Plugin.Foreign.Common;
using Allemex.Common.Bean.Enum;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuotationBlockContainer.xaml 的交互逻辑
    /// </summary>
    public partial class QuotationBlockContainer : UserControl
    {
        public QuotationBlockContainer()
        {
            // InitializeComponent builds an empty grid; quotation blocks are not declared in the
            // XAML, so any blocks shown must be added to it after this call.
            InitializeComponent();
        }
    }
}
