/*
 * Builds the view model for entering a new interest-rate trade. The constructor loads rule data,
 * reads the signing flag and the current business date, and fails if either is missing; only then
 * does it call InitData. SetItemParam takes either an existing trade model or a block-skip model,
 * and IsInitLoad decides whether ViewLoaded runs. Choosing a floating index re-applies default
 * selections decoded from JSON in AssemblyRuleDic. The exposure command runs a trial calculation
 * on a background task that fills ExposureResult, which the account and limit lookups later read
 * to compare the exposure with an account balance or a credit limit.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551R427;
using Allemex.Communication.VO.P8.A0621R203;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Core.Extension;
using Allemex.Core.Utils.Json;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        List<ToCstPntDifDtl> CstPntDifLst = new List<ToCstPntDifDtl>();
        ParamHandler handler = ParamHandler.Instance;
        List<CurrencyAccountModel> CurrencyAccountLst = new List<CurrencyAccountModel>();
        List<CurrencyAccountModel> MarginAccountLst = new List<CurrencyAccountModel>();
        List<CurrencyAccountModel> SettlementAccountLst = new List<CurrencyAccountModel>();

        /// <summary>
        /// Holds the trade passed in through SetItemParam. It is replaced whenever a
        /// RateTradeInfoModel parameter arrives.
        /// </summary>
        RateTradeInfoModel CurTradeInfo = new RateTradeInfoModel();

        /// <summary>
        /// Maps an index ParmNm to a JSON object of rule keys "#1" to "#9". OnFtIRNmChangeAction
        /// reads it when the floating index changes.
        /// </summary>
        private Dictionary<string, string> AssemblyRuleDic = new Dictionary<string, string>();
        private Dictionary<string, string> CcyDic = new Dictionary<string, string>();
        private Dictionary<string, string> CcyNewRateDic = new Dictionary<string, string>();

        List<Param> FtIRNmAllLst = new List<Param>();

        /// <summary>
        /// Starts true and is cleared by the first SetItemParam call that carries a trade model or
        /// block-skip model. It lets the first block-skip parameter pass without calling
        /// ViewLoaded.
        /// </summary>
        private bool IsInitLoad = true;


        // 2023.10.26 新建特殊处理, 与其他新利率指数币种对应不一致
        List<string> RateTypeListForNewRate = new List<string>() { "1300021", "1300025", "1300022", "1300024", "1300023" };
        Dictionary<string, string> SpecialMappingForCny = new Dictionary<string, string>() { { "001Y", "CNY 12M LPR" }, { "005Y", "CNY 5Y LPR" } };

        #region 成员验证属性
        Param tradeDirectLeft = new Param();
        Param tradeDirectRight = new Param();

        /// <summary>
        /// Accepts "0" or a non-negative integer with no leading zero. For example, "12" matches
        /// and "012" does not.
        /// </summary>
        Regex DlayDysRegex = new Regex("^(0|[1-9][0-9]*)$");
        /// <summary>
        /// Accepts one or two digits, so "07" matches and "100" does not.
        /// </summary>
        Regex RsetDlayDysRegex = new Regex("^[0-9]{1,2}$");

        string AmtRegex = @"^\d{0,13}(\.\d{1,RsrvSnBit})?$";
        /// <summary>
        /// Accepts up to 13 digits with no fractional part; the empty string also matches because
        /// of {0,13}.
        /// </summary>
        string AmtBit0Regex = @"^\d{0,13}$";
        /// <summary>
        /// Accepts up to three integer digits and an optional one to three decimals, for example
        /// "100.5".
        /// </summary>
        string AmrzPnpPctgRegex = @"^\d{0,3}(\.\d{1,3})?$";
        /// <summary>
        /// Accepts an optional minus sign, up to six integer digits and up to eight decimals, so
        /// "-0.12345678" matches.
        /// </summary>
        string FixIRRegex = @"^\-?\d{0,6}(\.\d{1,8})?$";
        /// <summary>
        /// Same shape as FixIRRegex, but the fractional part is limited to six digits.
        /// </summary>
        string AcMnsRegex = @"^\-?\d{0,6}(\.\d{1,6})?$";

        string ValDtXRegex = @"^[0-9]{1,2}$";

        string ExDatXRegex = @"^[0-9]{1,2}$";

        RateExposureCalculateBiz ExposureCalculateBiz = new RateExposureCalculateBiz();
        readonly string ValidationAmtRule = "ValidationAmtRule";
        readonly string ValidationRateCreateNewTradeRule = "ValidationRateCreateNewTradeRule";
        readonly string ValidationRateRiskExposureRule = "ValidationRateRiskExposureRule";
        #endregion

        /// <summary>
        /// Any failure while reading the signing info is rethrown as a new exception with a fixed
        /// message, including an empty group list that makes index 0 fail. A missing business date
        /// also aborts construction. InitData runs only after both checks pass.
        /// </summary>
        public RateCreatNewRateTradeViewModel()
        {
            InitAssemblyRules();
            IsNeedPropertyChange = true;
            RateTradeBiz = new RateTradeBiz();
            CurCurrencyInfo = new CurrencyInfoModel();
            CashFlowLst = new ObservableCollection<CashFlowModel>();
            try
            {
                // True only when the first signing group's SmBsnInd is "1". The exposure display
                // later uses it to choose ParmEngNm over ParmNm.
                IsSmBsn = SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
            }
            catch (Exception ex)
            {
                throw new Exception("未查询到客户端利率签约信息!");
            }
            var businessDateNullable = RateTradeBiz.GetCurBusinessDate();
            if (businessDateNullable.HasValue)
            {
                CurBusinessDate = DataConvert.Convert2DateTime(businessDateNullable, new DateTime());
            }
            else
            {
                throw new Exception("未获取到交易日!");
            }
            InitData();
        }

        /// <summary>
        /// A null parameter only runs the base call and resets IsBlockSkip. A trade model clears
        /// BlockSkipData and calls ViewLoaded at once. A block-skip model first refreshes the
        /// business date and throws if it is absent.
        /// </summary>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            IsBlockSkip = false;
            if (parameter != null)
            {
                if (parameter is RateTradeInfoModel)
                {
                    IsInitLoad = false;
                    BlockSkipData = null;
                    //设置当前交易信息
                    CurTradeInfo = (RateTradeInfoModel)parameter;
                    ViewLoaded();
                }
                else if (parameter is BlockSkipModel)
                {
                    var businessDateNullable = RateTradeBiz.GetCurBusinessDate();
                    if (businessDateNullable.HasValue)
                    {
                        CurBusinessDate = DataConvert.Convert2DateTime(businessDateNullable, new DateTime());
                    }
                    else
                    {
                        throw new Exception("未获取到交易日!");
                    }
                    BlockSkipData = parameter as BlockSkipModel;
                    // On the first call IsInitLoad is still true, so ViewLoaded is skipped and
                    // only the flag is cleared. Later block-skip parameters do reload.
                    if (!IsInitLoad)
                    {
                        ViewLoaded();
                    }
                    IsInitLoad = false;
                }
            }
        }

        /// <summary>
        /// Looks up the rule JSON for the chosen index and applies each key it contains. For
        /// example, {"#1":"X","#5":""} sets IntArRlCdLeft to the item named X and resets RsetFrqCd
        /// to the first list entry. Keys that are absent leave their controls unchanged, and
        /// unknown keys are ignored. A value that matches no item sets that selection to null
        /// through FirstOrDefault.
        /// </summary>
        private void OnFtIRNmChangeAction()
        {
            if (FtIRNm == null) return;
            //重置值域
            string v = AssemblyRuleDic.GetDictionaryValue(FtIRNm.ParmNm);

            if (!string.IsNullOrEmpty(v))
            {
                Dictionary<string, string> ruleDic = JsonUtil.Deserialize<Dictionary<string, string>>(v);
                foreach (var kv in ruleDic)
                {
                    switch (kv.Key)
                    {
                        case "#1":
                            IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        case "#2":
                            IntArRlCdRight = IntArRlCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        case "#3":
                            RsetDlayDys = kv.Value;
                            break;
                        case "#4":
                            // The selection is cleared and then rebuilt by substring matching.
                            // Every calendar whose ParmNm occurs anywhere in the value is added,
                            // so one value can select several calendars.
                            SelFtIRDrvtWkCldIDLst.Clear();
                            foreach (var item in DrvtWkCldIDLst)
                            {
                                if (kv.Value.Contains(item.ParmNm))
                                {
                                    SelFtIRDrvtWkCldIDLst.Add(item);
                                }
                            }
                            break;
                        case "#5":
                            if (string.IsNullOrEmpty(kv.Value))
                            {
                                RsetFrqCd = RsetFrqCdLst.FirstOrDefault();
                            }
                            else
                            {
                                RsetFrqCd = RsetFrqCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            }
                            break;
                        case "#6":
                            PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        case "#7":
                            PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        case "#8":
                            IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        case "#9":
                            IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(p => p.ParmNm == kv.Value);
                            break;
                        default:
                            break;
                    }
                }
            }

            // The rate-setting button is shown only for indices listed in NewIndexRateList. All
            // other indices collapse it.
            if (Constants.NewIndexRateList.Contains(FtIRNm.ParmNm))
            {
                RateSetBtnVisibility = Visibility.Visible;
            }
            else
            {
                RateSetBtnVisibility = Visibility.Collapsed;
            }
            SafeLoadOperation(() =>
            {
                SetFreqMthd();
            });

            IsAutoCFGenMtd = true;
        }

        /// <summary>
        /// Both ref arguments are replaced with new instances, so objects the caller passed in are
        /// discarded. The float leg takes its direction from TradeDirectRight and the fixed leg
        /// from TradeDirectLeft. Any direction name other than "本方收取" becomes the Pay code.
        /// </summary>
        private void SetDefalut(ref InSNDRVTINTSET floatRateSettingMdl, ref InSNDRVTINTSET fixedRateSettingMdl)
        {
            floatRateSettingMdl = new InSNDRVTINTSET();
            fixedRateSettingMdl = new InSNDRVTINTSET();
            floatRateSettingMdl.ZonGrdTpCd = TradeDirectRight.ParmNm == "本方收取" ?
                                                 ZonGrdTpCdEnum.Receive.IntToString("00") :
                                                 ZonGrdTpCdEnum.Pay.IntToString("00");
            fixedRateSettingMdl.ZonGrdTpCd = TradeDirectLeft.ParmNm == "本方收取" ?
                                                 ZonGrdTpCdEnum.Receive.IntToString("00") :
                                                 ZonGrdTpCdEnum.Pay.IntToString("00");

            // PySdDrwSdInd is "0" for a receiving leg and "1" otherwise, so it always agrees with
            // the ZonGrdTpCd just set.
            floatRateSettingMdl.PySdDrwSdInd = floatRateSettingMdl.ZonGrdTpCd == ZonGrdTpCdEnum.Receive.IntToString("00") ? "0" : "1";
            fixedRateSettingMdl.PySdDrwSdInd = fixedRateSettingMdl.ZonGrdTpCd == ZonGrdTpCdEnum.Receive.IntToString("00") ? "0" : "1";

            // Index defaults are applied only to the float leg, and only when the index has an
            // entry in NewIndexRateDefaultSettingDic. The fixed leg keeps just its direction
            // fields.
            if (Constants.NewIndexRateDefaultSettingDic.Keys.Contains(FtIRNm.ParmNm))
            {
                var defalutSetting = Constants.NewIndexRateDefaultSettingDic[FtIRNm.ParmNm];
                floatRateSettingMdl.IntArRlCd = defalutSetting.Item1;//压缩后的 [1- 下段浮动利息计算参数]
                floatRateSettingMdl.CmpdIntFrqCd = defalutSetting.Item2;//压缩后的 [5- 浮动利息支付频率]
                floatRateSettingMdl.IntIntArMtdCd = defalutSetting.Item3;//压缩后的 [3- 计息天数计算方式]
                floatRateSettingMdl.NewBsIRtRsetDrcCd = defalutSetting.Item4;//压缩后的 [11- 指数系统重置方向方式]
                floatRateSettingMdl.CmpdIntClMtdCd = defalutSetting.Item5;//压缩后的 [7- 复利计提方式]
                floatRateSettingMdl.IntDPNBt = defalutSetting.Item6;//压缩后的 [15- 计息占年天数基准]
                floatRateSettingMdl.FnMktDlayMchsmCd = defalutSetting.Item7;//压缩后的 [19-国际市场延迟机制] 
                floatRateSettingMdl.ObsvDlayDys = defalutSetting.Rest.Item1;//压缩后的 [20-观察期延迟天数] 
                // ResetHoliday becomes the ParVal of the calendar equal to the tuple's Rest.Item2,
                // or null when no calendar matches.
                floatRateSettingMdl.ResetHoliday = DrvtWkCldIDLst.FirstOrDefault(p => p.ParVal == defalutSetting.Rest.Item2)?.ParVal;//重置假日
            }
        }

        #region 敞口试算
        /// <summary>
        /// The command is created on first access and cached in its backing field.
        /// </summary>
        public ICommand ExposureCalculateCommand
        {
            get
            {
                return exposureCalculateCommand ?? (exposureCalculateCommand = new RelayCommand(OnExposureCalculateAction));
            }
        }
        /// <summary>
        /// IsBusy is set on the calling thread before the task starts, and the trade model is built
        /// inside the task. ExposureResult is replaced by an empty response and passed by ref, so
        /// the business call fills it or replaces it. The display fields and IsExposureCalculated
        /// change only when the call returns true.
        /// </summary>
        private void OnExposureCalculateAction()
        {
            IsBusy = true;
            Task task = new Task(() =>
            {
                try
                {
                    RateTradeInfoModel model = CreateNewTradeInfo(false);
                    ExposureResult = new ResponseA09462003();

                    if (ExposureCalculateBiz.GetExposureCalculateResult(model, ref ExposureResult))
                    {
                        // The exposure currency parameter is found by source entity id and the
                        // currency code in the response. The display string then uses its English
                        // or local name, depending on IsSmBsn.
                        FrCltIntRtTnInlRskEsrCcy = ParamHandler.Instance.GetParamBySrcEntIdAndVal("106784", ExposureResult.InlQlfdFncPlgCcyCd);
                        FrCltIntRtTnInlRskEsrCcyStr = IsSmBsn ? FrCltIntRtTnInlRskEsrCcy.ParmEngNm : FrCltIntRtTnInlRskEsrCcy.ParmNm;
                        if (decimal.TryParse(ExposureResult.ShldPrsuQlfdFncPlgAmt, out decimal Amt))
                        {
                            // The format string is built from CurCurrencyInfo's reserved digits.
                            // For example, AgrmRsrvSnBit 2 gives "{0:N2}", which renders
                            // 1234567.891 as "1,234,567.89" under a culture that groups with
                            // commas.
                            string disResultFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
                            FrCltIntRtTnInlRskEsr = string.Format(disResultFormat, ExposureCalculateBiz.FormatRskEsrByCcyCd(CurCurrencyInfo, Amt, "02"));
                        }
                        else
                        {
                            // An amount that cannot be parsed shows as an empty string instead of
                            // leaving the previous value.
                            FrCltIntRtTnInlRskEsr = "";
                        }
                        IsExposureCalculated = true;
                    }
                }
                catch (Exception ex)
                {
                    //主要是请求，然后进行更新UI
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        Allemex.Core.Ex.ExManager.ProcessException(ex, "敞口试算失败", new Frame.CommonControl.ExceptonMessageWindow());
                    });
                }
                finally
                {
                    IsBusy = false;
                }
            });
            task.Start();
        }

        #region 切换选择账户号

        public ICommand SelCstAccNoChangedCommand
        {
            get
            {
                return selCstAccNoChangedCommand ?? (selCstAccNoChangedCommand = new RelayCommand(OnSelCstAccNoChangedAction));
            }
        }
        /// <summary>
        /// Previous balance and frozen-amount displays, and the two cached responses on
        /// ExposureCalculateBiz, are cleared before anything else. A deselected account (null)
        /// therefore leaves all of them empty.
        /// </summary>
        private void OnSelCstAccNoChangedAction()
        {
            //清除查询账户
            AvlBal = "";
            FnMktFrzAmt = "";
            FnMktFrzCcy = "";
            ExposureCalculateBiz.responseE0181S421 = null;
            ExposureCalculateBiz.responseA0551E492 = null;
            if (SelCstAccNo == null)
            {
                return;
            }
            Allemex.Communication.VO.P8.E0181S421.ResponseE0181S421 accountBalanceInfo = ExposureCalculateBiz.GetMarginAccountBalance(SelCstAccNo.AccID);

            if (accountBalanceInfo != null)
            {
                SelAccountCurrencyInfo = RateTradeBiz.GetSelectedCurrencyInfo(accountBalanceInfo.CcyCd);
                if (decimal.TryParse(accountBalanceInfo.AvlBal, out decimal avlBlAmt))
                {
                    string disResultFormat = "{0:N" + SelAccountCurrencyInfo.AgrmRsrvSnBit + "}";
                    AvlBal = string.Format(disResultFormat, ExposureCalculateBiz.FormatRskEsrByCcyCd(SelAccountCurrencyInfo, avlBlAmt, "01"));
                }
                else
                {
                    AvlBal = "";
                }
                // Converts the exposure amount from the exposure currency into the account
                // currency. It reads ExposureResult, so it depends on a previous trial calculation
                // having filled that response.
                var convertResponseA0551E492 = ExposureCalculateBiz.GetExposureConvertByCcyCd(ExposureResult.InlQlfdFncPlgCcyCd, ExposureResult.ShldPrsuQlfdFncPlgAmt, accountBalanceInfo.CcyCd);
                if (convertResponseA0551E492 != null && convertResponseA0551E492.OutGroup.Count > 0)
                {
                    if (decimal.TryParse(convertResponseA0551E492.OutGroup[0].FnMkCnCcy2Amt, out decimal cnccy))
                    {
                        string disResultFormat = "{0:N" + SelAccountCurrencyInfo.AgrmRsrvSnBit + "}";
                        FnMktFrzAmt = string.Format(disResultFormat, ExposureCalculateBiz.FormatRskEsrByCcyCd(SelAccountCurrencyInfo, cnccy, "02"));
                        FnMktFrzCcy = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", accountBalanceInfo.CcyCd);
                        // When the converted amount reaches or exceeds the available balance, a
                        // warning is shown and the frozen amount is capped to the displayed
                        // balance. For example, a balance of 1,000.00 and a converted 1,200.00
                        // show 1,000.00. If the balance failed to parse, avlBlAmt is 0 and any
                        // non-negative converted amount takes this branch.
                        if (cnccy >= avlBlAmt)
                        {
                            ConfirmMessageBox.Show("风险敞口金额大于选择账户余额");
                            FnMktFrzAmt = AvlBal;
                        }
                    }
                    else
                    {
                        FnMktFrzAmt = "";
                        FnMktFrzCcy = "";
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("计算冻结金额失败！");
                }
            }
            else
            {
                ConfirmMessageBox.Show("查询账户余额失败！");
            }
        }
        #endregion

        #region 查询额度及币种
        public ICommand SelLmtCommand
        {
            get
            {
                return selLmtCommand ?? (selLmtCommand = new RelayCommand(OnSelLmtAction));
            }
        }
        /// <summary>
        /// Both values go through Object2Decimal with 0 as the default argument. A limit below the
        /// exposure only triggers a warning; the limit and its currency name are still displayed. A
        /// null response clears both fields.
        /// </summary>
        private void OnSelLmtAction()
        {
            ResponseA0621R203 prodLmtRel = ExposureCalculateBiz.GetAvlLmt();
            if (prodLmtRel != null)
            {
                if (prodLmtRel.AvlLmt.Object2Decimal(0) < ExposureResult.ShldPrsuQlfdFncPlgAmt.Object2Decimal(0))
                {
                    ConfirmMessageBox.Show("剩余余额小于风险敞口金额");
                }
                AvlLmtAmt = prodLmtRel.AvlLmt;
                LmtCcyCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", prodLmtRel.CcyCd);
            }
            else
            {
                AvlLmtAmt = "";
                LmtCcyCd = "";
            }
        }
        #endregion

        /// <summary>
        /// Resets the exposure flag, the displayed exposure and the account selection with its
        /// balance fields. It does not touch ExposureResult itself or the limit fields set by
        /// OnSelLmtAction.
        /// </summary>
        private void ClearExposureResult()
        {
            IsExposureCalculated = false;
            FrCltIntRtTnInlRskEsr = "";
            FrCltIntRtTnInlRskEsrCcyStr = "";
            SelCstAccNo = null;
            AvlBal = "";
            FnMktFrzAmt = "";
            FnMktFrzCcy = "";
        }
        #endregion
    }
}
