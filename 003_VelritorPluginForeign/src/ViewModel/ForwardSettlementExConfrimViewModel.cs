/*
 * Shows a foreign-exchange order from a DocumentationInfo in a confirmation dialog, looks up who
 * handles the next step, and submits the prepared RequestA0551EA10. The constructor first copies
 * the document into the bound properties through SetDocument2UI. It then loads the currency pairs
 * for the document's FnMkTnTpCd and UnitType, and calls AddAuthorzerData, which sends an R419
 * request and stores the returned role code in submissionInfo. That order matters, because the
 * lookup and the R419 request read properties that SetDocument2UI fills. OnSubConfirm validates
 * the authorizer rule set, writes the chosen authorizer and phone into the shared request, and
 * submits it. On success it shows a message chosen by GetContent, may fire a quick price lock, and
 * closes the window with DialogResult true.
 */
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
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Allemex.Communication.VO.P8.A0551EA21;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 外汇掉期制单(询盘成交)/外汇普通交易制单(询盘成交)确认ViewModel
    /// </summary>
    public class ForwardSettlementExConfrimViewModel : BaseViewModel
    {
        /// <summary>
        /// 下一授权人验证规则名
        /// </summary>
        string authorizerRule = "AuthorizerRule";

        /// <summary>
        /// Filled once in the constructor from PairCache. AddAuthorzerData matches CurrencyPair
        /// against each entry's CcyPairEngShtNm to pick the currency code sent to R419. A null
        /// list, an empty list or no match makes AddAuthorzerData return an empty string.
        /// </summary>
        List<Allemex.Communication.VO.P8.A0551EA21.CCYPAIRVo> currencyPairList;

        /// <summary>
        /// The one service instance used for all three server calls here: the R419 authorizer
        /// lookup, the EA10 trade submit and the E434 quick price lock.
        /// </summary>
        protected IForeignExChangeBllService service = new ForeignExChangeBllService();

        /// <summary>
        /// 外汇兑换单据提交请求VO
        /// </summary>
        RequestA0551EA10 request;


        /// <summary>
        /// Starts as "0" and is overwritten with SndMsgRpInd from each non-null R419 response. Only
        /// a value of "1" lets AddAuthorzerData take the returned role code and operator list.
        /// </summary>
        string sndMsgRpInd="0";

        /// <summary>
        /// 快速锁价开关
        /// </summary>
        bool isQuickSkip;

        /// <summary>
        /// 下一步骤的角色编号
        /// </summary>
        string submissionInfo;

        /// <summary>
        /// 是否 显示债证确认开关
        /// </summary>
        Visibility bondCheckedVisibility;

        /// <summary>
        /// 是否 显示债证确认开关
        /// </summary>
        public Visibility BondCheckedVisibility
        {
            // Set only in SetDocument2UI: Collapsed when the document carries no bond account id,
            // Visible otherwise.
            get { return bondCheckedVisibility; }
            set { this.Set(() => this.BondCheckedVisibility, ref bondCheckedVisibility, value); }
        }

        #region UI绑定字段/属性
        /// <summary>
        /// A plain auto-property with no change notification. It is set once from the document,
        /// then read for the pair lookup and for the type code mapping in AddAuthorzerData.
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// The "01" default is replaced by the document's value in SetDocument2UI. UnitType later
        /// picks the branch in GetContent and, when it is "06", allows the quick price lock in
        /// OnSubConfirm.
        /// </summary>
        string unitType = "01";// "00(空)01（私人）10（机构)06（金条）09（白银）15（毛利率）16（期权）";
        public string UnitType
        {
            get { return unitType; }
            set { this.Set(() => this.UnitType, ref unitType, value); }
        }
        string unitTypeDesc;
        public string UnitTypeDesc
        {
            get { return unitTypeDesc; }
            set { this.Set(() => this.UnitTypeDesc, ref unitTypeDesc, value); }
        }

        string pdOrdTpCd;
        public string PdOrdTpCd
        {
            get { return pdOrdTpCd; }
            set
            {
                // Besides storing the code, a non-empty value refreshes PdOrdTpCdDesc from the
                // parameter cache. SetDocument2UI assigns PdOrdTpCdDesc directly right after this
                // setter, so the document's description wins over the looked-up one.
                this.Set(() => this.PdOrdTpCd, ref pdOrdTpCd, value);
                if (!string.IsNullOrEmpty(PdOrdTpCd))
                {
                    PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, PdOrdTpCd);
                }
            }
        }
        string pdOrdTpCdDesc;
        public string PdOrdTpCdDesc
        {
            get { return pdOrdTpCdDesc; }
            set { this.Set(() => this.PdOrdTpCdDesc, ref pdOrdTpCdDesc, value); }
        }

        /// <summary>
        /// A public field with a placeholder value. SetDocument2UI replaces it with the parameter
        /// name found for the document's ItemCategory.
        /// </summary>
        public string itemCategoryDesc = "01";
        public string ItemCategoryDesc
        {
            get { return itemCategoryDesc; }
            set { this.Set(() => this.ItemCategoryDesc, ref itemCategoryDesc, value); }
        }

        string currencypair;

        /// <summary>
        /// 产品名称
        /// </summary>
        public string CurrencyPair
        {
            get { return currencypair; }
            set { this.Set(() => this.CurrencyPair, ref currencypair, value); }
        }
        /// <summary>
        /// A public field that SetDocument2UI overwrites with the document's direction description.
        /// </summary>
        public string fnMkTnDrcCdDesc = "01";
        public string FnMkTnDrcCdDesc
        {
            get { return fnMkTnDrcCdDesc; }
            set { this.Set(() => this.FnMkTnDrcCdDesc, ref fnMkTnDrcCdDesc, value); }
        }
        string currencyAccount1;
        /// <summary>
        /// 账户名称1
        /// </summary>
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set { this.Set(() => this.CurrencyAccount1, ref currencyAccount1, value); }
        }
        string currencyAccount2;
        /// <summary>
        /// 账户名称2
        /// </summary>
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set { this.Set(() => this.CurrencyAccount2, ref currencyAccount2, value); }
        }
        /// <summary>
        /// Holds the document's balance text. AddAuthorzerData converts it to a number for the R419
        /// amount, and it takes priority over AccountBalance2.
        /// </summary>
        string accountBalance1;
        /// <summary>
        /// 账户币种余额1
        /// </summary>
        public string AccountBalance1
        {
            get { return accountBalance1; }
            set { this.Set(() => this.AccountBalance1, ref accountBalance1, value); }
        }
        string accountBalance2;
        /// <summary>
        /// 账户币种余额2
        /// </summary>
        public string AccountBalance2
        {
            get { return accountBalance2; }
            set { this.Set(() => this.AccountBalance2, ref accountBalance2, value); }
        }
        string fnMktSplLmt;
        /// <summary>
        /// 起购金额
        /// </summary>
        public string FnMktSplLmt
        {
            get { return fnMktSplLmt; }
            set { this.Set(() => this.FnMktSplLmt, ref fnMktSplLmt, value); }
        }
        string aplyamt;
        /// <summary>
        /// 起购金额币种
        /// </summary>
        public string AplyAmt
        {
            get { return aplyamt; }
            set { this.Set(() => this.AplyAmt, ref aplyamt, value); }
        }
        string transactionMode;
        /// <summary>
        /// 委托方式
        /// </summary>
        public string TransactionMode
        {
            get { return transactionMode; }
            set { this.Set(() => this.TransactionMode, ref transactionMode, value); }
        }

        decimal? intentionalPrice;
        /// <summary>
        /// 意向价格
        /// </summary>
        public decimal? IntentionalPrice
        {
            get { return intentionalPrice; }
            set { this.Set(() => this.IntentionalPrice, ref intentionalPrice, value); }
        }

        string proximalTermCd;

        /// <summary>
        /// 期Ａ期限
        /// </summary>
        public string ProximalTermCd
        {
            get { return proximalTermCd; }
            set { this.Set(() => this.ProximalTermCd, ref proximalTermCd, value); }
        }
        string remoteTermCd;
        /// <summary>
        /// 期Ｂ期限
        /// </summary>
        public string RemoteTermCd
        {
            get { return remoteTermCd; }
            set { this.Set(() => this.RemoteTermCd, ref remoteTermCd, value); }
        }


        string proximalSetlDt;
        /// <summary>
        /// 期Ａ交割日期
        /// </summary>
        public string ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set { this.Set(() => this.ProximalSetlDt, ref proximalSetlDt, value); }
        }

        string remoteSetlDt;
        /// <summary>
        /// 期Ｂ交割日期
        /// </summary>
        public string RemoteSetlDt
        {
            get { return remoteSetlDt; }
            set { this.Set(() => this.RemoteSetlDt, ref remoteSetlDt, value); }
        }

        decimal? stopLossPice;
        /// <summary>
        /// 止损价
        /// </summary>
        public decimal? StopLossPice
        {
            get { return stopLossPice; }
            set { this.Set(() => this.StopLossPice, ref stopLossPice, value); }
        }
        decimal? stopEarningsPice;
        /// <summary>
        /// 止盈价
        /// </summary>
        public decimal? StopEarningsPice
        {
            get { return stopEarningsPice; }
            set { this.Set(() => this.StopEarningsPice, ref stopEarningsPice, value); }
        }

        string dstltxnddlncd;
        /// <summary>
        /// 成交截止时间
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get { return dstltxnddlncd; }
            set { this.Set(() => this.DstlTxnDdlnCd, ref dstltxnddlncd, value); }
        }

        string dstltxnddlncddesc = "";
        /// <summary>
        /// 成交截止时间
        /// </summary>
        public string DstlTxnDdlnCdDesc
        {
            get { return dstltxnddlncddesc; }
            set { this.Set(() => this.DstlTxnDdlnCdDesc, ref dstltxnddlncddesc, value); }
        }

        string frCltFxTnCstTlrnNVal;
        /// <summary>
        /// 成交允许价
        /// </summary>
        public string FrCltFxTnCstTlrnNVal
        {
            get { return frCltFxTnCstTlrnNVal; }
            set { this.Set(() => this.FrCltFxTnCstTlrnNVal, ref frCltFxTnCstTlrnNVal, value); }
        }


        /// <summary>
        /// Holds the value date reformatted to "yyyy/MM/dd" by SetDocument2UI.
        /// </summary>
        string sddt;
        /// <summary>
        /// 起息日
        /// </summary>
        public string Sddt
        {
            get { return sddt; }
            set { this.Set(() => this.Sddt, ref sddt, value); }
        }

        DateTime? cutoffTime;
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime? CutoffTime
        {
            get { return cutoffTime; }
            set { this.Set(() => this.CutoffTime, ref cutoffTime, value); }
        }

         

        /// <summary>
        /// Holds the cut-off text reparsed to "yyyy/MM/dd HH:mm". It is null when the document's
        /// text does not parse.
        /// </summary>
        string cutoffTimeDesc;
        /// <summary>
        /// 截点时间
        /// </summary>
        public string CutoffTimeDesc
        {
            get { return cutoffTimeDesc; }
            set { this.Set(() => this.CutoffTimeDesc, ref cutoffTimeDesc, value); }
        }

        string statcdnmdsc;
        /// <summary>
        /// 交易状态
        /// </summary>
        public string StatCdNmDsc
        {
            get { return statcdnmdsc; }
            set { this.Set(() => this.StatCdNmDsc, ref statcdnmdsc, value); }
        }
        string transactionCode;
        /// <summary>
        /// 交易代码
        /// </summary>
        public string TransactionCode
        {
            get { return transactionCode; }
            set { this.Set(() => this.TransactionCode, ref transactionCode, value); }
        }
        string purpose;
        /// <summary>
        /// 用途代码
        /// </summary>
        public string Purpose
        {
            get { return purpose; }
            set { this.Set(() => this.Purpose, ref purpose, value); }
        }

        string purposeDesc;
        /// <summary>
        /// 用途代码描述
        /// </summary>
        public string PurposeDesc
        {
            get { return purposeDesc; }
            set { this.Set(() => this.PurposeDesc, ref purposeDesc, value); }
        }
        string detailedUse;
        /// <summary>
        /// 用途
        /// </summary>
        public string DetailedUse
        {
            get { return detailedUse; }
            set { this.Set(() => this.DetailedUse, ref detailedUse, value); }
        }

        string instructionsNo;
        /// <summary>
        /// 说明书编号
        /// </summary>
        public string InstructionsNo
        {
            get { return instructionsNo; }
            set { this.Set(() => this.InstructionsNo, ref instructionsNo, value); }
        }
        string abstractcode;
        /// <summary>
        /// 摘要
        /// </summary>
        public string Abstract
        {
            get { return abstractcode; }
            set { this.Set(() => this.Abstract, ref abstractcode, value); }
        }

        /// <summary>
        /// Passed as SecDepId to SecDepConfirmWindow when the bond confirmation command runs.
        /// </summary>
        string wrntOflnAgrmBTLNNUM = "";

        /// <summary>
        /// Passed as SecDepAccount to SecDepConfirmWindow. An empty value also hides the bond
        /// section and sets IsCheckReadBond in SetDocument2UI.
        /// </summary>
        string bondAccId = "";

        string remarks;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get { return remarks; }
            set { this.Set(() => this.Remarks, ref remarks, value); }
        }
        /// <summary>
        /// Read from the current user on every get, so it always reflects Environments at the time
        /// of binding.
        /// </summary>
        public string UserName
        {
            get
            {
                return Environments.Instance.CurUser.EntpOprNm;
            }
        }

        OprItem authorizer;

        /// <summary>
        /// 下一个授权人
        /// </summary>
        public OprItem Authorizer
        {
            get { return authorizer; }
            set { this.Set(() => this.Authorizer, ref authorizer, value); }
        }


        /// <summary>
        /// Reset to null at the start of AddAuthorzerData. It is given a list only when R419
        /// answers with indicator "1", role "1003" and a non-null operator list.
        /// </summary>
        ObservableCollection<OprItem> authorizaDataSource;

        /// <summary>
        /// 下一授权人列表
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { this.Set(() => this.AuthorizaDataSource, ref authorizaDataSource, value); }
        }

        /// <summary>
        /// Turns true only together with AuthorizaDataSource. The authorizer validation rule
        /// requires a selection only while this is true.
        /// </summary>
        bool authorizaEnabled = false;

        /// <summary>
        /// 授权人控件是否可用
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { this.Set(() => this.AuthorizaEnabled, ref authorizaEnabled, value); }
        }

        /// <summary>
        /// Starts true and is set false when the R419 call throws. SetDocument2UI runs before
        /// AddAuthorzerData, so the check there always sees the initial true.
        /// </summary>
        bool isAuthorzerDataEnabled = true;

        /// <summary>
        /// 授权人控件是否能选择
        /// </summary>
        public bool IsAuthorzerDataEnabled
        {
            get { return isAuthorzerDataEnabled; }
            set { this.Set(() => this.IsAuthorzerDataEnabled, ref isAuthorzerDataEnabled, value); }
        }

        string moveTelNo;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MoveTelNo
        {
            get { return moveTelNo; }
            set { this.Set(() => this.MoveTelNo, ref moveTelNo, value); }
        }

        #endregion

        #region 字段/属性
        /// <summary>
        /// Set true in SetDocument2UI when there is no bond account, and reset to false if the
        /// authorizer lookup fails.
        /// </summary>
        bool isCheckReadBond;
        /// <summary>
        /// 是否已查看保税
        /// </summary>
        public bool IsCheckReadBond
        {
            get { return isCheckReadBond; }
            set { this.Set(() => this.IsCheckReadBond, ref isCheckReadBond, value); }
        }

        /// <summary>
        /// Label text for the authorizer field, assigned once at the end of the constructor.
        /// </summary>
        string nextAuthChkName;
        /// <summary>
        /// 下一授权人
        /// </summary>
        public string NextAuthChkName
        {
            get { return nextAuthChkName; }
            set { this.Set(() => this.NextAuthChkName, ref nextAuthChkName, value); }
        }
        #endregion

        #region 命令
        ICommand subConfirmCommand;
        public ICommand SubConfirmCommand
        {
            // Created on first access and reused afterwards, so the view always binds to the same
            // command instance.
            get { return subConfirmCommand ?? (subConfirmCommand = new RelayCommand(OnSubConfirm)); }
        }

        ICommand closeCommand;
        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }
        #endregion

        #region 债证查看按钮
        ICommand checkReadBondCommand;
        public ICommand CheckReadBondCommand
        {
            get { return checkReadBondCommand ?? (checkReadBondCommand = new RelayCommand(OnCheckReadBondAction)); }
        }

        ICommand bondConfirmedDocCommand;
        public ICommand BondConfirmedDocCommand
        {
            get { return bondConfirmedDocCommand ?? (bondConfirmedDocCommand = new RelayCommand(OnBondConfirmedDocAction)); }
        }
        
        /// <summary>
        /// 挂单成交-债证书确认
        /// </summary>
        private void OnBondConfirmedDocAction()
        {
            // Opens the bond confirmation window modally with the bond number and account copied
            // from the document. The call blocks until that window closes.
            new SecDepConfirmWindow { SecDepId = wrntOflnAgrmBTLNNUM, SecDepAccount = bondAccId }.ShowDialog();
        }

        /// <summary>
        /// 主要用于指定的债证查看使用
        /// </summary>
        private void OnCheckReadBondAction()
        {
        }

        #endregion


        /// <summary>
        /// requestEA10 is kept by reference and filled further in OnSubConfirm before it is sent.
        /// docInfo only supplies the values shown in the dialog.
        /// </summary>
        public ForwardSettlementExConfrimViewModel(RequestA0551EA10 requestEA10, DocumentationInfo docInfo)
            : base()
        {
            this.request = requestEA10;
            this.SetDocument2UI(docInfo);

            // This must run after SetDocument2UI, because it reads the FnMkTnTpCd and UnitType
            // copied from the document. The list is copied so that AddAuthorzerData works on a
            // private list.
            currencyPairList = new List<Allemex.Communication.VO.P8.A0551EA21.CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, UnitType, ""));

            //加载下一个授权人
            submissionInfo = AddAuthorzerData();
            // Set after the lookup, so the label is present whether or not R419 returned any
            // authorizers.
            NextAuthChkName = "下一授权人：";
        }

        /// <summary>
        /// Copies every display value from the document into the bound properties. Date values are
        /// reformatted for display, while bond and quick-lock values go into private fields used
        /// later by the commands.
        /// </summary>
        private void SetDocument2UI(DocumentationInfo docInfo)
        {
            this.FnMkTnTpCd = docInfo.FnMkTnTpCd;
            this.UnitType = docInfo.UnitType;
            this.UnitTypeDesc = docInfo.UnitTypeDesc;
            // The PdOrdTpCd setter fills PdOrdTpCdDesc from the parameter cache. The next line
            // then replaces that with the document's own description.
            this.PdOrdTpCd = docInfo.PdOrdTpCd;
            this.PdOrdTpCdDesc = docInfo.PdOrdTpCdDesc;
            // Resolves the category code to its display name through the parameter cache, using a
            // fixed source key.
            this.ItemCategoryDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", docInfo.ItemCategory);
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
            this.CutoffTime = docInfo.CutoffTime;
            // Parses the document's cut-off text and prints it with the invariant culture. A value
            // that does not parse leaves CutoffTimeDesc null rather than throwing here.
            this.CutoffTimeDesc = docInfo.CutoffTimeDesc.ParseDateTime()?.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
            this.IntentionalPrice = docInfo.IntentionalPrice;
            this.StatCdNmDsc = docInfo.StatCdNmDsc;
            this.TransactionCode = docInfo.TransactionCode;
            this.Purpose = docInfo.Purpose;
            this.PurposeDesc = docInfo.PurposeDesc;
            this.DetailedUse = docInfo.DetailedUse;
            this.InstructionsNo = docInfo.InstructionsNo;
            this.Abstract = docInfo.Abstract;
            this.Remarks = docInfo.Remarks;
            // Kept in a private field because only OnSubConfirm reads it, as one of the conditions
            // for calling the quick price lock.
            this.isQuickSkip = docInfo.IsQuickSkip;
            this.TransactionMode = docInfo.TransactionMode;
            // Both settlement dates and the value date are turned into "yyyy/MM/dd" strings for
            // display.
            this.ProximalSetlDt = docInfo.ProximalSetlDt.ParseExactValueToStr(format: "yyyy/MM/dd");
            this.ProximalTermCd = docInfo.ProximalTermCd;
            this.RemoteSetlDt = docInfo.RemoteSetlDt.ParseExactValueToStr(format: "yyyy/MM/dd");
            this.RemoteTermCd = docInfo.RemoteTermCd;
            this.FrCltFxTnCstTlrnNVal = docInfo.FrCltFxTnCstTlrnNVal;
            this.Sddt = docInfo.Sddt.ParseExactValueToStr(format: "yyyy/MM/dd");

            this.wrntOflnAgrmBTLNNUM = docInfo.WrntOflnAgrmBTLNNUM;
            this.bondAccId = docInfo.BondAccId;
            // Hides the bond confirmation control when the document has no bond account id.
            this.BondCheckedVisibility = string.IsNullOrEmpty(bondAccId) ? Visibility.Collapsed : Visibility.Visible;

            //如果 如果是保税或者异地交易，授权人可以选择,且刚进入不可操作制单按钮，需要显示查看。
            if (string.IsNullOrEmpty(bondAccId) && IsAuthorzerDataEnabled)
            {
                // Reached only when there is no bond account, because IsAuthorzerDataEnabled still
                // holds its initial true at this point.
                IsCheckReadBond = true;
            } 
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OnCloseAction()
        {
            // The Window may be null if the view model is not attached to a window, so closing
            // does nothing in that case.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }

        /// <summary>
        /// 增加 授权人数据
        /// </summary>
        /// <returns></returns>
        private string AddAuthorzerData()
        {
            // The default role code that is returned when a matching pair is found but R419 does
            // not supply a code: a null response, an indicator other than "1", or an exception.
            string WFEXTRPID = "1001";

            // Clears any earlier authorizer list and disables the control before each lookup, so a
            // failed call leaves nothing selectable.
            this.AuthorizaDataSource = null;
            this.AuthorizaEnabled = false;
            RequestA0551R419 request = new RequestA0551R419();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            string cmdtyCcyCd = "", boppnmlpnamt = "";
            // Without a matching currency pair no request is sent and the method returns an empty
            // string. GetContent then produces no message for that value.
            if (currencyPairList != null)
            {
                if (currencyPairList.Count > 0)
                {
                    // Finds the pair whose short English name equals the displayed CurrencyPair.
                    // The first match is used.
                    var list = currencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm == CurrencyPair);
                    if (list != null)
                    {
                        // The first balance wins. For example, AccountBalance1 "5000" sends the
                        // pair's commodity currency with amount "5000". If both balances are
                        // empty, the currency and amount stay empty strings but the request is
                        // still sent.
                        if (!string.IsNullOrEmpty(AccountBalance1))
                        {
                            cmdtyCcyCd = list.CmdtyCcyCd;
                            // Round-trips the text through double to normalise it under the
                            // current culture. For example, "1000.50" becomes "1000.5".
                            boppnmlpnamt = Convert.ToDouble(this.AccountBalance1).ToString();
                        }
                        else if (!string.IsNullOrEmpty(AccountBalance2))
                        {
                            cmdtyCcyCd = list.ValCcyCd;
                            boppnmlpnamt = Convert.ToDouble(this.AccountBalance2).ToString();
                        }
                        request.VldInd = "0";
                        request.NmlPnpCcyCd = cmdtyCcyCd;
                        request.BOPNmlPnAmt = boppnmlpnamt;
                        request.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
                        request.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
                        // Maps the document's type code to the code R419 expects. "00001001" maps
                        // to "20011004", "00001000" maps to "20011003", and any other value keeps
                        // the default "20011003".
                        string fnMkTnTpCd = "20011003";
                        if (FnMkTnTpCd == "00001001")
                            fnMkTnTpCd = "20011004";
                        else if (FnMkTnTpCd == "00001000")
                            fnMkTnTpCd = "20011003";
                        request.FnMkTnTpCd = fnMkTnTpCd;
                        request.WFEXTRPID = WFEXTRPID;
                        try
                        {
                            // A null response leaves the default WFEXTRPID and an empty authorizer
                            // list.
                            ResponseA0551R419 response = service.LoadA0551R419(request);
                            if (response != null)
                            {
                                sndMsgRpInd = response.SndMsgRpInd;
                                // Only an indicator of "1" means the server returned workflow
                                // data. Any other value falls through and the default role code is
                                // kept.
                                if (response.SndMsgRpInd == "1")
                                {
                                    // The authorizer list is shown only for role "1003". For other
                                    // roles the returned code is still stored, but there is
                                    // nothing to choose.
                                    if (response.OprList != null && response.OprRlID== "1003")
                                    {
                                        AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                                        AuthorizaEnabled = true;
                                    }
                                    // Assigned even when OprList is null, so the returned role
                                    // alone decides which message GetContent shows later.
                                    WFEXTRPID = response.OprRlID;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is shown and the authorizer choice and the bond flag are
                            // switched off. The method still returns the default code.
                            ex.ProcessException("选下一授权人报错", new ExceptonMessageWindow());
                            IsAuthorzerDataEnabled = false;
                            IsCheckReadBond = false;
                        }

                        // The returned value becomes submissionInfo. For example, a role of "1002"
                        // later makes GetContent show the review reminder.
                        return WFEXTRPID;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubConfirm()
        {
            // Runs only the authorizer rule set. A missing required authorizer or an invalid phone
            // number stops the submit before any server call.
            if (!(this.Validate(authorizerRule)))
                return;

            // An authorizer is optional when none were offered. In that case the next-handler
            // fields in the request keep whatever value they already had.
            if (Authorizer != null)
            {
                request.NxtStepPcsgStffNm = Authorizer.EntpOprNm;
                request.WrkOrdrNextPcsgPsnID = Authorizer.EntpOprID;
            }
            // These fields are written into the request passed to the constructor, so repeated
            // submits reuse and overwrite the same object.
            request.MblPhNo = this.MoveTelNo;
            try
            {
                // Submission counts as successful only when FxTnARID is non-empty. Otherwise the
                // dialog stays open and no message is shown.
                ResponseA0551EA10 response = service.ForeignExChangeSubmitTrade(request);
                if (response != null)
                {
                    if (!string.IsNullOrEmpty(response.FxTnARID))
                    {
                        // Shows the success message, and may open the price inquiry dialog, before
                        // any quick lock is attempted.
                        Ea10ServerSuccess(response, request.EBnkgBigAmtTxnInd);

                        #region 撮合交易
                        ResponseA0551E434 crossResponse = null;
                        //锁价请求返回0,表示锁价挂盘,进入盘面后，调用立即成交按钮接口。  1:表示锁价成功，进入成交流程。
                        if (response.RqsMsgIDNo == "3" && isQuickSkip && UnitType == "06" && !string.IsNullOrEmpty(response.ShrctTnArID))
                        {
                            // Built entirely from the submit response: the shortcut id, the
                            // related contract id and the deal price.
                            Allemex.Communication.VO.P8.A0551E434.RequestA0551E434 crossRequest = new Allemex.Communication.VO.P8.A0551E434.RequestA0551E434
                            {
                                ShrctTnArID = response.ShrctTnArID,
                                FnMkTnARID = response.RltvARID,
                                FrCltFxTnCstDstlPrc = response.FrCltFxTnCstDstlPrc
                            };

                            try
                            {
                                crossResponse = service.QuickPriceSkip434(crossRequest);
                                if (crossResponse != null)
                                {
                                    // Only PROCSTATUS "1" shows the matched message with both ids.
                                    // Any other status passes silently to closing the dialog.
                                    if (crossResponse.PROCSTATUS == "1")
                                    {
                                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                                        dictionary.Add("锁价交易,编号：", response.RltvARID);
                                        dictionary.Add("快捷锁价,编号：", response.ShrctTnArID);
                                        ConfirmMessageBox.ShowAttach("提交成功", "尊敬的客户，您提交的", dictionary, "匹配成功！", MessageBoxButton.OK);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The trade itself was already accepted, so a failed lock still
                                // closes the dialog with a true result after the error is shown.
                                ex.ProcessException("自动匹配失败", new ExceptonMessageWindow());
                                this.Window.DialogResult = true;
                                return;
                            }
                        }
                        #endregion

                        // Closing with true tells the caller the trade was submitted, whether or
                        // not a quick lock ran.
                        this.Window.DialogResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers the submit and the success message. The dialog stays
                // open, so the user can retry.
                ex.ProcessException("制单录入提交失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Shows the transaction number, plus the contract number when the server returned one. The
        /// message text comes from GetContent, and an empty text means no box is shown.
        /// </summary>
        private void Ea10ServerSuccess(ResponseA0551EA10 response, string eBnkgBigAmtTxnInd)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("流水编号：", response.FxTnARID);
            string amalgamNo = string.Empty;
            if (!string.IsNullOrEmpty(response.RltvARID))
            {
                dictionary.Add("合约编号：", response.RltvARID);
                // When RltvARID is empty, amalgamNo stays empty. For role "1001" with UnitType
                // "01", GetContent then reports that the contract number is missing.
                amalgamNo = response.RltvARID;
            }
            string content = GetContent(this.submissionInfo, amalgamNo, this.UnitType, response.FxTnARID, eBnkgBigAmtTxnInd);
            // For example, a price inquiry that closes with true makes GetContent return "", so no
            // second success box appears.
            if (!string.IsNullOrWhiteSpace(content))
                ConfirmMessageBox.ShowAttach("提交成功", content, dictionary, null, MessageBoxButton.OK);
        }

        /// <summary>
        /// 获取提示内容
        /// </summary>
        /// <param name="submissionInfo"></param>
        /// <param name="rltvARID"></param>
        /// <param name="UnitType"></param>
        /// <param name="fxTnARID"></param>
        /// <returns></returns>
        protected string GetContent(string submissionInfo, string rltvARID, string UnitType, string fxTnARID, string eBnkgBigAmtTxnInd)
        {
            // The message is chosen first by the role code from AddAuthorzerData, then for "1001"
            // by UnitType. Any combination not listed, including an empty role code, returns "".
            string content = "";
            #region 提示消息
            switch (submissionInfo)
            {
                case "1001":
                    switch (UnitType)
                    {
                        case "01":
                            {
                                if (!string.IsNullOrEmpty(rltvARID))
                                {
                                    // Opens the price inquiry window modally for the new contract.
                                    // The message is set only when that window closes without a
                                    // true result.
                                    var priceInquiry = new PriceInquiryForwarWindow();
                                    ForwarPriceInquiryViewModel viewmodel = new ForwarPriceInquiryViewModel(rltvARID, fxTnARID);
                                    priceInquiry.DataContext = viewmodel;
                                    bool? result = priceInquiry.ShowDialog();
                                    if (result == null || result == false)
                                    {
                                        content = "询价取消！请在询价列表进行询价操作";
                                    }
                                }
                                else
                                {
                                    // Shows its own message box and returns "", so the caller
                                    // shows no success box.
                                    ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                                    content = "";
                                }
                            }
                            break;
                        case "06":
                            {
                                content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                            }
                            break;
                        case "10":
                            {
                                // Only the exact value "0" gives the short message. Any other
                                // value, including null, gives the large-amount text.
                                if (eBnkgBigAmtTxnInd == "0")
                                {
                                    content = "尊敬的客户，您的订单单据已提交银行处理！";
                                }
                                else
                                {
                                    content = "尊敬的客户，您的订单单据已提交银行处理，因您的订单金额较大，需银行授权后方可生效，如有疑问请及时联系经办机构。";
                                }
                            }
                            break;
                    }
                    break;
                // These two cases do not depend on UnitType or on the contract number.
                case "1002":
                    content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核";
                    break;
                case "1003":
                    content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    break;
            }
            #endregion
            return content;
        }

        /// <summary>
        /// 设置验证规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Keeps the base rules and adds a named set that OnSubConfirm validates through
            // authorizerRule.
            base.SetValidtionRule();

            base.RuleSet(authorizerRule, () =>
            {
                // The rule fails only when authorizers were offered and none is chosen.
                RuleFor(() => this.Authorizer).When(() => this.AuthorizaEnabled && this.Authorizer == null).WithMessge("下一授权人不能为空");
                // An empty phone number passes. A non-empty one must satisfy
                // VerificationUtils.IsHandset.
                RuleFor(() => this.MoveTelNo).When(() => !string.IsNullOrEmpty(MoveTelNo) && !VerificationUtils.IsHandset(MoveTelNo)).WithMessge("手机号码输入错误");
            });
        }

    }
}
