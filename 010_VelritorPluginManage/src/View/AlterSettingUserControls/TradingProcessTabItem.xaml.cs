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
        /// Registered with a null default, so bindings inside the tab see null until the host
        /// assigns a view model.
        /// </summary>
        public static readonly DependencyProperty TradingProcessVMProperty = DependencyProperty.Register(
            "TradingProcessVM", typeof(TradingProcessViewModel), typeof(TradingProcessTabItem), new PropertyMetadata(null));

        #region

        /// <summary>
        /// 交易过程页面 VM
        /// </summary>
        public TradingProcessViewModel TradingProcessVM
        {
            // The cast succeeds on null, so reading before assignment returns null rather than
            // throwing.
            get { return (TradingProcessViewModel)GetValue(TradingProcessVMProperty); }
            set { SetValue(TradingProcessVMProperty, value); }
        }

        #endregion
        
        /// <summary>
        /// InitializeComponent must run before bindings to TradingProcessVM can resolve against
        /// named elements.
        /// </summary>
        public TradingProcessTabItem()
        {
            InitializeComponent();
        }
                
    }
}
