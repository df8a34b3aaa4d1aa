/*
 * Code-behind for the NDCPages page; its constructor only loads the XAML-defined components.
 */
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.plugin.Smbsncd.View
{
    /// <summary>
    /// NDCPages.xaml 的交互逻辑
    /// </summary>
    public partial class NDCPages : BasePage
    {
        public NDCPages()
        {
            InitializeComponent();
        }
    }
}
