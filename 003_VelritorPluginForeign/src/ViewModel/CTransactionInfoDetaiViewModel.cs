/*
 * Reuses MarketPriceInquiryDetailViewModel for a transaction detail view: the constructor stores
 * the given id in FxTnARID, and ViewLoaded sets a fixed Title after the base ViewLoaded has run.
 */
using Velritor.Plugin.Foreign.Bll;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Constants;
using Allemex.Common.Cache;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class CTransactionInfoDetaiViewModel : MarketPriceInquiryDetailViewModel
    {
       #region [生命周期]
        public CTransactionInfoDetaiViewModel(string fxTnARID)
        {
            FxTnARID = fxTnARID;
        }

        public override void ViewLoaded()
        {

            base.ViewLoaded();
            Title = "交易信息详情";
        }

        #endregion
    }
}
