/*
 * Code-behind for a page built on BasePage; all it does is load its XAML layout in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// CurrentHoldPositionPage.xaml 的交互逻辑
    /// </summary>
    public partial class CurrentHoldPositionPage : BasePage
    {
        public CurrentHoldPositionPage()
        {
            InitializeComponent();
        }
    }
}
