/*
 * Builds the settlement-and-sale document view model: three order tabs of one control type, for
 * market price, order and lock price trading. Each tab gets the same statistical code default and
 * option list. GetStatisticalCode asks the code service for the current company's code and falls
 * back to the cached parameter list when none is set. Two PDID checks in the constructor then turn
 * on editing and price-power flags, and the first tab becomes current. SetDirection overrides the
 * base logic to invert the direction code when the quote currency is CNY.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551E667;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SettlementExChangeDocumentViewModel : BaseExChangeDocumentViewModel
    {
        /// <summary>
        /// Field initializers run before any constructor body, so this service already exists when
        /// the constructor's factory call reaches GetStatisticalCode.
        /// </summary>
        ICodeBllService codeBllService = new CodeBllService();

        public SettlementExChangeDocumentViewModel()
            : base(2)
        {
            // Has to come before the PDID checks, which index positions 0, 1 and 2 of the list it
            // fills.
            LoadSettlementOrderCtrVMFactory();
            // The first PDID unlocks the market and order tabs and their power flags. The second
            // PDID, checked below, unlocks only the lock tab.
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(a => a.PDID == "30011001"))
            {
                MarkerPricePower = true;
                OrderPricePower = true;
                SettlementOrderCtrVMList[0].SubmissionEdit = true;
                SettlementOrderCtrVMList[1].SubmissionEdit = true;
            }
            if (Allemex.Common.Cache.SignCache.Instance.GetFXGRPInfo().Exists(a => a.PDID == "30011002"))
            {
                LockPricePower = true;
                SettlementOrderCtrVMList[2].SubmissionEdit = true;
            }
            CurSettlementOrderCtrVM = SettlementOrderCtrVMList[0];
        }

        #region 构造工厂

        /// <summary>
        /// 加载结售汇订单交易 ViewModel 工厂.
        /// </summary>
        private void LoadSettlementOrderCtrVMFactory()
        {
            // Filled through the ref parameter. It stays null if the lookup throws before the
            // response is read.
            string statisticalCodeDefault = null;
            // Loaded once, and the same collection instance is passed to all three tabs below.
            ObservableCollection<string> statisticalCodeDataUse = GetStatisticalCode(ref statisticalCodeDefault);

            SettlementOrderCtrVMList = new List<SettlementExchangeOrderCtrViewModel>();
            SettlementExchangeOrderCtrViewModel marketPriceVM = new SettlementExchangeOrderCtrViewModel();
            marketPriceVM.SetTabDefinition(FlowType.SettlementAndSale, "MarketPriceTrading");
            marketPriceVM.UnitType = "01";
            marketPriceVM.ViewLoaded();
            marketPriceVM.SetStatisticalCode(statisticalCodeDefault, statisticalCodeDataUse);
            marketPriceVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            marketPriceVM.AccountChangeEvent += AccountChange;
            SettlementOrderCtrVMList.Add(marketPriceVM);

            SettlementExchangeOrderCtrViewModel entrustVM = new SettlementExchangeOrderCtrViewModel();
            entrustVM.SetTabDefinition(FlowType.SettlementAndSale, "OrderTrading");
            entrustVM.UnitType = "10";
            entrustVM.ViewLoaded();
            entrustVM.SetStatisticalCode(statisticalCodeDefault, statisticalCodeDataUse);
            entrustVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            entrustVM.AccountChangeEvent += AccountChange;
            SettlementOrderCtrVMList.Add(entrustVM);

            SettlementExchangeOrderCtrViewModel lockVM = new SettlementExchangeOrderCtrViewModel();
            lockVM.SetTabDefinition(FlowType.SettlementAndSale, "LockPriceTrading");
            lockVM.UnitType = "06";
            lockVM.ViewLoaded();
            lockVM.SetStatisticalCode(statisticalCodeDefault, statisticalCodeDataUse);
            lockVM.CurrencyPairChangeEvent += BaseExParaTranfer;
            lockVM.AccountChangeEvent += AccountChange;
            SettlementOrderCtrVMList.Add(lockVM);
        }

        #endregion

        #region 功能方法

        /// <summary>
        /// 设置买卖方向
        /// </summary>
        protected override void SetDirection()
        {
            // Does nothing unless a direction is already set and a currency pair is chosen.
            // Otherwise ccyDirection is first replaced by the current tab's code.
            if (!string.IsNullOrEmpty(ccyDirection) && !string.IsNullOrEmpty(CurrencyPair))
            {
                ccyDirection = CurSettlementOrderCtrVM.FnMkTnDrcCd;
                // The segment after '/' is the quote currency compared with CNY.
                List<string> currencyPair = CurrencyPair.Split('/').ToList();

                // Example: pair "USD/CNY" with tab code "01" gives ccyDirection "02". With
                // "EUR/USD" the tab code "01" is kept as it is.
                if (CurSettlementOrderCtrVM.FnMkTnDrcCd == "01" && currencyPair[1] == "CNY") //人民币桥
                {
                    ccyDirection = "02";
                    return;
                }
                if (CurSettlementOrderCtrVM.FnMkTnDrcCd == "02" && currencyPair[1] == "CNY") //人民币桥 
                {
                    ccyDirection = "01";
                    return;
                }
            }
        }

        /// <summary>
        /// 获取交易原因默认显示值，及其要显示的所有数据
        /// </summary>
        /// <param name="statisticalCode"></param>
        /// <returns></returns>
        private ObservableCollection<string> GetStatisticalCode(ref string statisticalCode)
        {
            // Returned in every case, so the caller gets an empty list if the lookup fails before
            // anything is added.
            ObservableCollection<string> statisticalCodeDataUse = new ObservableCollection<string>();
            try
            {
                string ocstCdNo = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                Allemex.Communication.VO.P8.A0551E667.ResponseA0551E667 response = codeBllService.LoadA0551E667(ocstCdNo);
                statisticalCode = response.StatCdNmSbjCharCd;

                // When the company has a code, the default becomes "code-name" and is the only
                // option. For example, code "X" with parameter name "Y" yields "X-Y".
                if (!string.IsNullOrWhiteSpace(statisticalCode))
                {
                    statisticalCode = statisticalCode + "-" + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyStatisticalCode, statisticalCode);
                    statisticalCodeDataUse.Add(statisticalCode);
                }
                else
                {
                    // With no company code, every parameter under the statistical-code key except
                    // value "01" becomes an option as "value-name". The default keeps the blank
                    // value read from the response.
                    List<Param> param = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyStatisticalCode);
                    foreach (var item in param)
                    {
                        if (item.ParVal != "01")
                        {
                            statisticalCodeDataUse.Add(item.ParVal + "-" + item.ParmNm);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller still receives whatever list was built and
                // any default already assigned.
                LogHelper.Error(ex);
            }
            return statisticalCodeDataUse;
        }

        #endregion
    }
}
