using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// 系统，间隔时间设置
    /// </summary>
    public partial class AlertSettingWindow : BaseWindow
    {
         /// <summary>
         /// The window layout is an empty grid.
         /// </summary>
         public AlertSettingWindow()
         {
             InitializeComponent();
         }
    }
}
