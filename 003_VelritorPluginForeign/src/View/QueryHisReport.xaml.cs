/*
 * Window derived from BaseWindow whose constructor does nothing but load its XAML-defined layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QueryHisReport.xaml 的交互逻辑
    /// </summary>
    public partial class QueryHisReport : BaseWindow
    {
        public QueryHisReport()
        {
            InitializeComponent();
        }
    }
}
