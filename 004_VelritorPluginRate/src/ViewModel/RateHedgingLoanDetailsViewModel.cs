/*
 * Shows one loan contract's details in a dialog and lets the user start a hedging trade from it.
 * The contract is loaded through rateHedgingQueryInterbankBiz, either when SetItemParam receives a
 * RateHedgingQueryEnterpriseModel or when the view loads. The response is flattened into bindable
 * string properties, mostly pairs of a raw code and a label looked up through ParamHandler.
 * SubmitAction checks the currency and rate category, the contract status and the balance against
 * those loaded values. It then packs them into a RateTradeInfoModel, posts it as a panel message
 * for the new-trade flow, and closes the dialog with a true result. A separate helper builds a
 * bond query request from search-control data.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0212D067;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Holds state for one loan contract; nearly all of it is written by GetLoanDetails and read
    /// back by SubmitAction.
    /// </summary>
    public class RateHedgingLoanDetailsViewModel : BasePanelItemViewModel
    {
        private RateTradeBiz RateTradeBiz;
        /// <summary>
        /// Does the loan query and converts settlement-day and cycle codes, both for display and
        /// for the trade sent on submit.
        /// </summary>
        private RateHedgingQueryInterbankBiz rateHedgingQueryInterbankBiz;
        private IRateHedgingQueryInterbankBllService iRateHedgingQueryInterbankBllService;
        private DateTime CurBusinessDate;
        /// <summary>
        /// Filled from the first interest plan group during loading and only forwarded into the
        /// trade on submit; no property exposes them, so the view never shows them.
        /// </summary>
        private string INTRTSCHDLCD;
        private string AcMns;
        /// <summary>
        /// ctrId seeds CtrID so that ViewLoaded can query the contract; GetLoanDetails later
        /// overwrites it with the ID returned by the service.
        /// </summary>
        public RateHedgingLoanDetailsViewModel(string ctrId)
        {
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.LoanHedgingDetails;
            this.SubFlowType = "Detail";
            RateTradeBiz = new RateTradeBiz();
            rateHedgingQueryInterbankBiz = new RateHedgingQueryInterbankBiz();
            this.CtrID = ctrId;
        }

        #region 属性
        /// <summary>
        /// Search criteria for the bond query; SetQueryConditionK641 returns null while this is
        /// unset.
        /// </summary>
        private BondSearchControlViewModel searchControlDataSource;
        public BondSearchControlViewModel SearchControlDataSource
        {
            get
            {
                return searchControlDataSource;
            }
            set { Set(ref searchControlDataSource, value); }
        }
        private String ctrID;
        public String CtrID
        {
            get
            {
                return ctrID;
            }
            set { Set(ref ctrID, value); }
        }
        /// <summary>
        /// Amounts are kept twice: the raw service string, which SubmitAction parses, and a
        /// formatted copy for display.
        /// </summary>
        private String ctrAmt;
        public String CtrAmt
        {
            get
            {
                return ctrAmt;
            }
            set { Set(ref ctrAmt, value); }
        }
        private String ctrAmtDisplay;
        public String CtrAmtDisplay
        {
            get
            {
                return ctrAmtDisplay;
            }
            set { Set(ref ctrAmtDisplay, value); }
        }
        private String ctrBal;
        public String CtrBal
        {
            get
            {
                return ctrBal;
            }
            set { Set(ref ctrBal, value); }
        }
        private String ctrBalDisplay;
        public String CtrBalDisplay
        {
            get
            {
                return ctrBalDisplay;
            }
            set { Set(ref ctrBalDisplay, value); }
        }
        private String ccyCd;
        public String CcyCd
        {
            get
            {
                return ccyCd;
            }
            set { Set(ref ccyCd, value); }
        }
        private String ccyDisplay;
        public String CcyDisplay
        {
            get
            {
                return ccyDisplay;
            }
            set { Set(ref ccyDisplay, value); }
        }
        /// <summary>
        /// Multiple and Spread are set only when the first interest plan's calculation symbol code
        /// matches a handled case, so whichever of the two is not matched keeps any earlier value.
        /// </summary>
        private String multiple;
        public String Multiple
        {
            get
            {
                return multiple;
            }
            set { Set(ref multiple, value); }
        }
        private String spread;
        public String Spread
        {
            get
            {
                return spread;
            }
            set { Set(ref spread, value); }
        }
        /// <summary>
        /// Holds yyyy-MM-dd text after loading; SubmitAction parses this text back into a date.
        /// </summary>
        private String valDt;
        public String ValDt
        {
            get
            {
                return valDt;
            }
            set { Set(ref valDt, value); }
        }
        private String exDat;
        public String ExDat
        {
            get
            {
                return exDat;
            }
            set { Set(ref exDat, value); }
        }
        /// <summary>
        /// CtrSt is the raw status code that SubmitAction checks; CtrStDisplay holds its looked-up
        /// label.
        /// </summary>
        private String ctrSt;
        public String CtrSt
        {
            get
            {
                return ctrSt;
            }
            set { Set(ref ctrSt, value); }
        }
        private String ctrStDisplay;
        public String CtrStDisplay
        {
            get
            {
                return ctrStDisplay;
            }
            set { Set(ref ctrStDisplay, value); }
        }
        private String productNmae;
        public String ProductNmae
        {
            get
            {
                return productNmae;
            }
            set { Set(ref productNmae, value); }
        }
        private String aptIntsetlDayDef;
        public String AptIntsetlDayDef
        {
            get
            {
                return aptIntsetlDayDef;
            }
            set { Set(ref aptIntsetlDayDef, value); }
        }
        private String aptIntsetlDayDefDisplay;
        public String AptIntsetlDayDefDisplay
        {
            get
            {
                return aptIntsetlDayDefDisplay;
            }
            set { Set(ref aptIntsetlDayDefDisplay, value); }
        }

        private String fixir;
        public String Fixir
        {
            get
            {
                return fixir;
            }
            set { Set(ref fixir, value); }
        }

        private String intrtCtlgEDisplay;
        public String IntrtCtlgEDisplay
        {
            get
            {
                return intrtCtlgEDisplay;
            }
            set { Set(ref intrtCtlgEDisplay, value); }
        }
        private String intrtCtlgEcd;
        public String IntrtCtlgEcd
        {
            get
            {
                return intrtCtlgEcd;
            }
            set { Set(ref intrtCtlgEcd, value); }
        }
        private String inrtdetAcrdtoCd;
        public String InrtdetAcrdtoCd
        {
            get
            {
                return inrtdetAcrdtoCd;
            }
            set { Set(ref inrtdetAcrdtoCd, value); }
        }
        private String inrtdetAcrdtoDisplay;
        public String InrtdetAcrdtoDisplay
        {
            get
            {
                return inrtdetAcrdtoDisplay;
            }
            set { Set(ref inrtdetAcrdtoDisplay, value); }
        }
        private String repayModeCd;
        public String RepayModeCd
        {
            get
            {
                return repayModeCd;
            }
            set { Set(ref repayModeCd, value); }
        }
        private String repayModeDisplay;
        public String RepayModeDisplay
        {
            get
            {
                return repayModeDisplay;
            }
            set { Set(ref repayModeDisplay, value); }
        }
        private String intsetlMtdcd;
        public String IntsetlMtdcd
        {
            get
            {
                return intsetlMtdcd;
            }
            set { Set(ref intsetlMtdcd, value); }
        }
        private String intsetlMtdDisplay;
        public String IntsetlMtdDisplay
        {
            get
            {
                return intsetlMtdDisplay;
            }
            set { Set(ref intsetlMtdDisplay, value); }
        }
        private String intsetlCycEcd;
        public String IntsetlCycEcd
        {
            get
            {
                return intsetlCycEcd;
            }
            set { Set(ref intsetlCycEcd, value); }
        }
        private String intsetlCycEDisplay;
        public String IntsetlCycEDisplay
        {
            get
            {
                return intsetlCycEDisplay;
            }
            set { Set(ref intsetlCycEDisplay, value); }
        }
        private String intarCgycd;
        public String IntarCgycd
        {
            get
            {
                return intarCgycd;
            }
            set { Set(ref intarCgycd, value); }
        }
        private String intarCgyDisplay;
        public String IntarCgyDisplay
        {
            get
            {
                return intarCgyDisplay;
            }
            set { Set(ref intarCgyDisplay, value); }
        }
        private RateTradeInfoModel curTradeInfo;
        public RateTradeInfoModel CurTradeInfo
        {
            get
            {
                return curTradeInfo;
            }
            set { Set(ref curTradeInfo, value); }
        }

        private bool isSmBsn;
        public bool IsSmBsn
        {
            get
            {
                return isSmBsn;
            }
            set { Set(ref isSmBsn, value); }
        }
        #endregion

        #region 命令

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                // Created on first access and then cached, so every read returns the same command
                // instance.
                return closeCommand ?? (closeCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnCloseAction));
            }
        }
        private ICommand submitCommand;
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new GalaSoft.MvvmLight.Command.RelayCommand(SubmitAction));
            }
        }

        private Allemex.Common.StaticData.ParamHandler handler = Allemex.Common.StaticData.ParamHandler.Instance;
        private readonly string submitRule = "submitRule_rateHedgingCreateBond";
        #endregion
        #region 方法

        /// <summary>
        /// Cancels by setting a false result on the hosting window; nothing is built or sent.
        /// </summary>
        private void OnCloseAction()
        {
            this.Window.DialogResult = false;
        }
    
        /// <summary>
        /// Loads details only when the parameter is a RateHedgingQueryEnterpriseModel; a null or
        /// other parameter leaves the properties as they were. Any exception, including one from
        /// the base call, is caught and shown in a message window instead of propagating.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            try
            {
                base.SetItemParam(parameter);
                if (parameter != null)
                {
                    if (parameter is RateHedgingQueryEnterpriseModel)
                    {
                        RateHedgingQueryEnterpriseModel model = parameter as RateHedgingQueryEnterpriseModel;
                        GetLoanDetails(model.CtrId);
                    }
                }
            }
            catch (Exception ex)
            {
                IExceptionHandler handler = new ExceptonMessageWindow();
                ExManager.ProcessException(ex, "贷款详情打开失败", handler);
            }
        }

        /// <summary>
        /// Queries the service once and copies the response into properties; a null response
        /// changes nothing. Only the first contract detail group and that group's first interest
        /// plan group are read. Each code is stored beside a display label resolved through
        /// ParamHandler or the business helper.
        /// </summary>
        private void GetLoanDetails(string ctrId)
        {
            // Factor applied in case 3. Because it is 1, the option value passes through
            // unchanged, so 1.5 gives a Multiple of "1.5".
            int y = 1;
            ResponseA0212D067 loanInfo = this.rateHedgingQueryInterbankBiz.GetLoanDetails(ctrId);
            if (loanInfo != null)
            {
                this.CtrID = loanInfo.CtrID;
                this.CtrAmt = loanInfo.CtrAmt;
                // N2 adds group separators and two decimals, so 1234567.5 shows as 1,234,567.50
                // under an en-US style culture; if the conversion yields null, the formatted text
                // is empty.
                this.CtrAmtDisplay = string.Format("{0:N2}", DataConvert.ToNullableDecimal(loanInfo.CtrAmt));
                this.CtrBal = loanInfo.CtrBal;
                this.CtrBalDisplay = string.Format("{0:N2}", DataConvert.ToNullableDecimal(loanInfo.CtrBal));
                // Converts the service's yyyyMMdd dates to yyyy-MM-dd for display; SubmitAction
                // later reads these same strings back.
                this.ValDt = loanInfo.CtrcSrtDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                this.ExDat = loanInfo.CtrExpDtPrd.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                this.CtrSt = loanInfo.CtrSt;
                this.CtrStDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("120329", loanInfo.CtrSt);
                this.CcyCd = loanInfo.CcyCd;
                this.CcyDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", loanInfo.CcyCd);


                // Both collections are checked for null and emptiness before element zero is read.
                // A contract with no detail rows loads only its header fields, and the remaining
                // properties keep their previous values.
                if (loanInfo.CtrDtlGrp != null && loanInfo.CtrDtlGrp.Count > 0)
                {
                    CtrDtlGrp groupDetail = loanInfo.CtrDtlGrp[0];

                    this.AptIntsetlDayDef = groupDetail.AptIntsetlDayDef;
                    this.AptIntsetlDayDefDisplay = this.rateHedgingQueryInterbankBiz.ConvertAptIntsetlDayDef(groupDetail.AptIntsetlDayDef);
                    this.ProductNmae = groupDetail.CrVrtyNm;
                    if (groupDetail.ContractintrtPlanGrp != null && groupDetail.ContractintrtPlanGrp.Count > 0)
                    {
                        ContractintrtPlanGrp contractintrtPlanGrp = groupDetail.ContractintrtPlanGrp[0];
                        this.Fixir = contractintrtPlanGrp.Fixir;
                        this.InrtdetAcrdtoCd = contractintrtPlanGrp.InrtdetAcrdtoCd;
                        this.InrtdetAcrdtoDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("908322", contractintrtPlanGrp.InrtdetAcrdtoCd); ;
                        this.IntrtCtlgEcd = contractintrtPlanGrp.IntrtCtlgEcd;
                        this.INTRTSCHDLCD = contractintrtPlanGrp.INTRTSCHDLCD;
                        AcMns = contractintrtPlanGrp.IntrtOpt1Val;
                        this.IntrtCtlgEDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("911928", contractintrtPlanGrp.IntrtCtlgEcd);
                        // The calculation symbol and the option value must both be present; the
                        // symbol decides how the value is shown. Cases 1 and 2 give a signed
                        // spread, so 0.5 becomes "0.5" or "-0.5", while cases 3 and 4 give a
                        // multiple. Any other symbol sets neither.
                        if (!string.IsNullOrWhiteSpace(contractintrtPlanGrp.IntrtCalsyb1Cd) && !string.IsNullOrWhiteSpace(contractintrtPlanGrp.IntrtOpt1Val))
                        {
                            switch (contractintrtPlanGrp.IntrtCalsyb1Cd)
                            {
                                case "1":
                                    this.Spread = contractintrtPlanGrp.IntrtOpt1Val;
                                    break;
                                case "2":
                                    this.Spread = "-" + contractintrtPlanGrp.IntrtOpt1Val;
                                    break;
                                case "3":
                                    decimal? p = y * DataConvert.ToNullableDecimal(contractintrtPlanGrp.IntrtOpt1Val);
                                    this.Multiple = p.ToString();
                                    break;
                                case "4":
                                    // Case 4 stores the reciprocal: an option value of 4 gives 1 /
                                    // 4, so Multiple becomes "0.25". A zero value is skipped to
                                    // avoid dividing by zero. A null conversion passes the check
                                    // and gives a null quotient, whose ToString is empty.
                                    decimal y2 = decimal.One;
                                    decimal? d4 = DataConvert.ToNullableDecimal(contractintrtPlanGrp.IntrtOpt1Val);
                                    if (d4 != decimal.Zero)
                                    {
                                        this.Multiple = (y2 / d4).ToString();
                                    }
                                    break;
                            }
                        }                        
                    }

                    this.RepayModeCd = groupDetail.RpMdCd;
                    this.RepayModeDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("105728", groupDetail.RpMdCd);

                    this.IntsetlMtdcd = groupDetail.IntsetlMtdcd;
                    this.IntsetlMtdDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("909321", groupDetail.IntsetlMtdcd);

                    this.IntsetlCycEcd = groupDetail.IntsetlCycEcd;
                    // The false flag selects the display form of the cycle; SubmitAction calls the
                    // same converter with true for the value placed in the trade.
                    this.IntsetlCycEDisplay = this.rateHedgingQueryInterbankBiz.ConvertIntsetlCycEcd(groupDetail.IntsetlCycEcd, false);

                    this.IntarCgycd = groupDetail.IntarCgycd;
                    this.IntarCgyDisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("909302", groupDetail.IntarCgycd);
                }
            }
        }

        /// <summary>
        /// Maps symbol codes 1 to 4 to +, -, * and %. Blank input is returned unchanged, and any
        /// other code falls back to +.
        /// </summary>
        private string ConvertIntrtCalsyb1Cd(string oldIntrtCalsyb1Cd)
        {
            string val = oldIntrtCalsyb1Cd;
            if (string.IsNullOrWhiteSpace(oldIntrtCalsyb1Cd))
            {
                return oldIntrtCalsyb1Cd;
            }
            switch (oldIntrtCalsyb1Cd)
            {
                case "1":
                    val = "+";
                    break;
                case "2":
                    val = "-";
                    break;
                case "3":
                    val = "*";
                    break;
                case "4":
                    val = "%";
                    break;
                default:
                    val = "+";
                    break;
            }
            return val;
        }


        /// <summary>
        /// The checks run in order, and each one shows a message and returns before anything is
        /// built: first the currency and rate-category pair, then the contract status, then the
        /// balance. Only when all of them pass is a RateTradeInfoModel filled from the loaded
        /// properties and sent.
        /// </summary>
        private void SubmitAction()
        {
            try
            {
                if(CcyCd == "756" && IntrtCtlgEcd == "1300023")
                {
                    //智能套保暂不支持SARON
                    Velritor.Frame.CommonControl.ConfirmMessageBox.Show("客户端暂不支持SARON智能套保交易，请联系客户经理");
                    return;
                }

                if(CtrSt != "300" && CtrSt != "316")
                {//贷款状态非待签约和执行中的不能交易
                    Velritor.Frame.CommonControl.ConfirmMessageBox.Show(string.Format("当前贷款状态为{0}，不能发起套保交易",
                        Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("120329", this.CtrSt)));
                    return;
                }
                // Object2Decimal is given 0 as its fallback, so a missing or unparsable balance is
                // turned away in the same way as a zero or negative one.
                if (Allemex.Core.Extension.DataConvert.Object2Decimal(this.CtrBal, 0) <= 0)
                {
                    Velritor.Frame.CommonControl.ConfirmMessageBox.Show(string.Format("当前贷款余额为{0}，不能发起套保交易", this.CtrBal));
                    return;
                }
                var newTradeInfo = new RateTradeInfoModel();
                newTradeInfo.HdgMtdCd = "01";   //hedge the loan type
                newTradeInfo.NmlPnpCcyCd = CcyCd;
                // The remaining balance, not the contract amount, becomes the notional principal
                // of the new trade.
                newTradeInfo.BOPNmlPnAmt = DataConvert.ToNullableDecimal(this.CtrBal);
                // ValDt and ExDat still hold the yyyy-MM-dd text set during loading and are turned
                // back into dates here.
                newTradeInfo.ValDt = DataConvert.ToNullableDateTime(this.ValDt, "");
                newTradeInfo.CptlTxnExDat = DataConvert.ToNullableDateTime(this.ExDat, "");

                // The repayment-mode code goes into PySdIntPyFrqCd and the interest accrual code
                // into PySdIntArRlCd, both copied unchanged.
                newTradeInfo.PySdIntPyFrqCd = this.RepayModeCd;
                newTradeInfo.PySdIntArRlCd = this.IntarCgycd;
                //付息周期
                newTradeInfo.PySdRsetFrqCd = rateHedgingQueryInterbankBiz.ConvertIntsetlCycEcd(this.IntsetlCycEcd, true);
                //利率类型
                newTradeInfo.PySdIntRtTpCd = this.InrtdetAcrdtoCd;
                // Copied as the raw string taken from the first interest plan; it stays null if no
                // plan group was loaded.
                newTradeInfo.PySdFixIR = this.Fixir;
                //利率标识
                newTradeInfo.RateTypeCode = this.IntrtCtlgEcd;
                // Both values come only from GetLoanDetails, so they are empty unless a contract
                // with an interest plan group was loaded before submitting.
                newTradeInfo.INTRTSCHDLCD = this.INTRTSCHDLCD;
                newTradeInfo.EnterpriseHedgeAcMns = this.AcMns;
                Allemex.Common.UIFrame.TabPanel.PanelMsgDefinition model = new Allemex.Common.UIFrame.TabPanel.PanelMsgDefinition
                {
                    FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateNewTrade,
                    ChnNm = "发起交易",
                    EngNm = "RateNewTrade",
                    OriginalData = newTradeInfo
                };
                // Recipients registered for PanelMsgToken receive the definition carrying the
                // RateNewTrade flow, with newTradeInfo as OriginalData. The dialog closes only
                // after the send returns, and an exception from either step is caught below.
                base.MessengerInstance.Send<Allemex.Common.UIFrame.TabPanel.PanelMsgDefinition>(model, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                this.Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                IExceptionHandler handler = new ExceptonMessageWindow();
                ExManager.ProcessException(ex, "发起交易失败", handler);
            }
        }

        /// <summary>
        /// Reloads the contract using CtrID after the base handling. Errors are reported the same
        /// way as in SetItemParam.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            try
            {
                GetLoanDetails(CtrID);
            }
            catch (Exception ex)
            {
                IExceptionHandler handler = new ExceptonMessageWindow();
                ExManager.ProcessException(ex, "贷款详情打开失败", handler);
            }
        }

        /// <summary>
        /// Builds a bond request from the search control, using the current company as the customer
        /// and the caller's code as MntMnpltTpCd. Returns null when no search data is set.
        /// </summary>
        private RequestA0541K641 SetQueryConditionK641(string mntMnpltTpCd)
        {
            if (SearchControlDataSource == null)
            {
                return null;
            }
            var _val = this.SearchControlDataSource;
            RequestA0541K641 request = new RequestA0541K641();
            request.BondCd = _val.BondCode;
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.MktCd = _val.MktCd;
            request.BondCcyCd = _val.BondCcyCd;
            // Search dates arrive as yyyy/MM/dd text and are sent as yyyyMMdd; ByDt is formatted
            // by ToString with the same target pattern.
            request.ValDt = _val.ValDt.ParseExactValueToStr("yyyy/MM/dd", "yyyyMMdd");
            request.ExDat = _val.ExDat.ParseExactValueToStr("yyyy/MM/dd", "yyyyMMdd");
            request.IssuInstNm = _val.IssuInstNm;
            if (!string.IsNullOrWhiteSpace(_val.FcIntRt))
            {
                // Strips the percent sign, so "3.5%" is sent as "3.5"; blank rates are left unset.
                request.FcIntRt = _val.FcIntRt.Replace("%", "");
            }
            request.BondRtgLvlCd = _val.BondRtgLvlCd;
            request.FaceVal = _val.FaceVal;
            request.ByDt = _val.ByDt.ToString("yyyyMMdd");
            request.TxnPrc = _val.TxnPrc;
            if (!string.IsNullOrWhiteSpace(_val.YldRto))
            {
                // Turns a percentage into a fraction, so "3.25" becomes 0.0325; with the fallback
                // of 0, text that cannot be converted is sent as 0.
                request.YldRto = (DataConvert.Object2Decimal(_val.YldRto, 0) / 100).ToString();
            }
            request.IntArDyBssCd = _val.IntArDyBssCd;
            request.IntPymtMtdCd = _val.IntPymtMtdCd;
            request.IntPymtDayAdjRlCd = _val.IntPymtDayAdjRlCd;

            // IntArDyBss and BlmbrgTheTFPaymentInt repeat the values already set from IntArDyBssCd
            // and IntPymtMtdCd.
            request.IntArDyBss = _val.IntArDyBssCd;
            request.BlmbrgTheTFPaymentInt = _val.IntPymtMtdCd;
            request.FnMktIntRtTpCd = _val.FnMktIntRtTpCd;
            request.YrIntPymtCnt = _val.YrIntPymtCnt;
            request.FnMkImtShrtNm = _val.FnMkImtShrtNm;
            request.MntMnpltTpCd = mntMnpltTpCd;
            return request;
        }
        #endregion
    }
}
