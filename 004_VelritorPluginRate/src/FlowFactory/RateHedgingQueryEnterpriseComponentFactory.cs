/*
 * Exported as "RateHedgingQueryEnterprise", this factory picks its screens at creation time. If
 * the first SignCache group record has SmBsnInd "1", it builds the interbank page and view model;
 * otherwise it builds the enterprise ones.
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateHedgingQueryEnterprise", typeof(IPanelItemComponentFactory))]
    public class RateHedgingQueryEnterpriseComponentFactory : AbstractPanelItemComponentFactory
    {
        public RateHedgingQueryEnterpriseComponentFactory()
            : base(FlowType.RateHedgingQueryEnterprise)
        {
        }

        protected override UserControl CreateContent()
        {
            // Needs GetRtGrpInfo to return at least one entry, because it reads index [0].
            if (Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1") return new RateHedgingQueryInterbankPage();
            else return new RateHedgingQueryEnterprisePage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            // Uses the same test as CreateContent; keep the two identical so the page and view
            // model types match.
            if (Allemex.Common.Cache.SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1") return new RateHedgingQueryInterbankViewModel();
            else return new Velritor.Plugin.Rate.ViewModel.RateHedgingQueryEnterpriseViewModel();
        }
    }
}
