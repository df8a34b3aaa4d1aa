/*
 * Fills the swap-trading screen's drop-down lists and statistical code, asks a discount service
 * for a preferential spread, and keeps the latest price on screen by polling a quote service every
 * three seconds. GetDiscountByE556 builds an E556 request from the chosen pair, direction,
 * accounts and balances, stores the returned method code and discount in selDiscount and
 * prefMtdCd, and then always rebuilds the PF18 quote request unless an exception occurs. Each
 * timer tick in Timer_Elapsed fills that stored request with the current leg dates and terms,
 * calls the quote service, and publishes QuotationPrice and PrefMtdPrice. OpenCurrencyTimer,
 * CloseCurrencyTimer and ViewUnLoaded start and stop this polling.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E556;
using Allemex.Communication.VO.P8.A0551E667;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PF18;
using Allemex.Common.StaticData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Timers;
using Allemex.Communication;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 掉期交易
    /// </summary>
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        /// <summary>
        /// 初始化客户端
        /// </summary>
        private void IntializeCtrl()
        {
            // Currency pairs come from PairCache, filtered by FnMkTnTpCd and UnitType.
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(Allemex.Common.Cache.PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, UnitType, ""));
            PdOrdTpCdList = new ObservableCollection<Param>(Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyPdOrdTpCd));
            // FnMkTnDt must be set here, because the settlement-day list below counts from it.
            FnMkTnDt = BusinessDateCache.Instance.GetBusnDate();

            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
            TransactionModeList = new ObservableCollection<Param>(Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFxFwdTxnModCd));

            // Only for UnitType "10": settlement days are 15 consecutive dates from the business
            // date (offsets 0 to 14), and the tolerance list gets the strings "1" to "10". For
            // example, i = 9 adds business date + 9 days and "10", while i = 10 to 14 add dates
            // only.
            if (this.UnitType == "10")
            {
                SettlementDayList = new ObservableCollection<DateTime>();
                var tempDate = DataConvert.Convert2DateTime(FnMkTnDt);
                for (int i = 0; i < 15; i++)
                {
                    SettlementDayList.Add(tempDate.AddDays(i));
                    var str = (i + 1).ToString();
                    if (i < 10)
                    {
                        // Items are appended to the existing collection rather than a new one.
                        this.FrCltFxTnCstTlrnNValList.Add(str);
                    }
                }
            }
        }
        /// <summary>
        /// 初始化交易目的
        /// </summary>
        private void InitPurPoseInfo()
        {
            var purposeDataSource = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId("123243");
            PurposeDataSource = new ObservableCollection<Param>(purposeDataSource);
        }
        /// <summary>
        ///  获取统计代码主体
        /// </summary>
        private void GetStatisticalCode()
        {
            // The list is replaced before the service call, so if the call fails the list stays
            // empty.
            StatisticalCodeDataSource = new ObservableCollection<string>();
            try
            {

                var result = codeBllService.LoadA0551E667(curCompany.CompanyId);
                var ttstat = result.StatCdNmSbjCharCd;
                // If the company already has a code, the list holds just that one "value-name"
                // entry and it becomes the selection. Otherwise every parameter except "01" is
                // offered and StatisticalCode is left as it was.
                if (!string.IsNullOrWhiteSpace(ttstat))
                {
                    this.StatisticalCode = ttstat + "-" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyStatisticalCode, ttstat);
                    StatisticalCodeDataSource.Add(StatisticalCode);
                }
                else
                {
                    var modelList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyStatisticalCode);
                    foreach (Param item in modelList)
                    {
                        if (item.ParVal != "01")
                            StatisticalCodeDataSource.Add(item.ParVal + "-" + item.ParmNm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                LogHelper.Error("查询统计主体代码报错：" + ex);
            }
        }
        /// <summary>
        /// 查询优惠点差
        /// </summary>
        public void GetDiscountByE556()
        {
            // Defaults are reset first, so every early return leaves a discount of 0 and code "03"
            // for CreateA0551PF18 to read.
            selDiscount = 0;
            prefMtdCd = "03";
            try
            {
                RequestA0551E556 request = CreatRequestE556();
                // A missing request or a null response still leads to CreateA0551PF18, so the
                // polling request is rebuilt even without a discount.
                if (request == null)
                {
                    CreateA0551PF18();
                    return;
                }
                ResponseA0551E556 response = iQuickLockPriceControlBllService.GetQuickLockPriceDisCountPoints(request);
                if (response == null)
                {
                    CreateA0551PF18();
                    return;
                }
                prefMtdCd = response?.PrefMtdCd;
                // An empty method code from the service falls back to "03".
                if (string.IsNullOrEmpty(prefMtdCd)) prefMtdCd = "03";
                if (!string.IsNullOrEmpty(response?.PrfrPntNum))
                {
                    // Object2Int falls back to 0 if the value cannot be converted; for example,
                    // "15" becomes 15.
                    selDiscount = DataConvert.Object2Int(response?.PrfrPntNum, 0);
                }
                CreateA0551PF18();
            }
            catch (Exception ex)
            {
                // On an exception CreateA0551PF18 is not reached, so the timer keeps using the
                // previous request.
                ExManager.ProcessException(ex, "实时优惠点差A0551E556服务查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 优惠点差
        /// </summary>
        /// <returns></returns>
        private RequestA0551E556 CreatRequestE556()
        {
            // Returns null, meaning no discount query, when the pair, direction or either account
            // is missing, when both balances are empty, or when both are "0".
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd))
            {
                return null;
            }
            if (string.IsNullOrEmpty(CurrencyAccount1) || string.IsNullOrEmpty(CurrencyAccount2))
            {
                return null;
            }

            // Only both "0" is rejected; for example, "0" with an empty second balance passes and
            // sends "0" as the amount.
            if ((string.IsNullOrEmpty(AccountBalance1) && string.IsNullOrEmpty(AccountBalance2)) || (AccountBalance1 == "0" && AccountBalance2 == "0"))
            {
                return null;

            }
            RequestA0551E556 requestA0551E556 = new RequestA0551E556();
            requestA0551E556.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            requestA0551E556.CcyPairEngShtNm = CurrencyPair;
            requestA0551E556.OrgInstRgonCd = AccGroup1.OrgInstRgonCd;

            // Pairs starting with CNY or CNH swap which account group supplies the deposit and
            // withdrawal codes, and which amount slot gets the figure.
            bool isCnc = CurrencyPair.StartsWith("CNY") || CurrencyPair.StartsWith("CNH");
            string tempNumber = "";
            // When both balances are filled, balance 1 wins; the value is passed through a decimal
            // conversion before being sent.
            if (!string.IsNullOrEmpty(AccountBalance1))
            {
                tempNumber = AccountBalance1.ToNullableDecimal().ToString();
            }
            else if (!string.IsNullOrEmpty(AccountBalance2))
            {
                tempNumber = AccountBalance2.ToNullableDecimal().ToString();
            }
            // newFnMkTnDrcCd is the stored field, not the direction chosen on screen.
            requestA0551E556.FnMkTnDrcCd = newFnMkTnDrcCd;
            if (isCnc)
            {
                requestA0551E556.FxBySlDepCshExCd = AccGroup1.CshExCd;
                requestA0551E556.FxBySlDrwCshExCd = AccGroup2.CshExCd;
                if (string.IsNullOrEmpty(AccountBalance1))
                {
                    requestA0551E556.FrCltFxTnCcy1Amt = tempNumber;
                }
                else
                {
                    requestA0551E556.FrCltFxTnCcy2Amt = tempNumber;
                }
            }
            else
            {
                requestA0551E556.FxBySlDepCshExCd = AccGroup2.CshExCd;
                requestA0551E556.FxBySlDrwCshExCd = AccGroup1.CshExCd;
                if (!string.IsNullOrEmpty(AccountBalance1))
                {
                    requestA0551E556.FrCltFxTnCcy1Amt = tempNumber;
                }
                else
                {
                    requestA0551E556.FrCltFxTnCcy2Amt = tempNumber;
                }
            }
            // These product, price-mode and market-type codes are fixed for this request.
            requestA0551E556.FrCltFxTnPDTpCd = "02";
            requestA0551E556.FXPrcDetrModCd = "01";
            requestA0551E556.FnMkTnTpCd = "00001000";
            return requestA0551E556;
        }

        /// <summary>
        /// 买入汇价数字
        /// </summary>
        public string QuotationPrice
        {
            get
            {
                return quotationPrice;
            }
            set
            {
                // Filled by Timer_Elapsed from FrCltFxTnCstDstlPrc of the first quote row.
                // MvvmLight's Set raises PropertyChanged only when the value changes.
                Set(() => QuotationPrice, ref quotationPrice, value);
            }
        }

        /// <summary>
        /// 优惠价差
        /// </summary>
        public string PrefMtdPrice
        {
            get
            {
                return prefMtdPrice;
            }
            set
            {
                // Filled by Timer_Elapsed from FrCltFxTnCstDstlPrc2 of the first quote row.
                Set(() => PrefMtdPrice, ref prefMtdPrice, value);
            }
        }
        /// <summary>
        /// 初始化时间
        /// </summary>
        private void InitTime()
        {
            timer = new Timer();

            // The interval is 3000 ms; the timer is only created and hooked up here and does not
            // run until Start is called.
            timer = new Timer(3000);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }
        /// <summary>
        /// 时间事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, EventArgs e)
        {
            // The timer is stopped for the whole service call so ticks cannot overlap, and each
            // path restarts it.
            timer.Stop();
            ResponseA0551PF18 response = null;
            try
            {
                // This return skips the restart at the end, so polling halts until
                // OpenCurrencyTimer starts the timer again.
                if (requsetA0551PF18 == null) return;
                // UnitType "10" sends one settlement date. Otherwise, TransactionMode "1" sends
                // only the remote term and date, and any other mode sends both the proximal and
                // remote pairs. If a needed value is missing, the timer restarts without a query
                // and tries again on the next tick.
                if (UnitType == "10")
                {
                    if (!SetlDt.HasValue)
                    {
                        timer.Start();
                        return;
                    }
                    // Dates go out in yyyyMMdd form, written into the single leg entry that
                    // CreateA0551PF18 created.
                    requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = SetlDt.Value.ToString("yyyyMMdd");
                }
                else
                {
                    if (TransactionMode == "1")
                    {
                        if (string.IsNullOrEmpty(RemoteTermCd) || !RemoteSetlDt.HasValue)
                        {
                            timer.Start();
                            return;
                        }
                        requsetA0551PF18.FwdOptIGroup[0].DstlTxnDdlnCd = RemoteTermCd;
                        requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = RemoteSetlDt.Value.ToString("yyyyMMdd");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ProximalTermCd) || string.IsNullOrEmpty(RemoteTermCd) || !ProximalSetlDt.HasValue || !RemoteSetlDt.HasValue)
                        {
                            timer.Start();
                            return;
                        }
                        requsetA0551PF18.FwdOptIGroup[0].NrEndTxnDdlnCd = ProximalTermCd;
                        requsetA0551PF18.FwdOptIGroup[0].NrEndDlvDt = ProximalSetlDt.Value.ToString("yyyyMMdd");

                        requsetA0551PF18.FwdOptIGroup[0].DstlTxnDdlnCd = RemoteTermCd;
                        requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = RemoteSetlDt.Value.ToString("yyyyMMdd");
                    }
                }
                // The stored request object is reused on every tick; only its date and term fields
                // are overwritten.
                response = swapTradingBllService.QueryA0551PF18(requsetA0551PF18);

                // Only the first output group and its first detail row are read; an empty result
                // leaves the displayed prices unchanged.
                if (response!=null&&response.FwdOptOGroup != null)
                {
                    if (response.FwdOptOGroup[0]?.FwdOptDGroup != null)
                    {
                        if (response.FwdOptOGroup[0]?.FwdOptDGroup != null)
                        {
                            if (response.FwdOptOGroup[0]?.FwdOptDGroup.Count > 0)
                            {
                                QuotationPrice = response.FwdOptOGroup[0]?.FwdOptDGroup[0]?.FrCltFxTnCstDstlPrc.ToString();
                                PrefMtdPrice = response.FwdOptOGroup[0]?.FwdOptDGroup[0]?.FrCltFxTnCstDstlPrc2.ToString();
                                // The raw second price is also kept in a field, next to its string
                                // form in PrefMtdPrice.
                                this.frCltFxTnCstDstlPrc2 = response.FwdOptOGroup[0]?.FwdOptDGroup[0]?.FrCltFxTnCstDstlPrc2;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query is only logged, and polling goes on after the interval.
                LogHelper.Error("实时价格查询失败A0551PF18" + ex);
                timer.Start();
            }
            timer.Start();
        }

        /// <summary>
        /// 单笔询价
        /// </summary>
        private void CreateA0551PF18()
        {
            int index = 1;
            try
            {
                // A new request replaces the one Timer_Elapsed reads. It holds one leg with
                // display number 1, and the leg's dates are filled in later on each tick.
                requsetA0551PF18 = new RequestA0551PF18();
                requsetA0551PF18.FwdOptIGroup = new List<FwdOptIVO>();
                requsetA0551PF18.HdlInsID = SignCache.Instance.GetHdlInsID();
                requsetA0551PF18.lgcIdr = "1";
                requsetA0551PF18.FwdOptIGroup.Add(new FwdOptIVO());
                requsetA0551PF18.FwdOptIGroup[0].DsplSN = Convert.ToDecimal(index);
                requsetA0551PF18.FwdOptIGroup[0].CcyPairEngShtNm = CurrencyPair;
                requsetA0551PF18.FwdOptIGroup[0].FrCltFxTnPDTpCd = "02";

                if (string.IsNullOrEmpty(prefMtdCd))
                {
                    prefMtdCd = "03";
                }
                // Method code "03" maps to price mode "02" and "04" maps to "03"; any other code
                // leaves FxPrcDetrModCd unset. For example, a service result of "04" sends "03".
                if (prefMtdCd == "03")
                {
                    requsetA0551PF18.FwdOptIGroup[0].FxPrcDetrModCd = "02";
                }
                else if (prefMtdCd == "04")
                {
                    requsetA0551PF18.FwdOptIGroup[0].FxPrcDetrModCd = "03";
                }
                requsetA0551PF18.lgcIdr = "1";
                // The discount from GetDiscountByE556 is sent as the float range, and is 0 when no
                // discount was found.
                requsetA0551PF18.FwdOptIGroup[0].FltRngVal = selDiscount;
                requsetA0551PF18.FwdOptIGroup[0].FnMkTnDrcCd = newFnMkTnDrcCd;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "实时价格查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        ///  取得交易方向  改变了使用新的交易方向（暂时不处理外币，使用时在act里处理)
        /// </summary>
        /// <returns></returns>
        private string GetNewFnMkTnDrcCd()
        {
            // The "01" and "02" directions are swapped when the part after '/' is CNY. For
            // example, "USD/CNY" with "01" gives "02"; "CNY/USD", or a pair with no '/', keeps the
            // original direction.
            string newFnMkTnDrcCd = FnMkTnDrcCd;
            var ccyInfos = CurrencyPair?.Split('/').ToList();
            if (ccyInfos != null && ccyInfos.Count > 1)
            {
                if (FnMkTnDrcCd == "01" && ccyInfos[1] == "CNY")
                {
                    newFnMkTnDrcCd = "02";
                }
                else if (FnMkTnDrcCd == "02" && ccyInfos[1] == "CNY")
                {
                    newFnMkTnDrcCd = "01";
                }
            }
            return newFnMkTnDrcCd;
        }

        /// <summary>
        /// 关掉定时器
        /// </summary>
        public void CloseCurrencyTimer()
        {
            // Stops polling and detaches the tick handler.
            timer?.Stop();
            timer.Elapsed -= new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }

        /// <summary>
        /// 打开定时器
        /// </summary>
        public void OpenCurrencyTimer()
        {
            // Without a currency pair nothing happens. Otherwise the quote request is rebuilt from
            // the current prefMtdCd and selDiscount before the timer starts, so the first tick has
            // a request to send.
            if (string.IsNullOrEmpty(CurrencyPair))
            {
                return;
            }
            CreateA0551PF18();
            timer?.Start();
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
        }
        public delegate void BlockCtrlInfo2PageDelegate(string str, string operate);

        public delegate void QuickTradeSubMitDelegate();

        public override void ViewUnLoaded()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Elapsed -= new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            }
            // Unsubscribes FrozenAvlChangedEvnet from each account control's view model, so
            // unloaded controls no longer call back into this view model.
            if (BondAccountCtrlList.Count > 0)
            {
                foreach (var item in BondAccountCtrlList)
                {
                    if (item != null)
                    {
                        (item.DataContext as BondAccountCtrlViewModel).FrozenAvlChangedEvnet -= FrozenAvlChangedEvnet;
                    }
                }
            }
        }
    }
}
