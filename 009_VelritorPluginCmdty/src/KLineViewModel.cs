/*
 * Empty panel view model that only runs the base tab-panel view model constructor.
 */
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.Plugin.Cmdty
{
    public class KLineViewModel : BasePanelItemViewModel
    {
        public KLineViewModel() : base()
        {
            
        }

    }
}
