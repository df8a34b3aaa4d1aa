/*
 * A user control for submitting sell and buy orders; its close button removes it through
 * CommonOperator. Three button handlers choose which mouse gesture on the sell and buy submit
 * borders runs the view model's order commands: none, a left click, or a left double click.
 * SetBinding takes the commands from a BlockOrderViewmodel DataContext when one is set.
 */
using Velritor.Frame.CommonControl;
using Allemex.Communication;
using Allemex.MQ;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Common.Utils;
using Newtonsoft.Json;
using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// QuickOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class QuickOrderControl : UserControl
    {
        public UCtrlCoverPanel ParentPanel { get; set; }       
        public QuickOrderControl()
        {
            InitializeComponent();
        }
        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            CommonOperator.RemoveCtrol(this);   
        }

        #region close

        /// <summary>
        /// When DataContext is not a BlockOrderViewmodel, both bindings are still attached but have
        /// no command, so the gesture does nothing.
        /// </summary>
        private void SetBinding(MouseAction mouseAction)
        {
            MouseBinding sellbinding = new MouseBinding();
            MouseBinding buybinding = new MouseBinding();
            sellbinding.MouseAction = mouseAction;
            buybinding.MouseAction = mouseAction;

            if (this.DataContext != null && this.DataContext is BlockOrderViewmodel)
            {
                BlockOrderViewmodel vm = this.DataContext as BlockOrderViewmodel;
                sellbinding.Command = vm.SellOrderCommand;
                buybinding.Command = vm.BuyOrderCommand;
            }


            // Clearing before adding makes repeated calls replace the gesture instead of stacking
            // bindings, e.g. switching from click to double click.
            SellOrderSubmitBorder.InputBindings.Clear();
            SellOrderSubmitBorder.InputBindings.Add(sellbinding);

            BuyOrderSubmitBorder.InputBindings.Clear();
            BuyOrderSubmitBorder.InputBindings.Add(buybinding);
        }

        /// <summary>
        /// Leaves both borders with no input bindings, so mouse gestures on them submit nothing.
        /// </summary>
        public void Button_Click(object sender, RoutedEventArgs e)
        {
            SellOrderSubmitBorder.InputBindings.Clear();
            BuyOrderSubmitBorder.InputBindings.Clear();
        }

        public void Button_Click1(object sender, RoutedEventArgs e)
        {
            SetBinding(MouseAction.LeftClick);
        }



        public void Button_Click2(object sender, RoutedEventArgs e)
        {
            SetBinding(MouseAction.LeftDoubleClick);

        }

        #endregion close
    }
}
