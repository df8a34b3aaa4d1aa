/*
 * Code-behind for a WPF page built on BasePage; it adds no logic beyond loading the content
 * declared in its XAML markup.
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
    /// 作业查询
    /// </summary>
    public partial class COrderInfoQueryPage : BasePage
    {
        public COrderInfoQueryPage()
        {
            // Builds the page from its XAML, and elements named in the markup stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
