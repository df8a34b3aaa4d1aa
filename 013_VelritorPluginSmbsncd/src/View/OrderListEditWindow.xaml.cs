/*
 * Window code-behind deriving from BaseWindow: the constructor loads the XAML layout, then wires
 * mouse clicks to move focus.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;


namespace Velritor.plugin.Smbsncd.View
{
    /// <summary>
    ///     OrderListEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderListEditWindow : BaseWindow
    {
        public OrderListEditWindow()
        {
            InitializeComponent();
            MouseDown += (m, n) =>
            {
                // Any click that reaches the window moves keyboard focus onto gridbase.
                gridbase.Focus();
            };
        }
    }
}
