/*
 * Code-behind for a plain WPF UserControl, not a BasePage, whose layout and behavior are defined
 * entirely by its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Allemex.Communication;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuotationBlockContainer.xaml 的交互逻辑
    /// </summary>
    public partial class QuotationBlockContainer : UserControl
    {
        public QuotationBlockContainer()
        {
            // Creates the control's child elements from XAML, and anything referencing named
            // children has to come after this line.
            InitializeComponent();
        }
    }
}
