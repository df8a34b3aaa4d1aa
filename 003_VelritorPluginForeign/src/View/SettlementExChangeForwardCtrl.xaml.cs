/*
 * User control whose code-behind only loads its XAML layout; any other behaviour comes from the
 * markup and its bindings, not from code here.
 */
using Velritor.Frame.CommonControl;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using Velritor.Plugin.Foreign.ViewModel;

namespace Velritor.Plugin.Foreign.View

{
    /// <summary>
    /// SettlementExChangeForwardCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExChangeForwardCtrl : UserControl
    {
        public SettlementExChangeForwardCtrl()
        {
            this.InitializeComponent();
        }
    }

}
