/*
 * Backs a confirmation dialog for a forward foreign-exchange order. The constructor copies a
 * prepared DocumentationInfo into bindable properties, loads the currency pairs for the
 * transaction type and unit type, and asks the service which approval step applies, keeping that
 * step code for later. Submitting validates the authorizer rule set, copies the chosen authorizer
 * and phone number into the request received at construction, and sends it. On success it shows a
 * message chosen by GetContent from the stored step code and may chain a quick price-skip request
 * before closing with a true dialog result. Exceptions go to ExManager and leave the dialog open,
 * except after a failed quick-skip call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551E434;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel.ForwardExchangeTrading
{
    public class ForwardForeignExchangeConfrimWindowViewModel: BaseViewModel
    {
        /// <summary>
        /// Filled once in the constructor from PairCache and read only by AddAuthorzerData, which
        /// looks for the entry whose CcyPairEngShtNm equals CurrencyPair.
        /// </summary>
        private  List<CCYPAIRVo> currencyPairList;
        /// <summary>
        /// The submission request handed in by the caller; OnSubConfirm writes the authorizer and
        /// phone fields into it just before sending.
        /// </summary>
        private RequestA0551EA10 request;
        /// <summary>
        /// Copied from the document; it is one of four conditions that must all hold before the
        /// follow-up quick price-skip call is made.
        /// </summary>
        private bool isQuickSkip;
        /// <summary>
        /// Used for the approver lookup, the main submission and the quick price-skip call.
        /// </summary>
        protected IForeignExChangeBllService service = new ForeignExChangeBllService();

        /// <summary>
        /// Step code from AddAuthorzerData at construction: "1001" by default or when the lookup
        /// fails, the service's OprRlID when it replies "1", or empty when no currency pair
        /// matched; GetContent switches on it.
        /// </summary>
        private string submissionInfo;
        #region 属性
        /// <summary>
        /// Recomputed from SecDepAccount on each read; SecDepAccount raises no change notification,
        /// so bindings see the value set during construction.
        /// </summary>
        public Visibility IsVisibility
        {
            get {
                if (!string.IsNullOrEmpty(this.SecDepAccount))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Plain auto-property without change notification; the constructor reads it to query
        /// PairCache.
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        public string SecDepAccount { get; set; }

        // 交易方式
        private string unitTypeDesc;
        // 交易方式
        public string UnitType
        {
            get
            {
                return unitType;
            }
            set
            {
                // Backed by the unitType field declared further down, which starts as "01" until
                // the document overwrites it; GetContent and the quick-skip check compare against
                // this value.
                Set<string>("UnitType", ref unitType, value);
            }
        }

        public string UnitTypeDesc
        {
            get
            {
                return unitTypeDesc;
            }

            set
            {
                Set(() => UnitTypeDesc, ref unitTypeDesc, value);
            }
        }



        // 订单类型
        private string pdOrdTpCd;
        // 订单类型
        public string PdOrdTpCd
        {
            get
            {
                return pdOrdTpCd;
            }
            set
            {
                Set(() => PdOrdTpCd, ref pdOrdTpCd, value);
                // The description is looked up only for a non-empty code, so setting null or empty
                // leaves the previous description in place.
                if (!string.IsNullOrEmpty(PdOrdTpCd))
                {
                    PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, PdOrdTpCd);
                }
            }
        }

        private string pdOrdTpCdDesc;
        public string PdOrdTpCdDesc
        {
            get
            {
                return pdOrdTpCdDesc;
            }
            set
            {
                Set(() => PdOrdTpCdDesc, ref pdOrdTpCdDesc, value);
            }
        }

        // 货币对
        private string currencypair;

        // 货币对
        public string CurrencyPair
        {
            get
            {
                return currencypair;
            }
            set
            {
                Set(() => CurrencyPair, ref currencypair, value);
            }
        }
        // 交易方向
        private string fnMkTnDrcCdDesc;


        /// <summary>
        /// Plain auto-property without change notification, set only from the document.
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        // 交易方向
        public string FnMkTnDrcCdDesc
        {
            get
            {
                return fnMkTnDrcCdDesc;
            }
            set
            {
                Set(() => FnMkTnDrcCdDesc, ref fnMkTnDrcCdDesc, value);
            }
        }
        // 交易币账户
        private string currencyAccount1;
        // 交易币账户
        public string CurrencyAccount1
        {
            get
            {
                return currencyAccount1;
            }
            set
            {
                Set(() => this.CurrencyAccount1, ref currencyAccount1, value);
            }
        }
        // 计价币账户
        private string currencyAccount2;
        // 计价币账户
        public string CurrencyAccount2
        {
            get
            {
                return currencyAccount2;
            }
            set
            {
                Set(() => this.CurrencyAccount2, ref currencyAccount2, value);
            }
        }
        // 交易额
        private string accountBalance1;

        // 交易额
        public string AccountBalance1
        {
            get
            {
                return accountBalance1;
            }
            set
            {
                Set(() => AccountBalance1, ref accountBalance1, value);
            }
        }
        // 操作金额
        private string accountBalance2;

        // 操作金额
        public string AccountBalance2
        {
            get
            {
                return accountBalance2;
            }
            set
            {
                Set(() => AccountBalance2, ref accountBalance2, value);
            }
        }
        // FV值
        private string fnMktSplLmt;

        // FV值
        public string FnMktSplLmt
        {
            get { return fnMktSplLmt; }
            set
            {
                Set(() => FnMktSplLmt, ref fnMktSplLmt, value);
            }
        }

        // 操作金额
        private string aplyamt;
        // 操作金额
        public string AplyAmt
        {
            get
            {
                return aplyamt;
            }
            set
            {
                Set(() => AplyAmt, ref aplyamt, value);
            }
        }

        // 交易模式
        private string transactionMode;

        //交易模式
        public string TransactionMode
        {
            get
            {
                return transactionMode;
            }
            set
            {
                Set(() => this.TransactionMode, ref transactionMode, value);
            }
        }
        // 交易模式
        private string transactionModeDesc;

        // 交易模式
        public string TransactionModeDesc
        {
            get { return transactionModeDesc; }
            set
            {
                Set(() => TransactionModeDesc, ref transactionModeDesc, value);
            }
        }

        // 执行汇率
        private decimal? intentionalPrice;
        // 执行汇率
        public decimal? IntentionalPrice
        {
            get
            {
                return intentionalPrice;
            }
            set
            {
                Set(() => this.IntentionalPrice, ref intentionalPrice, value);
            }
        }

        // 近端起期日期类型
        private string proximalTermCd;

        // 近端起期日期类型
        public string ProximalTermCd
        {
            get
            {
                return proximalTermCd;
            }
            set
            {
                Set(() => ProximalTermCd, ref proximalTermCd, value);
            }
        }
        // 近端起期日期
        private string proximalTermCdDesc;
        // 近端起期日期
        public string ProximalTermCdDesc
        {
            get
            {
                return proximalTermCdDesc;
            }
            set
            {
                Set(() => ProximalTermCdDesc, ref proximalTermCdDesc, value);
            }
        }
        // 远端止期日期类型
        private string remoteTermCd;


        // 远端结效日期类型
        public string RemoteTermCd
        {
            get
            {
                return remoteTermCd;
            }
            set
            {
                Set(() => this.RemoteTermCd, ref remoteTermCd, value);
            }
        }

        // 远端结效日期
        private string remoteTermCdDesc;
        // 远端结效日期
        public string RemoteTermCdDesc
        {
            get { return remoteTermCdDesc; }
            set
            {
                Set(()=>RemoteTermCdDesc,ref remoteTermCdDesc,value);
            }
        }

        // 近端结效日期
        private string proximalSetlDt;
        // 近端结效日期
        public string ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set
            {
                Set(() => ProximalSetlDt, ref proximalSetlDt, value);
            }
        }

        // 远端结效日期
        private string remoteSetlDt;

        public string RemoteSetlDt
        {
            get
            {
                return remoteSetlDt;
            }
            set
            {
                Set("RemoteSetlDt", ref remoteSetlDt, value);
            }
        }

       
        

        // 金融市场有效止损价
        private decimal? stopLossPice;

        // 金融市场有效止损价
        public decimal? StopLossPice
        {
            get
            {
                return stopLossPice;
            }
            set
            {
                Set("StopLossPice", ref stopLossPice, value);
            }
        }
        // 金融市场有效止盈价
        private decimal? stopEarningsPice;
        // 金融市场有效止盈价
        public decimal? StopEarningsPice
        {
            get
            {
                return stopEarningsPice;
            }
            set
            {
                Set("StopEarningsPice", ref stopEarningsPice, value);
            }
        }
        // 成交方式
        private string dstltxnddlncd;
        // 成交方式
        public string DstlTxnDdlnCd
        {
            get
            {
                return dstltxnddlncd;
            }
            set
            {
                Set("DstlTxnDdlnCd", ref dstltxnddlncd, value);
            }
        }

        // 成交方式
        private string dstltxnddlncddesc;

        // 成交方式
        public string DstlTxnDdlnCdDesc
        {
            get
            {
                return dstltxnddlncddesc;
            }
            set
            {
                Set("DstlTxnDdlnCdDesc", ref dstltxnddlncddesc, value);
            }
        }
        

        // 成本容忍价格
        private string frCltFxTnCstTlrnNVal;


        // 成本容忍价格
        public string FrCltFxTnCstTlrnNVal
        {
            get
            {
                return frCltFxTnCstTlrnNVal;
            }
            set
            {
                Set(() => this.FrCltFxTnCstTlrnNVal, ref frCltFxTnCstTlrnNVal, value);
            }
        }
        // 近端TT码
        private string sddt;
        // 近端TT码
        public string Sddt
        {
            get
            {
                return sddt;
            }
            set
            {
                Set("Sddt", ref sddt, value);
            }
        }
        // 执行起止日
        private DateTime? cutoffTime;
        // 执行起止日
        public DateTime? CutoffTime
        {
            get
            {
                return cutoffTime;
            }
            set
            {
                Set("CutoffTime", ref cutoffTime, value);
            }
        }

        // 执行起止日
        private string cutoffTimeDesc;

        // 执行起止日
        public string CutoffTimeDesc
        {
            get
            {
                return cutoffTimeDesc;
            }
            set
            {
                Set("CutoffTimeDesc", ref cutoffTimeDesc, value);
            }
        }

        /// <summary>
        /// Read live from the current user on every get; there is no backing field, so it never
        /// raises a change notification.
        /// </summary>
        public string UserName
        {
            get
            {
                return Environments.Instance.CurUser.EntpOprNm;
            }
        }

        /// <summary>
        /// Label text for the authorizer picker; the constructor replaces this default with a
        /// colon-suffixed version after the approver lookup.
        /// </summary>
        private string nextAuthChkName = "下一授权人";
        public string NextAuthChkName
        {
            get
            {
                return nextAuthChkName;
            }
            set
            {
                Set(() => NextAuthChkName, ref nextAuthChkName, value);
            }
        }


        /// <summary>
        /// Required by validation only while AuthorizaEnabled is true; on submit its name and ID
        /// are written into the request.
        /// </summary>
        private OprItem authorizer;
        /// <summary>
        /// 下一授权人
        /// </summary>
        public OprItem Authorizer
        {
            get { return authorizer; }
            set { Set("Authorizer", ref authorizer, value); }
        }

        private ObservableCollection<OprItem> authorizaDataSource;
        /// <summary>
        /// 风险预检授权人列表
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { Set("AuthorizaDataSource", ref authorizaDataSource, value); }
        }

        /// <summary>
        /// Reset to false at the start of AddAuthorzerData and turned on only when the lookup
        /// returns an operator list with OprRlID "1003".
        /// </summary>
        private bool authorizaEnabled;
        /// <summary>
        /// 是否可以选择授权人
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { Set("AuthorizaEnabled", ref authorizaEnabled, value); }
        }

        /// <summary>
        /// Starts true and is cleared when the approver lookup throws.
        /// </summary>
        private bool isAuthorzerDataEnabled = true;


        /// <summary>
        /// Rule set name shared by SetValidtionRule and OnSubConfirm; both must use the same string
        /// for the submit check to run these rules.
        /// </summary>
        private string authorizerRule = "AuthorizerRule";

        /// <summary>
        /// Overwritten with the reply flag from the approver lookup when a request is sent.
        /// </summary>
        private String sndMsgRpInd = "0";//是否收到服务器响应
        /// <summary>
        /// Set from the document and passed as SecDepId to the bond confirmation window.
        /// </summary>
        private string wrntOflnAgrmBTLNNUM = "";



        /// <summary>
        /// Default unit type until SetDocument2UI assigns the document's value.
        /// </summary>
        private string unitType = "01";
        private string moveTelNo;

        public string MoveTelNo
        {
            get
            {
                return moveTelNo;
            }

            set
            {
                Set("MoveTelNo", ref moveTelNo, value );
            }
        }

        /// <summary>
        /// Set to true in SetDocument2UI when the document carries no bond account.
        /// </summary>
        private bool isCheckReadBond = false;

        public bool IsCheckReadBond
        {
            get
            {
                return isCheckReadBond;
            }

            set
            {
                Set("IsCheckReadBond",ref isCheckReadBond,value);
            }
        }
        public bool IsAuthorzerDataEnabled { get { return this.isAuthorzerDataEnabled; } set { Set(() => this.IsAuthorzerDataEnabled, ref  isAuthorzerDataEnabled, value); } }

        #endregion



        #region 命令

        private ICommand bondConfirmedDocCommand;
        public ICommand BondConfirmedDocCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                return bondConfirmedDocCommand ?? (bondConfirmedDocCommand = new RelayCommand(OnBondConfirmedDoc));
            }
        }

        /// <summary>
        /// Opens the bond confirmation window modally with the account and the agreement number
        /// from the document; its dialog result is not used.
        /// </summary>
        private void OnBondConfirmedDoc()
        {
            SecDepConfirmWindow window = new SecDepConfirmWindow();
            window.SecDepAccount = this.SecDepAccount;
            window.SecDepId = this.wrntOflnAgrmBTLNNUM;
            window.ShowDialog();
        }

        private ICommand subConfirmCommand;
        /// <summary>
        /// 确认提交
        /// </summary>
        public ICommand SubConfirmCommand { get { return this.subConfirmCommand ?? (this.subConfirmCommand = new RelayCommand(this.OnSubConfirm)); } }


        private ICommand closeCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CloseCommand { get { return this.closeCommand ?? (this.closeCommand = new RelayCommand(this.OnCloseAction)); } }

        private void OnCloseAction()
        {
            // Window can be null when no window has been attached, so the close is guarded.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }

        private ICommand checkReadBondCommand;

        public ICommand CheckReadBondCommand
        {
            get
            {
                return checkReadBondCommand ?? (checkReadBondCommand = new RelayCommand(OnCheckReadBondAction));
            }
        }

        private void OnCheckReadBondAction()
        {
        }
        #endregion


        #region 私有方法

        /// <summary>
        /// Call order matters: SetDocument2UI must run first because the PairCache query uses
        /// FnMkTnTpCd and UnitType, and AddAuthorzerData in turn needs the pair list, CurrencyPair
        /// and both balances filled in.
        /// </summary>
        public ForwardForeignExchangeConfrimWindowViewModel(RequestA0551EA10 requestEA10,DocumentationInfo docInfo)
        {
            this.request = requestEA10;
            this.SetDocument2UI(docInfo);
            // The List constructor copies the cached entries into a new list object owned by this
            // view model.
            this.currencyPairList= new List<CCYPAIRVo>( PairCache.Instance.GetListCCYPAIR(this.FnMkTnTpCd, this.UnitType, ""));
            this.submissionInfo = AddAuthorzerData();
            // Set after the lookup so the label keeps its final colon-suffixed text whatever the
            // lookup did.
            this.NextAuthChkName = "下一授权人：";
        }

        /// <summary>
        /// Copies the document field by field without checks; null values pass through unchanged.
        /// </summary>
        private void SetDocument2UI(DocumentationInfo docInfo)
        {
            //1. 基本信息
            this.FnMkTnTpCd = docInfo.FnMkTnTpCd;
            this.UnitType = docInfo.UnitType;
            this.UnitTypeDesc = docInfo.UnitTypeDesc;
            this.PdOrdTpCd = docInfo.PdOrdTpCd;
            // Runs right after the PdOrdTpCd setter has looked up a description, so the document's
            // own description replaces the looked-up one.
            this.PdOrdTpCdDesc = docInfo.PdOrdTpCdDesc;
            this.CurrencyPair = docInfo.CurrencyPair;
            this.FnMkTnDrcCdDesc = docInfo.FnMkTnDrcCdDesc;
            this.FnMkTnDrcCd = docInfo.FnMkTnDrcCd;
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
            this.CutoffTime = docInfo.CutoffTime;
            this.CutoffTimeDesc = docInfo.CutoffTimeDesc;
            this.IntentionalPrice = docInfo.IntentionalPrice;
            // Assigned to the field directly because it only drives the quick-skip decision and is
            // not bound.
            this.isQuickSkip = docInfo.IsQuickSkip;
            this.TransactionMode = docInfo.TransactionMode;
            this.TransactionModeDesc = docInfo.TransactionModeDesc;
            this.ProximalSetlDt = docInfo.ProximalSetlDt;
            this.ProximalTermCd = docInfo.ProximalTermCd;
            this.ProximalTermCdDesc = docInfo.ProximalTermCdDesc;
            this.RemoteSetlDt = docInfo.RemoteSetlDt;
            this.RemoteTermCd = docInfo.RemoteTermCd;
            this.RemoteTermCdDesc = docInfo.RemoteTermCdDesc;
            this.FrCltFxTnCstTlrnNVal = docInfo.FrCltFxTnCstTlrnNVal;
            this.Sddt = docInfo.Sddt;

            // Kept for OnBondConfirmedDoc, which passes it to the bond confirmation window.
            this.wrntOflnAgrmBTLNNUM = docInfo.WrntOflnAgrmBTLNNUM;
            this.SecDepAccount = docInfo.BondAccId;

            // Called only from the constructor before AddAuthorzerData, so IsAuthorzerDataEnabled
            // still holds its initial true here and the outcome depends on the bond account alone.
            if (string.IsNullOrEmpty(this.SecDepAccount) && IsAuthorzerDataEnabled)
            {
                IsCheckReadBond = true;
            }
        }

        #region 方法
        /// <summary>
        /// 授权人数据获取
        /// </summary>
        private string AddAuthorzerData()
        {
            // Stays "1001" unless the service answers with reply flag "1", so a refused or failed
            // lookup still selects the "1001" messages later.
            var resuleStep = "1001";
            // Clearing the list and disabling the picker first means a failed or rejected lookup
            // leaves no stale authorizer choices.
            this.AuthorizaDataSource = null;
            this.AuthorizaEnabled = false;
            var request = new RequestA0551R419();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
          
            
            string nmlPnpCcyCd = "";
            string BOPNmlPnAmt = "";
            // With no pairs or no pair matching CurrencyPair, nothing is sent and an empty string
            // is returned, so GetContent later yields no message.
            if (this.currencyPairList != null && this.currencyPairList.Count > 0)
            {
                var matchElement = this.currencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm == CurrencyPair);
                if (matchElement != null)
                {
                    
                    // AccountBalance1 takes priority: with AccountBalance1 "1000" the commodity
                    // currency and "1000" are sent; with it empty and AccountBalance2 "500.5", the
                    // valuation currency and "500.5" are sent; with both empty, both fields go out
                    // as empty strings.
                    if (!string.IsNullOrEmpty(AccountBalance1))
                    {
                        nmlPnpCcyCd = matchElement.CmdtyCcyCd;
                        BOPNmlPnAmt = AccountBalance1.Object2Decimal(0).ToString();
                    }
                    else if (!string.IsNullOrEmpty(AccountBalance2))
                    {
                        nmlPnpCcyCd = matchElement.ValCcyCd;
                        BOPNmlPnAmt = AccountBalance2.Object2Decimal(0).ToString();
                    }

                    request.VldInd = "0";
                    request.NmlPnpCcyCd = nmlPnpCcyCd;
                    request.BOPNmlPnAmt = BOPNmlPnAmt;
                    request.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
                    request.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
                    request.FnMkTnTpCd = "20011004";
                    // The request always starts from step "1001"; the service answers with the
                    // step that applies.
                    request.WFEXTRPID = resuleStep.ToString();
                    try
                    {
                        var response = service.LoadA0551R419(request);
                        sndMsgRpInd = response.SndMsgRpInd;
                        // Only reply flag "1" is treated as an answer; the returned OprRlID then
                        // becomes the step code, and GetContent recognizes only "1001", "1002" and
                        // "1003".
                        if (response.SndMsgRpInd == "1")
                        {
                            // The authorizer list is offered only for step "1003"; other steps
                            // keep the picker disabled, so the Authorizer rule does not apply.
                            if (response.OprList != null && response.OprRlID == "1003")
                            {
                                this.AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                                this.AuthorizaEnabled = true;
                            }
                            resuleStep = response.OprRlID;
                        }
                    }
                    catch (Exception e)
                    {
                        ExManager.ProcessException(e, "选下一授权人报错", new ExceptonMessageWindow());
                        this.IsAuthorzerDataEnabled = false;
                        
                    }
                    return resuleStep;
                }

            }
            return string.Empty;
        }
        /// <summary>
        /// Adds two rules to the named set: Authorizer is mandatory only while the picker is
        /// enabled, and the phone number is optional but must pass IsHandset when given.
        /// </summary>
        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();

            this.RuleSet(this.authorizerRule, () =>
            {
                this.RuleFor(() => this.Authorizer).When(() => this.AuthorizaEnabled && this.Authorizer == null).WithMessge("下一授权人不能为空");
                this.RuleFor(() => this.MoveTelNo).When(() => !string.IsNullOrEmpty(this.MoveTelNo) && !VerificationUtils.IsHandset(this.MoveTelNo)).WithMessge("手机号码输入错误");
            });
        }


        /// <summary>
        /// Validation failure returns before anything is written into the request, so a rejected
        /// attempt leaves the request untouched.
        /// </summary>
        private void OnSubConfirm()
        {
            if (!base.Validate(this.authorizerRule))
            {
                return;
            }
            // When the picker is disabled Authorizer stays null, and the request's next-step
            // fields keep whatever the caller set.
            if (this.Authorizer != null)
            {
                this.request.NxtStepPcsgStffNm = this.Authorizer.EntpOprNm;
                this.request.WrkOrdrNextPcsgPsnID = this.Authorizer.EntpOprID;
            }
            // The phone number is copied even when empty, overwriting any value the caller put in
            // the request.
            this.request.MblPhNo = this.MoveTelNo;

            try
            {
                var response = this.service.ForeignExChangeSubmitTrade(this.request);
               
                // Success is judged only by a non-empty FxTnARID; a null response or an empty ID
                // leaves the dialog open with no message.
                if (response != null && !string.IsNullOrEmpty(response.FxTnARID))
                {
                    //提交成功
                    this.Ea10ServerSuccess(response, request.EBnkgBigAmtTxnInd);
                    // The quick-skip step runs after the success message has been shown, so the
                    // user sees two confirmations when it succeeds.
                    ResponseA0551E434 response434=null;
                    //1：锁价  3：快捷锁价
                    if (response.RqsMsgIDNo=="3"&&this.isQuickSkip &&this.UnitType == "06" && !string.IsNullOrEmpty(response.ShrctTnArID))
                    {
                        // The follow-up request reuses the short-transaction ID, the related
                        // contract ID and the cost price returned by the main submission.
                        RequestA0551E434 request434 = new RequestA0551E434();
                        request434.ShrctTnArID = response.ShrctTnArID;
                        request434.FnMkTnARID = response.RltvARID;
                        request434.FrCltFxTnCstDstlPrc = response.FrCltFxTnCstDstlPrc;
                        try
                        {
                            response434 = this.service.QuickPriceSkip434(request434);
                            // Only PROCSTATUS "1" shows the match message; any other status or a
                            // null response closes the dialog without further notice.
                            if (response434 != null &&response434.PROCSTATUS=="1")
                            {
                                var dic = new Dictionary<string, string>();
                                dic.Add("锁价交易,编号：", response.RltvARID);
                                dic.Add("快捷锁价,编号：", response.ShrctTnArID);
                                ConfirmMessageBox.ShowAttach("提交成功", "尊敬的客户，您提交的", dic, "匹配成功！", MessageBoxButton.OK);
                            }
                        }
                        catch (Exception e)
                        {
                            // The dialog still closes with a true result here because the main
                            // submission has already gone through.
                            ExManager.ProcessException(e, "自动匹配失败", new ExceptonMessageWindow());
                            this.Window.DialogResult = true;
                            return;
                        }
                    }
                    this.Window.DialogResult = true;
                }
            }
            catch (Exception e)
            {
                // Any exception from the main submission is shown and the dialog stays open, so
                // the user can correct input and submit again.
                ExManager.ProcessException(e, "制单录入提交失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Builds the attachment list from the serial number and, if present, the contract number;
        /// GetContent supplies the text, and no box appears when it returns empty, e.g. step
        /// "1001", unit "01" and an inquiry window closed with true.
        /// </summary>
        private void Ea10ServerSuccess(ResponseA0551EA10 response, string eBnkgBigAmtTxnInd)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("流水编号：", response.FxTnARID);
            string rltvARID = string.Empty;
            if (!string.IsNullOrEmpty(response.RltvARID))
            {
                dic.Add("合约编号：", response.RltvARID);
                rltvARID = response.RltvARID;
            }


            var msg = this.GetContent(this.submissionInfo, rltvARID, this.UnitType, response.FxTnARID, eBnkgBigAmtTxnInd);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                ConfirmMessageBox.ShowAttach("提交成功", msg, dic, null, MessageBoxButton.OK);
            }
        }


        /// <summary>
        /// Maps step and unit type to a message: "1002" and "1003" give fixed texts, "1001" depends
        /// on the unit type, and any other step, including the empty one, gives "".
        /// </summary>
        protected string GetContent(string submissionInfo, string rltvARID, string UnitType, string fxTnARID,
        string eBnkgBigAmtTxnInd)
        {
            string msg = "";

            switch (submissionInfo)
            {
                case "1001":
                    //授权员
                    switch (UnitType)
                    {
                        case "01":
                            if (!string.IsNullOrEmpty(rltvARID))
                            {
                                // The inquiry window is modal, so GetContent, and with it the
                                // success message, waits until the user closes it.
                                var priceWindow = new PriceInquiryForwarWindow();
                                var viewModel = new ForwarPriceInquiryViewModel(rltvARID, fxTnARID);
                                priceWindow.DataContext = viewModel;
                                var dialogResult = priceWindow.ShowDialog();
                                // A false or null dialog result counts as a cancelled inquiry and
                                // produces the note to inquire from the list later.
                                if (dialogResult != true)
                                {
                                    msg = "询价取消！请在询价列表进行询价操作";
                                }
                            }
                            else
                            {
                                // Shows its own message and returns an empty string, so
                                // Ea10ServerSuccess shows nothing further.
                                ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                                msg = "";
                            }

                            break;
                        case "06":
                            msg = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                            break;
                        case "10":
                            //大额
                            msg = eBnkgBigAmtTxnInd == "0"
                                ? "尊敬的客户，您的订单单据已提交银行处理！"
                                : "尊敬的客户，您的订单单据已提交银行处理，因您的订单金额较大，需银行授权后方可生效，如有疑问请及时联系经办机构。";
                            break;
                    }
                    // A unit type other than "01", "06" or "10" leaves msg empty.
                    break;
                case "1002":
                    //复核员
                    msg = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核";
                    break;
                case "1003":
                    //下一授权人
                    msg = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    break;
            }
            return msg;
        }
        #endregion

  
        #endregion
    }
}
