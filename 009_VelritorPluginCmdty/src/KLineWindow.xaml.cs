/*
 * Builds a commodity chart page by placing two TradingView chart controls and a studies picker
 * into the XAML grid named TradingVw at construction. A study chosen in the picker is applied to
 * the first chart only.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Skin;
using Allemex.Common.TradingView.Model;
using Newtonsoft.Json;
using Allemex.Common.TradingView;
using Velritor.Frame.CommonControl.TradingView;
using Allemex.Core.Logger;
using System.Windows.Controls.Primitives;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// KLinePage.xaml 的交互逻辑
    /// </summary>
    public partial class KLinePage : BasePage
    {
        private TradingViewControl TradingView1;
        private TradingViewControl TradingView2;

        #region 构造函数
        public KLinePage()
        {
            InitializeComponent();
            // Runs after InitializeComponent because TradingVw exists only once the XAML has been
            // loaded.
            LoadTradingView();
        }

        #endregion

        public void LoadTradingView()
        {
            TradingView1 = new TradingViewControl(null, null, TradingEnum.Cmdty);
            TradingView2 = new TradingViewControl(null, null, TradingEnum.Cmdty);
            // The second chart sits in column 1 and spans two rows, so it runs alongside both the
            // first chart and the studies picker.
            Grid.SetColumn(TradingView2, 1);
            Grid.SetRowSpan(TradingView2, 2);

            TradingVw.Children.Add(TradingView1);
            TradingVw.Children.Add(TradingView2);

            StudiesControl studiesControl = new StudiesControl();
            // Row 1 in column 0 puts the picker under the first chart, which keeps the default
            // position of row 0, column 0.
            Grid.SetRow(studiesControl, 1);
            TradingVw.Children.Add(studiesControl);
            studiesControl.ButtonClick += Studies_ButtonClick;
        }

        private void Studies_ButtonClick(object sender, string e)
        {
            if (TradingView1 != null)
                TradingView1.SetStudy(e);
        }
    }
}
