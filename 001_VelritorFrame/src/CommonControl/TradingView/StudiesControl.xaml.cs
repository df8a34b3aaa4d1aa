/*
 * Shows a row of twelve study buttons drawn from a fixed catalog of 27 entries, and pages through
 * that catalog. The constructor fills studiesContentList and then builds the first page into buts.
 * MoveRight_Click and MoveLeft_Click read the KeyNum of the button at one end of the current page,
 * call RemovePageButtons, rebuild buts for a new window, and set IsEnabled on Lt and Gt. Each
 * button carries its StudiesContent in Tag, so btn_Click can raise ButtonClick with that entry's
 * UniqueValue. Button font size shrinks to fit through btn_OnSizeChanged and IsAutoSize, and the
 * grid stays disabled until Enabled is called.
 */
using Allemex.Core.Language;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// 技术指标按钮栏控件
    /// </summary>
    public partial class StudiesControl
    {

        /// <summary>
        /// Raised with the clicked button as sender and the UniqueValue of its StudiesContent as
        /// the argument, not the button's title.
        /// </summary>
        public event EventHandler<string> ButtonClick;
        /// <summary>
        /// Buttons on the current page, with slot k in grid column k+1. The paging handlers read
        /// slot 0 and slot 11 to find where the page sits in the catalog, so all twelve slots must
        /// be filled.
        /// </summary>
        private Button[] buts;
        /// <summary>
        /// Study catalog. The paging math treats each entry's KeyNum as its index in this list, so
        /// the two must stay equal.
        /// </summary>
        private List<StudiesContent> studiesContentList;


        /// <summary>
        /// 初始化<see cref="StudiesControl"/>类的新实例
        /// </summary>
        public StudiesControl()
        {
            // Created before InitializeComponent so that it exists by the time
            // SettingResourcesContent clears and fills it.
            studiesContentList = new List<StudiesContent>();
            InitializeComponent();
            // Must run before SettingChildControlContent, which indexes entries 0 to 11 and would
            // throw ArgumentOutOfRangeException on an empty list. Both calls come after
            // InitializeComponent because they use StudyGrid and the control's Resources.
            SettingResourcesContent();
            SettingChildControlContent();
            // All buttons start disabled as a group, and only Enabled turns them on.
            StudyGrid.IsEnabled = false;   
        }

        #region methods

        /// <summary>
        /// SettingChildControlContent 子控件初始化
        /// </summary>
        private void SettingChildControlContent()
        {
            /* 0、研报
               1、筹码分布
               2、成交量 
               3、财报
               4、KDJ
               5、MA 
               6、MACD 
               7、情绪
               8、涨跌比
               9、涨跌幅
              10、涨停雷达
              11、收盘价
              12、相对强弱指标KDJ  
              13、最低价
              14、实时价
              15、涨日连板
              16、跌日连板
              17、均线
              18、RSI                                                                                                                                                                 
              19、资金流向
              20、资金流向MA 
              21、OBV
              22、All Stats
              23、最低价线
              24、新闻
              25、最高价线
              26、趋势线                                 
            */
            //动态创建按钮
            buts = new Button[12];
            // Builds the first page from entries 0 to 11. The fixed bound of 12 assumes the
            // catalog holds at least twelve entries.
            for (int i = 0; i < 12; i++)
            {
                Button btn = new Button();
                btn.Tag = studiesContentList[i];
                btn.Content = studiesContentList[i].Title;
                btn.Margin = new Thickness(1, 0, 1, 0);
                btn.Style = this.Resources["_C4ButtonStyle"] as Style;
                ToolTip tt = new ToolTip();
                // Picks the Chinese tooltip when the current language's string contains "zh", and
                // the English one otherwise. The choice is fixed when the button is built, so a
                // later language change shows only on buttons created by paging.
                tt.Content = LanguageManager.Instance.CurLanguage.ToString().Contains("zh") ? studiesContentList[i].TooltipCH : studiesContentList[i].TooltipEN;
                tt.Style = this.Resources["CustomToolTipStyle"] as Style;
                btn.ToolTip = tt;
                btn.Click += btn_Click;
                btn.SizeChanged += btn_OnSizeChanged;
                // Buttons take grid columns 1 to 12.
                Grid.SetColumn(btn, i + 1);
                StudyGrid.Children.Add(btn);
                buts[i] = btn;
            }

            //初始化 左移标签为不能点击
            Lt.IsEnabled = false;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            Console.Write(e.ToString());
            try
            {
                // Reads the entry through e.Source rather than sender. A source that is not a
                // Button, or a missing Tag, throws NullReferenceException, which the catch below
                // logs so it does not escape the click.
                string uniqueValue = ((e.Source as Button).Tag as StudiesContent).UniqueValue;
                ButtonClick?.Invoke(sender, uniqueValue);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        void btn_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only width changes are handled, because the fit test compares text width with
            // ActualWidth.
            if (e.WidthChanged)
            {
                Button button = e.Source as Button;
                // Buttons with null or empty string content keep their current font size.
                if (!string.IsNullOrEmpty(button.Content as string))
                {
                    // Tries sizes 12, 11, 10 and so on, stopping at the first that fits. For a
                    // title that first fits at 10, sizes 12 and 11 fail and FontSize ends at 10.
                    // If no size fits, 7 is checked last and kept as the floor.
                    double i = 12;
                    while (!IsAutoSize(button, i))
                    {
                        if(i==7)
                            break;
                        i--;
                    }
                    button.FontSize = i;
                }
            }
           
        }
        private bool IsAutoSize(Button button, double fontsize)
        {
            // Measures the title with the button's own family, style, weight and stretch at the
            // candidate size, so the measured width follows the button's rendering settings.
            Typeface typeFace = new Typeface(button.FontFamily, button.FontStyle, button.FontWeight,
                button.FontStretch);
            System.Windows.Media.FormattedText formattedText = new System.Windows.Media.FormattedText(
                button.Content as string, Thread.CurrentThread.CurrentCulture,
                button.FlowDirection, typeFace, fontsize, button.Foreground);

            // Strict comparison, so a text exactly as wide as the button counts as not fitting. A
            // button with ActualWidth 0 never fits, so its font drops to 7.
            return button.ActualWidth > formattedText.Width;
        }
        /// <summary>
        /// SettingResourcesContent 资源初始化
        /// </summary>
        private void SettingResourcesContent()
        {
            studiesContentList.Clear();

            // KeyNum runs 0 to 26 in list order and must keep matching each entry's position,
            // because the paging handlers use it as a list index. Title is the button text, and
            // UniqueValue is what ButtonClick reports.
            studiesContentList.Add(new StudiesContent { Title = "R", UniqueValue = "Seeking-Alpha-Equity-Research@tv-basicstudies-128", TooltipCH = "研报", TooltipEN = "Seeking-Alpha-Equity-Research@tv-basicstudies-128", KeyNum = 0 });
            studiesContentList.Add(new StudiesContent { Title = "CC", UniqueValue = "dvCC@tv-basicstudies-156", TooltipCH = "筹码分布", TooltipEN = "dvCC@tv-basicstudies-156", KeyNum = 1 });
            studiesContentList.Add(new StudiesContent { Title = "Volume@tv-basicstudies-1", UniqueValue = "Volume@tv-basicstudies-1", TooltipCH = "Volume@tv-basicstudies-1", TooltipEN = "Volume@tv-basicstudies-1", KeyNum = 2 });
            studiesContentList.Add(new StudiesContent { Title = "rF", UniqueValue = "rF", TooltipCH = "rF", TooltipEN = "rF", KeyNum = 3 });
            studiesContentList.Add(new StudiesContent { Title = "RD", UniqueValue = "RD", TooltipCH = "KDJ", TooltipEN = "KDJ", KeyNum = 4 });
            studiesContentList.Add(new StudiesContent { Title = "MA", UniqueValue = "MASimple@tv-basicstudies-13", TooltipCH = "MA", TooltipEN = "MASimple@tv-basicstudies-13", KeyNum = 5 });
            studiesContentList.Add(new StudiesContent { Title = "MACD@tv-basicstudies-12", UniqueValue = "MACD@tv-basicstudies-12", TooltipCH = "MACD", TooltipEN = "MACD@tv-basicstudies-12", KeyNum = 6 });
            studiesContentList.Add(new StudiesContent { Title = "E", UniqueValue = "Emotion@tv-basicstudies-139", TooltipCH = "情绪", TooltipEN = "Emotion@tv-basicstudies-139", KeyNum = 7 });
            studiesContentList.Add(new StudiesContent { Title = "Up&&Down Ratio", UniqueValue = "Up&${type3}&&Down Ratio@tv-basicstudies-140", TooltipCH = "涨跌比", TooltipEN = "Up&${type3}&&Down Ratio@tv-basicstudies-140", KeyNum = 8 });
            studiesContentList.Add(new StudiesContent { Title = "Up&&Down Ratio(Cumulative)", UniqueValue = "Up&${type3}&&Down Ratio(Cumulative)@tv-basicstudies-141", TooltipCH = "涨跌幅", TooltipEN = "Up&${type3}&&Down Ratio(Cumulative)@tv-basicstudies-141", KeyNum = 9 });
            studiesContentList.Add(new StudiesContent { Title = "LUD", UniqueValue = "LUD", TooltipCH = "涨停雷达", TooltipEN = "LUD", KeyNum = 10 });
            studiesContentList.Add(new StudiesContent { Title = "C", UniqueValue = "prevclose", TooltipCH = "收盘价", TooltipEN = "prevclose", KeyNum = 11 });
            studiesContentList.Add(new StudiesContent { Title = "相对强弱", UniqueValue = "RSI@tv-basicstudies-39", TooltipCH = "相对强弱指标KDJ", TooltipEN = "RSI@tv-basicstudies-39", KeyNum = 12 });
            studiesContentList.Add(new StudiesContent { Title = "low", UniqueValue = "low", TooltipCH = "最低价", TooltipEN = "low", KeyNum = 13 });
            studiesContentList.Add(new StudiesContent { Title = "P", UniqueValue = "close", TooltipCH = "实时价", TooltipEN = "close", KeyNum = 14 });
            studiesContentList.Add(new StudiesContent { Title = "rZR", UniqueValue = "ZDCBrZR", TooltipCH = "涨日连板", TooltipEN = "ZDCBrZR", KeyNum = 15 });
            studiesContentList.Add(new StudiesContent { Title = "rDR", UniqueValue = "ZDCBrDR", TooltipCH = "跌日连板", TooltipEN = "ZDCBrDR", KeyNum = 16 });
            studiesContentList.Add(new StudiesContent { Title = "BollingerBands@tv-basicstudies-14", UniqueValue = "BollingerBands@tv-basicstudies-14", TooltipCH = "均线", TooltipEN = "BollingerBands@tv-basicstudies-14", KeyNum = 17 });
            studiesContentList.Add(new StudiesContent { Title = "R", UniqueValue = "RSIOBOS", TooltipCH = "RSI", TooltipEN = "RSIOBOS", KeyNum = 18 });
            studiesContentList.Add(new StudiesContent { Title = "↕", UniqueValue = "Fund-Flow@tv-basicstudies-137", TooltipCH = "资金流向", TooltipEN = "Fund-Flow@tv-basicstudies-137", KeyNum = 19 });
            studiesContentList.Add(new StudiesContent { Title = "↕MA", UniqueValue = "Fund-Flow-MA@tv-basicstudies-137", TooltipCH = "资金流向MA", TooltipEN = "Fund-Flow-MA@tv-basicstudies-137", KeyNum = 20 });
            studiesContentList.Add(new StudiesContent { Title = "OBV", UniqueValue = "OBV", TooltipCH = "OBV", TooltipEN = "OBV", KeyNum = 21 });
            studiesContentList.Add(new StudiesContent { Title = "All Stats@tv-basicstudies-91", UniqueValue = "All Stats@tv-basicstudies-91", TooltipCH = "All Stats", TooltipEN = "All Stats@tv-basicstudies-91", KeyNum = 22 });
            studiesContentList.Add(new StudiesContent { Title = "L", UniqueValue = "lowral", TooltipCH = "最低价线", TooltipEN = "lowral", KeyNum = 23 });
            studiesContentList.Add(new StudiesContent { Title = "xbwsSellBuyVol@tv-basicstudies-153", UniqueValue = "xbwsSellBuyVol@tv-basicstudies-153", TooltipCH = "新闻", TooltipEN = "xbwsSellBuyVol@tv-basicstudies-153", KeyNum = 24 });
            studiesContentList.Add(new StudiesContent { Title = "H", UniqueValue = "highral", TooltipCH = "最高价线", TooltipEN = "highral", KeyNum = 25 });
            studiesContentList.Add(new StudiesContent { Title = "L", UniqueValue = "Trend-Line@tv-basicstudies-1", TooltipCH = "趋势线", TooltipEN = "Trend-Line@tv-basicstudies-1", KeyNum = 26 });

        }

        /// <summary>
        /// Removes the current page's buttons and their handlers from the grid before a page turn.
        /// </summary>
        private void RemovePageButtons()
        {
            foreach (Button old in buts)
            {
                old.Click -= btn_Click;
                old.SizeChanged -= btn_OnSizeChanged;
                StudyGrid.Children.Remove(old);
            }
        }

        /// <summary>
        /// MoveRight_Click 右移一屏事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveRight_Click(object sender, RoutedEventArgs e)
        {
            //获取当前最后的index值
            int cur_index = ((StudiesContent)buts[11].Tag).KeyNum;
            //该屏应该最后的index
            int end_index = cur_index + 12 < studiesContentList.Count ? cur_index + 12 : studiesContentList.Count;
            // cur_index is the KeyNum in slot 11, and end_index is one past the last entry to
            // show, capped at the catalog size. From the first page, cur_index 11 gives end_index
            // 23. From there, cur_index 22 gives 34, which is capped to 27. The old buttons are
            // removed before new ones go into the same columns.
            RemovePageButtons();
            buts = new Button[12];
            int i = 11;
            // Fills slots 11 down to 0 with entries end_index-1 down to end_index-12, so a page
            // always has twelve entries. With end_index 23 it shows entries 11 to 22, reusing the
            // old last entry as the new first. With 27 it shows entries 15 to 26.
            for (int j = end_index; j > end_index - 12; j--)
            {
                //动态创建按钮
                Button btn = new Button();
                btn.Tag = studiesContentList[j - 1];
                btn.Content = studiesContentList[j - 1].Title;
                btn.Margin = new Thickness(1, 0, 1, 0);
                btn.Style = this.Resources["_C4ButtonStyle"] as Style;
                ToolTip tt = new ToolTip();
                tt.Content = LanguageManager.Instance.CurLanguage.ToString().Contains("zh") ? studiesContentList[j - 1].TooltipCH : studiesContentList[j - 1].TooltipEN;
                tt.Style = this.Resources["CustomToolTipStyle"] as Style;
                btn.ToolTip = tt;
                btn.Click += btn_Click;                
                btn.SizeChanged += btn_OnSizeChanged;
                Grid.SetColumn(btn, i + 1);
                StudyGrid.Children.Add(btn);
                buts[i] = btn;
                i--;
            }
            // Gt is disabled once the page ends at the last catalog entry, and enabled otherwise.
            if (end_index == studiesContentList.Count)
            {
                Gt.IsEnabled = false;
            }
            else
            {
                Gt.IsEnabled = true;
            }

            // Lt is enabled whenever the page starts after entry 0. An end_index of 23 gives a
            // start of 11, so Lt is enabled.
            if (end_index - 12 > 0)
            {
                Lt.IsEnabled = true;
            }
            else
            {
                Lt.IsEnabled = false;
            }
        }
        /// <summary>
        /// MoveLeft_Click 左移一屏事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveLeft_Click(object sender, RoutedEventArgs e)
        {
            //获取当前最前的index值
            int cur_index = ((StudiesContent)buts[0].Tag).KeyNum;
            //获取该屏最前的index值
            int start_index = cur_index - 12 > 0 ? cur_index - 12 : 0;
            // start_index is twelve before the KeyNum in slot 0, floored at 0. From the page
            // showing 15 to 26 it is 3. From 3 it would be -9, so it becomes 0 and the first page
            // returns.
            RemovePageButtons();
            buts = new Button[12];
            int i = 0;
            // Fills slots 0 to 11 in order with entries start_index to start_index+11. A start of
            // 3 shows entries 3 to 14.
            for (int j = start_index; j < (12 + start_index); j++)
            {
                //动态创建按钮
                Button btn = new Button();
                btn.Tag = studiesContentList[j];
                btn.Content = studiesContentList[j].Title;
                btn.Margin = new Thickness(1, 0, 1, 0);
                btn.Style = this.Resources["_C4ButtonStyle"] as Style;
                ToolTip tt = new ToolTip();
                tt.Content = LanguageManager.Instance.CurLanguage.ToString().Contains("zh") ? studiesContentList[j].TooltipCH : studiesContentList[j].TooltipEN;
                tt.Style = this.Resources["CustomToolTipStyle"] as Style;
                btn.ToolTip = tt;
                btn.Click += btn_Click;
                btn.SizeChanged += btn_OnSizeChanged;
                Grid.SetColumn(btn, i + 1);
                StudyGrid.Children.Add(btn);
                buts[i] = btn;
                i++;
            }
            // Lt is disabled only when the page begins at entry 0.
            if (start_index == 0)
            {
                Lt.IsEnabled = false;
            }
            else
            {
                Lt.IsEnabled = true;
            }
            // Gt stays enabled while entries remain past this page. A start of 3 reaches 15, which
            // is below 27, so Gt is enabled.
            if (start_index + 12 >= studiesContentList.Count)
            {
                Gt.IsEnabled = false;
            }
            else
            {
                Gt.IsEnabled = true;
            }
        }

        public void Enabled()
        {
            // Runs synchronously on the UI dispatcher. Callers on other threads may use it, and
            // they block until the grid is enabled.
            DispatcherHelper.UIDispatcher.Invoke(() =>
            {
                StudyGrid.IsEnabled = true;
            });
            
        }
        #endregion
    }
}
