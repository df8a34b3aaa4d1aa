/*
 * Code-behind for the sales confirmation management page; it builds its XAML view and declares a
 * radio-button checked handler that the markup can wire to.
 */
using Velritor.Frame;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core;
using GalaSoft.MvvmLight.Messaging;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.DateRange;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 交易管理/债券天标
    /// 销售确认书管理
    /// </summary>
    public partial class SalesProtocolManagerPage : BasePage
    {
        /// <summary>
        /// InitializeComponent loads the page's XAML layout, including any handler wiring declared
        /// there, before the page is displayed.
        /// </summary>
        public SalesProtocolManagerPage()
        {
            InitializeComponent();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        { 
            
        }

    }
}
