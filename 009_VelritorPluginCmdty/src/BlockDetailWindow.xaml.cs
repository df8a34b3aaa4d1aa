/*
 * Window shell that loads its layout from XAML and closes itself when the button wired to
 * Button_Click is pressed.
 */
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// BlockDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BlockDetailWindow : BaseWindow
    {
        public BlockDetailWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
