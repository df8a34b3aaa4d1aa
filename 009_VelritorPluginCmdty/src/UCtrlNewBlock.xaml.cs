/*
 * The code-behind loads the control's XAML and declares OnCommandAddNew, an event of the nested
 * AddNewBlockHandler delegate type.
 */
using Velritor.Plugin.Cmdty.Model;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// UCtrlNewBlock.xaml 的交互逻辑
    /// </summary>
    public partial class UCtrlNewBlock : UserControl
    {
        public UCtrlNewBlock()
        {
            InitializeComponent();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Handlers take no arguments, so subscribers learn nothing about which control raised the
        /// event.
        /// </summary>
        public event AddNewBlockHandler OnCommandAddNew;

        public delegate void AddNewBlockHandler();
    }
}
