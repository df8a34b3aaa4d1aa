/*
 * Drives the review, authorization and detail dialog for one foreign-exchange order, identified by
 * its order id. On view load it fetches the order through the review service and turns its codes
 * into display names through ParamHandler. It then decides from the order's date rules whether the
 * order may pass. Unless the window is the detail type, it also fetches the list of people who can
 * authorize next. The confirm command sends a reject request or a pass request depending on
 * MsgIDNo, which loading forces to "0" when passing is not allowed. A pass reply with code "3" may
 * chain a quick-lock match call and open a price inquiry dialog, and two named validation rule
 * sets gate the two submissions.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Core;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Common.Cache;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551E434;
using Allemex.Communication.VO.P8.A0551EA11;
using Allemex.Communication.VO.P8.A0541ET61;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0551EA04;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Takes change notification (Set, RaisePropertyChanged), validation (RuleSet, Validate), the
    /// dialog Window and SafeLoadOperation from BasePanelItemViewModel; most properties are plain
    /// bound values that InitAuthorization fills once from a single reply.
    /// </summary>
    public class CheckAuthorizeViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Both services are public, so a caller can assign them before the view loads; ViewLoaded
        /// creates default implementations only when they are still null. service loads the order
        /// and submits pass or reject, while serviceAuth loads authorizers and runs the quick-lock
        /// match.
        /// </summary>
        public IReviewAndAuthorizationService service;
        public IForeignExChangeBllService serviceAuth;
        #region My region
        /// <summary>
        /// 是否可以首先汇报日期
        /// </summary>
        private bool showContentType = true;

        #region 校验
        /// <summary>
        /// 下一授权人
        /// </summary>
        private readonly string SubAuthorizer = "SubAuthorizer";
        /// <summary>
        /// 不通过原因
        /// </summary>
        private readonly string SubImpenetrablyReason = "SubImpenetrablyReason";
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// 页面类型 1002 复核 1003 授权
        /// </summary>
        private string windowtype = "";

        /// <summary>
        /// 单据id
        /// </summary>
        private string fxTnARID = "";

        /// <summary>
        /// 外汇即期交易 方向 买卖 交易方向（代码） 默认01买入
        /// </summary>
        private string fnmktndrcd = "01";

        /// <summary>
        /// 币种1金额（未格式化）
        /// </summary>
        private string Currency1Amout;

        /// <summary>
        /// 币种2金额（未格式化）
        /// </summary>
        private string Currency2Amout;

        /// <summary>
        /// 审核是否通信标识
        /// </summary>
        private string msgIDNo = "2";
        /// <summary>
        /// Request message code sent with a pass and read throughout: the constructor sets "1" for
        /// review windows, loading sets "0" when passing is blocked, and "0" routes confirm to the
        /// reject path. Values "1" and "3" allow authorizer selection in MsgIDNoChange, and the
        /// default "2" stays for other windows.
        /// </summary>
        public string MsgIDNo
        {
            get { return msgIDNo; }
            set
            {
                // PropertyChangedEx watches this property name, so a change to a non-empty value
                // also re-runs MsgIDNoChange and resets the authorizer state.
                Set(() => MsgIDNo, ref msgIDNo, value);
            }
        }

        /// <summary>
        ///     单据状态
        /// </summary>
        private string documentStatus;

        /// <summary>
        /// Holds the display name of the approval status looked up during load, not the raw status
        /// code.
        /// </summary>
        public string DocumentStatus
        {
            get { return documentStatus; }
            set { Set(() => DocumentStatus, ref documentStatus, value); }
        }

        /// <summary>
        ///     详情界面是否隐藏
        /// </summary>
        private Visibility detailvisibility;

        /// <summary>
        /// Visibility defaults to Visible, so both the detail and the authorization panels show
        /// until InitAuthorization picks one; a load that fails earlier leaves both visible.
        /// </summary>
        public Visibility Detailvisibility
        {
            get { return detailvisibility; }
            set { Set(() => Detailvisibility, ref detailvisibility, value); }
        }

        /// <summary>
        ///     统一授权隐藏
        /// </summary>
        private Visibility unityvisibility;

        public Visibility Unityvisibility
        {
            get { return unityvisibility; }
            set { Set(() => Unityvisibility, ref unityvisibility, value); }
        }

        #region 头部信息
        /// <summary>
        /// 单元类型
        /// </summary>
        private string unitType;

        public string UnitType
        {
            get { return unitType; }
            set { Set(() => UnitType, ref unitType, value); }
        }
        /// <summary>
        /// Filled from the reply's PDID during load and sent as the transaction type in the
        /// authorizer query, so AddAuthorzerData has to run after it is set, as InitAuthorization
        /// does.
        /// </summary>
        public string PdId;

        /// <summary>
        /// 产品类型
        /// </summary>
        public string FrCltFxTnPDTpCd;

        /// <summary>
        /// 单元类型ID
        /// </summary>
        private string unitTypeID;

        public string UnitTypeID
        {
            get { return unitTypeID; }
            set { Set(() => UnitTypeID, ref unitTypeID, value); }
        }

        /// <summary>
        ///     产品订单类型
        /// </summary>
        private string pdOrdTpCd;

        public string PdOrdTpCd
        {
            get { return pdOrdTpCd; }
            set { Set(() => PdOrdTpCd, ref pdOrdTpCd, value); }
        }

        /// <summary>
        ///     产品订单类型描述
        /// </summary>
        private string pdordtpcddesc;

        public string PdOrdTpCdDesc
        {
            get { return pdordtpcddesc; }
            set { Set(() => PdOrdTpCdDesc, ref pdordtpcddesc, value); }
        }

        /// <summary>
        ///     项下类别
        /// </summary>
        private string itemCategory;

        public string ItemCategory
        {
            get { return itemCategory; }
            set { Set(() => ItemCategory, ref itemCategory, value); }
        }

        /// <summary>
        ///     币种对
        /// </summary>
        private string currencypair;

        public string CurrencyPair
        {
            get { return currencypair; }
            set { Set(() => CurrencyPair, ref currencypair, value); }
        }

        /// <summary>
        ///     外汇即期方向
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnmktndrcd; }
            set { Set(() => FnMkTnDrcCd, ref fnmktndrcd, value); }
        }

        private Visibility fnmktndrVisibility;
        /// <summary>
        /// Assigned only when the business type is not "03", and then visible only for type "01";
        /// for "03" it keeps the enum default, Visible.
        /// </summary>
        public Visibility FnmktndrVisibility
        {
            get { return fnmktndrVisibility; }
            set { Set(() => FnmktndrVisibility, ref fnmktndrVisibility, value); }
        }

        /// <summary>
        ///     币种1账号
        /// </summary>
        private string currencyAccount1;

        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set { Set(() => CurrencyAccount1, ref currencyAccount1, value); }
        }

        /// <summary>
        ///     币种2账号
        /// </summary>
        private string currencyAccount2;

        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set { Set(() => CurrencyAccount2, ref currencyAccount2, value); }
        }

        /// <summary>
        ///     总行货币清算账户余额1
        /// </summary>
        private string accountBalance1;

        public string AccountBalance1
        {
            get { return accountBalance1; }
            set { Set(() => AccountBalance1, ref accountBalance1, value); }
        }

        /// <summary>
        ///     总行货币清算账户余额2
        /// </summary>
        private string accountBalance2;

        public string AccountBalance2
        {
            get { return accountBalance2; }
            set { Set(() => AccountBalance2, ref accountBalance2, value); }
        }
        /// <summary>
        ///     客户交易成交截止时间
        /// </summary>
        private string dstltxnddlncd;
        public string DstlTxnDdlnCd
        {
            get { return dstltxnddlncd; }
            set { Set(() => DstlTxnDdlnCd, ref dstltxnddlncd, value); }
        }


        /// <summary>
        ///     止损价格
        /// </summary>
        private string stopLossPice;

        public string StopLossPice
        {
            get { return stopLossPice; }
            set { Set(() => StopLossPice, ref stopLossPice, value); }
        }

        /// <summary>
        ///     止盈价格
        /// </summary>
        private string stopEarningsPice;

        public string StopEarningsPice
        {
            get { return stopEarningsPice; }
            set { Set(() => StopEarningsPice, ref stopEarningsPice, value); }
        }

        /// <summary>
        ///     余额不足处理方式
        /// </summary>
        private string insufficientBalance;

        public string InsufficientBalance
        {
            get { return insufficientBalance; }
            set { Set(() => InsufficientBalance, ref insufficientBalance, value); }
        }

        /// <summary>
        ///     客户成交截至时间
        /// </summary>
        private string cutoffTime;

        public string CutoffTime
        {
            get { return cutoffTime; }
            set { Set(() => CutoffTime, ref cutoffTime, value); }
        }

        /// <summary>
        ///     起息日
        /// </summary>
        private string setlDt;

        public string SetlDt
        {
            get { return setlDt; }
            set { Set(() => SetlDt, ref setlDt, value); }
        }

        /// <summary>
        ///     意向价格
        /// </summary>
        private string intentionalPrice;

        public string IntentionalPrice
        {
            get { return intentionalPrice; }
            set { Set(() => IntentionalPrice, ref intentionalPrice, value); }
        }

        /// <summary>
        ///     统计代码
        /// </summary>
        private string statisticalCode;

        public string StatisticalCode
        {
            get { return statisticalCode; }
            set { Set(() => StatisticalCode, ref statisticalCode, value); }
        }

        /// <summary>
        ///     交易代码
        /// </summary>
        private string transactionCode;

        public string TransactionCode
        {
            get { return transactionCode; }
            set { Set(() => TransactionCode, ref transactionCode, value); }
        }

        /// <summary>
        ///     批次号
        /// </summary>
        private string instructionsNo;

        public string InstructionsNo
        {
            get { return instructionsNo; }
            set { Set(() => InstructionsNo, ref instructionsNo, value); }
        }

        /// <summary>
        ///     用途
        /// </summary>
        private string purpose;

        public string Purpose
        {
            get { return purpose; }
            set
            {
                Set(() => Purpose, ref purpose, value);
                // PurposeDesc has no backing field and is computed from Purpose, so its change is
                // raised here by hand for bindings to refresh.
                RaisePropertyChanged("PurposeDesc");
            }
        }
        public string PurposeDesc
        {
            get
            {
                // Looks up the display name of the current Purpose code under a fixed
                // source-entity id on every read.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", Purpose);
             
            }

        }
        /// <summary>
        ///     详细用途
        /// </summary>
        private string detailedUse;

        public string DetailedUse
        {
            get { return detailedUse; }
            set { Set(() => DetailedUse, ref detailedUse, value); }
        }

        /// <summary>
        ///     备注
        /// </summary>
        private string remarks;

        public string Remarks
        {
            get { return remarks; }
            set { Set(() => Remarks, ref remarks, value); }
        }


        /// <summary>
        ///     入账时间
        /// </summary>
        private string fiingTime;

        public string FiingTime
        {
            get { return fiingTime; }
            set { Set(() => FiingTime, ref fiingTime, value); }
        }


        /// <summary>
        ///     是否有效期
        /// </summary>
        private Visibility isExpDtVisibility;

        public Visibility IsExpDtVisibility
        {
            get { return isExpDtVisibility; }
            set { Set(() => IsExpDtVisibility, ref isExpDtVisibility, value); }
        }

        /// <summary>
        ///     有效期至
        /// </summary>
        private string expDt;

        public string ExpDt
        {
            get { return expDt; }
            set { Set(() => ExpDt, ref expDt, value); }
        }

        /// <summary>
        ///     制单员
        /// </summary>
        private string tranctionCd;

        public string TranctionCd
        {
            get { return tranctionCd; }
            set { Set(() => TranctionCd, ref tranctionCd, value); }
        }

        /// <summary>
        ///     复核员
        /// </summary>
        private string checkedCd;

        public string CheckedCd
        {
            get { return checkedCd; }
            set { Set(() => CheckedCd, ref checkedCd, value); }
        }

        /// <summary>
        ///     授权员
        /// </summary>
        private string authorizationCd;

        public string AuthorizationCd
        {
			get { return authorizationCd; }
			set
			{
				Set(() => AuthorizationCd, ref authorizationCd, value);
			}
        }

        /// <summary>
        /// 下一授权人
        /// </summary>
        private ObservableCollection<OprItem> authorizaDataSource;

        /// <summary>
        /// Replaced as a whole when the authorizer query succeeds; MsgIDNoChange checks its count
        /// to decide whether selection can be enabled.
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { Set(() => AuthorizaDataSource, ref authorizaDataSource, value); }
        }

        /// <summary>
        /// 选中的授权员
        /// </summary>
        private OprItem authorizer;

        public OprItem Authorizer
        {
            get { return authorizer; }
            set { Set(() => Authorizer, ref authorizer, value); }
        }

        /// <summary>
        /// 授权选项是否可用
        /// </summary>
        private bool authorizaEnabled;

        /// <summary>
        /// Drives both the picker's enabled state and the authorizer validation rule in
        /// SetValidtionRule.
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { Set(() => AuthorizaEnabled, ref authorizaEnabled, value); }
        }

        /// <summary>
        /// 不通过原因
        /// </summary>
        private string impenetrablyReason;

        public string ImpenetrablyReason
        {
            get { return impenetrablyReason; }
            set { Set(() => ImpenetrablyReason, ref impenetrablyReason, value); }
        }

        /// <summary>
        /// 通过按钮是否可用
        /// </summary>
        private bool isPassEnabled;

        /// <summary>
        /// Decided once during load from the order's date rules; when it comes out false, loading
        /// forces MsgIDNo to "0".
        /// </summary>
        public bool IsPassEnabled
        {
            get { return isPassEnabled; }
            set { Set(() => IsPassEnabled, ref isPassEnabled, value); }
        }

        /// <summary>
        ///     实际客户成交意向价格
        /// </summary>
        private Visibility isIntentionalPriceVisibility;

        public Visibility IsIntentionalPriceVisibility
        {
            get { return isIntentionalPriceVisibility; }
            set { Set(() => IsIntentionalPriceVisibility, ref isIntentionalPriceVisibility, value); }
        }


        /// <summary>
        ///     交易目的
        /// </summary>
        public string FxTnPpsCd { get; set; }
        /// <summary>
        ///     交易目的
        /// </summary>
        private string txnPpsCd;

        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set { Set(() => TxnPpsCd, ref txnPpsCd, value); }
        }

        /// <summary>
        ///     交易方式
        /// </summary>
        private string transactionMode;

        public string TransactionMode
        {
            get { return transactionMode; }
            set { Set(() => TransactionMode, ref transactionMode, value); }
        }

        /// <summary>
        ///     原起息日
        /// </summary>
        private string originalSetlDt;

        public string OriginalSetlDt
        {
            get { return originalSetlDt; }
            set { Set(() => OriginalSetlDt, ref originalSetlDt, value); }
        }

        /// <summary>
        ///     原成交价格
        /// </summary>
        private string originalTransactionPrice;

        public string OriginalTransactionPrice
        {
            get { return originalTransactionPrice; }
            set { Set(() => OriginalTransactionPrice, ref originalTransactionPrice, value); }
        }

        /// <summary>
        ///     原交易代码
        /// </summary>
        private string originalTransactionCode;

        public string OriginalTransactionCode
        {
            get { return originalTransactionCode; }
            set { Set(() => OriginalTransactionCode, ref originalTransactionCode, value); }
        }

        /// <summary>
        ///     展期交易期限
        /// </summary>
        private string exhibitionPeriodTerm;

        public string ExhibitionPeriodTerm
        {
            get { return exhibitionPeriodTerm; }
            set { Set(() => ExhibitionPeriodTerm, ref exhibitionPeriodTerm, value); }
        }

        /// <summary>
        ///     展期交易原因
        /// </summary>
        private string exhibitionPeriodReason;

        public string ExhibitionPeriodReason
        {
            get { return exhibitionPeriodReason; }
            set { Set(() => ExhibitionPeriodReason, ref exhibitionPeriodReason, value); }
        }

        /// <summary>
        ///     展期到期日
        /// </summary>
        private string exhibitionPeriodExpireDt;

        public string ExhibitionPeriodExpireDt
        {
            get { return exhibitionPeriodExpireDt; }
            set { Set(() => ExhibitionPeriodExpireDt, ref exhibitionPeriodExpireDt, value); }
        }


        /// <summary>
        ///     近端交易截至日内几点
        /// </summary>
        private string nrEndTxnDdlnCdStr;

        public string NrEndTxnDdlnCdStr
        {
            get { return nrEndTxnDdlnCdStr; }
            set { Set(() => NrEndTxnDdlnCdStr, ref nrEndTxnDdlnCdStr, value); }
        }

        /// <summary>
        ///     远端交易截至日内几点
        /// </summary>
        private string fwdEndTxnDdlnCdStr;

        public string FwdEndTxnDdlnCdStr
        {
            get { return fwdEndTxnDdlnCdStr; }
            set { Set(() => FwdEndTxnDdlnCdStr, ref fwdEndTxnDdlnCdStr, value); }
        }

        /// <summary>
        ///     近端交割日
        /// </summary>
        private string nrEndDlvDt;

        public string NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set(() => NrEndDlvDt, ref nrEndDlvDt, value); }
        }

        /// <summary>
        ///     远端交割日
        /// </summary>
        private string fwdEndDlvDt;

        public string FwdEndDlvDt
        {
            get { return fwdEndDlvDt; }
            set { Set(() => FwdEndDlvDt, ref fwdEndDlvDt, value); }
        }

        /// <summary>
        ///     交割日
        /// </summary>
        private string fwdDstlDlvDt;

        public string FwdDstlDlvDt
        {
            get { return fwdDstlDlvDt; }
            set { Set(() => FwdDstlDlvDt, ref fwdDstlDlvDt, value); }
        }

        /// <summary>
        ///     外汇批发业务类型
        /// </summary>
        private string fnMktBsnTpCd;

        public string FnMktBsnTpCd
        {
            get { return fnMktBsnTpCd; }
            set
            {
                // The four label properties below are computed from this code, so each one's
                // change is raised after the value is stored.
                Set("FnMktBsnTpCd", ref fnMktBsnTpCd, value);
                RaisePropertyChanged("Currency1AccountLabel");
                RaisePropertyChanged("Currency2AccountLabel");
                RaisePropertyChanged("Currency1AmountLabel");
                RaisePropertyChanged("Currency2AmountLabel");
            }
        }

        /// <summary>
        /// Business types "03" and "06" use neutral currency-1 and currency-2 labels; any other
        /// code, including null before load, gets the foreign-currency and RMB labels. The three
        /// labels below repeat the same test.
        /// </summary>
        public string Currency1AccountLabel
        {
            get
            {
                if ((FnMktBsnTpCd == "03") || (FnMktBsnTpCd == "06"))
                {
                    return "币种1账号：";
                }
                return "外币账号：";
            }
        }
        public string Currency2AccountLabel
        {
            get
            {
                if ((FnMktBsnTpCd == "03") || (FnMktBsnTpCd == "06"))
                {
                    return "币种2账号：";
                }
                return "人民币账号：";
            }
        }
        public string Currency1AmountLabel
        {
            get
            {
                if ((FnMktBsnTpCd == "03") || (FnMktBsnTpCd == "06"))
                {
                    return "币种1金额：";
                }
                return "外币金额：";
            }
        }
        public string Currency2AmountLabel
        {
            get
            {
                if ((FnMktBsnTpCd == "03") || (FnMktBsnTpCd == "06"))
                {
                    return "币种2金额：";
                }
                return "人民币金额：";
            }
        }

        /// <summary>
        ///     掉期成交意向点
        /// </summary>
        private string intentionalPoint;

        public string IntentionalPoint
        {
            get { return intentionalPoint; }
            set { Set(() => IntentionalPoint, ref intentionalPoint, value); }
        }

        #endregion
        #endregion

        #region 按钮  

        /// <summary>
        /// 撤销命令
        /// </summary>
        private ICommand closeCommand;

        /// <summary>
        ///     说明:撤销命令
        /// </summary>
        public ICommand CloseCommand
        {
            // Creates the command on first access and reuses it afterwards.
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }

        private void OnCloseAction()
        {
            // Window may not be attached yet, in which case closing does nothing.
            if (Window == null) return;
            Window.Close();
        }


        /// <summary>
        /// 确认命令
        /// </summary>
        private ICommand confirmCommand;

        /// <summary>
        ///     说明:确认命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get { return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction)); }
        }

        /// <summary>
        /// MsgIDNo "0" means the order is not to pass, either by choice or because loading blocked
        /// it, so confirm sends the reject request; every other value sends a pass request carrying
        /// MsgIDNo.
        /// </summary>
        public void OnConfirmAction()
        {
            if (MsgIDNo == "0")
            {
                SubmissionEA12();
            }
            else
            {
                SubmissionEA11();
            }
            //提交请求
        }
        #endregion


        #region Construct

        /// <summary>
        /// windowtype selects the flow: "1002" is review and also sets MsgIDNo to "1", "1003" is
        /// authorization, and any other value is treated as detail. Title and SubFlowType follow
        /// the same choice.
        /// </summary>
        public CheckAuthorizeViewModel(string fxTnARID, string windowtype)
        {
            this.FlowType = FlowType.ForeignCheckAuthorize;
            this.fxTnARID = fxTnARID;
            this.windowtype = windowtype;
            if (this.windowtype == "1002")
            {
                MsgIDNo = "1";
                this.SubFlowType = "Review";
                this.Title = "复核-交易流程管理";
            }
            else if (this.windowtype == "1003")
            {
                this.SubFlowType = "Authorization";
                this.Title = "授权-交易流程管理";
            }
            else
            {
                this.SubFlowType = "Detail";
                this.Title = "详情-交易流程管理";
            }
        }

        #endregion

        /// <summary>
        /// Creates default services only when none were assigned, then runs the whole order load
        /// inside the base class's SafeLoadOperation.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (service == null)
            {
                service = new ReviewAndAuthorizationService();
            }
            if (serviceAuth == null)
            {
                serviceAuth = new Velritor.Plugin.Foreign.Bll.Service.ForeignExChangeBllService();
            }      
            SafeLoadOperation(() =>
            {
                InitAuthorization();
            });
        }

	


        #region 方法

        /// <summary>
        /// 查询A0551R419
        /// </summary>
        /// <param name="oprRlID">操作角色id</param>
        /// <param name="ccyCode">币种</param>
        /// <param name="amount">金额</param>
        /// <param name="pageType">页面类型</param>
        protected void AddAuthorzerData(string oprRlID, string ccyCode, string amount, string pageType)
        {
            // Selection stays disabled unless the query below returns a usable list, so a failed
            // or empty query leaves no authorizer to pick.
            AuthorizaEnabled = false;
            RequestA0551R419 requestA0551R419 = new RequestA0551R419();
            requestA0551R419.FnMktInsnID = fxTnARID;
            requestA0551R419.CstID = Environments.Instance.CurCompany.CompanyId;
            requestA0551R419.CstNm = Environments.Instance.CurCompany.CompanyNm;
            // VldInd is "0" only while MsgIDNo is "1" and "1" otherwise. Loading sets MsgIDNo to
            // "0" before calling here when passing is blocked, so a blocked review window also
            // sends "1".
            requestA0551R419.VldInd = "1";
            if (MsgIDNo == "1")
            {
                requestA0551R419.VldInd = "0";
            }
            requestA0551R419.NmlPnpCcyCd = ccyCode;

            // The amount goes through a nullable decimal, so the request carries the converted
            // number's text; if the conversion gives null, the nullable's ToString yields an empty
            // string.
            requestA0551R419.BOPNmlPnAmt = DataConvert.ToNullableDecimal(amount).ToString();
            requestA0551R419.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
            requestA0551R419.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
            requestA0551R419.FnMkTnTpCd = PdId;
            // The caller passes the window type here as the workflow role id.
            requestA0551R419.WFEXTRPID = oprRlID;
            try
            {
                ResponseA0551R419 responseA0551R419 = serviceAuth.LoadA0551R419(requestA0551R419);
                // The list is accepted only when the reply says a message was sent, names role
                // "1003" as the next step and actually carries operators; otherwise the earlier
                // list and the disabled state remain.
                if (responseA0551R419.SndMsgRpInd == "1" && responseA0551R419.OprRlID == "1003" && responseA0551R419.OprList != null)
                {
                    AuthorizaDataSource = new ObservableCollection<OprItem>(responseA0551R419.OprList);
                    // Even with a list, selection is enabled only for MsgIDNo "1" or "3", so a
                    // blocked order ("0") or a window with the default "2" gets a list it cannot
                    // pick from.
                    AuthorizaEnabled = MsgIDNo == "3" || MsgIDNo == "1";
                    
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so the caller's load carries on with whatever
                // authorizer list was there before.
                ExManager.ProcessException(ex, "A0551R419", new ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// 加载A0551EA04
        /// </summary>
        private void InitAuthorization()
        {
            // The request needs only the order id and the current company; every display property
            // below is derived from this single reply.
            RequestA0551EA04 requestA0551EA04 = new RequestA0551EA04();
            requestA0551EA04.FxTnARID = fxTnARID;
            requestA0551EA04.CstID = Environments.Instance.CurCompany.CompanyId;

            ResponseA0551EA04 responseEA04 = new ResponseA0551EA04();
            try
            {
                responseEA04 = service.LoadA0551EA04(requestA0551EA04);

                // UnitType holds the display name and UnitTypeID the raw price-determination code;
                // the raw code later drives the pass rule, the intention-price visibility and
                // GetContent.
                UnitType = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, responseEA04.FXPrcDetrModCd);
                UnitTypeID = responseEA04.FXPrcDetrModCd;
                PdOrdTpCd = responseEA04.PdOrdTpCd;
                PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, responseEA04.PdOrdTpCd);
                CurrencyPair = responseEA04.CcyPairEngShtNm;
                // Runs before FnMktBsnTpCd is assigned, which is why it tests the reply's business
                // type directly rather than the property.
                SetCurrencyAccountAmount(responseEA04);
                FnMktBsnTpCd = responseEA04.FnMktBsnTpCd;
				
                // For business type "03" the direction shows the direction code's name; for other
                // types the shown name comes from a table keyed by the business type itself.
                if (responseEA04.FnMktBsnTpCd == "03")
                {
                    FnMkTnDrcCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, responseEA04.FnMkTnDrcCd);
                }
                else
                {
                    FnMkTnDrcCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", responseEA04.FnMktBsnTpCd);
                    FnmktndrVisibility = responseEA04.FnMktBsnTpCd == "01" ? Visibility.Visible : Visibility.Collapsed;
                }
                // This deadline uses the spot deadline key, while the near and far deadlines and
                // the rollover term below use the forward key.
                DstlTxnDdlnCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, responseEA04.DstlTxnDdlnCd);
                StopLossPice = responseEA04.StplsEntrstPrc;
                StopEarningsPice = responseEA04.EntrstPrc;
                InsufficientBalance = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("149696", responseEA04.BalshrtPcsgTpCd);
                // The end time arrives as yyyyMMddHHmmss and is shown as yyyy/MM/dd HH:mm.
                CutoffTime = DateTimeExtension.ParseExactValueToStr(responseEA04.EdDtTm, "yyyyMMddHHmmss", "yyyy/MM/dd HH:mm");
                IntentionalPrice = responseEA04.FrCltFxTnCstDstlPrc;
                IntentionalPoint = responseEA04.FrCltFxTnCstSwpPtNum;
                StatisticalCode = responseEA04.StatCdNmDsc;
                TransactionCode = responseEA04.SAFETxnID;
                InstructionsNo = responseEA04.SAFEBtchPtsIDDsc;
                Purpose = responseEA04.SAFEExStUseCd;


                DetailedUse = responseEA04.ExStDtlUseDsc;
                Remarks = responseEA04.Rmrk;
                // date stays null when ExRtInptDt is empty; it is kept for the same-day pass check
                // below.
                DateTime? date = null;
                if (!string.IsNullOrEmpty(responseEA04.ExRtInptDt))
                {
                    date = DateTimeExtension.ParseDateNullValue(responseEA04.ExRtInptDt, "yyyyMMdd");
                    FiingTime = DateTimeExtension.ParseExactValueToStr(responseEA04.ExRtInptDt, "yyyyMMdd", "yyyy/MM/dd");
                }
                // Product "02" shows the delivery date as the value date; every other product,
                // including an unset FrCltFxTnPDTpCd, shows SetlDt.
                SetlDt = FrCltFxTnPDTpCd != "02" ? DateTimeExtension.ParseExactValueToStr(responseEA04.SetlDt, "yyyyMMdd", "yyyy/MM/dd") : DateTimeExtension.ParseExactValueToStr(responseEA04.DstlDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                TranctionCd = responseEA04.AplyEmpeNm;
                ExpDt = DateTimeExtension.ParseExactValueToStr(responseEA04.ExpDt, "yyyyMMdd", "yyyy/MM/dd");
                CheckedCd = responseEA04.RvwPsnNm;

                AuthorizationCd = responseEA04.AhnPsnNm;
                ItemCategory = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", responseEA04.FrCltFxTnDlFndsCharCd);
                DocumentStatus = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyAprvStCd, responseEA04.AprvStCd);
                ImpenetrablyReason = responseEA04.AdtNPsRsn;
                PdId = responseEA04.PDID;
                FxTnPpsCd = responseEA04.FxTnPpsCd;
                // A blank trade-purpose code falls back to a fixed new-trade label instead of a
                // lookup.
                TxnPpsCd = string.IsNullOrWhiteSpace(responseEA04.FxTnPpsCd) ? "新签交易" : ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxTnPpsCd, responseEA04.FxTnPpsCd);
				// The intention price is hidden for price-determination mode "01" and shown for
				// every other mode.
				IsIntentionalPriceVisibility = UnitTypeID == "01" ? Visibility.Collapsed : Visibility.Visible;

                // DstlDlvDt feeds three properties (forward delivery date, far-end delivery date
                // and rollover expiry), and SetlDt also fills OriginalSetlDt, so each layout can
                // bind the label it needs.
                FwdDstlDlvDt = DateTimeExtension.ParseExactValueToStr(responseEA04.DstlDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                NrEndTxnDdlnCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, responseEA04.NrEndTxnDdlnCd);
                NrEndDlvDt = DateTimeExtension.ParseExactValueToStr(responseEA04.NrEndDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                FwdEndDlvDt = DateTimeExtension.ParseExactValueToStr(responseEA04.DstlDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                FwdEndTxnDdlnCdStr = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, responseEA04.DstlTxnDdlnCd);
                OriginalTransactionPrice = responseEA04.SrcTxCstPrc;
                ExhibitionPeriodTerm = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, responseEA04.ExnDdlnCd);
                ExhibitionPeriodReason = responseEA04.FrCltFxTnExnRsn;
                OriginalSetlDt = DateTimeExtension.ParseExactValueToStr(responseEA04.SetlDt, "yyyyMMdd", "yyyy/MM/dd");
                OriginalTransactionCode = responseEA04.SrcTxnID;
                ExhibitionPeriodExpireDt = DateTimeExtension.ParseExactValueToStr(responseEA04.DstlDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                TransactionMode = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxFwdTxnModCd, responseEA04.FxFwdTxnModCd);

				// Product "03" overrides the direction and transaction code set above: the
				// direction becomes the direction-code name and the transaction code the source
				// transaction id. Inquiry later maps this name back to its code with the same key
				// for the swap window.
				if ( FrCltFxTnPDTpCd == "03")
				{
					FnMkTnDrcCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, responseEA04.FnMkTnDrcCd);
					TransactionCode = responseEA04.SrcTxnID;
				}
                //判断展期交易是否可以授权 
                DateTime cur = TimeUtil.GetCurrentTime();
                // Only the date part of the current time is kept, so the checks below compare
                // whole days against dates parsed from yyyyMMdd.
                DateTime curtodayTime = new DateTime(cur.Year, cur.Month, cur.Day);//今天日期

                // Mode "01" with deadline code "39" is an order with an expiry date, and it can
                // pass on any day up to and including ExpDt. A comparison with a null ExpDt is
                // false, so an expiry date that does not parse blocks passing.
                if (responseEA04.FXPrcDetrModCd == "01" && responseEA04.DstlTxnDdlnCd == "39")
                {
                    IsExpDtVisibility = Visibility.Visible;
                    DateTime? useExpDt = DateTimeExtension.ParseDateNullValue(responseEA04.ExpDt, "yyyyMMdd");
                    IsPassEnabled = curtodayTime <= useExpDt;
                    showContentType = true;
                }
                else
                {
                    // Every other order can pass only on the day its rate was entered; if
                    // ExRtInptDt was empty, date is null and the equality is false.
                    IsExpDtVisibility = Visibility.Collapsed;
                    IsPassEnabled = curtodayTime == date;
                    showContentType = false;
                }
                if (!IsPassEnabled)
                {
                    // Forcing "0" turns confirm into a reject and, through PropertyChangedEx and
                    // MsgIDNoChange, disables the authorizer choice and drops any selection.
                    MsgIDNo = "0";
                }
                //如果是详情页
                if (windowtype == "03")
                {
                    // Only windowtype "03" selects the detail layout here; any other value takes
                    // the review and authorization branch and queries authorizers.
                    Detailvisibility = Visibility.Visible;
                    Unityvisibility = Visibility.Collapsed;
                }
                //授权，复核页
                else
                {
                    Detailvisibility = Visibility.Collapsed;
                    Unityvisibility = Visibility.Visible;
                    string amount1; string ccycode;
                    // Currency pairs come from the cache with empty filters, and the order's pair
                    // is matched by its English short name; with no match there is no authorizer
                    // query.
                    ObservableCollection<CCYPAIRVo> CCYPAIRs = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR("", "", ""));
                    if (CCYPAIRs != null && CCYPAIRs.Count > 0)
                    {
                        CCYPAIRVo Cvo = CCYPAIRs.FirstOrDefault(p => p.CcyPairEngShtNm == CurrencyPair);
                        if (Cvo != null)
                        {
                            //人民银行报送货币代码余额
                            if (!string.IsNullOrWhiteSpace(AccountBalance1))
                            {
                                // The formatted currency-1 balance pairs with the commodity
                                // currency; when it is blank, the currency-2 balance is used with
                                // the valuation currency instead.
                                amount1 = AccountBalance1;//余额
                                ccycode = Cvo.CmdtyCcyCd;//货币方币种
                            }
                            else
                            {
                                amount1 = AccountBalance2;//余额 
                                ccycode = Cvo.ValCcyCd;//计价方币种
                            }
                            // The window type goes in as the role id, along with the chosen
                            // currency, the amount and the business type.
                            AddAuthorzerData(windowtype, ccycode, amount1, responseEA04.FnMktBsnTpCd);
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the load above is reported here, and properties set before
                // the failure keep their values.
                ExManager.ProcessException(ex, "查询详细信息报错", new ExceptonMessageWindow());             
            }
        }


        /// <summary>
        /// Picks account numbers and amounts by business type and product, keeps the raw amounts
        /// for Inquiry, and then replaces the displayed balances with formatted text.
        /// </summary>
        private void SetCurrencyAccountAmount(ResponseA0551EA04 responseEA04)
        {
            if (responseEA04.FnMktBsnTpCd == "03" || responseEA04.FnMktBsnTpCd == "06")
            {
                // FrCltFxTnPDTpCd is only read in this class; products "01" and "02" take the
                // settlement-amount fields, and every other value, including null, takes the plain
                // currency-amount fields.
                if (FrCltFxTnPDTpCd == "01" || FrCltFxTnPDTpCd == "02")
                {
                    CurrencyAccount1 = responseEA04.FrCltFxTnDslCcy1AccNo;
                    CurrencyAccount2 = responseEA04.FrCltFxTnDslCcy2AccNo;
                    AccountBalance1 = responseEA04.FrCltFxTnCcy1DstlAmt;
                    AccountBalance2 = responseEA04.FrCltFxTnCcy2DstlAmt;
                }
                else
                {
                    CurrencyAccount1 = responseEA04.FrCltFxTnCcy1AccNo;
                    CurrencyAccount2 = responseEA04.FrCltFxTnCcy2AccNo;
                    // Here an amount that does not convert, or is zero or negative, becomes null
                    // before formatting. Example: raw amounts "0" and "500" leave Currency1Amout
                    // null and Currency2Amout "500".
                    AccountBalance1 = DataConvert.ToNullableDecimal(responseEA04.FrCltFxTnCcy1Amt) == null || DataConvert.ToNullableDecimal(responseEA04.FrCltFxTnCcy1Amt) <= 0 ? null : responseEA04.FrCltFxTnCcy1Amt;
                    AccountBalance2 = DataConvert.ToNullableDecimal(responseEA04.FrCltFxTnCcy2Amt) == null || DataConvert.ToNullableDecimal(responseEA04.FrCltFxTnCcy2Amt) <= 0 ? null : responseEA04.FrCltFxTnCcy2Amt;
                }
            }
            else
            {
                CurrencyAccount1 = responseEA04.ExgSetlFrnCyAccNo;
                CurrencyAccount2 = responseEA04.ExgSetlCNYAccNo;
                AccountBalance1 = responseEA04.ExgSetlFrnCyAmt;
                AccountBalance2 = responseEA04.ExgSetlCNYAmt;
            }
            // Raw values are saved before formatting because Inquiry converts Currency1Amout and
            // Currency2Amout to decimals for the swap window.
            Currency1Amout = AccountBalance1;
            Currency2Amout = AccountBalance2;
            AccountBalance1 = MoneyFormatting.FormatMoney(AccountBalance1, 2, "");
            AccountBalance2 = MoneyFormatting.FormatMoney(AccountBalance2, 2, "");
        }
        #region 提交信息
        /// <summary>
        /// EA12退回
        /// </summary>
        private void SubmissionEA12()
        {
            try
            {               
                // The reject rule set requires a reason only while MsgIDNo is "0", which
                // OnConfirmAction ensures before calling here.
                if (Validate(SubImpenetrablyReason))
                {
                    Allemex.Communication.VO.P8.A0551EA12.RequestA0551EA12 requestData = new Allemex.Communication.VO.P8.A0551EA12.RequestA0551EA12();
                    requestData.TxnTrID = Environments.Instance.CurUser.EntpOprId;
                    requestData.AplyEmpeNm = Environments.Instance.CurUser.EntpOprNm;
                    requestData.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
                    requestData.FxTnARID = fxTnARID;
                    requestData.AdtNPsRsn = ImpenetrablyReason;
                    // A false result shows nothing and keeps the dialog open; exceptions are
                    // reported by the catch below.
                    if (service.ReviewAndAuthorizationRefuse(requestData))
                    {
                        var AttachData = new Dictionary<string, string>();
                        AttachData.Add("流水编号：", fxTnARID);
                        // The title starts as the review word, so any window type other than
                        // "1003" reports a review rejection.
                        string title = "复核";
						if (windowtype == "1002")
                        {
                            title = "复核";
                        }
                        else if (windowtype == "1003")
                        {
                            title = "授权";
						}
                        ConfirmMessageBox.ShowAttach("提交成功！", "尊敬的客户，" + title+ "不通过，单据已退回。", AttachData, null);
                        // Setting DialogResult ends a window shown with ShowDialog and hands true
                        // back to its opener.
                        Window.DialogResult = true;
                    }
                }
            }
            catch(Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA12", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// EA11陆续
        /// </summary>
        private void SubmissionEA11()
        {
            // Validation runs outside the try, and the authorizer rule fails only when selection
            // is enabled with nobody chosen; with selection disabled, the next-step fields may go
            // out null.
            if (Validate(SubAuthorizer))
            {
                Allemex.Communication.VO.P8.A0551EA11.RequestA0551EA11 requestData = new Allemex.Communication.VO.P8.A0551EA11.RequestA0551EA11();
                requestData.TxnTrID = Environments.Instance.CurUser.EntpOprId;
                requestData.AplyEmpeNm = Environments.Instance.CurUser.EntpOprNm;
                requestData.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
                requestData.FxTnARID = fxTnARID;
                // MsgIDNo tells the service which step is being passed; the code in the reply
                // chooses the outcome below.
                requestData.RqsMsgIDNo = MsgIDNo;
                requestData.NxtStepPcsgStffNm = Authorizer?.EntpOprNm;
                requestData.WrkOrdrNextPcsgPsnID = Authorizer?.EntpOprID;
                requestData.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;

                try
                {
                    //通过的情况 
                    Allemex.Communication.VO.P8.A0551EA11.ResponseA0551EA11 responseEA11 = service.ReviewAndAuthorizationPass(requestData);
                    if (responseEA11.RqsMsgIDNo == "2")//请求信息标识 2：复核成功 按照新的更改为授权成功
                    {
                        var AttachData = new Dictionary<string, string>();
                        AttachData.Add("流水编号：", fxTnARID);
                        string tmp = "";
                        // showContentType is true only for expiry-date orders; with a non-empty
                        // ExpDt the text asks for authorization within the validity period, and
                        // otherwise on the same day.
                        if (showContentType && !string.IsNullOrEmpty(ExpDt))
                        {
                            tmp = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需在有效期内完成授权，请尽快通知授权员进行授权";
                        }
                        else
                        {
                            tmp = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                        }
                        ConfirmMessageBox.ShowAttach("提交成功", tmp, AttachData, null);
                        Window.DialogResult = true;
                    }
                    else if (responseEA11.RqsMsgIDNo == "3") //3：复核通过
                    {
                        // b records that the quick-lock match call returned; it stays false when
                        // there is no quick-lock id or when the call threw.
                        bool b = false;
                        ResponseA0551E434 responseE434 = null;
                        if (!string.IsNullOrEmpty(responseEA11.ShrctTnArID))//如果存在快捷锁价交易
                        {
                            // The match request pairs the quick-lock id with the related order id
                            // from the pass reply and carries the customer deal price.
                            RequestA0551E434 requestE434 = new RequestA0551E434();
                            requestE434.ShrctTnArID = responseEA11.ShrctTnArID;
                            requestE434.FnMkTnARID = responseEA11.RltvARID;

                            requestE434.FrCltFxTnCstDstlPrc = responseEA11.FrCltFxTnCstDstlPrc;
                            try
                            {
                                responseE434 = serviceAuth.QuickPriceSkip434(requestE434);
                                b = true;
                            }
                            catch (Exception ex)
                            {
                                // EA11Success runs here, so a failed match still shows the success
                                // flow once; the call after the catch is skipped in that case.
                                EA11Success(responseEA11);
                                ExManager.ProcessException(ex, "自动匹配失败", new ExceptonMessageWindow());
                            }
                        }
                        // Runs the success flow after a completed match, or when there was nothing
                        // to match.
                        if (b || string.IsNullOrEmpty(responseEA11.ShrctTnArID))
                        {
                            EA11Success(responseEA11);
                        }
                        // The extra match message appears only when the call completed and the
                        // reply reports PROCSTATUS "1"; it follows any message from EA11Success.
                        if (responseE434 != null && responseE434.PROCSTATUS == "1" && b)
                        {
                            Dictionary<string, string> AttachData = new Dictionary<string, string>();
                            AttachData.Add("锁价交易,编号：", responseEA11.RltvARID);
                            AttachData.Add("快捷锁价,编号：", responseEA11.ShrctTnArID);
                            ConfirmMessageBox.ShowAttach("提交成功", "尊敬的客户，您提交的", AttachData, "匹配成功！");
                        }
                        // Every code "3" outcome closes the dialog, including one where the match
                        // failed.
                        Window.DialogResult = true;
                    }
                    //失败的情况
                    else
                    {
                        // Any other reply code leaves the dialog open so the user can submit
                        // again.
                        ConfirmMessageBox.Show("提示", "复核授权失败！");
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0551EA11", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// Shows the success message only when GetContent returns text; for unit type "01"
        /// GetContent first opens a price dialog, so a completed inquiry produces no message here.
        /// </summary>
        private void EA11Success(ResponseA0551EA11 responseEA11)
        {
            Dictionary<string, string> AttachData = new Dictionary<string, string>();
            AttachData.Add("流水编号：", fxTnARID);
            AttachData.Add("交易编号：", responseEA11.RltvARID);
            string tmp = GetContent(UnitTypeID, responseEA11.RltvARID, fxTnARID);
            if (tmp != "")
            {
                
                ConfirmMessageBox.ShowAttach("提交成功", tmp, AttachData, null);
            }
        }
        /// <summary>
        /// Maps the raw unit type to a follow-up: "01" opens a price inquiry and returns text only
        /// if it did not complete, "06" and "10" return fixed notices, and any other type returns
        /// an empty string, which shows nothing.
        /// </summary>
        private string GetContent(string unitType, string rltvARID, string fxTnARID)
        {
            string content = "";
            switch (unitType)
            {
                case "01":
                    if (rltvARID != string.Empty)
                    {
                        bool? result = Inquiry(rltvARID, fxTnARID);
                        // ShowDialog returns a nullable bool, and null and false are both treated
                        // as a cancelled inquiry.
                        if (result == null || result == false)
                        {
                            content = "询价取消！您可以在询价列表重新发起询价。为保证您的交易能在交割日顺利交割，请在当日完成询价！";
                        }
                    }
                    else
                    {
                        // An empty related id shows its own error box and returns no text, so
                        // EA11Success adds nothing.
                        ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                        content = "";
                    }
                    break;
                case "06":
                    content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                    break;
                case "10"://网上银行非授权提交
                    content = "尊敬的客户，您的订单单据已提交银行处理！";
                    break;
                default:                  
                    break;
            }
            return content;
        }

        /// <summary>
        /// 询价页面
        /// </summary>
        /// <param name="rltvARID"></param>
        /// <param name="fxTnARID"></param>
        /// <returns></returns>
        private bool? Inquiry(string rltvARID, string fxTnARID)
        {
            // Starts at false, so a product code other than "01", "02" or "03" opens no window and
            // GetContent reports the inquiry as cancelled.
            bool? result = false;
            BaseWindow pcwindow;
            BaseViewModel baseView;
            // The product code picks the window. For "02" and "03" the trade purpose then picks
            // delivery, rollover or the default window, and the delivery list is checked first, so
            // a code in both lists counts as delivery.
            switch (FrCltFxTnPDTpCd)
            {
                case "01":
                    pcwindow = new PriceConfirmWindow();
                    baseView = new PriceConfirmViewModel(rltvARID, fxTnARID);
                    pcwindow.DataContext = baseView;
                    result = pcwindow.ShowDialog();
                    break;
                case "02":
                    if (Constants.Delivery_TradingPurposeCdList.Contains(FxTnPpsCd))
                    {
                        pcwindow = new PriceInquiryDeliverWindow();
                        // The last argument tells the shared delivery view model which variant to
                        // show: "03" and "07" for product "02", and "06" and "08" for product
                        // "03".
                        baseView = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID, "03");
                        pcwindow.DataContext = baseView;
                    }
                    else if (Constants.Exhibition_TradingPurposeCdList.Contains(FxTnPpsCd))
                    {
                        pcwindow = new PriceInquiryDeliverWindow();
                        baseView = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID, "07");
                        pcwindow.DataContext = baseView;
                    }
                    else
                    {
                        pcwindow = new PriceInquiryForwarWindow();
                        baseView = new ForwarPriceInquiryViewModel(rltvARID, fxTnARID);
                        pcwindow.DataContext = baseView;
                    }
                    result = pcwindow.ShowDialog();
                    break;
                case "03":
                    if (Constants.Delivery_TradingPurposeCdList.Contains(FxTnPpsCd))//交割
                    {
                        pcwindow = new PriceInquiryDeliverWindow();
                        baseView = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID, "06");
                        pcwindow.DataContext = baseView;
                    }
                    else if (Constants.Exhibition_TradingPurposeCdList.Contains(FxTnPpsCd))//展期
                    {
                        pcwindow = new PriceInquiryDeliverWindow();
                        baseView = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID, "08");
                        pcwindow.DataContext = baseView;
                    }
                    else//（起息换汇、起息转期）（敞口币种互换、起息转交割）
                    {
                        pcwindow = new SwapTradingDocumentPriceConfirmWindow();

                        // The swap window's view model is filled from this model's state: the
                        // direction name is turned back into its code, the raw unformatted amounts
                        // are converted, and the displayed near and far delivery dates are parsed
                        // back from yyyy/MM/dd.
                        SwapTradingDocumentPriceConfirmWindowViewModel vm = new SwapTradingDocumentPriceConfirmWindowViewModel();
                        vm.FxTnARID = rltvARID;
                        vm.FnMkTnDrcCd = ParamHandler.Instance.GetParamVarBySrcEntIdAndNm(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
                        vm.FrCltFxTnCcy1Amt = Currency1Amout.ToDecimal();//币种1金额
                        vm.FrCltFxTnCcy2Amt = Currency2Amout.ToDecimal();//币种2金额
                        vm.NrEndDlvDt = DateTimeExtension.ParseDateNullValue(NrEndDlvDt, "yyyy/MM/dd");//近端交割日
                        vm.DstlDlvDt = DateTimeExtension.ParseDateNullValue(FwdEndDlvDt, "yyyy/MM/dd");//远端交割日
                        vm.ButtonEnable = true;
                        pcwindow.DataContext = vm;
                    }

                    result = pcwindow.ShowDialog();
                    break;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Values "1" and "3" enable picking an authorizer only when a non-empty list was loaded,
        /// and they clear any reject reason; every other value disables the choice and drops the
        /// selected authorizer.
        /// </summary>
        protected void MsgIDNoChange()
        {
            if (MsgIDNo == "3" || MsgIDNo == "1")
            {
                AuthorizaEnabled = AuthorizaDataSource != null && AuthorizaDataSource.Count > 0;
                ImpenetrablyReason = "";
            }
            else
            {
                AuthorizaEnabled = false;
                Authorizer = null;
            }
        }


        /// <summary>
        /// Each rule set is run by name from its submission; the When conditions make the
        /// authorizer required only while selection is enabled, and the reason only while MsgIDNo
        /// is "0".
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(SubAuthorizer, () =>
            {
                RuleFor(() => Authorizer)
                .When(() => AuthorizaEnabled && Authorizer == null)
                .WithMessge("下一授权人不能为空");
            });
            RuleSet(SubImpenetrablyReason, () =>
            {
                RuleFor(() => ImpenetrablyReason)
                .When(() => MsgIDNo == "0" && string.IsNullOrWhiteSpace(ImpenetrablyReason))
                .WithMessge("不通过原因不能为空");
            });
        }
        protected override void PropertyChangedEx(string propertyName)
        {
            // Empty values are ignored, so clearing MsgIDNo keeps the current authorizer state.
            if (propertyName == "MsgIDNo" && !string.IsNullOrEmpty(MsgIDNo))
            {
                MsgIDNoChange();
            }
        }
    }
    #endregion
}
