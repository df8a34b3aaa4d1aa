/*
 * Chart-settings bar that turns user picks into events for its host. A resolution radio button
 * raises RadioButtonClick, a combo item raises ComboBoxClick with its Tag, and a checkbox raises
 * CheckBoxClick. The radio and combo handlers share IsOtherChange as a guard, so selections
 * changed by code here return without raising events. LastTimeSharing carries the previous radio
 * choice forward so that leaving "1d" can be flagged.
 */
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// ChartChangeControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChartChangeControl : UserControl
    {
        List<ChartVo> ChartList;
        public bool IsOtherChange = false;
        /// <summary>
        /// True after "1d" is chosen and cleared on the next other resolution, which then passes
        /// resetResolution true. For example, "1d" then "5m" passes true, while "5m" then "15m"
        /// passes false.
        /// </summary>
        public bool LastTimeSharing = false;
        public ChartChangeControl()
        {
            InitializeComponent();
            InitializeList();
            ChartGrid.IsEnabled = false;
        }
        void InitializeList()
        {
            if (ChartList == null)
                ChartList = new List<ChartVo>();
            else
                ChartList.Clear();
        }

        public void Enabled()
        {
            // Invoke runs synchronously on the UI thread, so callers on other threads can use
            // this.
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                ChartGrid.IsEnabled = true;
            });
            
        }

        public event EventHandler<string> ComboBoxClick;

        private void combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsInitialized is false while InitializeComponent is still loading the XAML, so
            // selections made during load raise nothing.
            if (IsOtherChange||!this.IsInitialized) return;
            try
            {

                // A null source or item, or a selection that is not a ComboBoxItem, throws and is
                // logged by the catch below, as are exceptions from ComboBoxClick listeners.
                var item = (e.Source as ComboBox).SelectedItem as ComboBoxItem;

                var tag = item.Tag as string;
                if (tag != null)
                {
                    ComboBoxClick?.Invoke(sender, tag);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        public delegate void EventHandler1(string sender, bool e);

        public event EventHandler1 RadioButtonClick;

        private void OneMinute_Checked(object sender, RoutedEventArgs e)
        {
            if (IsOtherChange || !this.IsInitialized) return;
            try
            {
                var radio = e.Source as RadioButton;
                var tag = radio.Tag as string;
                // Set before changing selections so any guarded handler they trigger returns
                // early, and cleared before RadioButtonClick so later user picks are handled.
                IsOtherChange = true;
                bool ResetResolution = false;
                //分时逻辑处理
                if (tag == "1d")
                {
                    a2.IsSelected = true;
                
                    combo.IsEnabled = false;
                    LastTimeSharing = true;
                }
                else
                {
                    if (LastTimeSharing)
                    {
                        // Leaving "1d" asks the host to restore its chart type, and a1 is selected
                        // again to match.
                        ResetResolution = true;
                        LastTimeSharing = false;
                        a1.IsSelected = true;

                    }
                    combo.IsEnabled = true;
                }
                IsOtherChange = false;
                if (tag != null)
                {
                    RadioButtonClick?.Invoke(tag, ResetResolution);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 刷新为1分钟K线
        /// </summary>
        public void RefeashOneMinute()
        {
            // Guarded so the check and selection changes below do not re-raise RadioButtonClick or
            // ComboBoxClick.
            IsOtherChange = true;
            OneMinute.IsChecked = true;
            a1.IsSelected = true;
            combo.IsEnabled = true;
            IsOtherChange = false;
        }
        public delegate void CheckBoxEvent(bool flag);

        public event CheckBoxEvent CheckBoxClick;
        /// <summary>
        /// 显示成交量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var check = sender as CheckBox;
            // A null IsChecked counts as false.
            var isChecked = check.IsChecked.HasValue ? check.IsChecked.Value : false;
            CheckBoxClick?.Invoke(isChecked);
        }
    }

    public class ChartVo
    {
        public string Name { get; set; }
        public System.Windows.Controls.Image Images { get; set; }
    }
}
