/*
 * Backs the confirmation dialog for a foreign exchange order after it has been filled in. The
 * constructor copies a DocumentationInfo into bindable properties and loads the matching currency
 * pairs from the pair cache. It then asks the service (R419) who must handle the order next; the
 * reply sets sndMsgRpInd, the authorizer list and the submissionInfo code. Unit type 01, delivery
 * term 39 and indicator 1 together turn on the validity-period picker, and the same three checks
 * later decide whether TrmOfVld is sent and which message text appears. Submitting sends the
 * stored EA10 request and may follow it with an E434 quick price call for unit type 06. It then
 * shows a success text chosen by GetContent and closes the window with DialogResult true.
 */
using Allemex.Common.UIFrame.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551E434;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.StaticData;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Common.Env;

using System.Windows;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Common.Cache;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;


namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 现汇交易 即期 远掉期 双向报价 制单结果页面
    /// </summary>
    public class BasDocumentConfrimViewModel : BaseViewModel
    {
        #region 变量

        /// <summary>
        /// Pairs for FnMkTnTpCd and UnitType, filled by the constructor. AddAuthorzerData searches
        /// it by CurrencyPair to get the two currency codes. If the list is empty or lacks the
        /// pair, no R419 request is sent at all.
        /// </summary>
        private List<CCYPAIRVo> currencyPairList;

        /// <summary>
        /// Name of the rule set that OnSubConfirm validates before submitting; it holds the
        /// TrmOfVld rule.
        /// </summary>
        private string validityRule = "ValidityRule";
        /// 授权人
        private string SubAuthorizer = "SubAuthorizer";


        /// <summary>
        /// Serves all three remote calls in this class: R419 (next handler), EA10 (submit) and E434
        /// (quick price).
        /// </summary>
        protected IForeignExChangeBllService service = new ForeignExChangeBllService();
        /// <summary>
        /// EA10 request handed in by the caller. OnSubConfirm writes the validity period and
        /// next-handler fields into this same object before sending it.
        /// </summary>
        private RequestA0551EA10 request;
        /// <summary>
        /// Copied from docInfo; it is one of the four conditions that must hold before the E434
        /// quick price call is made.
        /// </summary>
        private bool isQuickSkip;
        // 是否发送日志授权（1发送0不发送）
        private string sndMsgRpInd = "0";
        /// <summary>
        /// Stays "01" only until SetDocument2UI overwrites it with docInfo.UnitType.
        /// </summary>
        private string unitType = "01";
        /// <summary>
        /// Public fields backing ItemCategoryDesc and FnMkTnDrcCdDesc; writing them directly
        /// bypasses the property setters and their change notification.
        /// </summary>
        public string itemCategoryDesc = "01";
        public string fnmktndrcdDesc = "01";
        #endregion

        #region ui


        /// <summary>
        /// Code returned by AddAuthorzerData: "1001" by default, the R419 OprRlID when the reply's
        /// indicator is "1", or empty when the pair lookup found nothing. GetContent switches on it
        /// to pick the success text.
        /// </summary>
        private string submissionInfo;

        /// <summary>
        /// Plain auto property without change notification. It is set once from docInfo, then used
        /// for the pair cache lookup and mapped to the R419 trade type code.
        /// </summary>
        public string FnMkTnTpCd
        {
            get;
            set;
        }


        /// <summary>
        /// Drives several branches: "01" enables the validity period and the price confirm dialog,
        /// "06" the quick price call and lock message, "10" the two-way quote message.
        /// </summary>
        public string UnitType
        {
            get { return unitType; }
            set { this.Set(() => UnitType, ref unitType, value); }
        }
        private string unitTypeDesc;
        public string UnitTypeDesc
        {
            get { return unitTypeDesc; }
            set { this.Set(() => UnitTypeDesc, ref unitTypeDesc, value); }
        }
        private string pdordtpcd;
        /// <summary>
        /// The setter looks up a description through ParamHandler when the code is non-empty.
        /// SetDocument2UI assigns PdOrdTpCdDesc from docInfo right after this, so docInfo's
        /// description replaces the lookup result.
        /// </summary>
        public string PdOrdTpCd
        {
            get { return pdordtpcd; }
            set
            {
                this.Set(() => PdOrdTpCd, ref pdordtpcd, value);
                if (!string.IsNullOrEmpty(PdOrdTpCd))
                {
                    PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, PdOrdTpCd);
                }
            }
        }
        private string pdordtpcddesc;
        public string PdOrdTpCdDesc
        {
            get { return pdordtpcddesc; }
            set { this.Set(() => PdOrdTpCdDesc, ref pdordtpcddesc, value); }
        }
        public string ItemCategoryDesc
        {
            get { return itemCategoryDesc; }
            set { this.Set(() => ItemCategoryDesc, ref itemCategoryDesc, value); }
        }
        private string currencypair;
        /// <summary>
        /// 货币对
        /// </summary>
        public string CurrencyPair
        {
            get { return currencypair; }
            set { this.Set(() => CurrencyPair, ref currencypair, value); }
        }
        public string FnMkTnDrcCdDesc
        {
            get { return fnmktndrcdDesc; }
            set
            {
                this.Set(() => FnMkTnDrcCdDesc, ref fnmktndrcdDesc, value);

            }
        }


        private string currencyAccount1;
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set { this.Set(() => CurrencyAccount1, ref currencyAccount1, value); }
        }
        private string currencyAccount2;
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set { this.Set(() => CurrencyAccount2, ref currencyAccount2, value); }
        }
        /// <summary>
        /// When non-empty, AddAuthorzerData parses this balance as a number and sends it with the
        /// commodity currency; AccountBalance2 is used only when this one is empty.
        /// </summary>
        private string accountBalance1;
        public string AccountBalance1
        {
            get { return accountBalance1; }
            set { this.Set(() => AccountBalance1, ref accountBalance1, value); }
        }
        private string accountBalance2;
        public string AccountBalance2
        {
            get { return accountBalance2; }
            set { this.Set(() => AccountBalance2, ref accountBalance2, value); }
        }

        private decimal? intentionalPrice;
        /// <summary>
        /// 意向价
        /// </summary>
        public decimal? IntentionalPrice
        {
            get { return intentionalPrice; }
            set { this.Set(() => IntentionalPrice, ref intentionalPrice, value); }
        }
        private string fnmktspllmt;
        public string FnMktSplLmt
        {
            get { return fnmktspllmt; }
            set { this.Set(() => FnMktSplLmt, ref fnmktspllmt, value); }
        }

        private string aplyamt;
        /// <summary>
        /// 交易金额
        /// </summary>
        public string AplyAmt
        {
            get { return aplyamt; }
            set { this.Set(() => AplyAmt, ref aplyamt, value); }
        }

        private decimal? stopLossPice;
        /// <summary>
        /// 止损金额
        /// </summary>
        public decimal? StopLossPice
        {
            get { return stopLossPice; }
            set { this.Set(() => StopLossPice, ref stopLossPice, value); }
        }
        private decimal? stopEarningsPice;
        /// <summary>
        /// 止赚金额
        /// </summary>
        public decimal? StopEarningsPice
        {
            get { return stopEarningsPice; }
            set { this.Set(() => StopEarningsPice, ref stopEarningsPice, value); }
        }
        /// <summary>
        /// Delivery term code. The value "39", together with unit type "01" and indicator "1",
        /// enables the validity period picker and the longer review texts.
        /// </summary>
        private string dstltxnddlncd;
        /// <summary>
        /// 交割期限
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get { return dstltxnddlncd; }
            set { this.Set(() => DstlTxnDdlnCd, ref dstltxnddlncd, value); }
        }
        private string dstltxnddlncddesc = "";
        /// <summary>
        /// 交割期限
        /// </summary>
        public string DstlTxnDdlnCdDesc
        {
            get { return dstltxnddlncddesc; }
            set { this.Set(() => DstlTxnDdlnCdDesc, ref dstltxnddlncddesc, value); }
        }

        private string insufficientBalance;
        /// <summary>
        /// 轧差金额
        /// </summary>
        public string InsufficientBalance
        {
            get { return insufficientBalance; }
            set { this.Set(() => InsufficientBalance, ref insufficientBalance, value); }
        }
        private string insufficientbalancedesc;
        /// <summary>
        /// 轧差金额
        /// </summary>
        public string InsufficientBalanceDesc
        {
            get { return insufficientbalancedesc; }
            set { this.Set(() => InsufficientBalanceDesc, ref insufficientbalancedesc, value); }
        }

        private DateTime? cutoffTime;
        public DateTime? CutoffTime
        {
            get { return cutoffTime; }
            set { this.Set(() => CutoffTime, ref cutoffTime, value); }
        }
        private string cutoffTimeDesc;
        /// <summary>
        /// 交易截致日期
        /// </summary>
        public string CutoffTimeDesc
        {
            get { return cutoffTimeDesc; }
            set { this.Set(() => CutoffTimeDesc, ref cutoffTimeDesc, value); }
        }
        private string statcdnmdsc;
        /// <summary>
        /// 交易状态
        /// </summary>
        public string StatCdNmDsc
        {
            get { return statcdnmdsc; }
            set { this.Set(() => StatCdNmDsc, ref statcdnmdsc, value); }
        }
        private string transactionCode;
        /// <summary>
        /// 交易性质 个人东汇
        /// </summary>
        public string TransactionCode
        {
            get { return transactionCode; }
            set { this.Set(() => TransactionCode, ref transactionCode, value); }
        }
        private string purpose;
        /// <summary>
        /// 用途
        /// </summary>
        public string Purpose
        {
            get { return purpose; }
            set { this.Set(() => Purpose, ref purpose, value); }
        }
        private string purposeDesc;
        public string PurposeDesc
        {
            get { return purposeDesc; }
            set { this.Set(() => PurposeDesc, ref purposeDesc, value); }
        }
        private string detailedUse;
        /// <summary>
        /// 合同备案号
        /// </summary>
        public string DetailedUse
        {
            get { return detailedUse; }
            set { this.Set(() => DetailedUse, ref detailedUse, value); }
        }
        private string instructionsNo;
        /// <summary>
        /// 委托号
        /// </summary>
        public string InstructionsNo
        {
            get { return instructionsNo; }
            set { this.Set(() => InstructionsNo, ref instructionsNo, value); }
        }
        private string abstractcode;
        /// <summary>
        /// 附言
        /// </summary>
        public string Abstract
        {
            get { return abstractcode; }
            set { this.Set(() => Abstract, ref abstractcode, value); }
        }
        private string remarks;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get { return remarks; }
            set { this.Set(() => Remarks, ref remarks, value); }
        }

        //新增授权人
        public string UserName
        {
            // Read from the current user on each access; there is no backing field, so no change
            // is ever notified.
            get { return Environments.Instance.CurUser.EntpOprNm; }
        }
        /// <summary>
        /// Choices for TrmOfVld. The constructor fills it with 1 to 14 only when the picker is
        /// visible; otherwise it stays empty.
        /// </summary>
        private ObservableCollection<int> trmOfVldDataSource = new ObservableCollection<int>();
        public ObservableCollection<int> TrmOfVldDataSource
        {
            get { return trmOfVldDataSource; }
            set
            {
                this.Set(() => TrmOfVldDataSource, ref trmOfVldDataSource, value);
            }
        }
        /// <summary>
        /// Starts at 1, the first choice, and is sent as a string in request.TrmOfVld.
        /// </summary>
        private int trmOfVld = 1;
        public int TrmOfVld
        {
            get { return trmOfVld; }
            set
            {
                this.Set(() => TrmOfVld, ref trmOfVld, value);
            }
        }

        private Visibility isValidityVisibility;
        public Visibility IsValidityVisibility
        {
            get { return isValidityVisibility; }
            set { this.Set(() => IsValidityVisibility, ref isValidityVisibility, value); }
        }
        /// <summary>
        /// Next handler picked by the user. On submit its name and ID are copied into the EA10
        /// request; when it is null those request fields are left as they were.
        /// </summary>
        private OprItem authorizer;
        /// <summary>
        /// 授权人
        /// </summary>
        public OprItem Authorizer
        {
            get { return authorizer; }
            set { this.Set(() => Authorizer, ref authorizer, value); }
        }
        /// <summary>
        /// Null until the R419 reply has indicator "1" and role "1003" with a list of operators.
        /// </summary>
        private ObservableCollection<OprItem> authorizaDataSource;
        /// <summary>
        /// 授权人数据源
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { this.Set(() => AuthorizaDataSource, ref authorizaDataSource, value); }
        }
        /// <summary>
        /// True only in the case above. The SubAuthorizer rule requires a selection while this flag
        /// is set.
        /// </summary>
        private bool authorizaEnabled;
        /// <summary>
        /// 授权人控件是否启用
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { this.Set(() => AuthorizaEnabled, ref authorizaEnabled, value); }
        }

        #endregion
        #region 初始化
        /// <summary>
        /// 制单结果页面的构造函数
        /// </summary>
        /// <param name="requestea10">ea10请求模型</param>
        /// <param name="docInfo">制单信息</param>
        public BasDocumentConfrimViewModel(RequestA0551EA10 requestea10, DocumentationInfo docInfo)
        {
            // The order matters. SetDocument2UI must come first because the cache lookup reads
            // FnMkTnTpCd and UnitType. AddAuthorzerData needs currencyPairList, CurrencyPair and
            // the balances. It must also run before the visibility check, since it sets
            // sndMsgRpInd.
            request = requestea10;
            SetDocument2UI(docInfo);
            // Copies the cache result into a new list; the third lookup argument is an empty
            // string.
            currencyPairList = new List<CCYPAIRVo>(Allemex.Common.Cache.PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, UnitType, ""));
            submissionInfo = AddAuthorzerData();
            // Example: with unit type "01", term "39" and an R419 indicator of "1", the picker is
            // shown with 14 choices; any other combination collapses it.
            if (UnitType == "01" && DstlTxnDdlnCd == "39" && sndMsgRpInd == "1")
            {
                IsValidityVisibility = Visibility.Visible;
                this.TrmOfVldDataSource.Clear();
                // Adds 1 through 14; the loop stops before 15.
                for (int i = 1; i < 15; i++)
                {
                    TrmOfVldDataSource.Add(i);
                }
            }
            else
            {
                IsValidityVisibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Copies every displayed value from the document info and keeps the quick-skip flag in its
        /// private field.
        /// </summary>
        void SetDocument2UI(DocumentationInfo docInfo)
        {
            this.FnMkTnTpCd = docInfo.FnMkTnTpCd;
            this.UnitType = docInfo.UnitType;
            this.UnitTypeDesc = docInfo.UnitTypeDesc;
            this.PdOrdTpCd = docInfo.PdOrdTpCd;
            this.PdOrdTpCdDesc = docInfo.PdOrdTpCdDesc;
            this.ItemCategoryDesc = docInfo.ItemCategoryDesc;
            this.CurrencyPair = docInfo.CurrencyPair;
            this.FnMkTnDrcCdDesc = docInfo.FnMkTnDrcCdDesc;
            this.CurrencyAccount1 = docInfo.CurrencyAccount1;
            this.CurrencyAccount2 = docInfo.CurrencyAccount2;
            this.AccountBalance1 = docInfo.AccountBalance1;
            this.AccountBalance2 = docInfo.AccountBalance2;
            this.FnMktSplLmt = docInfo.FnMktSplLmt;
            this.AplyAmt = docInfo.AplyAmt;
            this.StopLossPice = docInfo.StopLossPice;
            this.StopEarningsPice = docInfo.StopEarningsPice;
            this.DstlTxnDdlnCd = docInfo.DstlTxnDdlnCd;
            this.DstlTxnDdlnCdDesc = docInfo.DstlTxnDdlnCdDesc;
            this.InsufficientBalance = docInfo.InsufficientBalance;
            this.InsufficientBalanceDesc = docInfo.InsufficientBalanceDesc;
            this.CutoffTime = docInfo.CutoffTime;
            this.CutoffTimeDesc = docInfo.CutoffTimeDesc;
            this.IntentionalPrice = docInfo.IntentionalPrice;
            this.StatCdNmDsc = docInfo.StatCdNmDsc;
            this.TransactionCode = docInfo.TransactionCode;
            this.Purpose = docInfo.Purpose;
            this.PurposeDesc = docInfo.PurposeDesc;
            this.DetailedUse = docInfo.DetailedUse;
            this.InstructionsNo = docInfo.InstructionsNo;
            this.Abstract = docInfo.Abstract;
            this.Remarks = docInfo.Remarks;
            this.isQuickSkip = docInfo.IsQuickSkip;
        }

        #region 关闭操作
        private ICommand closeCommand;
        /// <summary>
        /// 关闭
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                if (null == closeCommand)
                {
                    closeCommand = new RelayCommand(OnCloseAction);
                }
                return closeCommand;
            }
        }
        /// <summary>
        /// Closes the window without setting DialogResult, and only when a window is attached.
        /// </summary>
        private void OnCloseAction()
        {
            if (null != Window)
            {
                Window.Close();
            }
        }
        #endregion
        /// <summary>
        /// Resets the authorizer picker and builds an R419 request from the company, the chosen
        /// currency and amount, and the current user as approver. It sends the request through the
        /// service and returns the role code stored in submissionInfo. As a side effect it sets
        /// sndMsgRpInd, which controls validity handling here and in GetContent.
        /// </summary>
        private string AddAuthorzerData()
        {
            // Returned when the call throws, returns null, or replies with an indicator other than
            // "1".
            string returnValue = "1001";
            // Cleared first so that a list from an earlier state never remains selectable.
            this.AuthorizaDataSource = null;
            this.AuthorizaEnabled = false;
            RequestA0551R419 req = new RequestA0551R419();
            req.CstID = Environments.Instance.CurCompany.CompanyId;
            req.CstNm = Environments.Instance.CurCompany.CompanyNm;
            string cashType = "";
            string cashVolume = "";
            // With an empty list or no matching pair, R419 is skipped and the method returns an
            // empty string. sndMsgRpInd then stays "0", the picker stays hidden and GetContent
            // produces no text.
            if (null != currencyPairList && currencyPairList.Count > 0)
            {
                CCYPAIRVo ccy = currencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm == CurrencyPair);
                if (null != ccy)
                {
                    // AccountBalance1 takes priority. The double round trip reformats the amount;
                    // for example, "1000.50" becomes "1000.5" in a culture that uses a dot as the
                    // decimal separator.
                    if (!string.IsNullOrEmpty(AccountBalance1))
                    {
                        cashType = ccy.CmdtyCcyCd;
                        cashVolume = Convert.ToDouble(AccountBalance1).ToString();
                    }
                    else if (!string.IsNullOrEmpty(AccountBalance2))
                    {
                        cashType = ccy.ValCcyCd;
                        cashVolume = Convert.ToDouble(AccountBalance2).ToString();
                    }
                    // Both currency and amount stay empty when both balances are empty, and the
                    // request is still sent.
                    req.VldInd = "0";
                    req.NmlPnpCcyCd = cashType;
                    req.BOPNmlPnAmt = cashVolume;
                    req.AprvPsnID = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprId;
                    req.AprvPsnNm = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
                    // Maps the trade type: "00000999" becomes "20011002"; any other value,
                    // including "00000998", becomes "20011001".
                    string fnmktntptcd = "20011001";
                    if (FnMkTnTpCd == "00000999")
                    {
                        fnmktntptcd = "20011002";
                    }
                    else if (FnMkTnTpCd == "00000998")
                    {
                        fnmktntptcd = "20011001";
                    }
                    req.FnMkTnTpCd = fnmktntptcd;
                    req.WFEXTRPID = "1001";
                    try
                    {
                        var res = service.LoadA0551R419(req);
                        if (null != res)
                        {
                            // Takes the reply's indicator even when it is not "1", so later checks
                            // see exactly what R419 returned.
                            sndMsgRpInd = res.SndMsgRpInd;
                            if (res.SndMsgRpInd == "1")
                            {
                                // The operator list is used only for role "1003". Other roles,
                                // such as "1002", leave the picker disabled but still become
                                // submissionInfo.
                                if (null != res.OprList && res.OprRlID == "1003")
                                {
                                    this.AuthorizaDataSource = new ObservableCollection<OprItem>(res.OprList);
                                    this.AuthorizaEnabled = true;
                                }
                                returnValue = res.OprRlID;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reports the failure; sndMsgRpInd keeps its prior value and "1001" is
                        // returned.
                        ExManager.ProcessException(ex, "选下一授权人", new ExceptonMessageWindow());
                    }
                    return returnValue;
                }
            }
            return string.Empty;
        }
        #endregion
        #region 确认提交

        private ICommand subConfirmCommand;
        /// <summary>
        /// 提交
        /// </summary>
        public ICommand SubConfirmCommand
        {
            get
            {
                if (null == subConfirmCommand)
                {
                    subConfirmCommand = new RelayCommand(OnSubConfirm);
                }
                return subConfirmCommand;
            }
        }

        /// <summary>
        /// Validates, completes the EA10 request, submits it and, for qualifying lock trades,
        /// triggers the quick price call. It then shows the result messages and closes the dialog
        /// with a success result. If the reply has no serial number, nothing is shown and the
        /// window stays open.
        /// </summary>
        private void OnSubConfirm()
        {
            // Only the validityRule set is checked here.
            if (Validate(validityRule))
            {
                // Same three conditions as the picker; otherwise request.TrmOfVld is left
                // untouched.
                if (UnitType == "01" && DstlTxnDdlnCd == "39" && sndMsgRpInd == "1")
                {
                    request.TrmOfVld = TrmOfVld.ToString();
                }
                //EA09授权人信息 A0551R419
                if (null != Authorizer)
                {
                    request.NxtStepPcsgStffNm = Authorizer.EntpOprNm;
                    request.WrkOrdrNextPcsgPsnID = Authorizer.EntpOprID;

                }
                // An exception from the submit call or from the success dialogs is reported as a
                // submit failure, and the window stays open.
                try
                {
                    //EA10返回模型
                    ResponseA0551EA10 response = service.ForeignExChangeSubmitTrade(request);
                    //返回流水编号
                    if (null != response && !string.IsNullOrEmpty(response.FxTnARID))
                    {
                        // Stays null unless the quick price call is made and returns normally.
                        ResponseA0551E434 rspQucikSkip434 = null;
                        //快速过价
                        if (response.RqsMsgIDNo == "3" && isQuickSkip && UnitType == "06" && !string.IsNullOrEmpty(response.ShrctTnArID))
                        {
                            // Reached only when RqsMsgIDNo is "3", quick skip is on, the unit type
                            // is "06" and a shortcut ID came back. The reply's IDs and price feed
                            // the E434 request.
                            RequestA0551E434 reqQuickSkip434 = new RequestA0551E434();
                            reqQuickSkip434.ShrctTnArID = response.ShrctTnArID;
                            reqQuickSkip434.FnMkTnARID = response.RltvARID;
                            reqQuickSkip434.FrCltFxTnCstDstlPrc = response.FrCltFxTnCstDstlPrc;
                            try
                            {
                                rspQucikSkip434 = service.QuickPriceSkip434(reqQuickSkip434);
                            }
                            catch (Exception ex)
                            {
                                // The EA10 submit already succeeded, so its success message is
                                // shown before the E434 error. The dialog then closes with true
                                // instead of staying open for another submit.
                                Ea10ServerSuccess(response);
                                ExManager.ProcessException(ex, "自动匹配失败", new ExceptonMessageWindow());
                                Window.DialogResult = true;
                                return;
                            }
                        }
                        // May open the price confirm dialog for forward orders in the "1001" case.
                        Ea10ServerSuccess(response);
                        // A second message is shown only when E434 reports PROCSTATUS "1"; it
                        // lists the lock trade number and the shortcut lock number.
                        if (rspQucikSkip434 != null && rspQucikSkip434.PROCSTATUS == "1")
                        {
                            Dictionary<string, string> quicKeyno = new Dictionary<string, string>();
                            quicKeyno.Add("锁价交易,编号：", response.RltvARID);
                            quicKeyno.Add("快捷锁价,编号：", response.ShrctTnArID);
                            ConfirmMessageBox.ShowAttach("提交成功", "尊敬的客户，您提交的", quicKeyno, "匹配成功！", MessageBoxButton.OK);
                        }
                        // Closes the modal dialog and reports success to the code that opened it.
                        Window.DialogResult = true;
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "制单录入提交失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Builds the serial and contract numbers shown in the success message. It gets the text
        /// from GetContent, which may itself open the price confirm dialog, and shows the message
        /// only when that text is non-blank.
        /// </summary>
        private void Ea10ServerSuccess(ResponseA0551EA10 response)
        {
            Dictionary<string, string> serialNoDictionary = new Dictionary<string, string>();
            serialNoDictionary.Add("流水编号：", response.FxTnARID);
            string Contract = string.Empty;
            // A contract number is added only when one came back; otherwise Contract stays empty,
            // which GetContent treats as missing for forward orders.
            if (!string.IsNullOrEmpty(response.RltvARID))
            {
                serialNoDictionary.Add("合约编号：", response.RltvARID);
                Contract = response.RltvARID;
            }
            string content = GetContent(submissionInfo, Contract, UnitType, response.FxTnARID);
            // Blank text means no message. For example, a forward order whose price dialog is
            // confirmed gets "" and shows nothing further.
            if (!string.IsNullOrWhiteSpace(content))
            {
                ConfirmMessageBox.ShowAttach("提交成功", content, serialNoDictionary, null, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// The parameters shadow the submissionInfo field and the UnitType property, while
        /// DstlTxnDdlnCd and sndMsgRpInd are still read from the instance. Any submissionInfo
        /// outside "1001", "1002" and "1003", including empty, yields "".
        /// </summary>
        protected string GetContent(string submissionInfo, string RltvARID, string UnitType, string FxTnARID)
        {
            string content = "";
            //提交单据的类型，根据类型来显示，1001是授权人,1002是复核，1003 后台授权
            switch (submissionInfo)
            {
                case "1001":
                    // Unit types other than "01", "06" and "10" leave the text empty.
                    switch (UnitType)
                    {
                        case "01"://远期
                            // The caller passes string.Empty when no contract number came back, so
                            // that case shows an error box and returns no text.
                            if (RltvARID != string.Empty)
                            {
                                PriceConfirmWindow dialog = new PriceConfirmWindow();
                                PriceConfirmViewModel model = new PriceConfirmViewModel(RltvARID, FxTnARID);
                                dialog.DataContext = model;
                                // Closing the dialog without confirming gives false or null; the
                                // "?? false" treats both as a cancel and sets the retry hint.
                                bool? showdilog = dialog.ShowDialog();
                                if (!(showdilog ?? false))
                                {
                                    content = "询价取消！请在询价列表进行询价操作";
                                }
                            }
                            else
                            {
                                ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                                content = "";
                            }
                            break;
                        case "06"://普通货币对
                            content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                            break;
                        case "10"://双向报价10
                            content = "尊敬的客户，您的订单单据已提交银行处理！";
                            break;
                    }

                    break;
                case "1002":
                    // Review text: orders with the long validity period must be reviewed within
                    // that period; all others must be reviewed the same day.
                    if (UnitType == "01" && DstlTxnDdlnCd == "39" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需在有效期内完成复核，请尽快通知复核员进行复核";
                    }
                    else
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核";
                    }
                    break;
                case "1003":
                    // Same choice as the review case, but the text asks for authorization.
                    if (UnitType == "01" && DstlTxnDdlnCd == "39" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需在有效期内完成授权，请尽快通知授权员进行授权";
                    }
                    else
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    }
                    break;
            }
            return content;
        }
        #endregion

        /// <summary>
        /// Calls the base rules first, then adds two named rule sets that Validate can check
        /// separately.
        /// </summary>
        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();
            RuleSet(validityRule, () =>
            {
                // Requires a validity period only when the term is "39", UnitType equals "0" and
                // the indicator is "1".
                RuleFor(() => TrmOfVld).When(() => DstlTxnDdlnCd == "39" && UnitType == "0" && sndMsgRpInd == "1").WithMessge("制单有效期不能为空");
            });
            //授权人
            RuleSet(SubAuthorizer, () =>
            {
                // Requires a next authorizer whenever the picker is enabled and nothing has been
                // chosen; it is checked only when this rule set is validated.
                RuleFor(() => Authorizer).When(() => AuthorizaEnabled && null == Authorizer).WithMessge("下一授权人不能为空");
            });
        }
    }
}
