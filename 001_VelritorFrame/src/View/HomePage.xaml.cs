/*
 * Code-behind for a plain UserControl home page that only loads its XAML and defines no logic.
 */
using System.Windows;
using System.Windows.Controls;
using Velritor.Frame.CommonControl;

namespace Velritor.Frame.View
{
    /// <summary>
    /// HomePage.xaml 的交互逻辑
    /// </summary>
    public partial class HomePage : UserControl
    {
        public HomePage()
        {
            InitializeComponent();
        }
    }
}
