/*
 * Page code-behind deriving from BasePage; its constructor only loads the XAML content, and the
 * class adds no members of its own.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ExhibitionApplyQueryPage.xaml 的交互逻辑
    /// </summary>
    public partial class ExhibitionApplyQueryPage : BasePage
    {
        public ExhibitionApplyQueryPage()
        {
            InitializeComponent();
        }
    }
}
