/*
 * Code-behind for the sales protocol detail window; the only step it performs is building its XAML
 * view.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using System.Security.Cryptography;
using System.Windows;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// SalesProtocolDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SalesProtocolDetailWindow : BaseWindow
    {
        /// <summary>
        /// InitializeComponent creates the window's XAML-declared content and bindings before the
        /// window is shown.
        /// </summary>
        public SalesProtocolDetailWindow()
        {
            InitializeComponent();
        }
    }
}
