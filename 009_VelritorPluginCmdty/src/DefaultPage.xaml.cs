/*
 * Code-behind for the main commodity trading page, whose DataContext must be a
 * DefaultPageViewModel. The top part lays out order controls in a uniform grid; the bottom info
 * area is row 2 of mainMsgInfoGrid, below a GridSplitter. OnRenderSizeChanged picks a column count
 * and a control width and writes both back to the view model. After Loaded wires the handlers
 * once, the info area switches between three heights: the collapsed height (row 2's MinHeight),
 * the default 324 px, and the last height the user chose. The splitter, the maximize toggle and
 * the expand toggle keep each other's checked states in step. Tab radio buttons choose which
 * action buttons to show and then re-expand the area.
 */
using Allemex.Common.UIFrame.TabPanel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// DefaultPage.xaml 的交互逻辑
    /// </summary>
    public partial class DefaultPage : BasePage
    {
        /// <summary>
        /// 订单信息默认高度
        /// </summary>
        private GridLength _defaultInfoAreaHeight = new GridLength(324, GridUnitType.Pixel);
        /// <summary>
        /// Collapsed height of the info row; set in Loaded from row 2's MinHeight, which is at
        /// least 40.
        /// </summary>
        private GridLength _defultHeight;
        /// <summary>
        /// Height restored on expand or un-maximize; it starts at the 324 px default and is updated
        /// after drags and before maximize or collapse.
        /// </summary>
        private GridLength _lastInfoAreaHeight;
        /// <summary>
        /// 一次性控件右侧的左右间距
        /// </summary>
        private int _maginLeft = 7;

        /// <summary>
        /// Per-column width threshold used by BackNewColumns; once margins are added it becomes 344
        /// with the default margin of 7.
        /// </summary>
        private int _maxwidth = 330;
        /// <summary>
        /// Fixed control width used whenever the page shrinks.
        /// </summary>
        private int _minwidth = 324;

        public DefaultPage()
        {
            this.InitializeComponent();
            // Loaded can fire again when the page re-enters the visual tree, so the handler guards
            // itself with isLoaded.
            this.Loaded += DefaultPage_Loaded;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // Column width comes from the items control's width, not the page's; sizeInfo is used
            // only to tell whether the page grew or shrank.
            double newWidth = itemControl.RenderSize.Width;

            // A DataContext of any other type leaves vm null and throws on the next line.
            DefaultPageViewModel vm = this.DataContext as DefaultPageViewModel;
            var lstView = vm.AllOrderControls;
            _maginLeft = (int)vm.OrderControlMargin.Left;
            double _newWidth = _minwidth;
            // Shrinking always resets to 4 columns at 324 px. Growing recomputes: with itemControl
            // 1500 wide and margin 7, 1500/4=375>344 gives 5 columns, 1500/5=300 stops there, and
            // the width is 300-7-7=286.
            if (sizeInfo.NewSize.Width < sizeInfo.PreviousSize.Width)
            {
                //当页面缩小的时候设置为显示列数为4列
                _newWidth = _minwidth;
                vm.UniformGridColumns = 4;
            }
            else
            {
                vm.UniformGridColumns = BackNewColumns(newWidth);
                _newWidth = (int)(newWidth / vm.UniformGridColumns) - _maginLeft - _maginLeft;
            }
            // The width is also stored on the view model, so controls created later can use it.
            vm.CurrentOrderWidth = _newWidth;
            //实现根据显示列数和显示区域宽度重新生成控件宽度
            // 此处直接根据新宽度重新设置跨页面的控件
            foreach (FrameworkElement item in lstView)
            {
                item.Width = _newWidth;
                // Cover panels wrap an inner control that does not follow the outer width, so it
                // is resized too; UpdateLayout forces layout right away instead of on the next
                // pass.
                UCtrlCoverPanel ctrl = item as UCtrlCoverPanel;
                if (ctrl != null)
                {
                    ctrl.UserControlInner.Width = _newWidth;
                    ctrl.UserControlInner.UpdateLayout();
                }

                item.UpdateLayout();
            }
        }

        /// <summary>
        /// Adds columns recursively, starting at 4, for as long as each column would still be wider
        /// than _maxwidth plus both margins. The result is never below 4, even for a width of 0.
        /// For example, 1800 wide gives 450, then 360, then 300, which returns 6.
        /// </summary>
        private int BackNewColumns(double totalWidth, int currentCol = 4)
        {
            if ((int)(totalWidth / currentCol) > (_maxwidth + _maginLeft + _maginLeft))
            {
                currentCol = currentCol + 1;
                return BackNewColumns(totalWidth, currentCol);
            }
            return currentCol;
        }

        /// <summary>
        /// Set on the first Loaded so the handlers below are never attached twice.
        /// </summary>
        private bool isLoaded;

        private void DefaultPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (!isLoaded)
            {
                isLoaded = true;

                btnKLine.Checked += btnKLine_Checked;
                btnKLine.Unchecked += btnKLine_Unchecked;
                btnLock.Checked += btnLock_Checked;
                btnLock.Unchecked += btnLock_Unchecked;
                gridSplit.DragDelta += gridSplit_DragDelta;
                gridSplit.DragCompleted += GridSplit_DragCompleted;
                radioButtonCurrentEntrust.Click += RadioButtonCurrentEntrust_Click;
                radioButtonCurrentHoldPosition.Click += RadioButtonCurrentHoldPosition_Clicked;
                radioButtonCurrentDeal.Click += RadioButtonCurrentDeal_Clicked;
                radioButtonExpireTrade.Click += RadioButtonExpireTrade_Clicked;
                radioButtonFinancialPosition.Unchecked += RadioButtonFinancialPosition_Unchecked;
                radioButtonFinancialPosition.Click += RadioButtonFinancialPosition_Clicked;
                btn_MaxOrMin.Click += Btn_MaxOrMin_Click;
                btnExpendOrCollapsed.Click += BtnExpendOrCollapsed_Click;
                // A MinHeight of 0 from XAML would make the collapsed state invisible, so it is
                // raised to 40 before it becomes the collapsed height.
                if (mainMsgInfoGrid.RowDefinitions[2].MinHeight == 0)
                {
                    mainMsgInfoGrid.RowDefinitions[2].MinHeight = 40;
                }
                _defultHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].MinHeight, GridUnitType.Pixel);
                mainMsgInfoGrid.RowDefinitions[2].Height = _defaultInfoAreaHeight;
                _lastInfoAreaHeight = _defaultInfoAreaHeight;
            }
        }

        /// <summary>
        /// Handles splitter drags. When row 2 is at its minimum, the area counts as collapsed.
        /// Setting IsChecked in code does not raise Click, so the collapse logic is called
        /// directly.
        /// </summary>
        private void gridSplit_DragDelta(object sender, DragDeltaEventArgs e)
        {
            RowDefinition rd = mainMsgInfoGrid.RowDefinitions[2];
            if (rd.ActualHeight <= rd.MinHeight)
            {//已至最小状态
                if (btnExpendOrCollapsed.IsChecked == true)
                {
                    btnExpendOrCollapsed.IsChecked = false;
                    ExpendOrCollapsedUnchecked();
                }
                return;
            }
            // Caps the row so it can never push the splitter out of the grid.
            mainMsgInfoGrid.RowDefinitions[2].MaxHeight = this.mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight;
            // A row that already fills the grid while the drag moves upward counts as maximized.
            // Any other drag clears maximize and marks the area expanded. Only the checked flags
            // change here, not the heights.
            if (rd.ActualHeight >= mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight && e.VerticalChange < 0)
            {
                btn_MaxOrMin.IsChecked = true;
            }
            else
            {
                if (btn_MaxOrMin.IsChecked.HasValue && btn_MaxOrMin.IsChecked.Value)
                {
                    btn_MaxOrMin.IsChecked = false;
                }
                if (btnExpendOrCollapsed.IsChecked == false)
                {
                    btnExpendOrCollapsed.IsChecked = true;
                }
            }
        }

        private void GridSplit_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Only a drag that ends above the minimum and outside maximize is remembered, so a
            // later restore returns to the user's own size.
            if (mainMsgInfoGrid.RowDefinitions[2].ActualHeight > mainMsgInfoGrid.RowDefinitions[2].MinHeight)
            {
                if (btn_MaxOrMin.IsChecked == false)
                {
                    _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
                }
            }
        }

        private void Btn_MaxOrMin_Click(object sender, RoutedEventArgs e)
        {
            if (btn_MaxOrMin.IsChecked.HasValue)
            {
                if (btn_MaxOrMin.IsChecked.Value)
                {
                    MaxOrMinChecked();
                }
                else
                {
                    MaxOrMinUnChecked();
                }
            }
        }

        private void MaxOrMinChecked()
        {
            // When the row is not collapsed, its current actual height is remembered first, so
            // un-maximizing can return to it. The row then fills the grid minus the splitter.
            if (Math.Abs(this.mainMsgInfoGrid.RowDefinitions[2].Height.Value - _defultHeight.Value) > 0.001)
            {
                _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
            }
            this.mainMsgInfoGrid.RowDefinitions[2].Height = new GridLength(this.mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight, GridUnitType.Pixel);
            if (btnExpendOrCollapsed.IsChecked == false)
            {
                btnExpendOrCollapsed.IsChecked = true;
            }
        }

        private void MaxOrMinUnChecked()
        {
            // Row 0 is reset to 6* along with restoring the remembered height of row 2.
            this.mainMsgInfoGrid.RowDefinitions[0].Height = new GridLength(6, GridUnitType.Star);
            this.mainMsgInfoGrid.RowDefinitions[2].Height = _lastInfoAreaHeight;
        }

        private void BtnExpendOrCollapsed_Click(object sender, RoutedEventArgs e)
        {
            if (btnExpendOrCollapsed.IsChecked.HasValue)
            {
                if (btnExpendOrCollapsed.IsChecked.Value)
                {
                    ExpendOrCollapsedChecked();
                }
                else
                {
                    ExpendOrCollapsedUnchecked();
                }
            }
        }

        private void ExpendOrCollapsedChecked()
        {
            //与最后一次改变的区城大小一致
            if (Math.Abs(mainMsgInfoGrid.RowDefinitions[2].Height.Value - _defultHeight.Value) < 0.0001)
            {
                mainMsgInfoGrid.RowDefinitions[2].Height = _lastInfoAreaHeight;
            }
        }

        private void ExpendOrCollapsedUnchecked()
        {
            // Before collapsing, the height to restore is chosen. A row taller than the collapsed
            // height and not maximized keeps its actual height; a collapsed or maximized row falls
            // back to 324. For example, 500 px stores 500, and full height stores 324.
            if (Math.Abs(mainMsgInfoGrid.RowDefinitions[2].Height.Value - (mainMsgInfoGrid.ActualHeight - gridSplit.ActualHeight)) > 0.0001)
            {
                if (mainMsgInfoGrid.RowDefinitions[2].Height.Value > _defultHeight.Value)
                {
                    _lastInfoAreaHeight = new GridLength(mainMsgInfoGrid.RowDefinitions[2].ActualHeight, GridUnitType.Pixel);
                }
                else
                {
                    _lastInfoAreaHeight = _defaultInfoAreaHeight;
                }
            }
            else
            {
                _lastInfoAreaHeight = _defaultInfoAreaHeight;
            }
            //最大化状态时，退出最大化
            if (btn_MaxOrMin.IsChecked.HasValue)
            {
                if (btn_MaxOrMin.IsChecked.Value)
                {
                    btn_MaxOrMin.IsChecked = false;
                }
            }
            // Collapsing always ends at the row's MinHeight, after maximize has been cleared.
            mainMsgInfoGrid.RowDefinitions[2].Height = _defultHeight;
        }

        private void RadioButtonCurrentEntrust_Click(object sender, RoutedEventArgs e)
        {
            btnCancleOrder.Visibility = Visibility.Visible;
            btnClosePosition.Visibility = Visibility.Collapsed;
            // Each tab shows its own action buttons and then reopens the info area.
            ShowCurrentPanel();
        }

        private void RadioButtonCurrentHoldPosition_Clicked(object sender, RoutedEventArgs e)
        {
            btnClosePosition.Visibility = Visibility.Visible;
            btnCancleOrder.Visibility = Visibility.Collapsed;
            ShowCurrentPanel();
        }

        private void RadioButtonCurrentDeal_Clicked(object sender, RoutedEventArgs e)
        {
            btnClosePosition.Visibility = Visibility.Collapsed;
            btnCancleOrder.Visibility = Visibility.Collapsed;
            ShowCurrentPanel();
        }

        private void RadioButtonExpireTrade_Clicked(object sender, RoutedEventArgs e)
        {
            // The expiry-trade tab shows the same close-position button as the holdings tab.
            btnClosePosition.Visibility = Visibility.Visible;
            btnCancleOrder.Visibility = Visibility.Collapsed;
            ShowCurrentPanel();
        }

        private void RadioButtonFinancialPosition_Clicked(object sender, RoutedEventArgs e)
        {
            // The capital-detail button is hidden by this tab's Unchecked handler, because the
            // other tabs' Click handlers never touch it.
            btnCapitalDetail.Visibility = Visibility.Visible;
            btnClosePosition.Visibility = Visibility.Collapsed;
            btnCancleOrder.Visibility = Visibility.Collapsed;
            ShowCurrentPanel();
        }

        private void RadioButtonFinancialPosition_Unchecked(object sender, RoutedEventArgs e)
        {
            btnCapitalDetail.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 切换TAB
        /// </summary>
        private void ShowCurrentPanel()
        {
            // IsChecked is set in code, which raises no Click, so the expand logic is called
            // explicitly.
            this.btnExpendOrCollapsed.IsChecked = true;
            ExpendOrCollapsedChecked();
        }

        private void btnLock_Checked(object sender, RoutedEventArgs e)
        {
            ChangeLockBlockType(true);
        }

        private void btnLock_Unchecked(object sender, RoutedEventArgs e)
        {
            ChangeLockBlockType(false);
        }

        /// <summary>
        /// Locking stores the shared flag, disables the block-type and settings buttons, and forces
        /// block-type unchecked. Unlocking re-enables both buttons and re-checks block-type only in
        /// Quick mode. The cover panel is then shown or hidden, and listeners are sent "0" for
        /// locked or "-1" for unlocked.
        /// </summary>
        private void ChangeLockBlockType(bool isChecked)
        {
            CommonOperator.IsShowCoverPanel = isChecked;

            var nchanged = isChecked;
            this.btnBlockType.IsEnabled = !nchanged;

            if (CommonOperator.BookOrderType == EnumEntrustBlockType.Quick)
            {
                this.btnBlockType.IsChecked = !nchanged;
            }
            else
            {
                this.btnBlockType.IsChecked = false;
            }

            this.btnSet.IsEnabled = !nchanged;

            CommonOperator.ShowCoverPanel(CommonOperator.IsShowCoverPanel);
            //锁定
            CommonDelegate.ActiveEventMethod(CommonOperator.IsShowCoverPanel ? "0" : "-1");
        }

        private void btnKLine_Checked(object sender, RoutedEventArgs e)
        {
            // The chart page and its view model are created on the first check only and reused
            // after that.
            if (this.PageKLine.Children.Count == 0)
            {
                KLinePage kp = new KLinePage();
                kp.DataContext = new KLineViewModel();
                this.PageKLine.Children.Add(kp);
            }

            this.PageMessage.Visibility = Visibility.Collapsed;
            this.PageKLine.Visibility = Visibility.Visible;
            this.gridMessageButton.Visibility = Visibility.Collapsed;
            ShowCurrentPanel();
        }

        private void btnKLine_Unchecked(object sender, RoutedEventArgs e)
        {
            this.PageMessage.Visibility = Visibility.Visible;
            this.PageKLine.Visibility = Visibility.Collapsed;
            this.gridMessageButton.Visibility = Visibility.Visible;
            ShowCurrentPanel();
        }

        private void btnBlockType_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked leaves the click-type button as it is.
            if (btnBlockType.IsChecked.HasValue)
            {
                //报价是点击为true,非报价点击模式就为false
                this.btnClickType.IsEnabled = btnBlockType.IsChecked.Value;
            }
        }
    }
}
