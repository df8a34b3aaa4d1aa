/*
 * Drives an order-entry form for a two-leg currency trade with a near-end and a far-end date, from
 * prefilled data through a confirmation dialog. Init copies the caller's Param record into
 * bindable properties, and two remote lookups keep each leg's term code and delivery date
 * consistent with each other. A DispatcherTimer polls live near and far prices and swap points. A
 * risk-exposure query sets the amount that margin accounts must freeze, and each margin row's
 * frozen amount is converted and summed. Rows raise a static event, and the handler rebuilds
 * totals on a worker thread and signals an AutoResetEvent that submit waits on. Param, FnMkTnDt
 * and requsetA0551PF18 must be set before ViewLoaded runs.
 */
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551PF18;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551E565;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.View;
using GalaSoft.MvvmLight.Threading;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SwapTradingDocumentControlViewModel : SwapTradingBaseViewModel
    {
        /// <summary>
        /// Key of the rule set that SetValidtionRule registers and OnSubmitAction checks through
        /// Validate before any request is built.
        /// </summary>
        protected readonly string SubmitRule = "submitRule";

        /// <summary>
        /// Backs SubmitCommand's CanExecute. OnSubmitAction clears it once validation passes, and
        /// its finally block sets it back, including after the early returns inside the try.
        /// </summary>
        bool canExecute = true;
        /// <summary>
        /// Copied unchanged into the limit entry of the submit request; nothing in this class
        /// assigns it, so the caller must set it.
        /// </summary>
        public string FnMktAvlLmtCcyCd { get; set; }
        public FxTnClTxnAplyMgtVO Param { get; set; }
        public string FnMktBsnTpCd { get; set; }
        /// <summary>
        /// Last risk-exposure response. QueryA09462003 sets it to null before each call, and the
        /// submit request takes the pledge currency and amount from it. If the last query failed,
        /// those two request fields go out as null.
        /// </summary>
        private Allemex.Communication.VO.P8.A09462003.ResponseA09462003 responseA09462003;

        /// <summary>
        /// Margin-change events are static and reach every live instance;
        /// DocumentDetail_FnMktFrzAmtChanged does work only when this value equals UnitType.
        /// </summary>
        public string CurrentUnitType;
        /// <summary>
        /// Request template supplied by the caller. Timer_Tick overwrites the term codes and dates
        /// in FwdOptIGroup[0] on every tick and reads its FnMkTnDrcCd to pick the matching price
        /// row, so it needs at least one group entry.
        /// </summary>
        public RequestA0551PF18 requsetA0551PF18;

        /// <summary>
        /// Created in ViewLoaded with a 5-second interval. As a DispatcherTimer it ticks on the UI
        /// thread, so the price query in Timer_Tick runs synchronously there. OnSubmitAction
        /// disables it during submit and sets IsEnabled back to true afterwards, which starts it.
        /// </summary>
        public DispatcherTimer timer { get; set; }
        /// <summary>
        /// Allowed decimal places for the near-leg rate entered in MyProperty1, looked up from
        /// PairCache in ViewLoaded and used by a precision rule in SetValidtionRule.
        /// </summary>
        private int spotExrtSnbit;

        /// <summary>
        /// Selects the submit path. "01" adds the QueryA0551E657Task limit check. "06" makes
        /// MyProperty1 and FrCltFxTnCstSwpPtNum required and sends them. The value itself is sent
        /// as FXPrcDetrModCd.
        /// </summary>
        public string UnitType
        {
            get { return unitType; }
            set { Set<string>("UnitType", ref unitType, value); }
        }

        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set { Set<string>("CcyPairEngShtNm", ref ccyPairEngShtNm, value); }
        }

        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set<string>("FnMkTnDrcCd", ref fnMkTnDrcCd, value); }
        }

        /// <summary>
        /// Business date parsed from FnMkTnDt in Init. QueryA0551PW03 ignores delivery dates before
        /// it, and a validation rule rejects a near date earlier than it.
        /// </summary>
        public DateTime? TxnDt
        {
            get { return txnDt; }
            set { Set<DateTime?>("TxnDt", ref txnDt, value); }
        }

        

        /// <summary>
        /// Near-leg term code. QueryA0551PW03 fills it from a chosen date. NrEndTxnDdlnCommand goes
        /// the other way, from this code to a date, through QueryA0551PW02.
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get { return nrEndTxnDdlnCd; }
            set { Set<string>("NrEndTxnDdlnCd", ref nrEndTxnDdlnCd, value); }
        }

        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set { Set<string>("DstlTxnDdlnCd", ref dstlTxnDdlnCd, value); }
        }

        /// <summary>
        /// Near-leg delivery date. Any change reaches PropertyChangedEx, which clears RiskExposure
        /// and queries the matching term code.
        /// </summary>
        public DateTime? NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set<DateTime?>("NrEndDlvDt", ref nrEndDlvDt, value); }
        }

        /// <summary>
        /// Far-leg delivery date. It reacts to changes like NrEndDlvDt, and MaxTxnDt caps it in
        /// validation.
        /// </summary>
        public DateTime? DstlDlvDt
        {
            get { return dstlDlvDt; }
            set { Set<DateTime?>("DstlDlvDt", ref dstlDlvDt, value); }
        }

        /// <summary>
        /// Copied from Param in Init. The two Ccy account numbers and the two Dsl account numbers
        /// are sent under separate request fields on submit.
        /// </summary>
        public string FrCltFxTnCcy1AccNo
        {
            get { return frCltFxTnCcy1AccNo; }
            set { Set<string>("FrCltFxTnCcy1AccNo", ref frCltFxTnCcy1AccNo, value); }
        }

        public string FrCltFxTnCcy2AccNo
        {
            get { return frCltFxTnCcy2AccNo; }
            set { Set<string>("FrCltFxTnCcy2AccNo", ref frCltFxTnCcy2AccNo, value); }
        }

        public string FrCltFxTnDslCcy1AccNo
        {
            get { return frCltFxTnDslCcy1AccNo; }
            set { Set<string>("FrCltFxTnDslCcy1AccNo", ref frCltFxTnDslCcy1AccNo, value); }
        }

        public string FrCltFxTnDslCcy2AccNo
        {
            get { return frCltFxTnDslCcy2AccNo; }
            set { Set<string>("FrCltFxTnDslCcy2AccNo", ref frCltFxTnDslCcy2AccNo, value); }
        }

       

        public decimal? FrCltFxTnCcy1AccNoBalance
        {
            get { return frCltFxTnCcy1AccNoBalance; }
            set { Set<decimal?>("FrCltFxTnCcy1AccNoBalance", ref frCltFxTnCcy1AccNoBalance, value); }
        }

        public decimal? FrCltFxTnCcy2AccNoBalance
        {
            get { return frCltFxTnCcy2AccNoBalance; }
            set { Set<decimal?>("FrCltFxTnCcy2AccNoBalance", ref frCltFxTnCcy2AccNoBalance, value); }
        }

        public decimal? FrCltFxTnDslCcy1AccNoBalance
        {
            get { return frCltFxTnDslCcy1AccNoBalance; }
            set { Set<decimal?>("FrCltFxTnDslCcy1AccNoBalance", ref frCltFxTnDslCcy1AccNoBalance, value); }
        }

        public decimal? FrCltFxTnDslCcy2AccNoBalance
        {
            get { return frCltFxTnDslCcy2AccNoBalance; }
            set { Set<decimal?>("FrCltFxTnDslCcy2AccNoBalance", ref frCltFxTnDslCcy2AccNoBalance, value); }
        }

        /// <summary>
        /// Trade amount in the first currency. A change clears RiskExposure. When both amounts are
        /// set, the risk query and the submit request use only this one.
        /// </summary>
        public decimal? FrCltFxTnCcy1Amt
        {
            get { return frCltFxTnCcy1Amt; }
            set { Set<decimal?>("FrCltFxTnCcy1Amt", ref frCltFxTnCcy1Amt, value); }
        }

        /// <summary>
        /// Turns on the two validation rules for FrCltFxTnCcy1Amt; Init sets it from which amounts
        /// Param carries.
        /// </summary>
        public bool IsfrCltFxTnCcy1HasValue
        {
            get { return isfrCltFxTnCcy1HasValue; }
            set { Set<bool>("IsfrCltFxTnCcy1HasValue", ref isfrCltFxTnCcy1HasValue, value); }
        }

        public decimal? FrCltFxTnCcy2Amt
        {
            get { return frCltFxTnCcy2Amt; }
            set { Set<decimal?>("FrCltFxTnCcy2Amt", ref frCltFxTnCcy2Amt, value); }
        }

        public bool IsfrCltFxTnCcy2HasValue
        {
            get { return isfrCltFxTnCcy2HasValue; }
            set { Set<bool>("IsfrCltFxTnCcy2HasValue", ref isfrCltFxTnCcy2HasValue, value); }
        }

        /// <summary>
        /// Upper bound for whichever trade amounts are enabled; see the amount rules in
        /// SetValidtionRule.
        /// </summary>
        public decimal? FrCltFxTnBuyExgBal
        {
            get { return frCltFxTnBuyExgBal; }
            set { Set<decimal?>("FrCltFxTnBuyExgBal", ref frCltFxTnBuyExgBal, value); }
        }

        
        public string NrEndTxnDdlnText
        {
            get { return nrEndTxnDdlnText; }
            set { Set<string>("NrEndTxnDdlnText", ref nrEndTxnDdlnText, value); }
        }
        public string DstlTxnDdlnText
        {
            get { return dstlTxnDdlnText; }
            set { Set<string>("DstlTxnDdlnText", ref dstlTxnDdlnText, value); }
        }
        /// <summary>
        /// Entered near-leg rate, used only when UnitType is "06". It is sent as
        /// FrCltFxTnCstNrEndPrc and must have no more decimal places than spotExrtSnbit.
        /// </summary>
        public decimal? MyProperty1
        {
            get { return myProperty1; }
            set { Set<decimal?>("MyProperty1", ref myProperty1, value); }
        }

        /// <summary>
        /// Entered swap points for UnitType "06", limited to two decimal places and sent as
        /// FrCltFxTnCstSwpPtNum.
        /// </summary>
        public decimal? FrCltFxTnCstSwpPtNum
        {
            get { return frCltFxTnCstSwpPtNum; }
            set { Set<decimal?>("FrCltFxTnCstSwpPtNum", ref frCltFxTnCstSwpPtNum, value); }
        }

        /// <summary>
        /// Live near price set by Timer_Tick and cleared when no matching row comes back. Because
        /// it is required in validation, submit is blocked until a successful poll.
        /// </summary>
        public decimal? FrCltFxTnCstNrEndPrc
        {
            get { return frCltFxTnCstNrEndPrc; }
            set { Set<decimal?>("FrCltFxTnCstNrEndPrc", ref frCltFxTnCstNrEndPrc, value); }
        }

        public decimal? FrCltFxTnCstDstlPrc
        {
            get { return frCltFxTnCstDstlPrc; }
            set { Set<decimal?>("FrCltFxTnCstDstlPrc", ref frCltFxTnCstDstlPrc, value); }
        }

        /// <summary>
        /// Live swap points from Timer_Tick. Like the two prices, it is cleared whenever a poll
        /// finds no row for the trade direction.
        /// </summary>
        public decimal? CstSwpPtNum
        {
            get { return cstSwpPtNum; }
            set { Set<decimal?>("CstSwpPtNum", ref cstSwpPtNum, value); }
        }

        /// <summary>
        /// Risk exposure from QueryA09462003, rounded through ForeignHelper. Changing either leg's
        /// date or either amount clears it, and validation requires it, so those changes force the
        /// query to run again before submit.
        /// </summary>
        public decimal? RiskExposure
        {
            get { return riskExposure; }
            set { Set<decimal?>("RiskExposure", ref riskExposure, value); }
        }

        /// <summary>
        /// Sum of FnMktFrzAmt and every margin row's RmbBal, maintained by GetTotalRMB. Validation
        /// rejects a total below RiskExposure.
        /// </summary>
        public decimal? TotalRmbBal
        {
            get { return totalRmbBal; }
            set { Set<decimal?>("TotalRmbBal", ref totalRmbBal, value); }
        }

        /// <summary>
        /// No code in this class assigns it; a validation rule only requires it to be non-null.
        /// </summary>
        public decimal? MyProperty3
        {
            get { return myProperty3; }
            set { Set<decimal?>("MyProperty3", ref myProperty3, value); }
        }

        /// <summary>
        /// Frozen amount, first computed in QueryA09462003 as the exemption percentage times
        /// RiskExposure. Any change re-sums TotalRmbBal through PropertyChangedEx, and validation
        /// rejects a value above FnMktFrzAmtDefault.
        /// </summary>
        public decimal? FnMktFrzAmt
        {
            get { return fnMktFrzAmt; }
            set { Set<decimal?>("FnMktFrzAmt", ref fnMktFrzAmt, value); }
        }
        /// <summary>
        /// Frozen amount as last computed by the risk query. It caps FnMktFrzAmt in validation, and
        /// submit subtracts it from RiskExposure.
        /// </summary>
        public decimal? FnMktFrzAmtDefault { get; set; }
        /// <summary>
        /// Business-date string from the caller. Init parses it into TxnDt and MinTxnDt, and it is
        /// sent unchanged as the trade date in the term, date and risk requests.
        /// </summary>
        public string FnMkTnDt { get; set; }

        /// <summary>
        /// Margin rows built by Init. The worker-thread change handler and OnSubmitAction both
        /// iterate this list, so it is replaced as a whole rather than edited.
        /// </summary>
        public List<MrgnInfModel> MrgnInf
        {
            get { return mrgnInf; }
            set { Set<List<MrgnInfModel>>("MrgnInf", ref mrgnInf, value); }
        }

        /// <summary>
        /// Pledge currency code returned by the last risk-exposure query.
        /// </summary>
        public string FnMktFrzAmtCcyCD { get; set; }
        /// <summary>
        /// Reacts to bound-property changes. Leg date changes clear RiskExposure and look up the
        /// term code, amount changes clear RiskExposure, and frozen-amount changes re-sum the
        /// total.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            if (propertyName == "NrEndDlvDt")
            {
                RiskExposure = null;
                QueryA0551PW03(TxnEnum.NrEndTxn);
            }
            else if (propertyName == "DstlDlvDt")
            {
                RiskExposure = null;
                QueryA0551PW03(TxnEnum.DstlTxn);
            }
            else if (propertyName == "FnMktFrzAmt")
            {
                GetTotalRMB();
            }
            else if ((propertyName == "FrCltFxTnCcy1Amt") || (propertyName == "FrCltFxTnCcy2Amt"))
            {
                RiskExposure = null;
            }
        }

        //选择期限
        private async void QueryA0551PW03(TxnEnum type)
        {
            // Fired by PropertyChangedEx whenever a leg's delivery date changes. It clears that
            // leg's term code, asks the service which term the date falls in, and writes back
            // either the code or a cleared date. For the far leg it also raises
            // BlockCtrlInfo2PageEvent.
            try
            {
                // The code is cleared up front so that a date rejected below never leaves the
                // previous term code in place.
                SafeLoadOperation(() =>
                {
                    switch (type)
                    {
                        case TxnEnum.NrEndTxn:
                            NrEndTxnDdlnCd = null;
                            break;
                        case TxnEnum.DstlTxn:
                            DstlTxnDdlnCd = null;
                            break;
                    }
                });

                // A null date or one before TxnDt stops here with the code already cleared. If
                // TxnDt is null, the lifted comparison is false and the query still runs.
                if (type == TxnEnum.NrEndTxn)
                {
                    if (NrEndDlvDt == null || NrEndDlvDt < TxnDt)
                    {
                        return;
                    }
                }
                if (type == TxnEnum.DstlTxn)
                {
                    if (DstlDlvDt == null || DstlDlvDt < TxnDt)
                    {
                        return;
                    }
                }
                var request = new RequestA0551PW03();
                request.TxnDt = FnMkTnDt;
                request.CcyPairEngShtNm = CcyPairEngShtNm;

                switch (type)
                {
                    case TxnEnum.NrEndTxn:
                        // Value is safe here because the guards above returned on null.
                        request.SDDt = NrEndDlvDt.Value.ToString("yyyyMMdd");
                        break;
                    case TxnEnum.DstlTxn:
                        request.SDDt = DstlDlvDt.Value.ToString("yyyyMMdd");
                        break;
                }
                request.TELTEVANInsID = SignCache.Instance.GetHdlInsID();

                ResponseA0551PW03 response = null;
                // The service call runs off the UI thread. A failure is reported on the
                // dispatcher, and response stays null, so nothing further happens.
                await Task.Run(new Action(() =>
                {
                    try
                    {
                        response = quickLockPriceBllService.QueryTradingDeadline(request);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "期限查询失败", new ExceptonMessageWindow());
                        });
                    }
                }));

                if (response != null)
                {
                    // An empty term code in the response leaves the leg's code cleared.
                    if (!string.IsNullOrEmpty(response.FxSwapStdDdlnCd))
                    {
                        SafeLoadOperation(() =>
                        {
                            //请检查选择的日期是否是交割日, RefOfrInd=N 询价不通过,请重新选择
                            if (response.RefOfrInd == "N")
                            {
                                // Clearing the date makes the user pick again; its code was
                                // already cleared at the start.
                                ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                                switch (type)
                                {
                                    case TxnEnum.NrEndTxn:
                                        NrEndDlvDt = null;
                                        break;
                                    case TxnEnum.DstlTxn:
                                        DstlDlvDt = null;
                                        break;
                                }
                                return;
                            }

                            switch (type)
                            {
                                case TxnEnum.NrEndTxn:
                                    NrEndTxnDdlnCd = response.FxSwapStdDdlnCd;
                                    break;
                                case TxnEnum.DstlTxn:
                                    DstlTxnDdlnCd = response.FxSwapStdDdlnCd;
                                    break;
                            }
                        });
                        //如果远端选的不是交割日不触发反显
                        if (response.RefOfrInd == "N")
                        {
                            return;
                        }

                        // Only the far leg notifies the page. Code "99" is replaced by a code that
                        // ForeignHelper derives from the selected date, FnMkTnDt and 3.
                        if (type == TxnEnum.DstlTxn)
                        {
                            string code;
                            code = response.FxSwapStdDdlnCd;
                            if (response.FxSwapStdDdlnCd == "99")
                            {
                                // SDDt was written as yyyyMMdd above and is parsed back here,
                                // falling back to default(DateTime).
                                code = ForeignHelper.ForeignHelper.Instance.GetTermCdBySelDt(
                                DataConvert.Convert2DateTime(request.SDDt, default(DateTime)), FnMkTnDt, 3);

                            }
                            this.BlockCtrlInfo2PageEvent?.Invoke(code, "1");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the worker task, such as those from the assignments
                // that run in SafeLoadOperation.
                ExManager.ProcessException(ex, "期限查询失败", new ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// Builds the term list, fills the form through Init, prepares the price timer, subscribes
        /// to margin changes and reads the spot rate precision, in that order.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            var lst = ForeignHelper.ForeignHelper.Instance.GetTODTo1YTermParams();
            TxnDdlnDataSource = new ObservableCollection<Param>(lst);
            Init();
            timer = new DispatcherTimer();
            timer.Tick += Timer_Tick;
            timer.Interval = new TimeSpan(0, 0, 5);
            MrgnInfModel.FnMktFrzAmtChanged += DocumentDetail_FnMktFrzAmtChanged;
            // Takes the first cached pair with this short name and with one of the listed type
            // codes and price-mode codes. If there is no match, or the cache list is null, the
            // value passed to ToInit is null.
            var cache = PairCache.Instance.GetListCCYPAIR("", "", "")
                 ?.FirstOrDefault(x => x.CcyPairEngShtNm == this.CcyPairEngShtNm
                 && (x.FnMkTnTpCd == "00001003" || x.FnMkTnTpCd == "00001004")
                 && (x.FXPrcDetrModCd =="01"||x.FXPrcDetrModCd=="06"))?.SpotExrtSnbit;
            spotExrtSnbit = cache.ToInit();
        }

        /// <summary>
        /// The margin event is static, so it holds a reference to this instance until the handler
        /// is removed here. Without the removal, a closed view would keep reacting to margin edits.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // timer is created in ViewLoaded, so this method expects ViewLoaded to have run first.
            timer.Tick -= Timer_Tick;
            timer.Stop();
            MrgnInfModel.FnMktFrzAmtChanged -= DocumentDetail_FnMktFrzAmtChanged;
        }

        /// <summary>
        /// Copies Param into the form inside SafeLoadOperation, rebuilds the margin rows and clears
        /// every computed value. It sets the leg dates from Param afterwards. A null Param throws
        /// inside the try and is reported.
        /// </summary>
        public void Init()
        {
            try
            {
                SafeLoadOperation(() =>
                {
                    CcyPairEngShtNm = Param.CcyPairEngShtNm;
                    FnMkTnDrcCd = Param.FnMkTnDrcCd;
                    FrCltFxTnCcy1AccNo = Param.FrCltFxTnCcy1AccNo;
                    FrCltFxTnCcy2AccNo = Param.FrCltFxTnCcy2AccNo;
                    FrCltFxTnDslCcy1AccNo = Param.FrCltFxTnDslCcy1AccNo;
                    FrCltFxTnDslCcy2AccNo = Param.FrCltFxTnDslCcy2AccNo;
                    FnMktBsnTpCd = Param.FnMktBsnTpCd;
                    TxnDt = FnMkTnDt.ParseDateNullValue("");
                    MinTxnDt = FnMkTnDt.ParseDateNullValue("");

                    FrCltFxTnBuyExgBal = Param.FrCltFxTnBuyExgBal;
                    // When Param carries both amounts, only the positive ones are enabled, so 1000
                    // and 0 enable currency 1 only. When one is null, the non-null one is enabled,
                    // so 500 and null also enable currency 1 only.
                    if (Param.FrCltFxTnCcy1Amt != null && Param.FrCltFxTnCcy2Amt != null)
                    {
                        IsfrCltFxTnCcy1HasValue = Param.FrCltFxTnCcy1Amt > 0;
                        IsfrCltFxTnCcy2HasValue = Param.FrCltFxTnCcy2Amt > 0;
                    }
                    else
                    {
                        IsfrCltFxTnCcy1HasValue = Param.FrCltFxTnCcy1Amt != null;
                        IsfrCltFxTnCcy2HasValue = Param.FrCltFxTnCcy2Amt != null;
                    }

                    // Each margin row starts with a frozen amount of 0. RmbBal and AvlBal are left
                    // unset, so they must be filled in before any amount is frozen and submitted.
                    List<MrgnInfModel> mrgnInf = new List<MrgnInfModel>();
                    if (Param.FxTnClTxnAplyMgtMrgnGroup != null)
                    {
                        foreach (FxTnClTxnAplyMgtMrgnVO item in Param.FxTnClTxnAplyMgtMrgnGroup)
                        {
                            MrgnInfModel mrgnInfItem = new MrgnInfModel();
                            mrgnInfItem.AcCharCd = item.AcCharCd;
                            mrgnInfItem.AccID = item.AccID;
                            mrgnInfItem.AccNm = item.AccNm;
                            mrgnInfItem.ArMdSN = item.ArMdSN;
                            mrgnInfItem.TelteVanInsID = item.TelteVanInsID;
                            mrgnInfItem.TelteVanInsNm = item.TelteVanInsNm;
                            mrgnInfItem.CcyCd = item.CcyCd;
                            // Stays null when the currency code is missing from PairCache.
                            mrgnInfItem.CcyEngShtNm = PairCache.Instance.GetCcycdInfo(item.CcyCd)?.CcyEnDesc;
                            mrgnInfItem.CnrtExRt = item.CnrtExRt;
                            mrgnInfItem.DepDepSeqNo = item.DepDepSeqNo;
                            // The constructor already sets the field to 0, so this assignment
                            // leaves it unchanged and does not raise FnMktFrzAmtChanged.
                            mrgnInfItem.FnMktFrzAmt = 0;
                            mrgnInfItem.FrzAmt = item.FrzAmt;
                            mrgnInfItem.MdlCnvrCcyCd = item.MdlCnvrCcyCd;
                            mrgnInfItem.MrgnCshExStCd = item.MrgnCshExStCd;
                            mrgnInf.Add(mrgnInfItem);
                        }
                    }
                    MrgnInf = mrgnInf;
                    // Resets amounts, prices and totals so that nothing from an earlier document
                    // is carried over into this one.
                    FrCltFxTnCcy1Amt = null;
                    FrCltFxTnCcy2Amt = null;
                    FrCltFxTnCstNrEndPrc = null;
                    FrCltFxTnCstDstlPrc = null;
                    CstSwpPtNum = null;
                    RiskExposure = null;
                    FnMktFrzAmt = null;
                    TotalRmbBal = null;
                });

                // Leg dates are assigned after the SafeLoadOperation block and only when Param
                // carries them.
                if (!string.IsNullOrEmpty(Param.NrEndDlvDt))
                {
                    NrEndDlvDt = Param.NrEndDlvDt.ParseDateNullValue("");
                }

                if (!string.IsNullOrEmpty(Param.DstlDlvDt))
                {
                    DstlDlvDt = Param.DstlDlvDt.ParseDateNullValue("");
                    // The far date from Param also becomes the largest far date that validation
                    // accepts.
                    MaxTxnDt = Param.DstlDlvDt.ParseDateNullValue("");
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "掉期制单初始化参数失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Runs whenever any margin row's frozen amount changes. It rebuilds every row's converted
        /// amount on a worker thread and then re-sums the total.
        /// </summary>
        private async void DocumentDetail_FnMktFrzAmtChanged(object sender, EventArgs e)
        {
            // Every instance receives the static event; only an instance whose CurrentUnitType
            // matches UnitType handles it.
            if (CurrentUnitType != UnitType)
            {
                return;
            }
            await Task.Run(() =>
            {
                // While this flag is set, OnSubmitAction waits on autoReset. Set() is therefore
                // called only after the totals are rebuilt, so a submit never reads half-converted
                // amounts. Reset() first drops a signal left by an earlier run that nobody waited on.
                autoReset.Reset();
                isFnMktFrzAmtChanged = true;
                // Each row starts from null. A null amount stays null, a zero amount converts to
                // 0, and any other amount goes to the conversion service.
                foreach (MrgnInfModel mrgnInfItem in MrgnInf)
                {
                    mrgnInfItem.RmbBal = null;
                    if (mrgnInfItem.FnMktFrzAmt != null)
                    {
                        if (mrgnInfItem.FnMktFrzAmt == 0)
                        {
                            mrgnInfItem.RmbBal = 0;
                        }
                        else
                        {
                            QueryA0551E492Task(mrgnInfItem);
                        }
                    }
                }
                // Rows whose conversion failed keep a null RmbBal and count as 0 in the total.
                GetTotalRMB();
                autoReset.Set();
                isFnMktFrzAmtChanged = false;
            });
        }

        /// <summary>
        /// Starts from FnMktFrzAmt, or 0 when it is null, and adds each row's RmbBal, with null
        /// counting as 0. For example, 100 with rows of 50, null and 30 gives 180.
        /// </summary>
        private void GetTotalRMB()
        {
            decimal? totalRmbBal = FnMktFrzAmt ?? 0;
            foreach (MrgnInfModel mrgnInfItem in MrgnInf)
            {
                totalRmbBal = totalRmbBal + (mrgnInfItem.RmbBal ?? 0);
            }
            TotalRmbBal = totalRmbBal;
        }

        /// <summary>
        /// Converts one row's frozen amount through the service and stores the result and the rate
        /// on the row. It runs on the worker thread of the change handler, so errors are shown
        /// through the dispatcher.
        /// </summary>
        private void QueryA0551E492Task(MrgnInfModel mrgnInfItem)
        {
            int zero = 1;
            try
            {
                // Currency "156" and zero amounts need no service call: the amount is copied and
                // the rate is set to 1.
                if (mrgnInfItem.CcyCd == "156"||mrgnInfItem.FnMktFrzAmt.GetValueOrDefault()==0)
                {
                    mrgnInfItem.RmbBal = mrgnInfItem.FnMktFrzAmt;
                    mrgnInfItem.CnrtExRt = zero;
                    return;
                }

                // Sends a single-entry request that asks for conversion of the row's currency into
                // "156".
                var request = new RequestA0551E492() { InGroup = new List<InGroup>() };
                request.InGroup.Add(new InGroup());
                request.InGroup[0].FnMkCnCcy1Amt = mrgnInfItem.FnMktFrzAmt.ToString();
                request.InGroup[0].SpotMdlCnvrCcyCd = mrgnInfItem.CcyCd;
                request.InGroup[0].CshExStCd = mrgnInfItem.MrgnCshExStCd;
                request.InGroup[0].FwdMdlCnvrCcyCd = "156";
                request.InGroup[0].UsedInd = "1";

                var response = foreignExChangeBllService.DollarDiscount(request);

                // Only the first output entry is read. An empty response leaves RmbBal null and
                // CnrtExRt unchanged.
                if (response != null)
                {
                    if (response.OutGroup != null && response.OutGroup.Count > 0)
                    {
                        mrgnInfItem.RmbBal = response.OutGroup[0].FnMkCnCcy2Amt.ToNullableDecimal();
                        mrgnInfItem.CnrtExRt = response.OutGroup[0].CnrtExRt.ToNullableDecimal();
                    }
                }
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "折人民币查询失败", new ExceptonMessageWindow());
                });
            }
        }

        #region 业务指令

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        public ICommand NrEndTxnDdlnCommand
        {
            get
            {
                if (nrEndTxnDdlnCommand == null)
                {
                    nrEndTxnDdlnCommand = new RelayCommand(OnNrEndTxnDdlnAction);
                }
                return nrEndTxnDdlnCommand;
            }
        }

        public ICommand DstlTxnDdlnCommand
        {
            get
            {
                if (dstlTxnDdlnCommand == null)
                {
                    dstlTxnDdlnCommand = new RelayCommand(OnDstlTxnDdlnAction);
                }
                return dstlTxnDdlnCommand;
            }
        }

        public ICommand RiskExposureCommand
        {
            get
            {
                if (riskExposureCommand == null)
                {
                    riskExposureCommand = new RelayCommand(QueryA09462003);
                }
                return riskExposureCommand;
            }
        }

        /// <summary>
        /// Enabled by the canExecute field, which OnSubmitAction clears while a submit is in
        /// progress.
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                if (submitCommand == null)
                {
                    submitCommand = new RelayCommand(OnSubmitAction, () => { return canExecute; });
                }
                return submitCommand;
            }
        }

        /// <summary>
        /// Runs after the user picks a near-leg term code; the matching delivery date is then
        /// looked up.
        /// </summary>
        private void OnNrEndTxnDdlnAction()
        {
            QueryA0551PW02(TxnEnum.NrEndTxn);
        }

        private void OnDstlTxnDdlnAction()
        {
            QueryA0551PW02(TxnEnum.DstlTxn);
        }

        /// <summary>
        /// Works in the opposite direction from QueryA0551PW03: it clears the leg's date and
        /// RiskExposure, then asks the service for the delivery date of the selected term code. The
        /// result is checked against the other leg's date before it is stored.
        /// </summary>
        private async void QueryA0551PW02(TxnEnum type)
        {
            try
            {
                if (type == TxnEnum.NrEndTxn)
                {
                    SafeLoadOperation(() =>
                    {
                        RiskExposure = null;
                        NrEndDlvDt = null;
                    });
                    if (string.IsNullOrEmpty(NrEndTxnDdlnCd))
                    {
                        return;
                    }
                    // An empty code or "99" stops the lookup with the leg's date left cleared.
                    if (NrEndTxnDdlnCd == "99")
                    {
                        return;
                    }
                }
                else if (type == TxnEnum.DstlTxn)
                {
                    SafeLoadOperation(() =>
                    {
                        RiskExposure = null;
                        DstlDlvDt = null;
                    });
                    if (string.IsNullOrEmpty(DstlTxnDdlnCd))
                    {
                        return;
                    }
                    if (DstlTxnDdlnCd == "99")
                    {
                        return;
                    }
                }

                var request = new RequestA0551PW02();
                request.TxnDt = FnMkTnDt;
                request.CcyPairEngShtNm = CcyPairEngShtNm;
                switch (type)
                {
                    case TxnEnum.NrEndTxn:
                        request.FxSwapStdDdlnCd = NrEndTxnDdlnCd;
                        break;
                    case TxnEnum.DstlTxn:
                        request.FxSwapStdDdlnCd = DstlTxnDdlnCd;
                        break;
                }

                ResponseA0551PW02 response = null;

                // A service failure is shown on the dispatcher and leaves response null, so both
                // leg dates stay as they are.
                await Task.Run(new Action(() =>
                {
                    try
                    {
                        response = quickLockPriceBllService.QuerySettlementDay(request);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "交割日查询失败", new ExceptonMessageWindow());
                        });
                    }
                }));

                if (response != null && !string.IsNullOrEmpty(response.SDDt))
                {
                    var sdDt = response.SDDt.ParseDateNullValue("");
                    SafeLoadOperation(() =>
                    {
                        switch (type)
                        {
                            case TxnEnum.NrEndTxn:
                                // If the far date is still null, the lifted comparison is false
                                // and the near date is accepted.
                                if (sdDt >= DstlDlvDt)
                                {
                                    ConfirmMessageBox.Show("近端到期日需小于远端到期日");
                                    return;
                                }
                                NrEndDlvDt = sdDt;
                                break;
                            case TxnEnum.DstlTxn:
                                // A near date of null also lets the comparison pass. A far date
                                // equal to the near date is rejected, matching the not-equal
                                // validation rule.
                                if (sdDt <= NrEndDlvDt)
                                {
                                    ConfirmMessageBox.Show("远端到期日需大于近端到期日");
                                    return;
                                }
                                DstlDlvDt = sdDt;
                                // The page is notified with the chosen code; the notification
                                // fires only after the far date is accepted.
                                this.BlockCtrlInfo2PageEvent?.Invoke(DstlTxnDdlnCd, "1");
                                break;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "交割日查询失败", new ExceptonMessageWindow());
            }
        }

        //风险敞口查询
        private async void QueryA09462003()
        {
            // Bound to RiskExposureCommand. It needs an amount and both leg dates, sends a
            // single-product exposure request, converts and rounds the result into RiskExposure,
            // and derives the frozen amount from it.
            try
            {
                // Returns silently when both amounts are null or either date is missing.
                if ((FrCltFxTnCcy1Amt == null && FrCltFxTnCcy2Amt == null) || NrEndDlvDt == null || DstlDlvDt == null)
                {
                    return;
                }
                var request = new RequestA09462003();

                // The default flag, limits and exemption percentage are sent as fixed values here;
                // Param's exemption percentage is applied later to the result.
                request.DfltInd = "0";
                request.TrlDt = FnMkTnDt;
                request.PDID = Param.PdID;
                request.PdInf = new List<PD>() { new PD() };
                request.PdInf[0].SNID = "1";
                request.PdInf[0].FnMkTnDt = FnMkTnDt;
                request.PdInf[0].ValtAmt = "0";
                //需要判断FrCltFxTnCcy1Amt与FrCltFxTnCcy2Amt的值
                if (FrCltFxTnCcy1Amt != null)
                {
                    // The first-currency amount wins when both amounts are set.
                    request.PdInf[0].DrvtPDSrplsNmlPnAmt = FrCltFxTnCcy1Amt.Value.ToString();//交易金额1
                    request.PdInf[0].NmlPnpCcyCd = Param.CmdtyCcyCd;//交易币种1
                }
                else if (FrCltFxTnCcy2Amt != null)
                {
                    request.PdInf[0].DrvtPDSrplsNmlPnAmt = FrCltFxTnCcy2Amt.Value.ToString();//交易金额2
                    request.PdInf[0].NmlPnpCcyCd = Param.ValCcyCd;//交易币种2
                }
                request.PdInf[0].OfrCcyCcyCd = Param.CmdtyCcyCd;
                request.PdInf[0].OfrdCcyCcyCd = Param.ValCcyCd;
                request.PdInf[0].ValDt = NrEndDlvDt.Value.ToString("yyyyMMdd"); //近端到期日
                request.PdInf[0].ExDat = DstlDlvDt.Value.ToString("yyyyMMdd"); //远端到期日
                request.FnMktCstCLCd = "01";
                request.AvlLmt = "0";
                request.AvlLmtCcyCd = "156";
                request.ActPyQlfdFncPlgAmt = "0";
                request.InlQlfdFncPDExmptPctg = "0";

                responseA09462003 = null;
                await Task.Run(new Action(() =>
                {
                    try
                    {
                        responseA09462003 = foreignExChangeBllService.RiskExposure(request);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "风险敞口查询失败", new ExceptonMessageWindow());
                        });
                    }
                }));
                if (responseA09462003 != null)
                {
                    decimal drvtPDInlRskEsrAmt = responseA09462003.DrvtPDInlRskEsrAmt.Object2Decimal();//内部风险敞口
                    string inlQlfdFncPlgCcyCd = responseA09462003.InlQlfdFncPlgCcyCd;
                    // Any currency other than "156" is converted to "156" through ForeignHelper
                    // before rounding.
                    if (inlQlfdFncPlgCcyCd != "156")
                    {
                        decimal amt = ForeignHelper.ForeignHelper.Instance.GetRMBdecimalAmt(inlQlfdFncPlgCcyCd, responseA09462003.DrvtPDInlRskEsrAmt,
                            "156");
                        RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(amt,2,3);
                    }
                    else
                    {
                        RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(drvtPDInlRskEsrAmt,2,3);
                    }
                    // For example, a percentage of 0.2 and an exposure of 10000 give 2000 for both
                    // values. The default is kept as the cap that validation holds FnMktFrzAmt to.
                    FnMktFrzAmtDefault = Param.InlQlfdFncPDExmptPctg.GetValueOrDefault() * RiskExposure.GetValueOrDefault();
                    FnMktFrzAmt = Param.InlQlfdFncPDExmptPctg.GetValueOrDefault() * RiskExposure.GetValueOrDefault();
                    FnMktFrzAmtCcyCD = responseA09462003.InlQlfdFncPlgCcyCd;
                    GetTotalRMB();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "风险敞口查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Polls live prices every 5 seconds. It fills the three price fields from the row matching
        /// the request's trade direction and clears them in every other case, including errors.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            ResponseA0551PF18 response = null;
            try
            {
                // Missing codes or dates return early and leave the last prices untouched. A
                // failed call, by contrast, clears them.
                if (string.IsNullOrEmpty(NrEndTxnDdlnCd) || string.IsNullOrEmpty(DstlTxnDdlnCd) ||
                    NrEndDlvDt == null || DstlDlvDt == null)
                {
                    return;
                }
                requsetA0551PF18.FwdOptIGroup[0].NrEndTxnDdlnCd = NrEndTxnDdlnCd;
                requsetA0551PF18.FwdOptIGroup[0].NrEndDlvDt = NrEndDlvDt.Value.ToString("yyyyMMdd");
                requsetA0551PF18.FwdOptIGroup[0].DstlTxnDdlnCd = DstlTxnDdlnCd;
                requsetA0551PF18.FwdOptIGroup[0].DstlDlvDt = DstlDlvDt.Value.ToString("yyyyMMdd");

                // A failure is only logged because this runs every tick. A message window here
                // would reappear every 5 seconds.
                response = swapTradingBllService.QueryA0551PF18(requsetA0551PF18);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }

            if (response != null)
            {
                if (response.FwdOptOGroup != null && response.FwdOptOGroup.Count > 0)
                {
                    if (response.FwdOptOGroup[0]?.FwdOptDGroup != null)
                    {
                        // Exists and FirstOrDefault use the same predicate, so item is not null
                        // when groupD is true.
                        var groupD = response.FwdOptOGroup[0]?.FwdOptDGroup?.Exists(x => x.FnMktBySlDrcCd == requsetA0551PF18.FwdOptIGroup[0].FnMkTnDrcCd) ?? false;

                        if (groupD)
                        {
                            var item = response.FwdOptOGroup[0]?.FwdOptDGroup.FirstOrDefault(x => x.FnMktBySlDrcCd == requsetA0551PF18.FwdOptIGroup[0].FnMkTnDrcCd);
                            FrCltFxTnCstNrEndPrc = item.FrCltFxTnCstNrEndPrc;
                            FrCltFxTnCstDstlPrc = item.FrCltFxTnCstDstlPrc;
                            CstSwpPtNum = item.CstSwpPtNum;
                            return;
                        }
                    }
                }
            }

            // Reached when there is no response, no output group or no matching direction.
            FrCltFxTnCstNrEndPrc = null;
            FrCltFxTnCstDstlPrc = null;
            CstSwpPtNum = null;

        }

        /// <summary>
        /// Checks margin balances, waits for any pending conversion, validates, optionally runs the
        /// limit check, builds the order request and shows it in a modal confirmation window. It
        /// raises RefreshPageEvent only when the window returns true.
        /// </summary>
        private async void OnSubmitAction()
        {
            foreach (MrgnInfModel mrgnInfItem in MrgnInf)
            {
                // A row with a positive frozen amount needs a queried available balance.
                if (mrgnInfItem.FnMktFrzAmt > 0 && mrgnInfItem.AvlBal == null)
                {
                    ConfirmMessageBox.Show($"请查询保证金账户[{mrgnInfItem.AccID}]的可用余额");
                    return;
                }
                // Nulls count as 0, so a row with a frozen amount of 0 and no balance passes,
                // while 100 against an available 80 fails. The row setters already clamp amounts
                // to AvlBal.
                if (mrgnInfItem.FnMktFrzAmt.GetValueOrDefault() > mrgnInfItem.AvlBal.GetValueOrDefault())
                {
                    ConfirmMessageBox.Show($"请保证金账户[{mrgnInfItem.AccID}]的冻结金额不可超过可用余额");
                    return;
                }
            }
            // Blocks on a worker thread until the change handler signals, so totals and RmbBal
            // values are complete. IsBusy marks the wait.
            if (isFnMktFrzAmtChanged)
            {
                IsBusy = true;
                await Task.Run(() =>
                {
                    autoReset.WaitOne();
                });
                IsBusy = false;
            }
            // Validation runs before the try, so canExecute and the timer are changed only once
            // the rules pass.
            if (!Validate(SubmitRule))
            {
                return;
            }
            try
            {
                canExecute = false;
                timer.IsEnabled = false;
                bool? blnQueryA0551E657Task = false;
                // UnitType "01" needs the limit check. Null means the check failed and was already
                // reported, true means the trade is over the limit, and false continues.
                if (UnitType == "01")
                {
                    await Task.Run(() =>
                    {
                        blnQueryA0551E657Task = QueryA0551E657Task();
                    });
                    if (!blnQueryA0551E657Task.HasValue)
                    {
                        return;
                    }
                    else if (blnQueryA0551E657Task == true)
                    {
                        ConfirmMessageBox.Show("交易超限，请走锁价!");
                        return;
                    }
                }

                RequestA0551EA10 request = new RequestA0551EA10();

                //客户信息
                request.CstID = Environments.Instance.CurCompany.CompanyId;//客户ID
                request.IPNm = Environments.Instance.CurCompany.CompanyNm;//客户名称

                //请求
                request.FnMktBsnTpCd = FnMktBsnTpCd;
                request.FnMkTnDrcCd = FnMkTnDrcCd;
                request.FrCltFxTnPDTpCd = "03";
                request.CcyPairEngShtNm = CcyPairEngShtNm;
                request.CmdtyCcyCd = Param.CmdtyCcyCd;
                request.ValCcyCd = Param.ValCcyCd;
                request.FXPrcDetrModCd = UnitType;
                request.TxnTrID = Environments.Instance.CurUser.EntpOprId;
                request.AplyEmpeNm = Environments.Instance.CurUser.EntpOprNm;
                request.NrEndTxnDdlnCd = NrEndTxnDdlnCd;
                request.DstlTxnDdlnCd = DstlTxnDdlnCd;
                request.NrEndDlvDt = NrEndDlvDt.GetValueOrDefault().ToString("yyyyMMdd");
                request.DstlDlvDt = DstlDlvDt.GetValueOrDefault().ToString("yyyyMMdd");
                request.FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy1AccNo;
                request.FrCltFxTnDslCcy2AccNo = FrCltFxTnDslCcy2AccNo;
                // Each flag is "1" when the currency code is "156" and "2" otherwise; the same
                // mapping is used for the deposit and withdrawal flags below.
                request.Ccy1CshExStCd = Param.CmdtyCcyCd == "156" ? "1" : "2";
                request.Ccy2CshExStCd = Param.ValCcyCd == "156" ? "1" : "2";
                request.SAFETxnID = Param.SaFETxnID;
                request.SAFEBtchPtsIDDsc = Param.SaFEBtchPtsIDDsc;
                request.SAFEExStUseCd = Param.SaFEExStUseCd;
                request.ExStDtlUseDsc = Param.ExStDtlUseDsc;
                request.Rmrk = Param.Rmrk;
                request.SmyCd = Param.SmyCd;
                request.AutoSDInd = "0";
                request.FrCltFxTnCcy1AccNo = FrCltFxTnCcy1AccNo;
                request.FrCltFxTnCcy2AccNo = FrCltFxTnCcy2AccNo;
                request.DrwCshExStCd = Param.CmdtyCcyCd == "156" ? "1" : "2";
                request.DepCshExStCd = Param.ValCcyCd == "156" ? "1" : "2";

                // Only one amount field is sent, with currency 1 taking precedence when both are
                // set.
                if (FrCltFxTnCcy1Amt != null)
                {
                    request.FxBySlDrwAmt = GetString(FrCltFxTnCcy1Amt);
                }
                else if (FrCltFxTnCcy2Amt != null)
                {
                    request.FxBySlDepAmt = GetString(FrCltFxTnCcy2Amt);
                }

                // Entered values are sent only for UnitType "06"; under other unit types these
                // fields stay unset.
                if (UnitType == "06")
                {
                    request.FrCltFxTnCstNrEndPrc = GetString(MyProperty1);
                    request.FrCltFxTnCstSwpPtNum = GetString(FrCltFxTnCstSwpPtNum);
                }

                request.FrCltFxTnNEFndsCharCd = Param.FrCltFxTnNEFndsCharCd;
                request.FrCltFxTnDlFndsCharCd = Param.FrCltFxTnDlFndsCharCd;

                // A single entry carries the exposure data, the customer group, one pledge entry
                // per frozen margin row and one limit entry.
                request.wrntInf = new List<WrntInf>();
                request.wrntInf.Add(new WrntInf());
                request.wrntInf[0].InlQlfdFncPDExmptPctg = GetString(Param.InlQlfdFncPDExmptPctg); //履约保证金预享受折扣比例
                request.wrntInf[0].InlQlfdFncPlgCcyCd = responseA09462003?.InlQlfdFncPlgCcyCd;
                request.wrntInf[0].AfCvInlQlfdFncPlgPrc =responseA09462003?.DrvtPDInlRskEsrAmt;//折算成人民币的风险敞口，内部交易保证金价值
                // For example, an exposure of 10000 and a default frozen amount of 2000 give
                // "8000".
                request.wrntInf[0].DdcnExmptAfSPQFPlgAmt = (RiskExposure.GetValueOrDefault() - FnMktFrzAmtDefault.GetValueOrDefault()).ToString();//减免后风险敞口，内部质权设定金额
                request.wrntInf[0].wrntCstPDInf = new List<WrntCstPDInf>();
                request.wrntInf[0].wrntCstPDInf.Add(new WrntCstPDInf());
                request.wrntInf[0].wrntCstPDInf[0].CstMGrpTpCd = Param.FnMktCstCLCd;
                request.wrntInf[0].wrntCstPDInf[0].PDCLCd = Param.PDCLCd;//PD类型代码
                request.wrntInf[0].plgDtlInf = new List<PlgDtlInf>();
                decimal totalAmt = 0;
                // Rows with a zero or null frozen amount are skipped. Each remaining row becomes
                // its own pledge entry that holds one margin record.
                foreach (MrgnInfModel item in MrgnInf)
                {
                    if (item.FnMktFrzAmt.GetValueOrDefault() == 0)
                    {
                        continue;
                    }
                    PlgDtlInf plgDtlInf = new PlgDtlInf();
                    plgDtlInf.CltCgyCd = "15";
                    //每笔明细冻结折人民币金额
                    plgDtlInf.AfCvQlfdFncPlgAmt = GetString(item.RmbBal);
                    plgDtlInf.mrgnInf = new List<MrgnInf>();
                    MrgnInf mrgItem = new MrgnInf();
                    mrgItem.AcFrzSN = GetString(item.ArMdSN);//账户冻结序号
                    mrgItem.AccID = item.AccID;
                    mrgItem.CcyCd = item.CcyCd;
                    mrgItem.MrgnCshExStCd = item.MrgnCshExStCd;
                    mrgItem.AvlBal = GetString(item.AvlBal);//可用余额
                    mrgItem.AcBa = GetString(item.AcBa);//账户余额
                    mrgItem.DepDepSeqNo = GetString(item.DepDepSeqNo);//账户存款链序号
                    mrgItem.FnMktFrzAmt = GetString(item.FnMktFrzAmt);//金融交易冻结金额
                    mrgItem.MdlCnvrCcyCd = item.MdlCnvrCcyCd;//中间折算币种
                    mrgItem.CnrtExRt = GetString(item.CnrtExRt);//折算汇率
                    mrgItem.FrzAmt = GetString(item.RmbBal);//外汇交易本笔冻结金额
                    totalAmt = totalAmt + item.RmbBal.GetValueOrDefault();
                    plgDtlInf.mrgnInf.Add(mrgItem);
                    request.wrntInf[0].plgDtlInf.Add(plgDtlInf);
                }
                request.wrntInf[0].lmtInf = new List<LmtInf>();
                request.wrntInf[0].lmtInf.Add(
                new LmtInf()
                {
                    DrvtInlRskEsrAmt = GetString(RiskExposure),//折人民币后的风险敞口金额
                    FnMktOcpLmt = GetString(FnMktFrzAmt),
                    FnMktAvlLmtCcyCd = FnMktAvlLmtCcyCd
                }
                );
                request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
                request.FrCltFxTnAplyID = Param.FrCltFxTnAplyID;
                // The confirmation window receives the request through its view model and is shown
                // modally.
                SwapTradingDocumentConfirmWindow win = new SwapTradingDocumentConfirmWindow();
                SwapTradingDocumentConfirmWindowViewModel viewModel = new SwapTradingDocumentConfirmWindowViewModel();
                viewModel.Request = request;
                viewModel.FnMkTnTpCd = Param.PdID;
                win.DataContext = viewModel;
                var dialogResult = win.ShowDialog();
                if (dialogResult == true)
                {
                    RefreshPageEvent?.Invoke();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "掉期制单失败", new ExceptonMessageWindow());
            }
            finally
            {
                // Restoring these in finally re-enables submit and price polling even after an
                // early return or an exception.
                canExecute = true;
                timer.IsEnabled = true;
            }
        }

        /// <summary>
        /// Returns an empty string for null and otherwise uses decimal.ToString with the current
        /// culture, so 12.50 becomes "12.50".
        /// </summary>
        private string GetString(decimal? num)
        {
            string str = string.Empty;
            if (num != null)
            {
                str = num.Value.ToString();
            }
            return str;
        }

        /// <summary>
        /// Runs on a worker thread from OnSubmitAction and returns the service's answer. An
        /// exception turns the result into null, and the error is shown through the dispatcher so
        /// that the caller can stop without a second message.
        /// </summary>
        private bool? QueryA0551E657Task()
        {
            bool? blnInformQuotedPriceSwap = true;
            try
            {
                RequestA0551E657 request = new RequestA0551E657();

                //客户信息
                request.CstID = Environments.Instance.CurCompany.CompanyId;//客户ID

                //请求
                request.FrCltFxTnPDTpCd = "03";//客户外汇交易产品类型代码
                request.FnMkTnTpCd = Param.PdID;//金融市场交易类型代码
                request.FnMkTnDrcCd = Param.FnMkTnDrcCd;//金融市场交易方向代码
                request.FnMktBsnTpCd = Param.FnMktBsnTpCd;//金融市场业务类别代码
                request.CcyPairEngShtNm = Param.CcyPairEngShtNm;//币种对英文简称

                request.Ccy1CshExStCd = Param.CmdtyCcyCd == "156" ? "1" : "2";
                request.Ccy2CshExStCd = Param.ValCcyCd == "156" ? "1" : "2";
                request.FrCltFxTnDslCcy1AccNo = Param.FrCltFxTnDslCcy1AccNo;//客户交割币种1账户
                request.FrCltFxTnDslCcy2AccNo = Param.FrCltFxTnDslCcy2AccNo;//客户交割币种2账户
                // Unlike the submit request, both amounts are sent here, each as an empty string
                // when null.
                request.FrCltFxTnCcy1DstlAmt = GetString(frCltFxTnCcy1Amt); //交易币种1交割金额
                request.FrCltFxTnCcy2DstlAmt = GetString(frCltFxTnCcy2Amt);//交易币种2交割金额
                request.DstlTxnDdlnCd = DstlTxnDdlnCd;//远端交易截止代码
                request.DstlDlvDt = DstlDlvDt.GetValueOrDefault().ToString("yyyyMMdd");//到期交割日或起始日
                // The delivery account numbers from Param fill both the delivery and the trade
                // account fields in this request.
                request.FrCltFxTnCcy1AccNo = Param.FrCltFxTnDslCcy1AccNo;
                request.FrCltFxTnCcy2AccNo = Param.FrCltFxTnDslCcy2AccNo;
                request.DrwCshExStCd = Param.CmdtyCcyCd == "156" ? "1" : "2";
                request.DepCshExStCd = Param.ValCcyCd == "156" ? "1" : "2";
                request.FxBySlDrwAmt = GetString(frCltFxTnCcy1Amt); //交易币种1外汇买入金额
                request.FxBySlDepAmt = GetString(frCltFxTnCcy2Amt); //交易币种2外汇买入金额

                blnInformQuotedPriceSwap = swapTradingBllService.QueryA0551E657(request);
            }
            catch (Exception ex)
            {
                blnInformQuotedPriceSwap = null;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "外汇渠道分行询价权限校验失败", new ExceptonMessageWindow());
                });
            }
            return blnInformQuotedPriceSwap;
        }
        #endregion

        #region 验证规则

        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();

            // Each rule names a property and, in When, the condition under which it fails, paired
            // with the message shown. Validate(SubmitRule) checks all of them.
            RuleSet(SubmitRule, () =>
            {
                //金额校验
                this.RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => IsfrCltFxTnCcy1HasValue && FrCltFxTnCcy1Amt.GetValueOrDefault() <= 0).WithMessge("币种1金额必须大于0");
                // For example, with 5000 remaining, an enabled amount of 6000 fails; the currency
                // 2 rule below does the same.
                this.RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => IsfrCltFxTnCcy1HasValue && FrCltFxTnCcy1Amt.GetValueOrDefault() > FrCltFxTnBuyExgBal.GetValueOrDefault()).WithMessge("币种1金额不可超过剩余金额");

                // Amounts not enabled in Init skip both checks, whatever value they hold.
                this.RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => IsfrCltFxTnCcy2HasValue && FrCltFxTnCcy2Amt.GetValueOrDefault() <= 0).WithMessge("币种2金额必须大于0");
                this.RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => IsfrCltFxTnCcy2HasValue && FrCltFxTnCcy2Amt.GetValueOrDefault() > FrCltFxTnBuyExgBal.GetValueOrDefault()).WithMessge("币种2金额不可超过剩余金额");
                //期限校验
                this.RuleFor(() => NrEndTxnDdlnCd).When(() => string.IsNullOrEmpty(NrEndTxnDdlnCd)).WithMessge("近端期限不能为空");
                // Term codes can be cleared by the date lookups, so a rejected date leaves this
                // rule failing until a valid date is chosen.
                this.RuleFor(() => DstlTxnDdlnCd).When(() => string.IsNullOrEmpty(DstlTxnDdlnCd)).WithMessge("远端期限不能为空");
                //日期校验
                this.RuleFor(() => NrEndDlvDt).When(() => !NrEndDlvDt.HasValue).WithMessge("近端到期日不能为空");
                this.RuleFor(() => DstlDlvDt).When(() => !DstlDlvDt.HasValue).WithMessge("远端到期日不能为空");
                // Only the Date parts are compared, so time components never affect this check or
                // the ones below.
                this.RuleFor(() => NrEndDlvDt).When(() => TxnDt.HasValue && NrEndDlvDt.HasValue && TxnDt.Value.Date > NrEndDlvDt.Value.Date).WithMessge("近端到期日不能小于营业日");
                this.RuleFor(() => DstlDlvDt).When(() => NrEndDlvDt.HasValue && DstlDlvDt.HasValue && NrEndDlvDt.Value.Date > DstlDlvDt.Value.Date).WithMessge("远端到期日不能小于近端到期日");
                // Equal leg dates fail here, in addition to the rule above that rejects a far date
                // earlier than the near date.
                this.RuleFor(() => DstlDlvDt).When(() => NrEndDlvDt.HasValue && DstlDlvDt.HasValue && NrEndDlvDt.Value.Date == DstlDlvDt.Value.Date).WithMessge("远端到期日不能等于近端到期日");
                // MaxTxnDt comes from Param's far date, so a far date later than that one is
                // rejected.
                this.RuleFor(() => DstlDlvDt).When(() => MaxTxnDt.HasValue && DstlDlvDt.HasValue && MaxTxnDt.Value.Date < DstlDlvDt.Value.Date).WithMessge("远端到期日不能大于反显日期");

                this.RuleFor(() => MyProperty1).When(() => UnitType == "06" && (!MyProperty1.HasValue)).WithMessge("近端意向汇率不能为空");
                this.RuleFor(() => FrCltFxTnCstSwpPtNum).When(() => UnitType == "06" && (!FrCltFxTnCstSwpPtNum.HasValue)).WithMessge("意向掉期点不能为空");
                // A rate of 6.12345 with spotExrtSnbit 4 rounds to 6.1235, which differs from the
                // entered value, so the rule fails. Math.Round throws when the decimal count is
                // outside 0 to 28.
                this.RuleFor(() => MyProperty1).When(() => UnitType == "06" && (MyProperty1 != null && MyProperty1 != Math.Round(MyProperty1.Value, spotExrtSnbit))).WithMessge("近端意向汇率数据精度超出范围");
                // For example, 12.347 rounds to 12.35 and fails, while 12.34 passes.
                this.RuleFor(() => FrCltFxTnCstSwpPtNum).When(() => UnitType == "06" && (FrCltFxTnCstSwpPtNum != null && FrCltFxTnCstSwpPtNum != Math.Round(FrCltFxTnCstSwpPtNum.Value, 2)))
                    .WithMessge("意向掉期点数据精度超出范围");

                // The three live-price rules pass only after Timer_Tick has found a matching price
                // row.
                this.RuleFor(() => FrCltFxTnCstNrEndPrc).When(() => !FrCltFxTnCstNrEndPrc.HasValue).WithMessge("近端实时价格不能为空");
                this.RuleFor(() => FrCltFxTnCstDstlPrc).When(() => !FrCltFxTnCstDstlPrc.HasValue).WithMessge("远端实时价格不能为空");
                this.RuleFor(() => CstSwpPtNum).When(() => !CstSwpPtNum.HasValue).WithMessge("实时掉期点不能为空");
                // RiskExposure is cleared by date and amount changes, so a current risk query is
                // required here.
                this.RuleFor(() => RiskExposure).When(() => !RiskExposure.HasValue).WithMessge("履约保证金额不能为空");
                this.RuleFor(() => TotalRmbBal).When(() => !TotalRmbBal.HasValue).WithMessge("合计折人民币金额不能为空");
                this.RuleFor(() => MyProperty3).When(() => !MyProperty3.HasValue).WithMessge("授信额度不能为空");
                this.RuleFor(() => FnMktFrzAmt).When(() => !FnMktFrzAmt.HasValue).WithMessge("冻结额度不能为空");
                // With a default of 2000, a frozen amount of 2500 fails and 1500 passes.
                this.RuleFor(() => FnMktFrzAmt).When(() => FnMktFrzAmt != null && FnMktFrzAmtDefault != null && FnMktFrzAmt > FnMktFrzAmtDefault).WithMessge("冻结资金不能大于减免后的敞口金额");
                // For example, a total of 9000 against an exposure of 10000 fails.
                this.RuleFor(() => RiskExposure).When(() => TotalRmbBal != null && RiskExposure != null && TotalRmbBal < RiskExposure).WithMessge("担保总金额低于需冻结金额，请重新制单");
            });
        }
        #endregion

        /// <summary>
        /// Raised with a far-leg term code and "1" when the far date or its term is accepted.
        /// </summary>
        public event BlockCtrlInfo2PageDelegate BlockCtrlInfo2PageEvent;

        public delegate void BlockCtrlInfo2PageDelegate(string str, string operate);

        /// <summary>
        /// Static, so any subscriber is refreshed after a confirmed submit from any instance.
        /// </summary>
        public static event RefreshPageDelegate RefreshPageEvent;

        public delegate void RefreshPageDelegate();

        /// <summary>
        /// True while the change handler is rebuilding margin totals; OnSubmitAction waits on
        /// autoReset only when this is set.
        /// </summary>
        private bool isFnMktFrzAmtChanged;

        /// <summary>
        /// Starts unsignalled. The change handler resets it and then sets it once totals are
        /// complete, which releases one waiting submit.
        /// </summary>
        private AutoResetEvent autoReset = new AutoResetEvent(false);

        /// <summary>
        /// One margin account row. Setting the frozen amount clamps it to the available balance and
        /// raises the static FnMktFrzAmtChanged only when the stored value actually changes.
        /// </summary>
        public class MrgnInfModel : ObservableObject
        {
            private string accID;
            private string ccyCd;
            private string ccyEngShtNm;
            private string mrgnCshExStCd;
            private decimal? avlBal;
            private decimal? fnMktFrzAmt;
            private string accNm;
            private decimal? depDepSeqNo;
            private decimal? acBa;
            private decimal? rmbBal;

            /// <summary>
            /// Static and shared by all rows, so subscribers receive changes from every row of
            /// every form and must filter them themselves.
            /// </summary>
            public static event EventHandler FnMktFrzAmtChanged;

            public string AccID
            {
                get { return accID; }
                set { Set<string>("AccID", ref accID, value); }
            }

            public string CcyCd
            {
                get { return ccyCd; }
                set { Set<string>("CcyCd", ref ccyCd, value); }
            }

            public string CcyEngShtNm
            {
                get { return ccyEngShtNm; }
                set { Set<string>("CcyEngShtNm", ref ccyEngShtNm, value); }
            }

            public string MrgnCshExStCd
            {
                get { return mrgnCshExStCd; }
                set { Set<string>("MrgnCshExStCd", ref mrgnCshExStCd, value); }
            }

            /// <summary>
            /// Lowering the balance below the frozen amount pulls the frozen amount down, which
            /// raises FnMktFrzAmtChanged. For example, a frozen 100 with a new balance of 60
            /// becomes 60.
            /// </summary>
            public decimal? AvlBal
            {
                get { return avlBal; }
                set
                {
                    Set<decimal?>("AvlBal", ref avlBal, value);
                    if (value != null && value < FnMktFrzAmt)
                    {
                        FnMktFrzAmt = value;
                    }
                }
            }

            public decimal? FnMktFrzAmt
            {
                get { return fnMktFrzAmt; }
                set
                {
                    // Clamps to AvlBal when both values are set, so 100 against a balance of 80 is
                    // stored as 80.
                    if (value != null && AvlBal != null && value > AvlBal)
                    {
                        value = AvlBal;
                    }
                    // The comparison uses the clamped value, so re-entering an amount that clamps
                    // to the current value raises no event.
                    var flag = value != fnMktFrzAmt;
                    Set<decimal?>("FnMktFrzAmt", ref fnMktFrzAmt, value);
                    if (FnMktFrzAmtChanged != null && flag)
                    {
                        FnMktFrzAmtChanged(this, null);
                    }
                }
            }

            public decimal? ArMdSN { get; set; }

            public string AccNm
            {
                get { return accNm; }
                set { Set<string>("AccNm", ref accNm, value); }
            }

            public decimal? DepDepSeqNo
            {
                get { return depDepSeqNo; }
                set { Set<decimal?>("DepDepSeqNo", ref depDepSeqNo, value); }
            }

            public string AcCharCd { get; set; }

            public decimal? AcBa
            {
                get { return acBa; }
                set { Set<decimal?>("AcBa", ref acBa, value); }
            }

            public decimal? CnrtExRt { get; set; }

            public string MdlCnvrCcyCd { get; set; }

            public decimal? FrzAmt { get; set; }

            public string TelteVanInsID { get; set; }

            public string TelteVanInsNm { get; set; }
            /// <summary>
            /// 保证金冻结折人民币金额
            /// </summary>
            public decimal? RmbBal
            {
                get { return rmbBal; }
                set
                {
                    Set<decimal?>("RmbBal", ref rmbBal, value);
                }
            }

            /// <summary>
            /// The field is set directly, so a new row starts at 0 without raising
            /// FnMktFrzAmtChanged.
            /// </summary>
            public MrgnInfModel()
            {
                fnMktFrzAmt = 0;
            }
        }
        #region 全部币种支持切换交易单位
        

        #region SwapTradingDocumentControlViewModel中下滑线替换为大写字母

        /// <summary>
        /// Backing fields for the bindable properties above; assign them through the properties so
        /// that change notification and PropertyChangedEx run.
        /// </summary>
        private string unitType;
        private string ccyPairEngShtNm;
        private string fnMkTnDrcCd;
        private DateTime? txnDt;

        private string nrEndTxnDdlnCd;
        private string dstlTxnDdlnCd;
        private DateTime? nrEndDlvDt;
        private DateTime? dstlDlvDt;
        private string frCltFxTnCcy1AccNo;
        private string frCltFxTnCcy2AccNo;
        private string frCltFxTnDslCcy1AccNo;
        private string frCltFxTnDslCcy2AccNo;
        private decimal? frCltFxTnCcy1AccNoBalance;
        private decimal? frCltFxTnCcy2AccNoBalance;
        private decimal? frCltFxTnDslCcy1AccNoBalance;
        private decimal? frCltFxTnDslCcy2AccNoBalance;
        private decimal? frCltFxTnCcy1Amt;
        private bool isfrCltFxTnCcy1HasValue;
        private decimal? frCltFxTnCcy2Amt;
        private bool isfrCltFxTnCcy2HasValue;
        private decimal? frCltFxTnBuyExgBal;

        private string nrEndTxnDdlnText;
        private string dstlTxnDdlnText;
        private decimal? myProperty1;
        private decimal? frCltFxTnCstSwpPtNum;
        private decimal? frCltFxTnCstNrEndPrc;
        private decimal? frCltFxTnCstDstlPrc;
        private decimal? cstSwpPtNum;
        private decimal? riskExposure;
        private decimal? totalRmbBal;
        private decimal? myProperty3;
        private decimal? fnMktFrzAmt;
       
        private List<MrgnInfModel> mrgnInf;

        private ICommand nrEndTxnDdlnCommand;
        private ICommand dstlTxnDdlnCommand;
        private ICommand riskExposureCommand;
        private ICommand submitCommand;
        #endregion

        #region
        /// <summary>
        /// Set to the business date in Init and exposed for binding; no rule in this class reads
        /// it.
        /// </summary>
        private DateTime? minTxnDt;
        public DateTime? MinTxnDt
        {
            get { return minTxnDt; }
            set { Set<DateTime?>("MinTxnDt", ref minTxnDt, value); }
        }
        /// <summary>
        /// Set from Param's far date in Init; it caps DstlDlvDt in validation.
        /// </summary>
        private DateTime? maxTxnDt;
        public DateTime? MaxTxnDt
        {
            get { return maxTxnDt; }
            set { Set<DateTime?>("MaxTxnDt", ref maxTxnDt, value); }
        }
        #endregion

        #region
        /// <summary>
        /// Bindable flag with no reads or writes elsewhere in this class; SubmitCommand is gated by
        /// canExecute.
        /// </summary>
        private bool submitIsEnabled;

        public bool SubmitIsEnabled
        {
            get { return submitIsEnabled; }
            set { Set<bool>("SubmitIsEnabled", ref submitIsEnabled, value); }
        }
        #endregion
        #endregion


    }

}
