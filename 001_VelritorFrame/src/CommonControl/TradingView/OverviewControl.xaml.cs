/*
 * Hosts a TradingViewControl in row 1 of OverviewGrd and wires the Studies and Chart bars to it.
 * Study clicks call SetStudy, combo tags become chart types, and radio tags go to TimeSharingChart
 * for "1d" or ChangeResolution otherwise. When the chart raises enabled, both bars are enabled.
 * Symbol and Term hold the current instrument and are passed on each resolution change, and
 * ChangeSymbol replaces them and resets chart and selector to one-minute candles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.TradingView.Model;
using GalaSoft.MvvmLight.Threading;

namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// OverviewControl.xaml 的交互逻辑
    /// </summary>
    public partial class OverviewControl : UserControl
    {
        public TradingViewControl tradingview;
        string Term = "SPOT";

        string Symbol;
        public OverviewControl(string symbol,string termDes, List<Symbol> list,TradingEnum tEnum)
        {
            Term = "SPOT";
            // Any missing argument returns before InitializeComponent, leaving tradingview and
            // Symbol null and Term "SPOT", so the null checks below skip chart calls.
            if (string.IsNullOrEmpty(symbol)||string.IsNullOrEmpty(termDes)||list==null||list.Count<=0)
            {
                return;
            }
            Symbol = symbol;
            Term = termDes;
            InitializeComponent();
            tradingview = new TradingViewControl(symbol,Term, list,tEnum);
            tradingview.enabled += Tradingview_enabled;
            Grid.SetRow(tradingview, 1);
            Grid.SetColumnSpan(tradingview, 2);
            OverviewGrd.Children.Add(tradingview);
            this.Studies.ButtonClick += Studies_ButtonClick;
            this.Chart.ComboBoxClick += Chart_ComboBoxClick;
            this.Chart.RadioButtonClick += Chart_RadioButtonClick;
        }

        private void Tradingview_enabled()
        {
            if(Studies!=null)
            {
                Studies.Enabled();
            }
            if (Chart != null)
            {
                Chart.Enabled();
            }
           
        }

        /// <summary>
        /// tag is the resolution tag and resetResolution asks to restore candle type 1 after leaving intraday view.
        /// </summary>
        private void Chart_RadioButtonClick(string tag, bool resetResolution)
        {
            // A blank Term falls back to "SPOT" before it is passed on.
            if (string.IsNullOrWhiteSpace(Term))
                Term = "SPOT";
            if ((tradingview != null && Symbol!=null))
            {
                if (tag == "1d")
                {
                    tradingview.TimeSharingChart(Symbol, Term);
                }
                else
                {
                    tradingview.ChangeResolution(Symbol,tag, Term);
                    // True only on the first non-"1d" pick after "1d"; for example, "1d" then "5m"
                    // switches the resolution and then sets chart type 1.
                    if(resetResolution)
                        tradingview.SetChartType(1);
                }
            }
        }

        private void Chart_ComboBoxClick(object sender, string tag)
        {
            if(tradingview!=null)
            {
                // A non-numeric tag makes int.Parse throw, and the exception reaches the catch in
                // ChartChangeControl.combo_SelectionChanged, where it is logged.
                tradingview.SetChartType(int.Parse(tag));
            }
            
        }


        private void Studies_ButtonClick(object sender, string study)
        {
            if(tradingview!=null)
            {
                tradingview.SetStudy(study);
            }
        }

        public void ChangeSymbol(string symbol,string term="SPOT")
        {
            Symbol = symbol;
            Term = term;
            if(tradingview!=null)
            {
                tradingview.ChangeResolution(symbol,"1m", term);
                tradingview.SetChartType(1);
            }
            //恢复控制器到1分钟K
            Chart.RefeashOneMinute();
        }

        public void Close()
        {
            if (tradingview != null)
            {
                tradingview.Close();
            }
        }
    }
}
