/*
 * Code-behind for a BaseWindow-derived window; the constructor does nothing beyond loading its
 * XAML content.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Communication;

using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// BusinessTemplateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessTemplateWindow : BaseWindow
    {
        public BusinessTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
