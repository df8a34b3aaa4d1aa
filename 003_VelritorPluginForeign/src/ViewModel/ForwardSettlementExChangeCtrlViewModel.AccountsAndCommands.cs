/*
 * Loads and resets the account data shown on a forward settlement trade screen and exposes the
 * bindable flags and commands that the view uses. A currency pair change runs
 * OnCurrencyPairChangeAction, which pauses the timer and calls RefreshCurrencyAccountList. That
 * method clears every account, balance and limit field, then calls RefreshCcyPairAccount, which
 * queries accounts for the commodity currency and the valuation currency and fills the first and
 * second account lists. QueryBondAccount loads margin accounts with their balances and
 * term-deposit sequence numbers, either as plain AccGroup entries or as BondAccountCtrl views,
 * depending on UnitType. The changeCcyPair flag is set to true in RefreshCcyPairAccount and set
 * back to false at the end of QueryBondAccount.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A0551R011;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0181T701;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 远掉交易 ViewModel
    /// </summary>
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        /// <summary>
        /// 存期是否启用
        /// </summary>
        /// <returns></returns>
        public bool TrmDepSeqNoIsEnable
        {
            // Each property in this file reads its backing field and writes through Set, which
            // stores the value and notifies bindings of the change.
            get { return trmDepSeqNoIsEnable; }
            set { Set(() => TrmDepSeqNoIsEnable, ref trmDepSeqNoIsEnable, value); }
        }

        /// <summary>
        /// 保证金账号CTRL列表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<BondAccountCtrl> BondAccountCtrlList
        {
            get { return bondAccountCtrlList; }
            set { Set(() => BondAccountCtrlList, ref bondAccountCtrlList, value); }
        }

        /// <summary>
        /// 限额
        /// </summary>
        /// <returns></returns>
        public bool CapitalLimitIsChecked
        {
            get { return capitalLimitIsChecked; }
            set { Set(() => CapitalLimitIsChecked, ref capitalLimitIsChecked, value); }
        }

        /// <summary>
        /// 限额是否启用
        /// </summary>
        /// <returns></returns>
        public bool CapitalLimitIsEnabled
        {
            get { return capitalLimitIsEnabled; }
            set { Set(() => CapitalLimitIsEnabled, ref capitalLimitIsEnabled, value); }
        }

        /// <summary>
        /// 定期是否选中
        /// </summary>
        /// <returns></returns>
        public bool DepositAccountIsChecked
        {
            get { return depositAccountIsChecked; }
            set { Set(() => DepositAccountIsChecked, ref depositAccountIsChecked, value); }
        }

        /// <summary>
        /// 定期是否启用
        /// </summary>
        /// <returns></returns>
        public bool DepositAccountIsEnabled
        {
            get { return depositAccountIsEnabled; }
            set { Set(() => DepositAccountIsEnabled, ref depositAccountIsEnabled, value); }
        }

        /// <summary>
        /// Bindable flag backed by stopEarningsPriceIsEnabled. Its setter notifies the view through
        /// Set, like the other properties.
        /// </summary>
        public bool StopEarningsPriceIsEnabled
        {
            get { return stopEarningsPriceIsEnabled; }
            set { Set(() => StopEarningsPriceIsEnabled, ref stopEarningsPriceIsEnabled, value); }
        }

        /// <summary>
        /// Bindable flag backed by stopLossPiceIsEnabled. It is set and notified in the same way as
        /// StopEarningsPriceIsEnabled.
        /// </summary>
        public bool StopLossPiceIsEnabled
        {
            get { return stopLossPiceIsEnabled; }
            set { Set(() => StopLossPiceIsEnabled, ref stopLossPiceIsEnabled, value); }
        }

        /// <summary>
        /// 提交按钮是否可用
        /// </summary>
        /// <returns></returns>
        public bool SubmissionIsEnabled
        {
            get { return submissionIsEnabled; }
            set { Set(() => SubmissionIsEnabled, ref submissionIsEnabled, value); }
        }


        /// <summary>
        /// 是否快速交易
        /// </summary>
        public bool IsQuickSkip
        {
            get { return isQuickSkip; }
            set { Set(() => IsQuickSkip, ref isQuickSkip, value); }
        }

        /// <summary>
        /// 快速交易不启用
        /// </summary>
        /// <returns></returns>
        public bool QuickSkipNrDstDtEnabled
        {
            get { return quickSkipNrDstDtEnabled; }
            set { Set(() => QuickSkipNrDstDtEnabled, ref quickSkipNrDstDtEnabled, value); }
        }

        /// <summary>
        /// 快速交易通知提交
        /// </summary>
        public event QuickTradeSubMitDelegate QuickTradeSubmitEvnet;

        /// <summary>
        /// 远掉交易页面传值到订单录入
        /// </summary>
        public event BlockCtrlInfo2PageDelegate BlockCtrlInfo2PageEvent;

        /// <summary>
        /// 货币对变化命令
        /// </summary>
        public ICommand CurrencyPairChangeCommand
        {
            get
            {
                // The command is created on first read and cached in its field, so every binding
                // shares one instance. Its CanExecute result comes from
                // canCurrencyPairChangeExecute.
                return currencyPairChangeCommand ?? (currencyPairChangeCommand = new RelayCommand(OnCurrencyPairChangeAction, CanCurrencyPairChangeExecute));
            }
        }

        private bool CanCurrencyPairChangeExecute()
        {
            // Returns the stored flag as it is. This method does not recompute it.
            return canCurrencyPairChangeExecute;
        }

        private void OnCurrencyPairChangeAction()
        {
            // An empty or null pair is ignored, so nothing is cleared or restarted.
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                // The timer is stopped before the account refresh and the two rebuild calls, so it
                // does not tick while they run. It is started again only after all three return.
                this.timer.Stop();
                this.RefreshCurrencyAccountList();
                this.CreateMinMaxSetlDt();
                this.CreateA0551PF18();
                this.timer.Start();
            }
        }

        private void RefreshCurrencyAccountList()
        {
            // Both the pair and FnMkTnDrcCd must be set. If either is empty, every existing
            // account and balance value is kept.
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd))
            {
                return;
            }

            this.MarginAccountList.Clear();

            // TrmDepSeqNoList is only created inside QueryBondAccount when accounts are returned,
            // so it can still be null here.
            if (TrmDepSeqNoList != null)
            {
                TrmDepSeqNoList.Clear();
            }

            this.TrmDepSeqNoIsEnable = false;
            this.DepSeqNo = null;
            this.CurrencyAccountFstList.Clear();
            this.CurrencyAccountSndList.Clear();
            this.CurrencyAccount1 = string.Empty;
            this.CurrencyBalance1 = string.Empty;
            this.CurrencyAccount2 = string.Empty;
            this.CurrencyBalance2 = string.Empty;
            this.MarginAccount = string.Empty;
            this.BondDepAcBal = string.Empty;
            this.BondAvlBal = string.Empty;
            
            this.SingleQuota = null;
            this.CutoffTime = null;
            this.Hour = null;
            this.Minute = null;

            // Balances are kept only when IsQuickSkip is true and UnitType is "06". For example,
            // IsQuickSkip true with UnitType "10", or IsQuickSkip false with "06", clears both
            // balances.
            if (!this.IsQuickSkip || this.UnitType != "06")
            {
                this.AccountBalance1 = null;
                this.AccountBalance2 = null;
            }
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
            CapitalLimit = "";
            // The collection is replaced rather than cleared, so the setter raises a change
            // notification and the view rebinds to the empty list.
            BondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
            // Runs the account queries after all dependent fields are blank, so values from the
            // previous pair are not shown next to the new ones.
            this.RefreshCcyPairAccount();
        }


        /// <summary>
        /// 货币对账户
        /// </summary>
        private void RefreshCcyPairAccount()
        {
            // The tenor list is reset to the one-day-to-one-year range before the guard, so an
            // early return still leaves this default. QueryBondAccount may later widen it.
            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
            if (string.IsNullOrEmpty(CurrencyPair) || string.IsNullOrEmpty(FnMkTnDrcCd))
            {
                return;
            }

            this.newFnMkTnDrcCd = this.GetNewFnMkTnDrcCd();
            CCYPAIRVo ccypair = new CCYPAIRVo();
            // If CurrencyPairList is null or empty, ccypair stays a new CCYPAIRVo with default
            // values and the queries still run. If the list has entries but none matches
            // CurrencyPair, the method returns before any query.
            if (CurrencyPairList != null && CurrencyPairList.Count > 0)
            {
                ccypair = CurrencyPairList.FirstOrDefault(a => a.CcyPairEngShtNm == this.CurrencyPair);
                if (ccypair == null)
                {
                    return;
                }
            }

            // One request object serves both account queries. Only CcyCd changes between the first
            // call and the second.
            RequestA0551EA14 request = new RequestA0551EA14();
            request.FXPrcDetrModCd = this.UnitType;
            request.EnqrInd = "0";
            request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            request.FnMkTnTpCd = this.FnMkTnTpCd;
            request.FnMktBsnTpCd = this.FnMkTnDrcCd;
            request.FrCltFxTnFndsCharCd = this.ItemCategory;

            // cmdtyCcyCd is kept in a field. It decides below which account list each query fills.
            cmdtyCcyCd = ccypair.CmdtyCcyCd;

            // 根据交易商品的币种，获取币种的小数位（如果是日元小数位为0）
            CcycdInfo ccycdInfo = Allemex.Common.Cache.PairCache.Instance.GetCcycdInfo(cmdtyCcyCd);
            // floatnum holds the decimal places of the commodity currency. QueryBondAccount copies
            // it into each BondAccountModel.
            this.floatnum = ccycdInfo.FloatNum;
            request.CcyCd = cmdtyCcyCd;
            // GetEA14AccountInfo returns null after reporting a failure, so each use of the
            // response checks for null first.
            ResponseA0551EA14 response = this.GetEA14AccountInfo(request);
            if (response != null && response.AccGroup != null)
            {
                if (response.AccGroup.Count > 0)
                {
                    // With a "156" commodity currency, the commodity currency's accounts fill the
                    // second list. Otherwise they fill the first list. For example, with
                    // cmdtyCcyCd "156", this call fills CurrencyAccountSndList and the valuation
                    // query fills CurrencyAccountFstList.
                    if (cmdtyCcyCd == "156")
                    {
                        CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                    }
                    else
                    {
                        CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                    }
                }
            }

            if (response != null && response.PdGroup != null && response.PdGroup.Count > 0)
            {
                // Takes the first product entry that has the current FnMkTnTpCd and an
                // ExRtDetrModDsc other than "06". If no entry matches, SingleQuota keeps its
                // earlier value, which is null when it was reached through
                // RefreshCurrencyAccountList.
                var tempA14P = response.PdGroup.FirstOrDefault(a => a.FnMkTnTpCd == this.FnMkTnTpCd && a.ExRtDetrModDsc != "06");
                if (tempA14P != null)
                {
                    SingleQuota = tempA14P.PerTxnQot.ToNullableDecimal();
                }
            }

            string ccyCd = ccypair.ValCcyCd;
            request.CcyCd = ccyCd;
            // The "2" only changes the label in the error message that GetEA14AccountInfo shows on
            // failure.
            ResponseA0551EA14 response2 = this.GetEA14AccountInfo(request, "2");
            if (response2 != null && response2.AccGroup != null)
            {
                // With a "156" commodity currency the valuation currency's accounts fill the first
                // list. Otherwise they fill the second list.
                if (response2.AccGroup.Count > 0)
                {
                    if (cmdtyCcyCd == "156")
                    {
                        CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response2.AccGroup));
                    }
                    else
                    {
                        CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response2.AccGroup));
                    }
                }
            }

            // Marks that a currency pair change is in progress before GetDiscountByE556 runs.
            // QueryBondAccount clears the flag again.
            this.changeCcyPair = true;
            this.GetDiscountByE556();

            // The order entry page is told about the new pair, with "0", only when this refresh
            // did not come from another page.
            if (!this.otherPageSkip)
            {
                this.BlockCtrlInfo2PageEvent?.Invoke
                    (this.CurrencyPair, "0");
            }

            // otherPageSkip is used once: it suppresses a single event and is then reset, so the
            // next pair change raises the event again.
            if (otherPageSkip)
            {
                otherPageSkip = false;
            }
        }

        private ResponseA0551EA14 GetEA14AccountInfo(RequestA0551EA14 request, string firstAccount = "1")
        {
            // The result is whatever the service returns, which may itself be null. The initial
            // empty response is replaced by that result or discarded on failure.
            ResponseA0551EA14 response = new ResponseA0551EA14();
            try
            {
                response = this.service.LoadA0551EA14(request);
            }
            catch (Exception ex)
            {
                // Any exception is reported in a message window, with the account label in the
                // text, and turns into a null return instead of propagating.
                ExManager.ProcessException(ex, "查找币种" + firstAccount + "账号报错。", new ExceptonMessageWindow());
                return null;
            }

            return response;
        }

        /// <summary>
        /// 获取la0551r011保证金账号
        /// </summary>
        /// <param name="orgInstRgonCd"></param>
        private void QueryBondAccount(string orgInstRgonCd)
        {
            // All three collections are reset before the query. If the query fails, the screen
            // shows no margin accounts instead of those from the previous pair.
            BondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
            this.MarginAccountList = new ObservableCollection<AccGroup>();
            this.frCltPdReductionRatioGrp = new List<Allemex.Communication.VO.P8.A0551R011.FrCltPdReductionRatio>();

            // Asks for agreement type "17" for the current company and the given region code, with
            // an empty employee institution ID.
            RequestA0551R011 request = new RequestA0551R011()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                AgrmTpCd = "17",
                OrgInstRgonCd = orgInstRgonCd,
                EmpeBlngInsID = "",
            };

            try
            {
                ResponseA0551R011 bondResult = settlementForwardService.QueryForwardBondAccount(request);
                // These response values are stored on the view model. fnMktCstCLCd later selects
                // the tenor range, and each margin account model also receives it in "10" mode.
                wrntOflnAgrmBTLNNUM = bondResult.WrntOflnAgrmBTLNNUM;
                fnMktCstCLCd = bondResult.FnMktCstCLCd;
                frCltPdReductionRatioGrp = bondResult.frCltPdReductionRatio;
                if (bondResult.toCusCptlTxnSetlAccVO != null && bondResult.toCusCptlTxnSetlAccVO.Count > 0)
                {
                    // Created only when accounts are returned. It is shared by all accounts in
                    // this loop, and each term-deposit account appends its own entries to it.
                    TrmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>();//创建定期账户笔号列表
                    foreach (ToCusCptlTxnSetlAccVO item in bondResult.toCusCptlTxnSetlAccVO)
                    {
                        AccGroup accCtrlModel = new AccGroup()
                        {
                            ACCID = item.AccID,
                            CcyCd = item.CcyCd,
                            CshExCd = item.CshExCd,
                        };
                        // The display text is the account ID, a space and the currency
                        // description. It is left unset when the account has no currency code.
                        if (!string.IsNullOrEmpty(item.CcyCd))
                        {
                            accCtrlModel.ACCIDDisPlay = accCtrlModel.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(accCtrlModel.CcyCd, true);
                        }

                        // Reads each account's balance. When this returns null, the account is
                        // added to neither MarginAccountList nor BondAccountCtrlList.
                        ResponseE0181S421 depAcc = GetE0181S421Response(accCtrlModel);
                        if (depAcc != null)
                        {
                            // UnitType "10" keeps plain AccGroup entries in MarginAccountList.
                            // Every other UnitType builds a BondAccountCtrl view for each account.
                            if (this.UnitType == "10")
                            {
                                accCtrlModel.AvlBal = depAcc.AvlBal;
                                accCtrlModel.DepAcBa = depAcc.DepAcBa;
                                accCtrlModel.FnMktCstCLCd = bondResult.FnMktCstCLCd;

                                // Only accounts whose detail type is "TD00001" are queried for
                                // term-deposit sequence numbers, with state code "0009001".
                                if (depAcc.ACCTDTLTYPE == "TD00001")
                                {
                                    Allemex.Communication.VO.P8.A0181T701.RequestA0181T701 reqT701 = new Allemex.Communication.VO.P8.A0181T701.RequestA0181T701()
                                    {
                                        CstAccNo = item.AccID,
                                        DepAccStCd = "0009001"
                                    };

                                    Allemex.Communication.VO.P8.A0181T701.ResponseA0181T701 resT701 = settlementForwardService.QueryBondAccountTrmDepSeqNo(reqT701);
                                    if (resT701 != null)
                                    {
                                        accCtrlModel.DepSeqNo = resT701.CurDepSeqNo;
                                        // Records where this account's entries begin in the shared
                                        // list. For example, if an earlier account added 3 entries
                                        // (positions 0 to 2), this account starts at 3, and its
                                        // own list receives only positions 3 onward.
                                        int seqStartIndex = this.TrmDepSeqNoList.Count;
                                        if (resT701.sUBARGUP != null && resT701.sUBARGUP.Count > 0)
                                        {
                                            // VldRcrdCnt converted to a decimal (0 if it cannot be
                                            // read) sets how many entries are copied. A count of
                                            // zero adds nothing.
                                            decimal numT701 = resT701.sUBARGUP[0].VldRcrdCnt.Object2Decimal(0);
                                            if (resT701.sUBARGUP[0].fMTDT701SUBARGUP1 != null && resT701.sUBARGUP[0].fMTDT701SUBARGUP1.Count > 0)
                                            {
                                                for (int i = 0; i < numT701; i++)
                                                {
                                                    TrmDepSeqNoList.Add(resT701.sUBARGUP[0].fMTDT701SUBARGUP1[i]);
                                                }
                                            }
                                        }

                                        // Each account receives only the entries added to the
                                        // shared list for this account.
                                        accCtrlModel.TrmDepSeqNoList = new List<FMTDT701SUBARGUP1>(this.TrmDepSeqNoList.Skip(seqStartIndex));
                                        // If the current sequence number is in this account's
                                        // list, that entry's currency and cash/exchange codes
                                        // replace the account's values and the display text is
                                        // rebuilt from them.
                                        var fMTDT701SUBARGUP1 = accCtrlModel.TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == resT701.CurDepSeqNo);
                                        if (fMTDT701SUBARGUP1 != null)
                                        {
                                            accCtrlModel.CcyCd = fMTDT701SUBARGUP1.CcyCd;
                                            accCtrlModel.CshExCd = fMTDT701SUBARGUP1.CshExCd;

                                            if (!string.IsNullOrEmpty(fMTDT701SUBARGUP1.CcyCd))
                                            {
                                                accCtrlModel.ACCIDDisPlay = accCtrlModel.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(accCtrlModel.CcyCd, true);
                                            }
                                        }
                                    }
                                }

                                // Added whether or not the account is a term-deposit account.
                                this.MarginAccountList.Add(accCtrlModel);
                            }
                            else
                            {
                                // Combines the account fields from the R011 response with the
                                // detail type and the balances from E0181S421. The balances are
                                // converted to nullable decimals, so unreadable values stay null.
                                BondAccountModel bondAccCtrlModel = new BondAccountModel()
                                {
                                    SetlAccTpCd = item.SetlAccTpCd,
                                    CtAcSN = item.CtAcSN,
                                    CcyCd = item.CcyCd,
                                    AccID = item.AccID,
                                    AccStCd = item.AccStCd,
                                    DepAcCharCd = depAcc.ACCTDTLTYPE,

                                    CshExCd = depAcc.CshExCd,
                                    DpBkInNo = item.DpBkInNo,
                                    CstAccNoNm = item.CstAccNoNm,
                                    TELTEVANInsChnFullNm = item.TELTEVANInsChnFullNm,
                                    DepArID = item.DepArID,
                                    DepAcBal = DataConvert.ToNullableDecimal(depAcc.DepAcBa),
                                    AvlBal = DataConvert.ToNullableDecimal(depAcc.AvlBal),
                                    FloatNum = floatnum
                                };
                                if (depAcc.ACCTDTLTYPE == "TD00001")
                                {
                                    // For this kind of account, the sequence numbers go into the
                                    // model's own list through T701AccBond, not into the shared
                                    // TrmDepSeqNoList.
                                    bondAccCtrlModel = T701AccBond(item.AccID, bondAccCtrlModel);
                                }

                                BondAccountCtrl accCtrl = new BondAccountCtrl();
                                // Each control gets its own child view model. That child's
                                // FrozenAvlChangedEvnet is wired to this view model's handler of
                                // the same name before the control is added.
                                BondAccountCtrlViewModel viewModel = new BondAccountCtrlViewModel(bondAccCtrlModel, false);
                                viewModel.FrozenAvlChangedEvnet += FrozenAvlChangedEvnet;
                                accCtrl.DataContext = viewModel;
                                this.BondAccountCtrlList.Add(accCtrl);
                            }
                        }
                    }
                }

                // The tenor range is reselected only for UnitType "06" outside quick trading.
                // Customer class "01" or "02" gets one day to three years. Any other or empty
                // class gets one day to one year. RestMaxSetlDt then runs.
                if (this.UnitType == "06" && !IsQuickSkip)
                {
                    if (!string.IsNullOrEmpty(this.fnMktCstCLCd))
                    {
                        if (this.fnMktCstCLCd == "01" || this.fnMktCstCLCd == "02")
                        {
                            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo3YTremParams());
                        }
                        else
                        {
                            TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
                        }
                    }
                    else
                    {
                        TenorList = new ObservableCollection<Param>(ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams());
                    }

                    this.RestMaxSetlDt();
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the query or the per-account calls ends the loop.
                // Accounts added before the failure stay in the lists.
                ExManager.ProcessException(ex, "查询担保通保证金账号获取失败", new ExceptonMessageWindow());
            }

            // This runs after both success and failure, so changeCcyPair always ends up false once
            // the bond query is finished.
            this.changeCcyPair = false;
        }

        /// <summary>
        /// Fills the given model in place with its current sequence number and its list of sequence
        /// numbers, then returns the same instance. On an exception the error is reported and the
        /// model is returned with whatever was set before the failure.
        /// </summary>
        private Model.BondAccountModel T701AccBond(string accID, Model.BondAccountModel bondAccCtrlModel)
        {
            Allemex.Communication.VO.P8.A0181T701.RequestA0181T701 reqT701 = new Allemex.Communication.VO.P8.A0181T701.RequestA0181T701()
            {
                CstAccNo = accID,
                DepAccStCd = "0009001"
            };

            try
            {
                Allemex.Communication.VO.P8.A0181T701.ResponseA0181T701 resT701 = settlementForwardService.QueryBondAccountTrmDepSeqNo(reqT701);
                if (resT701 != null)
                {
                    bondAccCtrlModel.TrmDepSeqNo = resT701.CurDepSeqNo;
                    // The model's list is replaced with a new empty list on every successful
                    // response, even when the response has no sub-group.
                    bondAccCtrlModel.TrmDepSeqNoList = new List<FMTDT701SUBARGUP1>();
                    if (resT701.sUBARGUP != null && resT701.sUBARGUP.Count > 0)
                    {
                        // The copy count comes from VldRcrdCnt (0 if it cannot be read), as in
                        // QueryBondAccount.
                        decimal numT701 = resT701.sUBARGUP[0].VldRcrdCnt.Object2Decimal(0);
                        if (resT701.sUBARGUP[0].fMTDT701SUBARGUP1 != null && resT701.sUBARGUP[0].fMTDT701SUBARGUP1.Count > 0)
                        {
                            for (int i = 0; i < numT701; i++)
                            {
                                bondAccCtrlModel.TrmDepSeqNoList.Add(resT701.sUBARGUP[0].fMTDT701SUBARGUP1[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询定期保证金帐户笔号报错。", new ExceptonMessageWindow());
                return bondAccCtrlModel;
            }

            return bondAccCtrlModel;
        }

        /// <summary>
        /// 交易分类改变命令
        /// </summary>
        public ICommand FnMkTnDrcCdCommand
        {
            get
            {
                // Created once on first read and cached. Its CanExecute delegate is
                // CanFnMkTnDrcCdExecute.
                return fnMkTnDrcCdCommand ?? (fnMkTnDrcCdCommand = new RelayCommand(OnFnMkTnDrcCdAction, CanFnMkTnDrcCdExecute));
            }
        }

        /// <summary>
        /// 类型改变命令
        /// </summary>
        public ICommand ItemCategoryCommand
        {
            get
            {
                return itemCategoryCommand ?? (itemCategoryCommand = new RelayCommand(OnItemCategoryAction, CanItemCategoryExecute));
            }
        }

        /// <summary>
        /// 成交方式改变命令
        /// </summary>
        public ICommand PdOrdTpCdChangeCommand
        {
            get
            {
                return pdOrdTpCdChangeCommand ?? (pdOrdTpCdChangeCommand = new RelayCommand(OnPdOrdTpCdChangeAction, CanPdOrdTpCdChangeExecute));
            }
        }

        /// <summary>
        /// 第一个账户改变命令
        /// </summary>
        public ICommand CurrencyAccount1ChangeCommand
        {
            get
            {
                // The account change commands have no CanExecute predicate, so they can always
                // run.
                return currencyAccount1ChangeCommand ?? (currencyAccount1ChangeCommand = new RelayCommand(OnCcyAccount1ChangeAction));
            }
        }

        /// <summary>
        /// 第二个账户改变命令
        /// </summary>
        public ICommand CurrencyAccount2ChangeCommand
        {
            get
            {
                return currencyAccount2ChangeCommand ?? (currencyAccount2ChangeCommand = new RelayCommand(OnCcyAccount2ChangeAction));
            }
        }

        /// <summary>
        /// 余额查询命令
        /// </summary>
        public ICommand AccountBalanceCommand
        {
            get
            {
                // The generic command passes the view's command parameter as a string to
                // OnAccountBalanceAction.
                return accountBalanceCommand ?? (accountBalanceCommand = new RelayCommand<string>(OnAccountBalanceAction));
            }
        }

        /// <summary>
        /// 余额刷新命令
        /// </summary>
        public ICommand RefreshAccountBalanceCommand
        {
            get
            {
                // Like AccountBalanceCommand, this passes the string command parameter on, here to
                // OnRefreshAccountBalanceAction.
                return refreshAccountBalanceCommand ?? (refreshAccountBalanceCommand = new RelayCommand<string>(OnRefreshAccountBalanceAction));
            }
        }

        /// <summary>
        /// 交易模式改变命令
        /// </summary>
        public ICommand TransactionModeCommand
        {
            get
            {
                return transactionModeCommand ?? (transactionModeCommand = new RelayCommand(OnTransactionModeAction));
            }
        }

        /// <summary>
        /// 近端期限改变事件
        /// </summary>
        public ICommand ProximalTermCdCommand
        {
            get
            {
                return proximalTermCdCommand ?? (proximalTermCdCommand = new RelayCommand(OnProximalTermCdAction));
            }
        }

        /// <summary>
        /// 远端期限改变事件
        /// </summary>
        public ICommand RemoteTermCdCommand
        {
            get
            {
                return remoteTermCdCommand ?? (remoteTermCdCommand = new RelayCommand(OnRemoteTermCdAction));
            }
        }

        /// <summary>
        /// 近端日期改变事件
        /// </summary>
        public ICommand ProximalSetlDtCommand
        {
            get
            {
                return proximalSetlDtCommand ?? (proximalSetlDtCommand = new RelayCommand(OnProximalSetlDtAction));
            }
        }

        /// <summary>
        /// 远端日期改变事件
        /// </summary>
        public ICommand RemoteSetlDtCommand
        {
            get
            {
                return remoteSetlDtCommand ?? (remoteSetlDtCommand = new RelayCommand(OnRemoteSetlDtAction));
            }
        }

        /// <summary>
        /// 起息日改变命令
        /// </summary>
        public ICommand SetlDtCommand
        {
            get
            {
                return setlDtCommand ?? (setlDtCommand = new RelayCommand(OnSetlDtAction));
            }
        }

        /// <summary>
        /// 截至时间改变命令
        /// </summary>
        public ICommand CutoffTimeChangeCommand
        {
            get
            {
                // Cached in cutffimeChangeCommand. There is no CanExecute predicate.
                return cutffimeChangeCommand ?? (cutffimeChangeCommand = new RelayCommand(OnCutoffTimeChangeAction));
            }
        }

        /// <summary>
        /// 真实性审查命令
        /// </summary>
        public ICommand AuthenticityQueryCommand
        {
            get
            {
                return authenticityQueryCommand ?? (authenticityQueryCommand = new RelayCommand(OnAuthenticityQueryAction));
            }
        }

        /// <summary>
        /// 客户单证编号命令
        /// </summary>
        public ICommand TranCodeCommand
        {
            get
            {
                return trancodeCommand ?? (trancodeCommand = new RelayCommand(OnTranCodeAction));
            }
        }

        /// <summary>
        /// 风险暴露命令
        /// </summary>
        public ICommand RiskExposureCmd
        {
            get
            {
                return riskexposurecmd ?? (riskexposurecmd = new RelayCommand(OnRiskExposureAction));
            }
        }

        /// <summary>
        /// 校验限额命令
        /// </summary>
        public ICommand CheckCapitalLimitCommand
        {
            get
            {
                return checkCapitalLimitCommand ?? (checkCapitalLimitCommand = new RelayCommand(OnCheckCapitalLimitAction));
            }
        }

        /// <summary>
        /// 限额改变命令
        /// </summary>
        public ICommand CapitalLimitChangeCommand
        {
            get
            {
                return capitalLimitChangeCommand ?? (capitalLimitChangeCommand = new RelayCommand(OncapitalLimitChangeAction));
            }
        }

        /// <summary>
        /// 校验定期命令
        /// </summary>
        public ICommand CheckDepositAccountCommand
        {
            get
            {
                return checkDepositAccountCommand ?? (checkDepositAccountCommand = new RelayCommand(OnDepositAccountChkAction));
            }
        }

        /// <summary>
        /// 保证金账户命令
        /// </summary>
        public ICommand BondOrderAccountCommand
        {
            get
            {
                return bondOrderAccountCommand ?? (bondOrderAccountCommand = new RelayCommand(OnBondOrderAccountAction));
            }
        }

        /// <summary>
        /// 定期账户到期笔号改变时
        /// </summary>
        public ICommand BondTrmDepSeqNoChangedCommand
        {
            get
            {
                // Runs OnBondTrmDepSeqNoChangedAction when the selected term-deposit sequence
                // number changes. There is no CanExecute predicate.
                return bondTrmDepSeqNoChangedCommand ?? (bondTrmDepSeqNoChangedCommand = new RelayCommand(OnBondTrmDepSeqNoChangedAction));
            }
        }

        /// <summary>
        /// 冻结金额发生改变时
        /// </summary>
        public ICommand FrozenChangedCommand
        {
            get
            {
                return frozenChangedCommand ?? (frozenChangedCommand = new RelayCommand(OnFrozenChangedAction));
            }
        }

        /// <summary>
        /// 刷新保证金帐户余额命令
        /// </summary>
        public ICommand RefreshOrderBondBalanceCommand
        {
            get
            {
                // The string parameter chooses which margin balance OnRefreshOrderBondBalAction
                // refreshes.
                return refreshOrderBondBalanceCommand ?? (refreshOrderBondBalanceCommand = new RelayCommand<string>(OnRefreshOrderBondBalAction));
            }
        }

        private void OnRefreshOrderBondBalAction(string refreshFalg)
        {
            // Works only on the margin account currently selected in MarginAccountList. If no
            // entry has that ID, nothing is queried.
            var account = this.MarginAccountList.FirstOrDefault(n => n.ACCID == this.MarginAccount);
            if (account == null)
            {
                return;
            }

            AccGroup accGroup = new AccGroup()
            {
                ACCID = MarginAccount,
                CcyCd = account.CcyCd,
                CshExCd = account.CshExCd,
            };
            // The selected DepSeqNo is sent only for accounts that carry a term-deposit list, so
            // the balance is read for that deposit.
            if (account.TrmDepSeqNoList != null)
            {
                accGroup.DepSeqNo = this.DepSeqNo;
            }

            try
            {
                ResponseE0181S421 resE421 = GetE0181S421Response(accGroup);

                // A flag of "1" refreshes the account balance. Any other value, including null,
                // refreshes the available balance. Values that cannot be read become 0 before
                // formatting.
                if (refreshFalg == "1")
                {
                    decimal depAcBa = resE421.DepAcBa.Object2Decimal(0);
                    BondDepAcBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(depAcBa, 2, 1);
                }
                else
                {
                    decimal avlBal = resE421.AvlBal.Object2Decimal(0);
                    BondAvlBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(avlBal, 2, 1);
                }
            }
            catch (Exception ex)
            {
                // The error text names the account and which of the two balances failed, matching
                // the flag used above.
                var msg = refreshFalg == "1" ? "帐户余额报错。" : "可用余额报错。";
                ExManager.ProcessException(ex, "查询" + accGroup.ACCID + msg, new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 打开模板命令
        /// </summary>
        public ICommand OpenTemplateCommand
        {
            get
            {
                // Opening and saving templates use cached commands without a CanExecute predicate.
                return openTemplateCommand ?? (openTemplateCommand = new RelayCommand(OnOpenTemplateAction));
            }
        }

        /// <summary>
        /// 保存模板命令
        /// </summary>
        public ICommand SaveTemplateCommand
        {
            get
            {
                return saveTemplateCommand ?? (saveTemplateCommand = new RelayCommand(OnSaveTemplateAction));
            }
        }

        /// <summary>
        /// 提交命令
        /// </summary>
        public ICommand SubmissionCommand
        {
            get
            {
                // The submission command itself has no CanExecute predicate. SubmissionIsEnabled
                // is a separate bindable flag.
                return submissionCommand ?? (submissionCommand = new RelayCommand(OnSubmissionAction));
            }
        }
    }
}
