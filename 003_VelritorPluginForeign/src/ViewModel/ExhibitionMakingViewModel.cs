/*
 * Drives a dialog for drawing up an extension order on an existing foreign exchange forward or
 * swap transaction, from loading reference data through a risk trial and a limit and frozen-fund
 * calculation to submission. ViewLoaded reads the transaction detail, the matching currency pair,
 * the authorization options and the margin accounts, then fills the term list and the date bounds.
 * The user picks a term or a delivery date, and two service lookups keep these two values in step.
 * The risk exposure trial chains into the capital limit query, which sets Frozen, FstFrozen and
 * RMBFrozenAmount. Submission validates the named rule set, runs a large-amount check, builds the
 * request from fields gathered in earlier steps and picks a result message from the submit type
 * saved at load time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using Allemex.MQ;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Transaction detail, the shared service field and the currency and account properties used
    /// here come from CTransForwardSwapDetailViewModel; the private fields below hold values
    /// captured by one step and read by a later one, so the order ViewLoaded, risk trial, limit
    /// query, submit matters.
    /// </summary>
    public class ExhibitionMakingViewModel : CTransForwardSwapDetailViewModel
    {
        private readonly IQuickLockPriceBllService quicklockservice = new QuickLockPriceBllService();
        private readonly IForwardSwapDeliveryBllService forwardSwapOperateService = new ForwardSwapDeliveryService();

        private readonly IReviewAndAuthorizationService authorizationservice =
            new ReviewAndAuthorizationService();

        private readonly IForeignExChangeBllService serviceAuth = new ForeignExChangeBllService();
        private readonly ISettlementForwardBllService settlementForwardService = new SettlementForwardService();

        /// <summary>
        /// Filled in ViewLoaded before AddAuthorzerData runs; AddAuthorzerData returns "" while it
        /// is null or empty.
        /// </summary>
        private List<CCYPAIRVo> currencyPairList;
        /// <summary>
        /// Name of the rule set registered in SetValidtionRule and checked by OnSubMissionAction;
        /// both places must use this same value.
        /// </summary>
        private string exhibitionMakingRule = "ExhibitionMakingRule";
        /// <summary>
        /// Overwritten from the authorization lookup in AddAuthorzerData; GetContent shows the
        /// review or authorization reminder only when it is "1".
        /// </summary>
        private string sndMsgRpInd = "0";
        /// <summary>
        /// Captured once at construction, while AddAuthorzerData and A0551E779GetCapitalLimit read
        /// Environments.Instance again at call time.
        /// </summary>
        private CompanyInfo curCompany = Environments.Instance.CurCompany;
        private UserInfo curUser = Environments.Instance.CurUser;
        /// <summary>
        /// Set from the first margin account record in ViewLoaded and sent with both the limit
        /// query and the submit request; it stays "" if no record comes back.
        /// </summary>
        private string fnMktCstCLCd = "";
        /// <summary>
        /// Exemption percentage from the same record; A0551E779GetCapitalLimit multiplies the risk
        /// exposure by it to get FstFrozen.
        /// </summary>
        private decimal? inlQlfdFncPDExmptPctg;
        /// <summary>
        /// "01" blocks large-amount submissions, while "06" makes the intentional price required
        /// and sends it.
        /// </summary>
        private string unitType = "01";
        /// <summary>
        /// Term codes that SetlDtChangeByPW03 maps to "99"; ViewLoaded removes the same three
        /// values from the term dropdown.
        /// </summary>
        private List<string> NonStandardTermCd = new List<string> {"39", "40", "00"};
        /// <summary>
        /// Assigned only in A0551E779GetCapitalLimit, so until the limit query succeeds it is zero
        /// and the Frozen upper-bound rule compares against zero.
        /// </summary>
        private decimal FstFrozen;
        /// <summary>
        /// Currency code of the risk trial result, sent as the pledge currency in the submit
        /// request.
        /// </summary>
        private string riskExposureCcycd;
        /// <summary>
        /// Given only by the second constructor; used for the margin account query and sent on
        /// submit.
        /// </summary>
        private string frCltFxTnAplyID;
        /// <summary>
        /// Limit currency from the capital limit response, sent in the submit request's limit
        /// entry.
        /// </summary>
        private string fnMktAvlLmtCcyCd;
        private string pDCLCd;
        private string exhibitionPeriodTermCd = "";
        private string exhibitionReason = "";
        /// <summary>
        /// Upper bound for the extension date; OnTermCdAction refuses any looked-up date after it.
        /// </summary>
        private DateTime extensionMaxDate = DateTime.MinValue;
        /// <summary>
        /// Lower bound, set from RemoteSetlDt in ViewLoaded.
        /// </summary>
        private DateTime extensionMinDate = DateTime.MinValue;
        private string rMBFrozenAmount;
        private string intentionalPrice;
        private string moveTelNo;
        /// <summary>
        /// Filled and enabled by AddAuthorzerData only for submit type "1003"; while enabled, a
        /// chosen Authorizer is required.
        /// </summary>
        private ObservableCollection<OprItem> authorizaDataSource;
        private OprItem authorizer;
        private bool authorizaEnabled;
        private ObservableCollection<Param> exhibitionPeriodTermList;
        private DateTime? extensionDate;
        private string capitalLimit;
        private string riskExposure;
        private string frozen;
        private Visibility bondAccountCtrlVisibility = Visibility.Collapsed;
        private ObservableCollection<BondAccountCtrl> bondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
        private bool btnIsEnabled = true;
        private ICommand riskexposurecmd;
        private ICommand termCdCommand;
        private ICommand setlDtCommand;
        private ICommand capitalLimitChangeCommand;
        private ICommand submissionCommand;
        private ICommand cancelCommand;
        private string exhibitionPeriodDt = "";
        private string checkAuthorizeType = "";
        private ICommand frozenChangedCommand;

        /// <summary>
        /// Builds the view model from a transaction ID alone, leaving frCltFxTnAplyID null and the
        /// expiry bound and reason at their defaults.
        /// </summary>
        public ExhibitionMakingViewModel(string fxTnARID)
        {
            Title = "展期制单";
            FxTnARID = fxTnARID;
        }


        /// <summary>
        /// Takes the transaction ID, expiry date and reason from the selected apply row; the expiry
        /// date becomes ExtensionMaxDate.
        /// </summary>
        public ExhibitionMakingViewModel(ExhibitionApplyModel selectModel, string frCltfxtnaplyID)
        {
            Title = "展期制单";
            FxTnARID = selectModel.FxTnARID;
            frCltFxTnAplyID = frCltfxtnaplyID;
            ExtensionMaxDate = DataConvert.Convert2DateTime(selectModel.ExbitionExpiredDate);
            ExhibitionReason = selectModel.FrCltFxTnExnRsn;
        }

        #region 展示字段

        public string RMBFrozenAmount
        {
            get { return rMBFrozenAmount; }
            set { Set(() => RMBFrozenAmount, ref rMBFrozenAmount, value); }
        }

        public string UnitType
        {
            get { return unitType; }
            set { Set(() => UnitType, ref unitType, value); }
        }

        /// <summary>
        /// Read from the environment on each access rather than from curUser, and it never raises a
        /// change notice.
        /// </summary>
        public string UserName
        {
            get { return Environments.Instance.CurUser.EntpOprNm; }
        }

        public string MoveTelNo
        {
            get { return moveTelNo; }
            set { Set(() => MoveTelNo, ref moveTelNo, value); }
        }

        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get => authorizaDataSource;
            set { Set(() => AuthorizaDataSource, ref authorizaDataSource, value); }
        }

        public OprItem Authorizer
        {
            get => authorizer;
            set { Set(() => Authorizer, ref authorizer, value); }
        }

        public bool AuthorizaEnabled
        {
            get => authorizaEnabled;
            set { Set(() => AuthorizaEnabled, ref authorizaEnabled, value); }
        }

        public string ExhibitionPeriodTermCd
        {
            get => exhibitionPeriodTermCd;
            set { Set(() => ExhibitionPeriodTermCd, ref exhibitionPeriodTermCd, value); }
        }

        public string ExhibitionReason
        {
            get => exhibitionReason;
            set { Set(() => ExhibitionReason, ref exhibitionReason, value); }
        }

        public ObservableCollection<Param> ExhibitionPeriodTermList
        {
            get => exhibitionPeriodTermList;
            set { Set(() => ExhibitionPeriodTermList, ref exhibitionPeriodTermList, value); }
        }

        public DateTime? ExtensionDate
        {
            get => extensionDate;
            set { Set(() => ExtensionDate, ref extensionDate, value); }
        }

        public DateTime ExtensionMaxDate
        {
            get => extensionMaxDate;
            set { Set(() => ExtensionMaxDate, ref extensionMaxDate, value); }
        }

        public DateTime ExtensionMinDate
        {
            get => extensionMinDate;
            set { Set(() => ExtensionMinDate, ref extensionMinDate, value); }
        }

        public string IntentionalPrice
        {
            get { return intentionalPrice; }
            set
            {
                // Unlike the other setters, this raises a change notice even when the value is
                // unchanged.
                intentionalPrice = value;
                RaisePropertyChanged(() => IntentionalPrice);
            }
        }


        public string CapitalLimit
        {
            get => capitalLimit;
            set { Set(() => CapitalLimit, ref capitalLimit, value); }
        }

        public string RiskExposure
        {
            get => riskExposure;
            set
            {
                // Only a changed value is handled: a string that parses as a double is reformatted
                // by GetDoubletoString with arguments 2 and 2, while an empty or non-numeric
                // string is stored as given, e.g. "abc" stays "abc".
                if (riskExposure != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        double gyexnamt = 0;
                        if (double.TryParse(value, out gyexnamt))
                        {
                            value = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(gyexnamt, 2, 2);
                        }
                    }

                    riskExposure = value;
                    this.RaisePropertyChanged("RiskExposure");
                }
            }
        }


        public string Frozen
        {
            get => frozen;
            set { Set(() => Frozen, ref frozen, value); }
        }

        public Visibility BondAccountCtrlVisibility
        {
            get => bondAccountCtrlVisibility;
            set { Set(() => BondAccountCtrlVisibility, ref bondAccountCtrlVisibility, value); }
        }


        public ObservableCollection<BondAccountCtrl> BondAccountCtrlList
        {
            get => bondAccountCtrlList;
            set { Set(() => BondAccountCtrlList, ref bondAccountCtrlList, value); }
        }

        public bool BtnIsEnabled
        {
            get => btnIsEnabled;
            set { Set(() => BtnIsEnabled, ref btnIsEnabled, value); }
        }

        public string ExhibitionPeriodDt
        {
            get => exhibitionPeriodDt;
            set { Set(() => ExhibitionPeriodDt, ref exhibitionPeriodDt, value); }
        }

        #endregion

        #region 命令

        /// <summary>
        /// Each command is created on first access, and the same instance is returned from then on.
        /// </summary>
        public ICommand RiskExposureCmd =>
            riskexposurecmd ?? (riskexposurecmd = new RelayCommand(OnRiskExposureAction));

        public ICommand TermCdCommand => termCdCommand ?? (termCdCommand = new RelayCommand(OnTermCdAction));

        public ICommand SetlDtCommand => setlDtCommand ?? (setlDtCommand = new RelayCommand(OnSetlDtAction));

        public ICommand CapitalLimitChangeCommand => capitalLimitChangeCommand ??
                                                     (capitalLimitChangeCommand =
                                                         new RelayCommand(OncapitalLimitChangeAction));

        public ICommand SubmissionCommand =>
            submissionCommand ?? (submissionCommand = new RelayCommand(OnSubMissionAction));

        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));


        public ICommand FrozenChangedCommand => frozenChangedCommand ?? (frozenChangedCommand = new RelayCommand(OnFrozenChangedAction));

        #endregion

        #region 　授权数据

        /// <summary>
        /// 添加授权数据
        /// </summary>
        private string AddAuthorzerData()
        {
            // Stays the result when the service call fails or SndMsgRpInd is not "1".
            var retType = "1001"; // 提交类型 1001：无下一授权人 1002：存在下一授权人且前台复核 1003:存在下一授权人且前台授权
            // Resets the authorizer list and disables the picker before any early return, so a
            // repeated or failed lookup leaves no stale choices.
            AuthorizaDataSource = new ObservableCollection<OprItem>();
            AuthorizaEnabled = false;

            // With no pairs loaded or no pair matching, "" is returned, and GetContent then finds
            // no submit type and shows no success text.
            if (currencyPairList == null || currencyPairList.Count <= 0) return "";

            var pair = currencyPairList?.FirstOrDefault(n => n.CcyPairEngShtNm == CcyPairEngShtNm);
            if (pair == null)
                return "";
            var requestt = new RequestA0551R419
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm
            };
            // Product type "02" picks "20011004" only when the pair name has no "CNY" and
            // FnMkTnTpCd is "00001001"; "03" picks "20011005"; every other case keeps "20011003".
            var fnMkTnTpCd = "20011003";

            if (FrCltFxTnPDTpCd == "02") // 特定品种
            {
                //特定品种 人民币  远期 契约
                if (CcyPairEngShtNm.Contains("CNY"))
                {
                    fnMkTnTpCd = "20011003"; //远期 契约报价
                }

                //特定品种 美元
                else if (FnMkTnTpCd == "00001001")
                {
                    fnMkTnTpCd = "20011004"; //美元远期
                }

                //特定品种 非美元外币
                else
                {
                    fnMkTnTpCd = "20011003"; //远期 契约
                }
            }
            else if (FrCltFxTnPDTpCd == "03") //非特定品种
            {
                fnMkTnTpCd = "20011005"; //掉期
            }

            string salesCcyCd = "";
            string salesBal = "";

            if (!string.IsNullOrEmpty(FrCltFxTnCcy1DstlAmt))
            {
                salesCcyCd = pair.CmdtyCcyCd;
                salesBal = Convert.ToDouble(FrCltFxTnCcy1DstlAmt).ToString();
            }
            else if (!string.IsNullOrEmpty(FrCltFxTnCcy2DstlAmt))
            {
                salesCcyCd = pair.ValCcyCd;
                salesBal = Convert.ToDouble(FrCltFxTnCcy2DstlAmt).ToString();
            }

            requestt.FnMkTnTpCd = fnMkTnTpCd;
            requestt.WFEXTRPID = "1001"; //现金类报价
            requestt.VldInd = "0";
            requestt.NmlPnpCcyCd = salesCcyCd; //销售币种，ISO 
            requestt.BOPNmlPnAmt = salesBal; //金额
            requestt.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            requestt.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            try
            {
                var response = service.LoadA0551R419(requestt);
                if (response != null)
                {
                    sndMsgRpInd = response.SndMsgRpInd;
                    // Only when SndMsgRpInd is "1" is the submit type taken from OprRlID, and the
                    // authorizer list is filled only for "1003" with a non-null OprList.
                    if (response.SndMsgRpInd == "1")
                    {
                        if (response.OprList != null && response.OprRlID == "1003")
                        {
                            AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                            AuthorizaEnabled = true;
                        }

                        retType = response.OprRlID; //获取提交类型
                    }
                }

                return retType;
            }
            catch (Exception ex)
            {
                // The error is reported to the user and the default "1001" is returned.
                ExManager.ProcessException(ex, "选下一授权人",
                    new Frame.CommonControl.ExceptonMessageWindow());
            }

            return retType;
        }

        #endregion

        #region Command Action

        /// <summary>
        /// 取消
        /// </summary>
        private void OnCancelAction()
        {
            // Closes the host window without submitting anything.
            Window.Close();
        }

        #endregion

        #region Override Functions

        /// <summary>
        /// ViewLoaded
        /// </summary>
        public override void ViewLoaded()
        {
            // Runs QueryDataInfo before the Transactiondetail check below.
            QueryDataInfo();
            // Submission is disabled only for processing status "091030".
            BtnIsEnabled = FrCltFxTnPcsgStCd == "091030" ? false : true;
            // Without transaction detail, everything below is skipped, leaving the lists empty and
            // the date bounds at their defaults.
            if (Transactiondetail == null)
                return;
            // Pairs are filtered by product code and UnitType, and the list must be set here
            // because AddAuthorzerData searches it on the next line.
            currencyPairList = new List<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, UnitType, ""));
            // The submit type is stored here and read only later, by GetContent, after a
            // successful submission.
            checkAuthorizeType = AddAuthorzerData();
            #region 收付币账户

            var requestAccount = new RequestA0551E565 {FrCltFxTnAplyID = frCltFxTnAplyID};

            //账户信息
            ResponseMsgBodyComb combResponse = null;
            // Only page 1 is requested, and only its first record supplies the customer codes and
            // margin accounts.
            var retVos = forwardSwapOperateService.QueryBondAccount(requestAccount, CurrentPageSize, 1, ref combResponse);
            if (retVos != null && retVos.Count > 0)
            {
                var item = retVos.FirstOrDefault();
                fnMktCstCLCd = item.FnMktCstCLCd; // 市场客户类别代码
                inlQlfdFncPDExmptPctg = item.InlQlfdFncPDExmptPctg; // 合格金融产品减免保留比例
                pDCLCd = item.PDCLCd; // 个人客户级别代码
                if (item.FxTnClTxnAplyMgtMrgnGroup != null && item.FxTnClTxnAplyMgtMrgnGroup.Count > 0)
                {
                    // Replaces the collection on each load and creates one control per margin
                    // entry; each control's view model is seeded with that entry's account,
                    // currency, balances and deposit sequence number.
                    BondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
                    foreach (var marginVo in item.FxTnClTxnAplyMgtMrgnGroup)
                    {
                        var ctrl = new BondAccountCtrl();
                        var viewModel = new BondAccountCtrlViewModel(new BondAccountModel
                        {
                            AccID = marginVo.AccID,
                            CcyCd = marginVo.CcyCd,
                            CshExCd = marginVo.MrgnCshExStCd,
                            SetlAccTpCd = marginVo.AcCharCd,
                            DepAcBal = marginVo.AcBa,
                            AvlBal = marginVo.AvlBal,
                            TrmDepSeqNo = marginVo.DepDepSeqNo.ToString()
                        }, true);
                        ctrl.DataContext = viewModel;
                        // Any change to a control's frozen amount then recomputes RMBFrozenAmount;
                        // ViewUnLoaded detaches these handlers again.
                        viewModel.FrozenAvlChangedEvnet += FrozenAvlChangedEvnet;
                        BondAccountCtrlList.Add(ctrl);
                    }
                }
            }

            // Visible only when the first record has at least one margin entry, which is the same
            // condition that built the controls above.
            BondAccountCtrlVisibility = retVos?.Count > 0 && retVos.FirstOrDefault()?.FxTnClTxnAplyMgtMrgnGroup
                                                ?.Count > 0
                ? Visibility.Visible
                : Visibility.Collapsed;

            #endregion

            //取得展期期限
            var paramList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward);
            //展期期限中移除00和非标准期限
            paramList.RemoveAll(n => n.ParVal == "39" || n.ParVal == "40" || n.ParVal == "00");
            // The removed values are the ones listed in NonStandardTermCd, so the dropdown offers
            // only standard terms, while SetlDtChangeByPW03 can still set "99".
            ExhibitionPeriodTermList = new ObservableCollection<Param>(paramList);

            //remote settlement
            var sd = RemoteSetlDt.Replace("/", "");
            // The lower bound comes from the remote settlement date; the expiry bound set by the
            // constructor is shown as text in ExhibitionPeriodDt.
            ExtensionMinDate = DataConvert.Convert2DateTime(sd);
            ExhibitionPeriodDt = ExtensionMaxDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Term Code Changed
        /// </summary>
        private void OnTermCdAction()
        {
            // "99" marks a non-standard term, so no term lookup is made and the date is cleared
            // for the user to pick.
            if (ExhibitionPeriodTermCd == "99")
            {
                ExtensionDate = null;
                return;
            }

            // A null result from a failed or unparsable reply leaves ExtensionDate empty.
            ExtensionDate = TermCdChangeByPW02(ExhibitionPeriodTermCd, "0");
            // A date later than ExtensionMaxDate is refused with a message and cleared.
            if (ExtensionDate != null && ExtensionDate > ExtensionMaxDate)
            {
                ConfirmMessageBox.Show("选择的展期制单日期超过展期到期日");
                ExtensionDate = null;
            }

            // The trial results belong to the previous date, so they are cleared; the rule
            // requiring RiskExposure then blocks submission until the trial is run again.
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
        }

        /// <summary>
        /// SetlDt Changed
        /// </summary>
        private void OnSetlDtAction()
        {
            // Derives the term from the chosen date, then clears the trial results for the same
            // reason as OnTermCdAction.
            SetlDtChangeByPW03(ExtensionDate);
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
        }

        /// <summary>
        /// 周边服务：根据交割日期换取交易期限
        /// </summary>
        /// <param name="sDDt">结算日</param>
        private void SetlDtChangeByPW03(DateTime? sDDt)
        {
            // No lookup is made without a currency pair or a chosen date.
            if (string.IsNullOrEmpty(Transactiondetail.CcyPairEngShtNm) || sDDt == DateTime.MinValue || sDDt == null)
            {
                return;
            }

            // Sends the pair, the chosen date as yyyyMMdd, the transaction date and the handling
            // institution ID.
            var request = new RequestA0551PW03
            {
                CcyPairEngShtNm = Transactiondetail.CcyPairEngShtNm, //货币对
                SDDt = sDDt.Value.ToString("yyyyMMdd"), //客户选定交割日
                TxnDt = Transactiondetail.DstlDlvDt, //交易日期
                TELTEVANInsID = SignCache.Instance.GetHdlInsID()
            };

            try
            {
                var response = quicklockservice.QueryTradingDeadline(request);
                if (response == null) return;
                // A reply of "N" rejects the date and keeps the current term.
                if (response.RefOfrInd == "N")
                {
                    ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                    return;
                }

                // Codes "39", "40" and "00" become "99"; any other returned code is used as it is.
                ExhibitionPeriodTermCd = NonStandardTermCd.Contains(response.FxSwapStdDdlnCd)
                    ? "99"
                    : response.FxSwapStdDdlnCd;
            }
            catch (Exception ex)
            {
                // The error is reported and the term stays as it was.
                ExManager.ProcessException(ex, "展期制单交割日查找交易期限A0551PW03报错", true);
            }
        }

        /// <summary>
        /// 周边服务：根据交易期限换取交割日期
        /// </summary>
        /// <param name="TermCd"></param>
        /// <param name="termCdFlag">点击输入框和下拉框交易期限变更标识 0：输入框  1：下拉框</param>
        private DateTime? TermCdChangeByPW02(string TermCd, string termCdFlag = "0")
        {
            var request = new RequestA0551PW02
            {
                CcyPairEngShtNm = Transactiondetail.CcyPairEngShtNm, //币种
                FxSwapStdDdlnCd = TermCd, //基础交易期限代码
                TxnDt = Transactiondetail.DstlDlvDt //交易起始日期
            };
            try
            {
                var dateTime = DateTime.MinValue;
                var response = quicklockservice.QuerySettlementDay(request);
                // A date is returned only when the reply has SDDt in exact yyyyMMdd form; anything
                // else yields null.
                if (response != null && !string.IsNullOrEmpty(response.SDDt)
                                     && DateTime.TryParseExact(response.SDDt, "yyyyMMdd", ifp,
                                         DateTimeStyles.None, out dateTime))
                {
                    return dateTime;
                }
            }
            catch (Exception ex)
            {
                // Service errors are reported and give null, the same as an empty reply.
                ExManager.ProcessException(ex, "展期交易期限查找交割日期报错", false);
                return null;
            }

            return null;
        }


        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubMissionAction()
        {
            if (!Validate(exhibitionMakingRule))
            {
                // On failed validation, the scroll viewer named MainScrollViewer is moved to its
                // bottom and nothing is sent.
                ScrollViewerUtil.ScrollViewerToVerticalBottom(Window, Window.FindName("MainScrollViewer") as System.Windows.Controls.ScrollViewer);
                return;
            }

            try
            {
                var bigAmountResult = BranchInquiryAuthority();
                // Null means the large-amount check threw and was already reported; "" counts as
                // not large.
                if (bigAmountResult == null)
                {
                    return;
                }
                //提交行方授权交易
                var eBnkgBigAmtTxnInd = bigAmountResult?.ToUpper() == "Y" ? "1" : "0";
                // For UnitType "01", a large amount is refused, e.g. "y" turns the indicator into
                // "1" and stops here, while "" gives "0" and goes on; other unit types are sent
                // with the indicator set.
                if (UnitType == "01") //限额提交的校验 
                {
                    if (!string.IsNullOrEmpty(bigAmountResult) && bigAmountResult.ToUpper() == "Y")
                    {
                        ConfirmMessageBox.Show("提交失败", "交易超限，请走锁价!");
                        return;
                    }
                }

                //交易详情数据提交
                var request = CreateA0551EA10(eBnkgBigAmtTxnInd);
                var response = service.ForeignExChangeSubmitTrade(request);
                if (response != null)
                {
                    // Success needs a returned FxTnARID; then the result text is shown and the
                    // dialog result is set to true, while a reply without an ID leaves the window
                    // open with no message.
                    if (!string.IsNullOrEmpty(response.FxTnARID))
                    {
                        Ea10ServerSuccess(response);
                        Window.DialogResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "展期相关服务报错A0551EA10。",
                    new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 创建制定求东西A0551EA10
        /// </summary>
        private RequestA0551EA10 CreateA0551EA10(string eBnkgBigAmtTxnInd)
        {
            // Combines fields from the original transaction, such as SrcTxnID and the account
            // numbers, with the values chosen here; Object2Decimal has 0 as its fallback, so an
            // empty RiskExposure or Frozen is sent as 0.
            var requestModel = new RequestA0551EA10
            {
                EBnkgBigAmtTxnInd = eBnkgBigAmtTxnInd,
                CstID = curCompany.CompanyId,
                IPNm = curCompany.CompanyNm,
                SrcTxnID = Transactiondetail.FxTnARID,
                FXPrcDetrModCd = UnitType,
                FrCltFxTnPDTpCd = Transactiondetail.FrCltFxTnPDTpCd,
                MblPhNo = MoveTelNo,
                TxnTrID = curUser.EntpOprId,
                AplyEmpeNm = curUser.EntpOprNm,
                EMPEIDLANDNM = curUser.EmpeIdLandNm,
                CcyPairEngShtNm = CcyPairEngShtNm,
                DstlTxnDdlnCd = ExhibitionPeriodTermCd,
                DstlDlvDt = ExtensionDate?.ToString("yyyyMMdd"),
                FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy1AccNo,
                FrCltFxTnDslCcy2AccNo = FrCltFxTnDslCcy2AccNo,
                FrCltFxTnCcy1AccNo = Transactiondetail.FrCltFxTnCcy1AccNo,
                FrCltFxTnCcy2AccNo = Transactiondetail.FrCltFxTnCcy2AccNo,
                FxTnPpsCd = "09",
                DfltCcyCd = PendingDeliveryCcy,
                FrCltFxTnDfltPnyAmt = PendingDeliveryBal,
                FrCltFxTnAplyID = frCltFxTnAplyID,
                FnMktCstCLCd = fnMktCstCLCd,
                DrvtInlRskEsrAmt = RiskExposure.Object2Decimal(0).ToString(),
                FnMktOcpLmt = Frozen.Object2Decimal(0).ToString(), //市场占用额度
                SltvTmDt = FrCltFxTnPDTpCd == "02" && Transactiondetail.FxFwdTxnModCd == "2"
                    ? Transactiondetail.DstlDlvDt
                    : "",
                PDCLCd = pDCLCd // 客户级别代码
            };
            #region wrntInf

            // Builds one guarantee block with the exemption percentage, the risk exposure and the
            // exposure left after FstFrozen, e.g. RiskExposure 10000 and FstFrozen 3000 give 7000.
            var wrntInfitem = new Allemex.Communication.VO.P8.A0551EA10.WrntInf();
            // A null nullable decimal turns into "" here.
            wrntInfitem.InlQlfdFncPDExmptPctg = inlQlfdFncPDExmptPctg.ToString();
            wrntInfitem.AfCvInlQlfdFncPlgPrc = RiskExposure.Object2Decimal(0).ToString();
            wrntInfitem.DdcnExmptAfSPQFPlgAmt =
                (RiskExposure.Object2Decimal(0) -
                 FstFrozen).ToString();
            wrntInfitem.InlQlfdFncPlgCcyCd = riskExposureCcycd;
            wrntInfitem.PROCSTATUS = "1";
            // A single limit entry repeats the exposure and the frozen amount, using the limit
            // currency from the capital limit query.
            wrntInfitem.lmtInf = new List<Allemex.Communication.VO.P8.A0551EA10.LmtInf>();
            var lmtInfitem = new Allemex.Communication.VO.P8.A0551EA10.LmtInf();
            lmtInfitem.DrvtInlRskEsrAmt = RiskExposure.Object2Decimal(0).ToString();
            lmtInfitem.FnMktAvlLmtCcyCd = fnMktAvlLmtCcyCd;
            lmtInfitem.FnMktOcpLmt = Frozen.Object2Decimal(0).ToString();

            wrntInfitem.lmtInf.Add(lmtInfitem);

            // 产品使用个人客户级别
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                // Customer class and level go into one entry, and pledge details are then built
                // from the margin controls.
                wrntInfitem.wrntCstPDInf = new List<Allemex.Communication.VO.P8.A0551EA10.WrntCstPDInf>();
                var wrntitem = new Allemex.Communication.VO.P8.A0551EA10.WrntCstPDInf();
                wrntitem.CstMGrpTpCd = fnMktCstCLCd;
                wrntitem.PDCLCd = pDCLCd;
                wrntInfitem.wrntCstPDInf.Add(wrntitem);
                wrntInfitem.plgDtlInf = new List<Allemex.Communication.VO.P8.A0551EA10.PlgDtlInf>();
                foreach (var tr in BondAccountCtrlList)
                {
                    if (tr == null) continue;
                    var newmodel = tr.DataContext as BondAccountCtrlViewModel;

                    // Skips controls with no view model or with a FrozenBal that is empty or
                    // converts to zero, so only accounts with money actually frozen become pledge
                    // entries.
                    if (string.IsNullOrEmpty(newmodel?.FrozenBal)) continue;
                    if (newmodel != null && newmodel.FrozenBal.ToNullableDecimal().GetValueOrDefault() == 0) continue;
                    // Each pledge entry holds one margin record that mirrors the control;
                    // FnMktFrzAmt carries the entered FrozenBal, and FrzAmt and AfCvQlfdFncPlgAmt
                    // carry the converted CnyBal.
                    var plgDtl = new Allemex.Communication.VO.P8.A0551EA10.PlgDtlInf();
                    plgDtl.CltCgyCd = "15";

                    plgDtl.AfCvQlfdFncPlgAmt = newmodel?.CnyBal.ToString();
                    var mrgn = new Allemex.Communication.VO.P8.A0551EA10.MrgnInf();
                    mrgn.AcFrzSN = newmodel?.CtAcSN;
                    mrgn.AccID = newmodel?.ACCID;
                    mrgn.CcyCd = newmodel?.CcyCd;
                    mrgn.MrgnCshExStCd = newmodel?.CshExCd;
                    mrgn.AvlBal = newmodel?.AvlBal.ToString();
                    mrgn.AcBa = newmodel?.DepAcBal.ToString();
                    mrgn.DepDepSeqNo = newmodel?.TrmDepSeqNo;
                    mrgn.FnMktFrzAmt = newmodel?.FrozenBal;
                    mrgn.FrzAmt = newmodel?.CnyBal.ToString();
                    mrgn.CnrtExRt = mrgn.CcyCd == "156" ? "1" : newmodel?.CnrtExRt; // 人民币为币种时此费率都应该是1
                    plgDtl.mrgnInf = new List<Allemex.Communication.VO.P8.A0551EA10.MrgnInf>();
                    plgDtl.mrgnInf.Add(mrgn);
                    wrntInfitem.plgDtlInf.Add(plgDtl);
                }
            }

            requestModel.wrntInf = new List<Allemex.Communication.VO.P8.A0551EA10.WrntInf>();
            requestModel.wrntInf.Add(wrntInfitem);

            #endregion

            //意向价格
            if (UnitType == "06")
            {
                requestModel.FrCltFxTnCstDstlPrc = IntentionalPrice;
            }

            // The next handler is set only when an authorizer was picked, which the picker allows
            // only for submit type "1003".
            if (Authorizer != null)
            {
                requestModel.NxtStepPcsgStffNm = Authorizer.EntpOprNm;
                requestModel.WrkOrdrNextPcsgPsnID = Authorizer.EntpOprID;
            }

            // The pending delivery currency and amount are sent a second time, here as the
            // available limit.
            requestModel.AvlLmtCcyCd = PendingDeliveryCcy;
            requestModel.AvlAmt = PendingDeliveryBal;
            requestModel.FnMktBsnTpCd = FnMktBsnTpCd;
            requestModel.FnMkTnDrcCd = FnMkTnDrcCd;
            requestModel.FrCltFxTnExnRsn = ExhibitionReason;
            requestModel.AutoSDInd = "0";
            return requestModel;
        }

        /// <summary>
        /// A0551EA10 已完成服务
        /// </summary>
        private void Ea10ServerSuccess(ResponseA0551EA10 response)
        {
            #region  TELTEVANMessageBox.Show

            // The serial number is always listed; the contract number is added only when returned,
            // and it is also passed on to GetContent.
            var dic = new Dictionary<string, string> {{"流水编号：", response.FxTnARID}};
            var rltvARID = string.Empty;
            if (!string.IsNullOrEmpty(response.RltvARID))
            {
                dic.Add("合约编号：", response.RltvARID);
                rltvARID = response.RltvARID;
            }

            // GetContent may open the inquiry window itself, and the success box appears only if
            // it returns text.
            var contitn = GetContent(checkAuthorizeType, rltvARID, UnitType, response.FxTnARID);
            if (!string.IsNullOrWhiteSpace(contitn))
                ConfirmMessageBox.ShowAttach("提交成功", contitn, dic);

            #endregion
        }

        /// <summary>
        /// 显示的文字内容
        /// </summary>
        protected string GetContent(string submissionInfo, string rltvARID, string UnitType, string fxTnARID)
        {
            // Unknown submit types or unmatched unit types return "", which suppresses the success
            // box.
            var content = "";
            switch (submissionInfo)
            {
                case "1001":
                    if (UnitType == "01")
                    {
                        // For submit type "1001" with UnitType "01", a returned contract number
                        // opens the price inquiry dialog straight away.
                        if (!string.IsNullOrEmpty(rltvARID))
                        {
                            // Product type "02" maps to "07", and any other type maps to "08".
                            var financialProdTypeCode = FrCltFxTnPDTpCd == "02" ? "07" : "08";
                            var window = new PriceInquiryDeliverWindow();
                            var vm = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID, financialProdTypeCode);
                            window.DataContext = vm;
                            var dialogResult = window.ShowDialog();
                            // A true dialog result leaves content empty, so no success box
                            // follows; false or null yields the message telling the user to
                            // inquire from the list.
                            if (!(dialogResult == null || (bool) !dialogResult)) break;
                            content = "询价取消！请在询价列表进行询价操作";
                        }
                        else
                        {
                            // Without a contract number, an error box is shown and content stays
                            // empty.
                            ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                            content = "";
                        }
                    }
                    else if (UnitType == "06")
                    {
                        content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                    }

                    break;
                case "1002":
                    // The reminders for "1002" and "1003" need UnitType "01" and the SndMsgRpInd
                    // of "1" saved by AddAuthorzerData.
                    if (UnitType == "01" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能顺利完成，制单的单据需当天完成复核，请尽快通知复核员进行复核！";
                    }

                    break;
                case "1003":
                    if (UnitType == "01" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易交易能顺利完成，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    }
                    else if (UnitType == "06")
                    {
                        content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                    }

                    break;
                default:
                    break;
            }

            return content;
        }

        #endregion

        #region 校验

        protected override void SetValidtionRule()
        {
            // Keeps the base rules and adds the named set checked on submit; each rule pairs a
            // condition with the message shown for it.
            base.SetValidtionRule();
            RuleSet(exhibitionMakingRule, () =>
            {
                RuleFor(() => ExhibitionPeriodTermCd).When(() => string.IsNullOrEmpty(ExhibitionPeriodTermCd))
                    .WithMessge("展期期限不能为空");
                RuleFor(() => ExtensionDate).When(() => !ExtensionDate.HasValue).WithMessge("展期到期日不能为空");
                RuleFor(() => IntentionalPrice).When(() => UnitType == "06" && IntentionalPrice == null)
                    .WithMessge("意向价格不能为空");
                RuleFor(() => Authorizer).When(() => AuthorizaEnabled && Authorizer == null)
                    .WithMessge("下一授权人不能为空");
                RuleFor(() => RiskExposure).When(() => string.IsNullOrWhiteSpace(RiskExposure))
                    .WithMessge("敞口金额不能为空");
                // Frozen may not exceed the computed FstFrozen, e.g. with FstFrozen 3000 an entry
                // of 3500 is refused.
                RuleFor(() => Frozen).When(() =>
                        Frozen.Object2Decimal(decimal.Zero) > FstFrozen.Object2Decimal(decimal.Zero))
                    .WithMessge("冻结资金不能大于减免后的敞口金额");
                RuleFor(() => Frozen).When(() =>
                        Frozen.Object2Decimal(decimal.Zero) < decimal.Zero)
                    .WithMessge("冻结资金不能小于0");
                RuleFor(() => Frozen).When(() =>
                        Frozen.Object2Decimal(0) >
                        CapitalLimit.Object2Decimal(decimal.Zero))
                    .WithMessge("冻结资金不能大于资金交易额度");
                // RMBFrozenAmount, the frozen fund plus every account's CnyBal, must reach
                // RiskExposure, e.g. exposure 10000 with 3000 frozen and 5000 from accounts gives
                // 8000 and is refused.
                RuleFor(() => RMBFrozenAmount).When(() =>
                        RMBFrozenAmount.Object2Decimal(0) < RiskExposure.Object2Decimal(decimal.Zero))
                    .WithMessge("冻结资金不能小于敞口金额");
                // The phone number is optional, and only a non-empty value is checked with
                // IsHandset.
                RuleFor(() => MoveTelNo).When(() => !string.IsNullOrEmpty(MoveTelNo) &&
                                                    !VerificationUtils.IsHandset(MoveTelNo))
                    .WithMessge("手机号码输入错误");
            });
        }

        /// <summary>
        /// 校验展期次数
        /// </summary>
        private bool VerifyExhibitionPeriodNum()
        {
            // A count of 2 or more shows a message and returns false, 1 returns true, and a
            // non-numeric value falls back to 0 and passes.
            if (ExhibitionPeriodNum.Object2Decimal(0) >= 2)
            {
                ConfirmMessageBox.Show("提示", "展期次数已达到最大值。");
            }

            return ExhibitionPeriodNum.Object2Decimal(0) < 2;
        }

        #endregion

        /// <summary>
        /// 风险敞口试算
        /// </summary>
        private void OnRiskExposureAction()
        {
            // The trial needs an extension date, since ExDat is taken from it.
            if (ExtensionDate == null)
            {
                ConfirmMessageBox.Show("请选择展期到期日");
                return;
            }

            // fnMkTnDt serves as the trial date, the contract date and the valuation date, and
            // FnMkTnTpCd serves as the product ID.
            var request = new RequestA09462003
            {
                DfltInd = "0", //敏感性分析抵消默认标识
                TrlDt = fnMkTnDt, //试算日
                PDID = FnMkTnTpCd,
            };
            var paramItem = new PD
            {
                SNID = "01",
                FnMkTnDt =
                    fnMkTnDt // 市场交易日期--签约日期
            };
            paramItem.ValtAmt = "0";
            string currentSaleCurrency = string.Empty;
            // The first-currency amount is used as it is; otherwise the second-currency amount
            // goes through GetDollarAmt with both codes. The nominal currency is CmdtyCcyCd either
            // way, and with neither amount the nominal amount stays unset.
            if (!string.IsNullOrEmpty(FrCltFxTnCcy1DstlAmt))
            {
                paramItem.DrvtPDSrplsNmlPnAmt =
                    FrCltFxTnCcy1DstlAmt.Object2Decimal(decimal.Zero)
                        .ToString();
                paramItem.NmlPnpCcyCd = CmdtyCcyCd;
                currentSaleCurrency = FrCltFxTnDslCcy1AccNo;
            }
            else if (!string.IsNullOrEmpty(FrCltFxTnCcy2DstlAmt))
            {
                paramItem.DrvtPDSrplsNmlPnAmt =
                    ForeignHelper.ForeignHelper.Instance.GetDollarAmt(ValCcyCd, FrCltFxTnCcy2DstlAmt, CmdtyCcyCd)
                        .ToString();
                paramItem.NmlPnpCcyCd = CmdtyCcyCd;
                currentSaleCurrency = FrCltFxTnDslCcy2AccNo;
            }

            // 卖出币种                                      
            paramItem.OfrCcyCcyCd = CmdtyCcyCd;
            // 买入币种
            paramItem.OfrdCcyCcyCd = ValCcyCd;
            paramItem.ValDt = fnMkTnDt; //价值日期
            paramItem.ExDat = ExtensionDate.HasValue
                ? ExtensionDate.Value.ToString("yyyyMMdd")
                : RemoteSetlDt.Replace("/", "");

            request.PdInf = new List<PD>
            {
                paramItem
            };
            // Fixed values are sent here: class "01", zero available limit in "156" and zero
            // exemption percentage; the loaded exemption percentage is applied afterwards in
            // A0551E779GetCapitalLimit.
            request.FnMktCstCLCd = "01";
            request.AvlLmt = "0";
            request.AvlLmtCcyCd = "156";
            request.ActPyQlfdFncPlgAmt = "0";
            request.InlQlfdFncPDExmptPctg = "0";

            ResponseA09462003 riskResponse;
            try
            {
                riskResponse = service.RiskExposure(request);
            }
            catch (Exception ex)
            {
                // The error is reported, and no value is changed.
                ExManager.ProcessException(ex, "风险试算报错。", new Frame.CommonControl.ExceptonMessageWindow());
                return;
            }

            if (riskResponse == null) return;
            var money = riskResponse.DrvtPDInlRskEsrAmt.Object2Decimal(0); // 金融衍生产品内部风险敞口金额
            riskExposureCcycd = riskResponse.InlQlfdFncPlgCcyCd;
            // A result in another currency is first converted into "156"; both paths round with
            // Getdecimal(…, 2, 3) and then pass through the RiskExposure setter, which formats the
            // value again.
            if (riskExposureCcycd != "156")
            {
                var rmb2 =
                    ForeignHelper.ForeignHelper.Instance.GetRMBdecimalAmt(riskExposureCcycd, money.ToString(),
                        "156");
                RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(rmb2, 2, 3).ToString();
            }
            else
            {
                RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(money, 2, 3).ToString();
            }

            // Refreshing the limit here keeps Frozen, FstFrozen and RMBFrozenAmount in step with
            // the new exposure.
            OncapitalLimitChangeAction();
        }

        /// <summary>
        /// RiskExposureChange
        /// </summary>
        private void OncapitalLimitChangeAction()
        {
            // Also bound to CapitalLimitChangeCommand, so the limit and frozen values can be
            // refreshed without a new trial.
            A0551E779GetCapitalLimit();
        }


        /// <summary>
        /// 服务 R8_V3 前台网银获取交易客户额度
        /// </summary>
        private void A0551E779GetCapitalLimit()
        {
            try
            {
                // Uses the customer class and level codes loaded in ViewLoaded, which are empty or
                // null if no account record came back.
                var requestA0551E779 = new RequestA0551E779
                {
                    CstID = Environments.Instance.CurCompany.CompanyId, // 企业标识
                    ASPDECD = FnMkTnTpCd, // 产品代码
                    FnMktCstCLCd = fnMktCstCLCd, // 市场客户类别代码
                    PDCLCd = pDCLCd // 客户级别代码
                };
                var response = service.LoadA0551E779(requestA0551E779);
                if (response != null)
                {
                    // CapitalLimit is formatted by GetDecimal2String(…, 2, 1) from the available
                    // limit.
                    CapitalLimit = ForeignHelper.ForeignHelper.Instance
                        .GetDecimal2String(response.AvlLmt, 2, 1).ToString();
                    fnMktAvlLmtCcyCd = response.CcyCd;
                    //冻结资金
                    //减免费率后用实际敞口计算冻结资金
                    var saveRate = inlQlfdFncPDExmptPctg.Object2Decimal(decimal.Zero);
                    // FstFrozen is RiskExposure times the exemption percentage, rounded by
                    // Getdecimal(…, 2, 3), e.g. 10000 × 0.3 = 3000; Frozen is reset to it,
                    // replacing any amount typed earlier.
                    FstFrozen = (RiskExposure.Object2Decimal(decimal.Zero) * saveRate);
                    FstFrozen = ForeignHelper.ForeignHelper.Instance.Getdecimal(FstFrozen, 2, 3);
                    Frozen = FstFrozen.ToString();

                    // The total adds every margin control's CnyBal, e.g. 3000 + 500 + 200 gives an
                    // RMBFrozenAmount of 3700.
                    var total = FstFrozen;
                    if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
                    {
                        decimal subTotal = 0;
                        foreach (var tr in BondAccountCtrlList)
                        {
                            if (tr == null) continue;
                            var newmodel = tr.DataContext as BondAccountCtrlViewModel;
                            subTotal += newmodel.CnyBal;
                        }

                        total += subTotal;
                    }

                    RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance
                        .GetDecimal2String(total, 2, 1).ToString();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "资金交易额度获取失败",
                    new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 监听收付币账户冻结金额变化
        /// </summary>
        /// <param name="cnyVal"></param>
        private void FrozenAvlChangedEvnet(string cnyVal)
        {
            // The total is rebuilt from the current Frozen plus every control's CnyBal, not from
            // the passed value, so repeated events never count an account twice.
            var total = Frozen.Object2Decimal(decimal.Zero);
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                decimal subTotal = 0;
                foreach (var tr in BondAccountCtrlList)
                {
                    if (tr == null) continue;
                    var newmodel = tr.DataContext as BondAccountCtrlViewModel;
                    if (newmodel != null)
                        subTotal += newmodel.CnyBal;
                }

                total += subTotal;
            }

            RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance
                .GetDecimal2String(total, 2, 1).ToString();
        }


        public override void ViewUnLoaded()
        {
            // Detaches the handlers attached in ViewLoaded, so the account controls no longer call
            // back into this view model.
            if (BondAccountCtrlList.Count > 0)
            {
                foreach (var tr in BondAccountCtrlList)
                {
                    if (tr == null) continue;
                    var newmodel = tr.DataContext as BondAccountCtrlViewModel;
                    newmodel.FrozenAvlChangedEvnet -= FrozenAvlChangedEvnet;
                }
            }
        }


        /// <summary>
        /// 冻结资金失去焦点效应
        /// </summary>
        private void OnFrozenChangedAction()
        {
            //变更小数位数
            var value = Frozen.Object2Decimal(decimal.Zero);
            // Frozen is rewritten rounded, but the total below adds the value read before
            // rounding.
            Frozen = ForeignHelper.ForeignHelper.Instance.Getdecimal(value, 2, 3).ToString();
            var total = value;
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                decimal subTotal = 0;
                foreach (var tr in BondAccountCtrlList)
                {
                    if (tr == null) continue;
                    var newmodel = tr.DataContext as BondAccountCtrlViewModel;
                    subTotal += newmodel.CnyBal;
                }

                total += subTotal;
            }

            RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance
                .GetDecimal2String(total, 2, 1).ToString();
        }

        /// <summary>
        /// 大额校验
        /// </summary>
        /// <returns></returns>
        private string BranchInquiryAuthority()
        {
            try
            {
                // The check pairs the new delivery date with the original transaction's ID and its
                // pending delivery currency and amount.
                var requestModel = new RequestA0551E657
                {
                    DstlDlvDt = ExtensionDate?.ToString("yyyyMMdd"),
                    FxTnPpsCd = "09",
                    SrcTxnID = Transactiondetail.FxTnARID,
                    DfltCcyCd = PendingDeliveryCcy,
                    FrCltFxTnDfltPnyAmt = PendingDeliveryBal
                };
                var request = requestModel;
                var response = settlementForwardService.BranchInquiryAuthority(request);
                if (response != null)
                {
                    // The result is the verification outcome, where "Y" means a large amount. An
                    // empty response returns "", which is treated as not large.
                    return response.VerfRslt ?? "";
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "外汇渠道分行询价权限校验查询失败",
                    new Frame.CommonControl.ExceptonMessageWindow());
                // A failed call returns null, and the caller stops without submitting.
                return null;
            }

            // A null response ends up here and counts as not large, so submission goes on.
            return "";
        }
    }
}
