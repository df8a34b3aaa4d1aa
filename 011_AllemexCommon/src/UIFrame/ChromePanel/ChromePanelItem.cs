/*
 * A PanelItem that passes all four constructor arguments unchanged to its base and adds only a
 * settable ChromeTabType. AbstractChromeComponentFactory.BuildPanelItem creates it and leaves that
 * property unset.
 */
using System.Windows.Controls;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// 浏览器页签
    /// </summary>
    public class ChromePanelItem : PanelItem, IChromePanelItem
    {
        public ChromePanelItem(FlowType flowType, string tabName, UserControl content, IPanelItemViewModel panelViewModel)
            : base(flowType, tabName, content, panelViewModel)
        {
        }

        public ChromeTabType ChromeTabType { get; set; }
    }
}
