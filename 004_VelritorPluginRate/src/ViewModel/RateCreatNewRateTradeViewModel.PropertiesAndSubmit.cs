/*
 * Backs a rate-trade entry panel with bindable selection lists, selected values, amounts and
 * flags, each stored through Set. PropertyChangedEx reacts to a changed property's name: it runs
 * that field's change action, rewrites typed amounts to the current currency's decimal places,
 * clears exposure results when inputs change, and decides whether OnReLoadCashFlowLstAction
 * rebuilds the cash flows. The draft-save and create commands both validate and then build trade
 * info through CreateNewTradeInfo. A successful save, or a successful IsSmBsn create, shows the
 * returned trade identifier and closes the panel through the messenger. Other creates open a
 * risk-warning panel that carries the trade info. Cancel hands the current trade identifier to
 * RateTradeBiz.CancelOperate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;


namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {

        public ObservableCollection<Param> PyFrqCdLst
        {
            get { return pyFrqCdLst; }
            set { Set(() => PyFrqCdLst, ref pyFrqCdLst, value); }
        }

        /// <summary>
        /// A change to PyFrqCdLeft or PyFrqCdRight only flags a cash flow reload in
        /// PropertyChangedEx; neither runs any other action.
        /// </summary>
        public Param PyFrqCdLeft
        {
            get { return pyFrqCdLeft; }
            set { Set(() => PyFrqCdLeft, ref pyFrqCdLeft, value); }
        }

        public ObservableCollection<Param> PyFrqCdRightLst
        {
            get { return pyFrqCdRightLst; }
            set { Set(() => PyFrqCdRightLst, ref pyFrqCdRightLst, value); }
        }

        public Param PyFrqCdRight
        {
            get { return pyFrqCdRight; }
            set { Set(() => PyFrqCdRight, ref pyFrqCdRight, value); }
        }


        public ObservableCollection<Param> DrvtWkCldIDLst
        {
            get { return drvtWkCldIDLst; }
            set { Set(() => DrvtWkCldIDLst, ref drvtWkCldIDLst, value); }
        }

        public Param DrvtWkCldID
        {
            get { return drvtWkCldID; }
            set { Set(() => DrvtWkCldID, ref drvtWkCldID, value); }
        }

        /// <summary>
        /// Changing this collection runs OnSelectedDrvtWkCldIDLstChangeAction. Because its name is
        /// in the no-reload list in PropertyChangedEx, it never triggers a cash flow rebuild.
        /// </summary>
        public ObservableCollection<object> SelectedDrvtWkCldIDLst
        {
            get { return selectedDrvtWkCldIDLst; }
            set { Set(() => SelectedDrvtWkCldIDLst, ref selectedDrvtWkCldIDLst, value); }
        }

        public string SelectedDrvtWkCldIDLstStr
        {
            get { return selectedDrvtWkCldIDLstStr; }
            set { Set(() => SelectedDrvtWkCldIDLstStr, ref selectedDrvtWkCldIDLstStr, value); }
        }


        public ObservableCollection<Param> PyHolRlCdLst
        {
            get { return pyHolRlCdLst; }
            set { Set(() => PyHolRlCdLst, ref pyHolRlCdLst, value); }
        }

        public Param PyHolRlCd
        {
            get { return pyHolRlCd; }
            set { Set(() => PyHolRlCd, ref pyHolRlCd, value); }
        }

        public ObservableCollection<Param> CostDrcCdLst
        {
            get { return costDrcCdLst; }
            set { Set(() => CostDrcCdLst, ref costDrcCdLst, value); }
        }

        public Param CostDrcCd
        {
            get { return costDrcCd; }
            set { Set(() => CostDrcCd, ref costDrcCd, value); }
        }

        /// <summary>
        /// When EpnsAmt changes, it is validated and rewritten to the currency's decimal places. It
        /// never leads to a cash flow reload.
        /// </summary>
        public string EpnsAmt
        {
            get { return epnsAmt; }
            set { Set(() => EpnsAmt, ref epnsAmt, value); }
        }

        public string DlayDys
        {
            get { return dlayDys; }
            set { Set(() => DlayDys, ref dlayDys, value); }
        }


        public ObservableCollection<CurrencyAccountModel> AccInfInsnLst
        {
            get { return accInfInsnLst; }
            set { Set(() => AccInfInsnLst, ref accInfInsnLst, value); }
        }

        public CurrencyAccountModel SelectedAccInfInsn
        {
            get { return selectedAccInfInsn; }
            set { Set(() => SelectedAccInfInsn, ref selectedAccInfInsn, value); }
        }

        /// <summary>
        /// PropertyChangedEx sets this back to true whenever the currency, the BOPNmlPnAmt amount
        /// or any of the ValDt/ExDat date fields change.
        /// </summary>
        public bool IsAutoCFGenMtd
        {
            get { return isAutoCFGenMtd; }
            set { Set(() => IsAutoCFGenMtd, ref isAutoCFGenMtd, value); }
        }

        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get
            {
                return cashFlowLst;
            }
            set
            {
                Set(() => CashFlowLst, ref cashFlowLst, value);
            }
        }

        /// <summary>
        /// Starts false, and is set false again right before the panel is closed after a successful
        /// draft save or an IsSmBsn create.
        /// </summary>
        private bool isCanSubmit = false;
        public bool IsCanSubmit
        {
            get
            {
                return isCanSubmit;
            }
            set
            {
                Set(() => IsCanSubmit, ref isCanSubmit, value);
            }
        }

        public bool IsShowExposure
        {
            get { return isShowExposure; }
            set { Set(() => IsShowExposure, ref isShowExposure, value); }
        }

        /// <summary>
        /// OnCreateNewRateTradeAction refuses to go on while this is false, unless IsSmBsn is set
        /// or HdgMtdCd is "01".
        /// </summary>
        public bool IsExposureCalculated
        {
            get { return isExposureCalculated; }
            set { Set(() => IsExposureCalculated, ref isExposureCalculated, value); }
        }


        public string FrCltIntRtTnInlRskEsr
        {
            get
            {
                return frCltIntRtTnInlRskEsr;
            }
            set
            {
                Set(() => FrCltIntRtTnInlRskEsr, ref frCltIntRtTnInlRskEsr, value);
            }
        }

        public string FrCltIntRtTnInlRskEsrCcyStr
        {
            get
            {
                return frCltIntRtTnInlRskEsrCcyStr;
            }
            set
            {
                Set(() => FrCltIntRtTnInlRskEsrCcyStr, ref frCltIntRtTnInlRskEsrCcyStr, value);
            }
        }


        public bool IsMrgn
        {
            get { return isMrgn; }
            set { Set(() => IsMrgn, ref isMrgn, value); }
        }

        public bool IsLmt
        {
            get { return isLmt; }
            set { Set(() => IsLmt, ref isLmt, value); }
        }

        public ObservableCollection<Param> MrgnTypeLst
        {
            get { return mrgnTypeLst; }
            set { Set(() => MrgnTypeLst, ref mrgnTypeLst, value); }
        }

        public Param SelectedMrgnType
        {
            get { return selectedMrgnType; }
            set { Set(() => SelectedMrgnType, ref selectedMrgnType, value); }
        }

        /// <summary>
        /// When SelectedMrgnType changes, this is refilled with a copy of MarginAccountLst for any
        /// type other than "Fixed", and emptied for "Fixed".
        /// </summary>
        public ObservableCollection<CurrencyAccountModel> CstAccNoLst
        {
            get { return cstAccNoLst; }
            set { Set(() => CstAccNoLst, ref cstAccNoLst, value); }
        }

        public CurrencyAccountModel SelCstAccNo
        {
            get { return selCstAccNo; }
            set { Set(() => SelCstAccNo, ref selCstAccNo, value); }
        }

        public bool IsFixed
        {
            get { return isFixed; }
            set { Set(() => IsFixed, ref isFixed, value); }
        }


        public ObservableCollection<Param> TrmDepSeqNoLst
        {
            get { return trmDepSeqNoLst; }
            set { Set(() => TrmDepSeqNoLst, ref trmDepSeqNoLst, value); }
        }

        public Param SelTrmDepSeqNo
        {
            get { return selTrmDepSeqNo; }
            set { Set(() => SelTrmDepSeqNo, ref selTrmDepSeqNo, value); }
        }

        public string AvlBal
        {
            get { return avlBal; }
            set { Set(() => AvlBal, ref avlBal, value); }
        }

        public string FnMktFrzAmt
        {
            get { return fnMktFrzAmt; }
            set { Set(() => FnMktFrzAmt, ref fnMktFrzAmt, value); }
        }

        public string FnMktFrzCcy
        {
            get { return fnMktFrzCcy; }
            set { Set(() => FnMktFrzCcy, ref fnMktFrzCcy, value); }
        }


        public string AvlLmtAmt
        {
            get { return avlLmtAmt; }
            set { Set(() => AvlLmtAmt, ref avlLmtAmt, value); }
        }

        public string LmtCcyCd
        {
            get { return lmtCcyCd; }
            set { Set(() => LmtCcyCd, ref lmtCcyCd, value); }
        }

        /// <summary>
        /// Starts Collapsed, so the button is hidden until some other code sets it.
        /// </summary>
        private Visibility rateSetBtnVisibility = Visibility.Collapsed;
        public Visibility RateSetBtnVisibility
        {
            get { return rateSetBtnVisibility; }
            set { Set(() => RateSetBtnVisibility, ref rateSetBtnVisibility, value); }
        }

        /// <summary>
        /// Each case may flag IsReloadCashFlow. A fixed list of names then vetoes that flag, and
        /// the flag then decides the rebuild. An early return in a case skips the reload and the
        /// final CalculateFixIR reset.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            // When IsNeedPropertyChange is false, none of the steps below run, and CalculateFixIR
            // is not cleared either.
            if (!IsNeedPropertyChange)
                return;

            bool IsReloadCashFlow = false;
            switch (propertyName)
            {
                case "FtIRNm":
                    OnFtIRNmChangeAction();
                    IsReloadCashFlow = true;
                    break;
                case "NmlPnpCcyCd":

                    // A currency change resets the generation flag, drops exposure results and
                    // empties CashFlowLst before the currency action runs. The reload then starts
                    // from an empty list.
                    IsAutoCFGenMtd = true;

                    ClearExposureResult();
                    CashFlowLst = new ObservableCollection<CashFlowModel>();
                    OnNmlPnpCcyCdChangeAction();
                    IsReloadCashFlow = true;
                    break;
                case "BOPNmlPnAmt":

                    // If ValidationAmtRule fails, the method returns here, so no formatting,
                    // exposure clearing, reload or CalculateFixIR reset happens.
                    if (!Validate(ValidationAmtRule))
                        return;

                    IsAutoCFGenMtd = true;

                    decimal amtConvert;
                    // The amount is formatted as "N" plus AgrmRsrvSnBit. With AgrmRsrvSnBit 2 and
                    // a formatted value of 1000, the text becomes "1,000.00" under comma-grouping
                    // cultures. Differing text is written back to the property. The reload flag is
                    // set only when the text is already in that formatted form.
                    if (!string.IsNullOrEmpty(BOPNmlPnAmt) && decimal.TryParse(BOPNmlPnAmt, out amtConvert))
                    {
                        var newAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, DataConvert.Object2Decimal(BOPNmlPnAmt));
                        string bopNmlPnAmt = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", newAmt);
                        if (bopNmlPnAmt != BOPNmlPnAmt)
                            BOPNmlPnAmt = bopNmlPnAmt;
                        else
                            IsReloadCashFlow = true;
                    }

                    // This runs for any amount that passed validation, even when the text is empty
                    // or does not parse.
                    ClearExposureResult();
                    break;
                case "RsetFrqCd":
                    OnResetFrqChangeAction();
                    IsReloadCashFlow = true;
                    break;
                case "AmrzPnAmt":
                    if (!Validate(ValidationAmtRule))
                        return;
                    // Uses the same currency formatting as BOPNmlPnAmt, but does not reset
                    // IsAutoCFGenMtd or clear exposure results.
                    decimal nmlPnAmt;
                    if (!string.IsNullOrEmpty(AmrzPnAmt) && decimal.TryParse(AmrzPnAmt, out nmlPnAmt))
                    {
                        var newAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, DataConvert.Object2Decimal(AmrzPnAmt));
                        string nmlPnAmtStr = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", newAmt);
                        if (nmlPnAmtStr != AmrzPnAmt)
                            AmrzPnAmt = nmlPnAmtStr;
                        else
                            IsReloadCashFlow = true;
                    }
                    break;
                case "AmrzInd":
                    OnAmrzIndChangeAction();
                    IsReloadCashFlow = true;
                    break;
                case "AmrzTpCd":
                    OnAmrzTpCdChangeAction();
                    IsReloadCashFlow = true;
                    break;
                case "AmrzPnpPctg":
                    IsReloadCashFlow = true;
                    break;
                case "FnMktClntEndTxnModCd":
                    // IsEnquiry is true only when the selected mode's ParVal is exactly "01".
                    IsEnquiry = FnMktClntEndTxnModCd.ParVal == "01";
                    OnFnMktClntEndTxnModCdChangedAction();
                    break;
                case "ValDtX":
                    IsAutoCFGenMtd = true;
                    // IsReloadCashFlow is set inside the delegate after the change action. The
                    // reload therefore depends on the delegate reaching that line.
                    SafeLoadOperation(() =>
                    {
                        OnValDtXChangeAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                // The value and its unit take the same path, so changing either one reruns
                // OnValDtXChangeAction.
                case "ValDtXUnit":
                    IsAutoCFGenMtd = true;
                    SafeLoadOperation(() =>
                    {
                        OnValDtXChangeAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                case "ExDatX":
                    IsAutoCFGenMtd = true;
                    SafeLoadOperation(() =>
                    {
                        OnExDatXChangeAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                // The value and its unit take the same path, so changing either one reruns
                // OnExDatXChangeAction.
                case "ExDatXUnit":
                    IsAutoCFGenMtd = true;
                    SafeLoadOperation(() =>
                    {
                        OnExDatXChangeAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                // ValDt and ExDat follow the same pattern as the X fields: reset generation, run
                // the action under SafeLoadOperation, then clear the exposure results.
                case "ValDt":
                    IsAutoCFGenMtd = true;
                    SafeLoadOperation(() =>
                    {
                        OnValDtChangedAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                case "ExDat":
                    IsAutoCFGenMtd = true;
                    SafeLoadOperation(() =>
                    {
                        OnExDatChangedAction();
                        IsReloadCashFlow = true;
                    });
                    ClearExposureResult();
                    break;
                case "PyFrqCdLeft":
                    IsReloadCashFlow = true;
                    break;
                case "PyFrqCdRight":
                    IsReloadCashFlow = true;
                    break;
                case "SelectedDrvtWkCldIDLst":
                    OnSelectedDrvtWkCldIDLstChangeAction();
                    break;
                // Trade direction changes reload the cash flows but leave exposure results and
                // IsAutoCFGenMtd untouched.
                case "TradeDirectLeft":
                    SafeLoadOperation(() =>
                    {
                        OnTradeDirectLeftChangeAction();
                        IsReloadCashFlow = true;
                    });
                    break;
                case "TradeDirectRight":
                    SafeLoadOperation(() =>
                    {
                        OnTradeDirectRightChangeAction();
                        IsReloadCashFlow = true;
                    });
                    break;
                case "EpnsAmt":
                    if (!Validate(ValidationAmtRule))
                        return;
                    decimal epnsAmt;
                    if (!string.IsNullOrEmpty(EpnsAmt) && decimal.TryParse(EpnsAmt, out epnsAmt))
                    {
                        var newAmt = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, DataConvert.Object2Decimal(EpnsAmt));
                        string epnsAmtStr = string.Format("{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}", newAmt);
                        // Only the formatting write-back happens here; EpnsAmt is also in the
                        // no-reload list below.
                        if (epnsAmtStr != EpnsAmt)
                            EpnsAmt = epnsAmtStr;
                    }
                    break;
                case "RsetDlayDys":
                    IsReloadCashFlow = true;
                    break;
                case "StubLoCd":
                    IsReloadCashFlow = true;
                    break;
                case "SelectedMrgnType":
                    // IsFixed is true only when ParVal is exactly "Fixed". AvlBal is blanked and
                    // the account list is swapped before OnSelCstAccNoChangedAction re-reads the
                    // account selection.
                    IsFixed = SelectedMrgnType.ParVal == "Fixed";
                    AvlBal = "";
                    if (!IsFixed)
                        CstAccNoLst = new ObservableCollection<CurrencyAccountModel>(MarginAccountLst);
                    else
                        CstAccNoLst = new ObservableCollection<CurrencyAccountModel>();
                    OnSelCstAccNoChangedAction();
                    break;
            }

            // For these names any reload flag set above is cancelled, and a pending IsBlockSkip is
            // used up by clearing FixIR instead.
            if (propertyName == "AcMns" ||
                propertyName == "IntArRlCdLeft" ||
                propertyName == "IntArRlCdRight" ||
                propertyName == "SelectedDrvtWkCldIDLst" ||
                propertyName == "PyHolRlCd" ||
                propertyName == "CostDrcCd" ||
                propertyName == "EpnsAmt" ||
                propertyName == "DlayDys" ||
                propertyName == "FnMkTnEnqyMtdCd" ||
                propertyName == "IntClMtdCdLeft" ||
                propertyName == "IntClMtdCdRight")
            {
                IsReloadCashFlow = false;
                if (IsBlockSkip)
                {
                    IsBlockSkip = false;
                    FixIR = "";
                }
            }

            if (IsReloadCashFlow)
            {
                // A reload also uses up IsBlockSkip and blanks FixIR before the cash flows are
                // rebuilt.
                if (IsBlockSkip)
                {
                    IsBlockSkip = false;
                    FixIR = "";
                }
                OnReLoadCashFlowLstAction();
            }


            // Every change that reaches this point clears CalculateFixIR, whether or not the cash
            // flows were reloaded.
            SafeLoadOperation(() =>
            {
                CalculateFixIR = "";
            });
        }




        public ICommand SaveRateTradeDraftCommand
        {
            // The command is created on first access and cached in its field, so bindings always
            // receive the same instance.
            get { return saveRateTradeDraftCommand ?? (saveRateTradeDraftCommand = new RelayCommand(OnSaveRateTradeDraftAction)); }
        }

        private void OnSaveRateTradeDraftAction()
        {
            // Set before validation, so ValidationRateCreateNewTradeRule already sees the save
            // mode when it runs.
            IsSaveTrade = true;

            if (!Validate(ValidationRateCreateNewTradeRule))
                return;



            // Passing false builds the draft form of the trade info. A null or empty identifier
            // from SaveDraft leaves the panel open with no message here.
            var tradeInfo = CreateNewTradeInfo(false);
            var fnMktInsnID = RateTradeBiz.SaveDraft(tradeInfo);

            if (!string.IsNullOrEmpty(fnMktInsnID))
            {
                tradeInfo.FnMktInsnID = fnMktInsnID;

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // The returned identifier is shown as an attachment under a label key in the
                // confirmation box.
                dic.Add("交易编号", tradeInfo.FnMktInsnID);
                ConfirmMessageBox.ShowAttach("保存成功", "保存草稿成功", dic);


                IsCanSubmit = false;

                //关闭页面
                ClosePanelMsgDefinition msgDefinition = new ClosePanelMsgDefinition();
                // The close message names RateNewTrade as both its origin and its only target flow
                // type, so panels of that flow type are asked to close.
                msgDefinition.OrignFlowType = FlowType.RateNewTrade;
                msgDefinition.FlowTypeList = new List<FlowType>() { FlowType.RateNewTrade };
                MessengerInstance.Send<ClosePanelMsgDefinition>(msgDefinition, ApplicationContext.Instance.ClosePanelMsgToken);
            }
        }


        public ICommand CreateNewRateTradeCommand
        {
            get
            {
                return createNewRateTradeCommand ?? (createNewRateTradeCommand = new RelayCommand(
              OnCreateNewRateTradeAction));
            }
        }

        private void OnCreateNewRateTradeAction()
        {
            // Cleared so that validation and CreateNewTradeInfo treat this as a submission rather
            // than a draft.
            IsSaveTrade = false;

            // Example: with IsSmBsn false, HdgMtdCd "02" and IsExposureCalculated false, a prompt
            // is shown and creation stops before validation.
            if (!IsSmBsn && CurTradeInfo.HdgMtdCd != "01" && !IsExposureCalculated)
            {
                ConfirmMessageBox.Show("请先完成交易保证金填写！");
                return;
            }

            if (!Validate(ValidationRateCreateNewTradeRule))
                return;

            var tradeInfo = CreateNewTradeInfo(IsCreateSubmitData: true);

            // A null result from CreateNewTradeInfo ends creation here, with no message from this
            // method.
            if (tradeInfo == null)
            {
                return;
            }

            // For an index listed in NewIndexRateList with no FloatRateSettingMdl loaded, an
            // OK-only notice is shown. Creation still continues after it.
            if (Constants.NewIndexRateList.Contains(FtIRNm.ParmNm) && FloatRateSettingMdl == null)
            {
                ConfirmMessageBox.ShowAttach("发起委托提示", $"未发现新基准利率 {FtIRNm.ParmNm} 的相关设置", button: System.Windows.MessageBoxButton.OK);
            }


            // An IsSmBsn trade is submitted directly through RateTradeBiz.CreateNewTrade. On a
            // non-empty identifier the result is shown and the panel is closed, as in the draft
            // path.
            if (IsSmBsn)
            {
                var fnMktInsnID = RateTradeBiz.CreateNewTrade(tradeInfo);

                if (!string.IsNullOrEmpty(fnMktInsnID))
                {
                    tradeInfo.FnMktInsnID = fnMktInsnID;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("交易编号", tradeInfo.FnMktInsnID);
                    ConfirmMessageBox.ShowAttach("委托发起成功", null, dic);


                    IsCanSubmit = false;

                    //关闭页面
                    ClosePanelMsgDefinition msgDefinition = new ClosePanelMsgDefinition();
                    msgDefinition.OrignFlowType = FlowType.RateNewTrade;
                    msgDefinition.FlowTypeList = new List<FlowType>() { FlowType.RateNewTrade };
                    MessengerInstance.Send<ClosePanelMsgDefinition>(msgDefinition, ApplicationContext.Instance.ClosePanelMsgToken);
                }
            }
            else
            {
                //显示风险揭示
                PanelMsgDefinition panelMsg = new PanelMsgDefinition
                {
                    FlowType = FlowType.RateRiskWarning,
                    ChnNm = "企业客户风险揭示",
                    EngNm = "RateRiskWarning",
                    OriginalData = tradeInfo
                };
                // Other trades are not submitted here. A RateRiskWarning panel is opened with the
                // built trade info as its OriginalData.
                MessengerInstance.Send<PanelMsgDefinition>(panelMsg, ApplicationContext.Instance.PanelMsgToken);
            }
        }


        public ICommand CancelRateTradeCommand
        {
            get
            {
                return cancelRateTradeCommand ?? (cancelRateTradeCommand = new RelayCommand(
              OnCancelRateTradeAction));
            }
        }

        private void OnCancelRateTradeAction()
        {
            // Does nothing when the trade has no FnMktInsnID. Otherwise it passes the identifier,
            // the current state code and the success and failure texts to CancelOperate.
            if (!string.IsNullOrEmpty(CurTradeInfo.FnMktInsnID))
            {
                R404Conditions conditions = new R404Conditions();
                conditions.FnMktInsnID = CurTradeInfo.FnMktInsnID;
                conditions.FnMktClntECEntrstStCd = CurTradeInfo.FnMktClntECEntrstStCd;
                conditions.SuccessMessage = "取消委托成功";
                conditions.ErrMessage = "取消委托失败";

                RateTradeBiz.CancelOperate(conditions);
            }
        }


        public ICommand ImportExeclCommand
        {
            get
            {
                // Lazily creates and caches the command that runs OnImportExeclAction.
                return importExeclCommand ?? (importExeclCommand = new RelayCommand(
              OnImportExeclAction));
            }
        }


    }
}
