/*
 * Code-behind for a page whose grid mainMsgInfoGrid has an info area in row 2, sized by a
 * GridSplitter and two toggle buttons: one maximises the row, and the other expands or collapses
 * it. Handlers are attached on the first Loaded. The drag, maximise and expand/collapse handlers
 * each set the row height and keep both buttons' checked states matching it. The shared field
 * _lastInfoAreaHeight holds the height to restore, and _defultHeight holds the collapsed height
 * taken from row 2's MinHeight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignOverViewPage.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignOverViewPage
    {
        /// <summary>
        /// WPF can raise Loaded more than once, and this flag keeps the handlers from being
        /// attached twice.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Tolerance in pixels used when collapsing: a row 2 height within this distance of the
        /// full available height counts as maximised and is not remembered.
        /// </summary>
        private double Row1MinHei = 30.0001;
        /// <summary>
        /// Fallback restore height of one star, used at start and whenever the height being
        /// collapsed from is not worth keeping.
        /// </summary>
        private GridLength _defaultInfoAreaHeight = new GridLength(1, GridUnitType.Star);
        /// <summary>
        /// Collapsed height of row 2 in pixels, set on first load; the Math.Abs checks treat a
        /// declared height equal to this value as collapsed.
        /// </summary>
        private GridLength _defultHeight;
        /// <summary>
        /// Height restored by expanding or un-maximising; it is updated when a drag ends, before
        /// maximising and before collapsing.
        /// </summary>
        private GridLength _lastInfoAreaHeight;
        public ForeignOverViewPage()
        {
            InitializeComponent();
            Loaded += Test_Loaded;
        }

        private void Test_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isLoaded)
            {
                isLoaded = true;

                //注册分割线拖动 和 拖动完成 事件
                gridSplit.DragDelta += gridSplit_DragDelta;
                gridSplit.DragCompleted += GridSplit_DragCompleted;
                //注册 最大化/最小化按钮 事件
                btn_MaxOrMin.Click += Btn_MaxOrMin_Click;
                //注册 展开/收起 事件
                btnExpendOrCollapsed.Click += BtnExpendOrCollapsed_Click;

                _defultHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].MinHeight, GridUnitType.Pixel);

                _lastInfoAreaHeight = _defaultInfoAreaHeight;
            }
        }
        #region 面板分割线 前两行和第三行间的分割线

        //拖动分割线的处理事件
        private void gridSplit_DragDelta(object sender, DragDeltaEventArgs e)
        {
            var infoAreaRow = mainMsgInfoGrid.RowDefinitions[2];

            //如果 信息区域最小了而且 改变的高度为正：效果为往下拉 
            if (infoAreaRow.ActualHeight <= infoAreaRow.MinHeight)
            {
                // Setting IsChecked in code does not raise Click, so the collapse logic is called
                // directly here; it records a restore height and puts row 2 back to _defultHeight.
                if (btnExpendOrCollapsed.IsChecked == true)
                {
                    btnExpendOrCollapsed.IsChecked = false;//玄学：顺序必须按这个来
                    //如果下拉分割线时，收缩按钮是选中状态时，将信息去拉至面板上次的高度，并取消选中状态
                    ExpendOrCollapsedUnchecked();
                }
            }
            else
            {
                // Caps row 2 so it can never exceed the grid's height minus the splitter; for
                // example, a 600-pixel grid with a 5-pixel splitter allows at most 595.
                mainMsgInfoGrid.RowDefinitions[2].MaxHeight = mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight;

                //信息栏和图表的分配高度相等，如果 最大化按钮没有选中状态，那么选中最大化按钮
                if (infoAreaRow.ActualHeight >= mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight && e.VerticalChange < 30)
                {
                    // Row 2 has reached that cap during a drag step of under 30 pixels, so the
                    // page is shown as maximised and the other button updates are skipped.
                    btn_MaxOrMin.IsChecked = true;
                    return;
                }
                // Any height between collapsed and full is a normal size, so a checked maximise
                // button is cleared and the expand button becomes checked.
                if (btn_MaxOrMin.IsChecked != null)
                    if (btn_MaxOrMin.IsChecked.Value)
                    {
                        //信息栏和图表的高度合理，如果最大化按钮有选中状态时，取消最大化按钮的选中状态
                        btn_MaxOrMin.IsChecked = false;
                    }

                //拖动分割线时，展开按钮不是选中状态时，选中展开按钮
                if (btnExpendOrCollapsed.IsChecked == false)
                {
                    btnExpendOrCollapsed.IsChecked = true;
                }
            }

        }
        //拖动完成后，记录信息区域的高度
        private void GridSplit_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            //如果高度不是默认高度，且最大化按钮未选中：面板上次的高度改变
            if (mainMsgInfoGrid.RowDefinitions[2].ActualHeight > mainMsgInfoGrid.RowDefinitions[2].MinHeight)
            {
                // Only a drag that ends above the collapsed height while maximise is unchecked is
                // remembered, so a later expand or un-maximise returns to it.
                if (btn_MaxOrMin.IsChecked == false)
                {
                    _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
                }
            }
        }
        #endregion


        #region 面板最大化按钮
        //最大化按钮的点击事件
        private void Btn_MaxOrMin_Click(object sender, RoutedEventArgs e)
        {
            if (btn_MaxOrMin.IsChecked != null)
                if (btn_MaxOrMin.IsChecked.Value)
                {
                    MaxOrMinChecked();
                }
                else
                    MaxOrMinUnChecked();
        }
        //最大化面板方法
        private void MaxOrMinChecked()
        {
            // This is the declared GridLength, which may be star-sized; its Value is compared with
            // the collapsed pixel height so a collapsed panel is not remembered as the restore
            // height.
            var temp = mainMsgInfoGrid.RowDefinitions[2].Height;

            //当信息区域的高度相对于 最小高度和默认高度 才改变信息区域的上次高度
            if (Math.Abs(temp.Value - _defultHeight.Value) > 0.001)
            {
                _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
            }

            // Row 2 gets the grid's whole actual height less the splitter, as a pixel length.
            mainMsgInfoGrid.RowDefinitions[2].Height = new GridLength(mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight, GridUnitType.Pixel);

            // A maximised panel also counts as expanded.
            if (btnExpendOrCollapsed.IsChecked == false)
            {
                btnExpendOrCollapsed.IsChecked = true;
            }
        }
        //取消最大化面板
        private void MaxOrMinUnChecked()
        {
            // Row 0 is reset to one star before row 2 takes its remembered height, so the upper
            // area takes back the remaining space.
            mainMsgInfoGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);

            mainMsgInfoGrid.RowDefinitions[2].Height = _lastInfoAreaHeight;
        }
        #endregion

        #region 收缩扩展信息面板按钮

        /// <summary>
        /// 收缩扩展信息面板按钮的点击事件  点击后将回到上一次高度
        /// </summary>
        private void BtnExpendOrCollapsed_Click(object sender, RoutedEventArgs e)
        {
            if (btnExpendOrCollapsed.IsChecked != null)
                if (btnExpendOrCollapsed.IsChecked.Value)
                {
                    ExpendOrCollapsedChecked();
                }
                else
                {
                    ExpendOrCollapsedUnchecked();
                }
        }
        //信息区域(消息区域)扩展面板高度的方法
        private void ExpendOrCollapsedChecked()
        {
            //如果信息面板编译是收缩的时候，点击扩展按钮
            if (Math.Abs(mainMsgInfoGrid.RowDefinitions[2].Height.Value - _defultHeight.Value) < 0.0001)
            {
                // Only a collapsed row, whose declared height equals _defultHeight, is restored;
                // clicking expand on a row that is already open leaves its size alone.
                mainMsgInfoGrid.RowDefinitions[2].Height = _lastInfoAreaHeight;
            }
        }
        //取消信息面板展开
        private void ExpendOrCollapsedUnchecked()
        {
            //当信息面板从 较为合理的高度 到收缩的大小 ，确定上一次设置的面板大小
            //较为合理的信息面板的高度 -（当前高度(表格的高度)是最小，图表是剩下的高度）>0.0001
            if (Math.Abs(mainMsgInfoGrid.RowDefinitions[2].Height.Value - (mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight)) > Row1MinHei
                && mainMsgInfoGrid.RowDefinitions[2].Height.Value > _defultHeight.Value)
            {
                // Kept only if row 2 is neither within Row1MinHei of the full height nor at or
                // below the collapsed height. Example: grid 600, splitter 5, row 590 gives
                // |590-595| = 5, which is not above 30.0001, so the star default is used.
                _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
            }
            else _lastInfoAreaHeight = _defaultInfoAreaHeight;

            //取消最大化按钮的选中状态
            if (btn_MaxOrMin.IsChecked != null)
                if (btn_MaxOrMin.IsChecked.Value)
                {
                    //两个按钮是组合关系：需要取消最大化按钮的选中
                    //取消最大化按钮的选中后，会调用取消最大化的方法。
                    btn_MaxOrMin.IsChecked = false;
                }

            // The collapse is applied last, after the restore height has been read from the
            // current size.
            mainMsgInfoGrid.RowDefinitions[2].Height = _defultHeight;
        }
        #endregion
    }
}
