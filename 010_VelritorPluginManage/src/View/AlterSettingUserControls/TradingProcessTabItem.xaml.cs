/*
 * A tab control's selection is forwarded to a view model that is supplied through a dependency
 * property. When the outer tab changes, the handler sends the new SelectedValue to the view
 * model's SubTabSelectedCommand. Nothing is forwarded while no view model has been assigned.
 */
using System.Windows;
using System.Windows.Controls;

using Allemex.Common.UIFrame.TabPanel;

using Velritor.Plugin.Manage.ViewModel.AlterSetting;

namespace Velritor.Plugin.Manage.View.AlterSettingUserControls
{
    /// <summary>
    /// TradingProcessTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class TradingProcessTabItem : UserControl
    {
        /// <summary>
        /// The default value is null, so any code that reads TradingProcessVM must handle its
        /// absence.
        /// </summary>
        public static readonly DependencyProperty TradingProcessVMProperty = DependencyProperty.Register(
            "TradingProcessVM", typeof(TradingProcessViewModel), typeof(TradingProcessTabItem), new PropertyMetadata(null));

        #region

        /// <summary>
        /// 交易过程页面 VM
        /// </summary>
        public TradingProcessViewModel TradingProcessVM
        {
            get { return (TradingProcessViewModel)GetValue(TradingProcessVMProperty); }
            set { SetValue(TradingProcessVMProperty, value); }
        }

        #endregion
        
        public TradingProcessTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 产品页签切换：把页签的Tag交给交易流程VM的页签选中命令（内层控件的选择事件不处理）
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as inner lists, so the
            // OriginalSource check keeps only the tab control's own changes.
            if (e.OriginalSource == sender && TradingProcessVM != null)
            {
                TradingProcessVM.SubTabSelectedCommand.Execute(((TabControl)sender).SelectedValue);
            }
        }
                
    }
}
