/*
 * Builds a document view model with three trading tabs of one control type: market price, order
 * and lock price trading under the foreign exchange trading flow. The constructor creates the
 * tabs, turns on editing and price-power flags for the PDID values found in the cached FX group
 * info, then selects the first tab. Each tab reports currency pair and account changes to handlers
 * from the base class.
 */
using Allemex.Common;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0541ET04;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 外汇买卖.
    /// </summary>
    public class ForeignExChangeDocumentViewModel : BaseExChangeDocumentViewModel
    {

        public ForeignExChangeDocumentViewModel()
            : base(1)
        {
            // Must run before the permission checks below, which index the list at positions 0 to
            // 2.
            LoadForeignTransactionCtrVMFactory();

            // One PDID unlocks submission on the market and order tabs and their two power flags.
            // A second PDID unlocks only the lock tab.
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(a => a.PDID == "30011003"))
            {
                ForeignTransactionCtrVMList[0].SubmissionEdit = true;
                ForeignTransactionCtrVMList[1].SubmissionEdit = true;
                MarkerPricePower = true;
                OrderPricePower = true;
            }
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(a => a.PDID == "30011004"))
            {
                ForeignTransactionCtrVMList[2].SubmissionEdit = true;
                LockPricePower = true;
            }
            // The market price tab is current by default, whether or not any permission was
            // granted.
            CurForeignTransactionCtrVM = ForeignTransactionCtrVMList[0];
        }

        #region 构造工厂

        /// <summary>
        /// 加载外汇交易 ViewModel 工厂.
        /// </summary>
        private void LoadForeignTransactionCtrVMFactory()
        {
            // A fresh list is built, so positions follow the add order: 0 market price, 1 order, 2
            // lock price.
            ForeignTransactionCtrVMList = new List<ForeignExchangTransactionCtrViewModel>();
            ForeignExchangTransactionCtrViewModel marketPriceVM = new ForeignExchangTransactionCtrViewModel();
            marketPriceVM.SetTabDefinition(FlowType.ForeignExChangeTrading, "MarketPriceTrading");
            marketPriceVM.UnitType = "01";
            // Handlers are attached only after ViewLoaded, so nothing ViewLoaded raises on these
            // two events reaches this view model.
            marketPriceVM.ViewLoaded();
            marketPriceVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            marketPriceVM.AccountChangeEvent += AccountChange;
            ForeignTransactionCtrVMList.Add(marketPriceVM);

            ForeignExchangTransactionCtrViewModel entrustVM = new ForeignExchangTransactionCtrViewModel();
            entrustVM.SetTabDefinition(FlowType.ForeignExChangeTrading, "OrderTrading");
            entrustVM.UnitType = "10";
            entrustVM.ViewLoaded();
            entrustVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            entrustVM.AccountChangeEvent += AccountChange;
            ForeignTransactionCtrVMList.Add(entrustVM);

            ForeignExchangTransactionCtrViewModel lockVM = new ForeignExchangTransactionCtrViewModel();
            lockVM.SetTabDefinition(FlowType.ForeignExChangeTrading, "LockPriceTrading");
            lockVM.UnitType = "06";
            lockVM.ViewLoaded();
            lockVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            lockVM.AccountChangeEvent += AccountChange;
            ForeignTransactionCtrVMList.Add(lockVM);
        }

        #endregion
    }
}
