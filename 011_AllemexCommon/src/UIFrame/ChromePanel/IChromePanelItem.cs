/*
 * Items carrying a settable ChromeTabType, one of the browser tab kinds.
 */
namespace Allemex.Common.UIFrame.ChromePanel
{
    public interface IChromePanelItem
    {
        ChromeTabType ChromeTabType { set; get; }
    }
}
