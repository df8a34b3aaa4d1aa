/*
 * Code-behind for a window deriving from BaseWindow; the constructor only runs InitializeComponent
 * to build the XAML content, and the class declares nothing else.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;
using TextBox = System.Windows.Controls.TextBox;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// PurchaseForeignExApplicationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PurchaseForeignExApplicationWindow : BaseWindow
    {
        public PurchaseForeignExApplicationWindow()
        {
            InitializeComponent();
        }
    }
}
