/*
 * Code-behind for the entrustment query page, a BasePage whose constructor builds its
 * XAML-declared layout by calling InitializeComponent and does nothing else.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// EntrustmentQueryPage.xaml 的交互逻辑
    /// </summary>
    public partial class EntrustmentQueryPage : BasePage
    {
        public EntrustmentQueryPage()
        {
            InitializeComponent();
        }
    }
}
