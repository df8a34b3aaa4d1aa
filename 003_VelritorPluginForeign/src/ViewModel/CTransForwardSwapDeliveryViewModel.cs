/*
 * Runs the manual and early delivery dialog for forward and swap deals, with OperateFlag choosing
 * the path. ViewLoaded loads the deal, sets the title and field states for the flag, and for the
 * early-delivery flags 03 and 06 loads the currency pairs and asks the server for the next
 * approver. Changing the delivery type or amount runs that approver query again, which sets the
 * shared checkAuthorizeType and sndMsgRpInd fields. On submit, the deliveryRule rule set is
 * checked first. Flags 01, 02, 04 and 05 then hand a prepared request to a confirmation dialog,
 * while flags 03 and 06 check the branch limit, submit A0551EA10 and show a message chosen from
 * those shared fields.
 */
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Core.Ex;
using System.Collections.Generic;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551R419;
using System.Collections.ObjectModel;
using System.Linq;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551E445;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551E214;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551E314;
using Velritor.Plugin.Foreign.View;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 远期、掉期交割页面
    /// </summary>
    public class CTransForwardSwapDeliveryViewModel : CTransForwardSwapDetailViewModel
    {
        private IReviewAndAuthorizationService authorizationservice = new ReviewAndAuthorizationService();

        /// <summary>
        /// Used only by BranchInquiryAuthority for the branch over-limit check before an
        /// early-delivery submit.
        /// </summary>
        private ISettlementForwardBllService settlementForwardService = new SettlementForwardService();

        /// <summary>
        /// Filled only in ViewLoaded for flags 03 and 06. While it is null or empty,
        /// AddAuthorzerData sends no query and returns an empty string, so the other flags never
        /// get an approver list.
        /// </summary>
        private List<CCYPAIRVo> currencyPairList;

        /// <summary>
        /// Key of the rule set registered in SetValidtionRule and checked in OnSubMissionAction;
        /// the two uses must name the same set.
        /// </summary>
        private string deliveryRule = "DeliveryRule";

        /// <summary>
        /// Copied from the last A0551R419 response. GetContent needs it to be "1" before it shows
        /// the reminder texts for role codes 1002 and 1003 when UnitType is "01".
        /// </summary>
        private string sndMsgRpInd = "0";

        /// <summary>
        /// Both are read once, when the view model is built, and CreateA0551EA10 uses these copies.
        /// AddAuthorzerData reads Environments.Instance again on every call.
        /// </summary>
        private CompanyInfo curCompany = Environments.Instance.CurCompany;
        private UserInfo curUser = Environments.Instance.CurUser;

        /// <summary>
        /// Role code from the latest AddAuthorzerData call, kept for GetContent after an
        /// early-delivery submit. An empty value matches no case there, so no success text is
        /// shown.
        /// </summary>
        private string checkAuthorizeType = "";

        #region 属性
        /// <summary>
        /// Starts as full delivery, so ViewLoaded copies PendingDeliveryBal into DeliveryBal for
        /// every flag.
        /// </summary>
        private string deliveryType = "01";
        /// <summary>
        /// 交割类型 01.全部2.部分
        /// </summary>
        public string DeliveryType
        {
            get { return deliveryType; }
            set
            {
                Set(() => this.DeliveryType, ref deliveryType, value);
            }
        }
        /// <summary>
        /// Sent as FXPrcDetrModCd. "06" makes IntentionalPrice required and sends it. "01" blocks
        /// an over-limit early delivery, and it is the only value for which GetContent opens the
        /// price inquiry dialog.
        /// </summary>
        private string unitType = "01";
        /// <summary>
        /// 交割类型 01.即期2.远期择期3.自主询价5逼近询价 6意向询价
        /// </summary>
        public string UnitType
        {
            get { return unitType; }
            set
            {
                Set(() => this.UnitType, ref unitType, value);
            }
        }

        /// <summary>
        /// Kept as text. Validation and the approver query turn it into a decimal through
        /// DataConvert.Object2Decimal, passing 0 as the fallback argument.
        /// </summary>
        private string deliveryBal = "";
        /// <summary>
        /// 交割金额（部分交割金额）
        /// </summary>
        public string DeliveryBal
        {
            get { return deliveryBal; }
            set
            {

                Set(() => this.DeliveryBal, ref deliveryBal, value);
            }
        }
        /// <summary>
        /// 柜员
        /// </summary>
        public string UserName
        {
            // Read from the environment on every get and never raises a change notice.
            get { return Environments.Instance.CurUser.EntpOprNm; }
        }
        private string moveTelNo;
        /// <summary>
        /// 移动电话号码
        /// </summary>
        public string MoveTelNo
        {
            get { return moveTelNo; }
            set { Set(() => this.MoveTelNo, ref moveTelNo, value); }
        }

        /// <summary>
        /// Rebuilt as an empty collection on each AddAuthorzerData call and filled only when the
        /// response offers role 1003 with a list.
        /// </summary>
        private ObservableCollection<OprItem> authorizaDataSource;
        /// <summary>
        /// 下一授权员数据源
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { Set(() => this.AuthorizaDataSource, ref authorizaDataSource, value); }
        }
        private OprItem authorizer;
        /// <summary>
        /// 下一授权员
        /// </summary>
        public OprItem Authorizer
        {
            get { return authorizer; }
            set { Set(() => this.Authorizer, ref authorizer, value); }
        }

        /// <summary>
        /// Besides enabling the picker, this flag also makes Authorizer required for flags 03 and
        /// 06 in SetValidtionRule.
        /// </summary>
        private bool authorizaEnabled;
        /// <summary>
        /// 授权人可操作
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set
            {
                Set(() => this.AuthorizaEnabled, ref authorizaEnabled, value);
            }
        }

        /// <summary>
        /// Set to false only for flag 04, where the amount is fixed to the pending balance.
        /// </summary>
        private bool deliveryEnabled=true;
        /// <summary>
        /// 待交割金额是否可写
        /// </summary>
        public bool DeliveryEnabled
        {
            get { return deliveryEnabled; }
            set
            {
                Set(() => this.DeliveryEnabled, ref deliveryEnabled, value);
            }
        }

        /// <summary>
        /// Made visible only for the early-delivery flags 03 and 06; the authorizer row below
        /// follows the same rule.
        /// </summary>
        private System.Windows.Visibility unitTypeVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 交割类型是否可见
        /// </summary>
        public System.Windows.Visibility UnitTypeVisibility
        {
            get { return unitTypeVisibility; }
            set
            {
                Set(()=>this.UnitTypeVisibility,ref unitTypeVisibility,value);
                
            }
        }
        private System.Windows.Visibility authorizaVisibility = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// 授权人可见
        /// </summary>
        public System.Windows.Visibility AuthorizaVisibility
        {
            get { return authorizaVisibility; }
            set
            {
                Set(() => this.AuthorizaVisibility, ref authorizaVisibility, value);
            }
        }

        /// <summary>
        /// The setter raises a change notice even when the value is the same. The price is used
        /// only when UnitType is "06".
        /// </summary>
        private double? intentionalPrice;
        /// <summary>
        /// 意向价
        /// </summary>
        public double? IntentionalPrice
        {
            get { return intentionalPrice; }
            set
            {
                intentionalPrice = value;
                RaisePropertyChanged(() => this.IntentionalPrice);
            }
        }
        
       #endregion
        #region 命令


        private ICommand deliveryTypeCommand;
        /// <summary>
        /// 交割类型改变时
        /// </summary>
        public ICommand DeliveryTypeCommand
        {
            // Each command is created on first read and then reused, so bindings always get the
            // same instance.
            get { return deliveryTypeCommand??(deliveryTypeCommand=new RelayCommand(OnDeliveryTypeChangeAction)); }
        }

        private ICommand deliveryBalChangedCommand;
        /// <summary>
        /// 交割金额改变时
        /// </summary>
        public ICommand DeliveryBalChangedCommand
        {
            get { return deliveryBalChangedCommand??(deliveryBalChangedCommand=new RelayCommand(OnDeliveryBalChangeAction)); }
        }
        private ICommand subMissionCommand;
        /// <summary>
        /// 提交
        /// </summary>
        public ICommand SubmissionCommand
        {
            get { return subMissionCommand??(subMissionCommand=new RelayCommand(OnSubMissionAction)); }
        }
        private ICommand cancelCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }
        #endregion
        /// <summary>
        /// Only stores the deal id and flag; nothing is loaded until ViewLoaded.
        /// </summary>
        public CTransForwardSwapDeliveryViewModel(string fxTnARID, string operateType)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.ForeignDeliveryBusiness;
            SubFlowType = "Detail";
            this.FxTnARID = fxTnARID;
            this.OperateFlag = operateType;
            
        }
        public override void ViewLoaded()
        {
            // Runs before the branches below because they read PendingDeliveryBal, FnMkTnTpCd and
            // CcyPairEngShtNm.
            QueryDataInfo();
            //初始化请求数据
            if (OperateFlag == "01" || OperateFlag == "04")//标题
            {
                Title = OperateFlag == "01" ? "远期到期手工交割" : "掉期近端到期手工交割";
                if (OperateFlag == "04")
                {
                    // For the swap near-end flag the amount is fixed to the full pending balance
                    // and the input is locked.
                    DeliveryBal = PendingDeliveryBal;
                    this.DeliveryEnabled = false;
                }
               
            }
            else if (OperateFlag == "02" || OperateFlag == "05")
            {
                Title = OperateFlag == "02" ? "远期择期确认交割" : "掉期远端到期手工交割";
            }
            else if (OperateFlag == "03" || OperateFlag == "06")
            {
                Title = "提前交割";
                UnitTypeVisibility = Visibility.Visible;
                AuthorizaVisibility = Visibility.Visible;
                // The list is loaded once, using the UnitType value at load time, so a later
                // UnitType change does not reload it.
                currencyPairList = new List<CCYPAIRVo>(Allemex.Common.Cache.PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd,UnitType,""));
                // Passes true so the query uses PendingDeliveryBal, because DeliveryBal is not
                // filled until the full-delivery check below.
                checkAuthorizeType= AddAuthorzerData(true);
               
              
            }
            // Applies to every flag because DeliveryType starts as "01"; for flag 04 this sets the
            // same value again.
            if (DeliveryType == "01")
            {
                DeliveryBal = PendingDeliveryBal;
            }
          
        }
        /// <summary>
        /// 增加授权数据 返回授权类型 1001审批 1002复核 1003授权 
        /// </summary>
        /// <returns></returns>
        private string AddAuthorzerData(bool intQuery=false)
        {
            // Stays "1001" when the response is null, when SndMsgRpInd is not "1", or when the
            // call throws.
            string result = "1001";
            // The list is reset and disabled before any early return, so an old approver list
            // never outlives a new query.
            AuthorizaDataSource = new ObservableCollection<OprItem>();
            AuthorizaEnabled = false;
            RequestA0551R419 a0551R419 = new RequestA0551R419();
            a0551R419.CstID = Environments.Instance.CurCompany.CompanyId;
            a0551R419.CstNm = Environments.Instance.CurCompany.CompanyNm;
            string nmlPnpCcyCd = "";
            string bOPNmlPnAmt = "";
            if (currencyPairList != null && currencyPairList.Count > 0)
            {
                //找一下添加的货币对
                CCYPAIRVo ccyPairValue = currencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm == this.CcyPairEngShtNm);
                // An unknown pair returns an empty string and leaves the approver list empty.
                if (ccyPairValue == null)
                {
                    return "";
                }
                //交易类型
                string fnMkTnTpCd = "20011003";
                if (FrCltFxTnPDTpCd == "02")
                {
                    if (this.FnMkTnTpCd == "00001001")//掉期交易
                    {
                        fnMkTnTpCd = "20011004";
                    }
                    else if (this.FnMkTnTpCd == "00001000")//远期交易
                    {
                        fnMkTnTpCd = "20011003";
                    }
                }
                else if (FrCltFxTnPDTpCd == "03")
                {
                    fnMkTnTpCd = "20011005";//期权交易
                }
                //交易选择框
                string deliveryBalAmt = this.PendingDeliveryBal;
                // After load, the amount being delivered now (full or partial) is used instead of
                // the pending balance.
                if (!intQuery)
                {
                    deliveryBalAmt = this.DeliveryBal;
                }
                //交易货币
                if (!string.IsNullOrEmpty(this.FrCltFxTnCcy1DstlAmt))
                {
                    nmlPnpCcyCd = ccyPairValue.CmdtyCcyCd;

                }
                else if (!string.IsNullOrEmpty(this.FrCltFxTnCcy2DstlAmt))
                {
                    nmlPnpCcyCd = ccyPairValue.ValCcyCd; ;
                }
                //交易金额
                bOPNmlPnAmt =$"{DataConvert.Object2Decimal(deliveryBalAmt, 0)}";
                a0551R419.FnMkTnTpCd = fnMkTnTpCd;
                a0551R419.WFEXTRPID = "1001";
                a0551R419.VldInd = "0";
                a0551R419.NmlPnpCcyCd = nmlPnpCcyCd;
                a0551R419.BOPNmlPnAmt = bOPNmlPnAmt;
                a0551R419.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
                a0551R419.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;

                try
                {
                    ResponseA0551R419 response = service.LoadA0551R419(a0551R419);
                    if (response != null)
                    {
                        sndMsgRpInd = response.SndMsgRpInd;
                        // Only a "1" answer replaces the default role. For example, OprRlID "1002"
                        // returns "1002" and leaves the picker disabled. "1003" with a list fills
                        // AuthorizaDataSource and enables the picker.
                        if (response.SndMsgRpInd == "1")
                        {
                            if (response.OprList != null && response.OprRlID == "1003")
                            {
                                AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                                AuthorizaEnabled = true;

                            }
                            result = response.OprRlID;
                        }
                       
                    }



                }
                catch (System.Exception ex)
                {
                    // The error is reported and the method still returns the default "1001".
                    ExManager.ProcessException(ex, "选下一授权人", new ExceptonMessageWindow());
                }
                return result;
            }
            // Reached only when no currency pair list was loaded.
            return string.Empty;
        }
        /// <summary>
        /// 交割类型改变时
        /// </summary>
        private void OnDeliveryTypeChangeAction()
        {
            // Full delivery restores the pending amount and runs the approver query again with
            // that amount.
            if (DeliveryType == "01")
            {
                DeliveryBal = PendingDeliveryBal;

                checkAuthorizeType = AddAuthorzerData();
                
            }
            else if (DeliveryType == "02")
            {
                // Partial delivery clears the amount, which must then be entered, and disables the
                // picker. The approver list and any selected Authorizer are left as they were.
                DeliveryBal = "";
                AuthorizaEnabled = false;
               
            }
            
        }
        /// <summary>
        /// 交割金额改变时
        /// </summary>
        private void OnDeliveryBalChangeAction()
        {
            // A non-empty amount runs the query with DeliveryBal. An empty one clears the picker,
            // its list and the chosen approver together.
            if (!string.IsNullOrEmpty(DeliveryBal))
            {
                checkAuthorizeType=AddAuthorzerData();
            }
            else
            {
                AuthorizaEnabled = false;
                AuthorizaDataSource = new ObservableCollection<OprItem>();
                Authorizer = null;
            }
        }


        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubMissionAction()
        {
            if (Validate(deliveryRule))
            {

                // Flags 01 and 02 build an A0551E214 request. Only flag 02 also builds A0551E445,
                // so for flag 01 the confirm view model receives null for it.
                if (OperateFlag == "01" || OperateFlag == "02")
                {
                    RequestA0551E445 request=null;
                    if (OperateFlag == "02")
                    {
                        request = new RequestA0551E445()
                        {
                            FxTnARID = this.FxTnARID,
                            SDDt = this.fnMkTnDt,
                            DlvCcyCd = this.PendingDeliveryCcy,
                            DlAm = this.DeliveryBal,
                        };
                    }
                    RequestA0551E214 request1 = new RequestA0551E214()
                    {
                RcrdIdr = "1",
                FxTnARID = this.FxTnARID,
                FxBySlDrwAmt = DeliveryBal,
                DfltCcyCd = PendingDeliveryCcy,
            };
                    // A partial delivery is marked "2" only under flag 01; flag 02 always sends
                    // "1".
                    if (DeliveryType == "02"&&OperateFlag=="01")
            {//部分交割
                //部分交割可以计价方式交割
                request1.RcrdIdr = "2";
            }
                    ForwardSwapDeliveyConfirmWindow deliveyConfirmWindow = new ForwardSwapDeliveyConfirmWindow();
                    ForwardSwapDeliveyConfirmViewModel viewModel = new ForwardSwapDeliveyConfirmViewModel(FxTnARID, OperateFlag, request1, request,DeliveryType);
                    deliveyConfirmWindow.DataContext = viewModel;
                    bool? show = deliveyConfirmWindow.ShowDialog();
                    // This dialog closes with a true result only when the confirmation dialog
                    // returns true; cancelling leaves it open.
                    if (show != null && show.Value == true)
                    {
                        Window.DialogResult = true;
                    }

                }
                else if (OperateFlag == "03" || OperateFlag == "06")
                {
                    //提前交割交易
                    try
                    {
                        //(1)获取检验是否超限结果是否超限
                        string verfRsp = BranchInquiryAuthority(OperateFlag);
                        // Null means the branch check call failed and the error was already shown,
                        // so the submit stops here.
                        if (verfRsp == null)
                        {
                            return;
                        }
                        // The over-limit flag sent to A0551EA10 is "1" only when the branch check
                        // answers "Y" in any case. An empty answer counts as not over the limit.
                        string eBnkgBigAmtTxnInd = (string.IsNullOrEmpty(verfRsp) || verfRsp.ToUpper() != "Y") ? "0" : "1";
                        //检查逻辑
                        if (this.UnitType == "01" && !string.IsNullOrEmpty(verfRsp)
                            && verfRsp.ToUpper() == "Y")
                        {
                            ConfirmMessageBox.Show("提交失败", "交易超限，请走锁价!");
                            return;
                        }

                        RequestA0551EA10 requestA0551EA10 = this.CreateA0551EA10(eBnkgBigAmtTxnInd);
                        ResponseA0551EA10 responseA0551EA10 = service.ForeignExChangeSubmitTrade(requestA0551EA10);

                        // Success needs a non-empty FxTnARID in the response. Otherwise the dialog
                        // stays open and no message is shown.
                        if (responseA0551EA10 != null && !string.IsNullOrEmpty(responseA0551EA10.FxTnARID))
                        {
                            // This can open the modal price inquiry dialog, so the dialog result
                            // is set only after that flow ends.
                            Ea10ServerSuccess(responseA0551EA10);

                            Window.DialogResult = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ExManager.ProcessException(ex, "外汇远期提前交割服务报错A0551EA10。", new ExceptonMessageWindow());
                    }
                }
                else if (OperateFlag == "04" || OperateFlag == "05")
                {
                    // Flags 04 and 05 use A0551E314. Unlike the 01/02 branch, a partial delivery
                    // is marked "2" under both flags.
                    RequestA0551E314 request1 = new RequestA0551E314()
                    {
                        RcrdIdr = "1",
                        FxTnARID = this.FxTnARID,
                        FxBySlDrwAmt = DeliveryBal,
                        DfltCcyCd = PendingDeliveryCcy,
                    };
                    if (DeliveryType == "02")
                    {//部分交割
                     //部分交割可以计价方式交割
                        request1.RcrdIdr = "2";
                    }
                    ForwardSwapDeliveyConfirmWindow deliveyConfirmWindow = new ForwardSwapDeliveyConfirmWindow();
                    // This constructor takes no A0551E445 request, unlike the call for flags 01
                    // and 02.
                    ForwardSwapDeliveyConfirmViewModel viewModel = new ForwardSwapDeliveyConfirmViewModel(FxTnARID, OperateFlag, request1, DeliveryType);
                    deliveyConfirmWindow.DataContext = viewModel;
                    bool? show = deliveyConfirmWindow.ShowDialog();
                    if (show != null && show.Value == true)
                    {
                        Window.DialogResult = true;
                    }

                }

                return;
            }
            else
            {
                //校验失败滚动到校验位置
                ScrollViewerUtil.ScrollViewerToVerticalBottom(this.Window, this.Window.FindName("MainScrollViewer") as System.Windows.Controls.ScrollViewer);
            }
        }
        /// <summary>
        /// 查询分行询价权限
        /// </summary>
        /// <returns></returns>
        private string BranchInquiryAuthority(string operateFlag)

        {
            // Returns the server's check result, an empty string when there is no result, or null
            // when the call throws, so the caller can tell a failure from a passed check.
            try
            {
                RequestA0551E657 request = new RequestA0551E657()
                {
                    FxTnPpsCd = DeliveryType == "01" ? "11" : "10",
                    SrcTxnID = Transactiondetail.FxTnARID,
                    DfltCcyCd = PendingDeliveryCcy,
                    FrCltFxTnDfltPnyAmt = DeliveryBal
                };

               ResponseA0551E657 response= settlementForwardService.BranchInquiryAuthority(request);
                if(response!=null)
                    return response.VerfRslt ?? "";
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, "外汇渠道分行询价权限校验查询失败", new ExceptonMessageWindow());
                return null;
            }
            // A null response or result returns an empty string, which the caller treats as not
            // over the limit. Only a failed call returns null.
            return "";
        }

        /// <summary>
        /// 创建0551EA10请求数据
        /// </summary>
        /// <returns></returns>
        private RequestA0551EA10 CreateA0551EA10(string eBnkgBigAmtTxnInd)
        {
            // Built from the current page state at submit time, so the amount, price and approver
            // are read after validation.
            RequestA0551EA10 requestA0551EA10 = new RequestA0551EA10();
            requestA0551EA10.EBnkgBigAmtTxnInd = eBnkgBigAmtTxnInd;//电行超大额交易标识
            requestA0551EA10.CstID = curCompany.CompanyId;//客户ID
            requestA0551EA10.IPNm = curCompany.CompanyNm;//IP名称
            requestA0551EA10.FnMktBsnTpCd = this.FnMktBsnTpCd;//外汇市场业务类型代码00001000表示市场入账或者市场出帐(外汇买卖业务）00001001表示转账汇款(跨境人民币业务)00001002表示放款还款（境外贷款业务）
            requestA0551EA10.FnMkTnDrcCd = FnMkTnDrcCd;//00001002（远期买入）00001003（远期卖出）
            requestA0551EA10.FrCltFxTnPDTpCd = FrCltFxTnPDTpCd;//01 即期 02 远期 03 期权 
            requestA0551EA10.FXPrcDetrModCd = this.UnitType;//01（市场价）02（预约价）03（内部价）04（择期）05（逼近价）06（提前交割锁价）
            requestA0551EA10.CcyPairEngShtNm = CcyPairEngShtNm;//原始货币对
            requestA0551EA10.CmdtyCcyCd = CmdtyCcyCd;//商品货币
            requestA0551EA10.ValCcyCd = ValCcyCd;//汇率货币
            requestA0551EA10.FrCltFxTnDslCcy1AccNo = Transactiondetail.FrCltFxTnDslCcy1AccNo;//交易人民币账号,需前台传到P8
            requestA0551EA10.FrCltFxTnDslCcy2AccNo = Transactiondetail.FrCltFxTnDslCcy2AccNo;//交易外币账号,需前台传到P8 
            requestA0551EA10.SrcTxnID = Transactiondetail.FxTnARID;
            // Uses the same full-or-partial mapping as the branch check request.
            requestA0551EA10.FxTnPpsCd = DeliveryType == "01" ? "11" : "10";//外汇交易目的
            requestA0551EA10.DfltCcyCd = PendingDeliveryCcy;//待交割币种
            requestA0551EA10.FrCltFxTnDfltPnyAmt = DeliveryBal;//待交割金额
            // The available-limit fields reuse the pending delivery currency and the whole pending
            // balance, not the amount being delivered.
            requestA0551EA10.AvlLmtCcyCd = PendingDeliveryCcy;//可用额度
            requestA0551EA10.AvlAmt = PendingDeliveryBal;//额度金额
            requestA0551EA10.MblPhNo = MoveTelNo;//移动电话号码
            requestA0551EA10.TxnTrID = curUser.EntpOprId;//操作员ID
            requestA0551EA10.AplyEmpeNm = curUser.EntpOprNm;//操作员名称
            requestA0551EA10.EMPEIDLANDNM = curUser.EmpeIdLandNm;//柜员
            // Only the intended-price mode sends a customer delivery price; for other modes the
            // field is not set.
            if (this.UnitType == "06")
            {
                requestA0551EA10.FrCltFxTnCstDstlPrc = Foreign.ForeignHelper.ForeignHelper.Instance.GetDoubletoString(IntentionalPrice,-1,1);//客户交割价格
            }
           
            // The next-step fields are sent only when an approver was chosen. Validation requires
            // one only while the picker is enabled.
            if (Authorizer != null)
            {
                requestA0551EA10.NxtStepPcsgStffNm = Authorizer.EntpOprNm;//下一步处理人姓名
                requestA0551EA10.WrkOrdrNextPcsgPsnID = Authorizer.EntpOprID;//下一步操作人操作ID
            }
            //提前交割方式，当远期交易类型为择期时
            requestA0551EA10.SltvTmDt = (OperateFlag == "03" && Transactiondetail.FxFwdTxnModCd == "2") ? Transactiondetail.NrEndDlvDt : "";//提前交割方式选择日期
            return requestA0551EA10;
        }

        /// <summary>
        /// 0551EA10外汇卖出提交交易服务成功后信息提示
        /// </summary>
        /// <param name="response">0551EA10服务返回数据</param>
        private void Ea10ServerSuccess(ResponseA0551EA10 response)
        {
            //提示信息
            Dictionary<string, string> messageContentList = new Dictionary<string, string>();
            // The serial number is always listed; the contract number is added only when the
            // response has one.
            messageContentList.Add("流水编号：", response.FxTnARID);
            string relativeEntityID = string.Empty;
            //增加展示项：合约编号
            if (!string.IsNullOrEmpty(response.RltvARID))
            {
                messageContentList.Add("合约编号：", response.RltvARID);
                relativeEntityID = response.RltvARID;
            }
            // checkAuthorizeType comes from the most recent approver query, so the message matches
            // the role shown when the user submitted.
            string content = GetContent(checkAuthorizeType, relativeEntityID, UnitType, response.FxTnARID);
            // An empty result shows no message box. For example, role 1001 with unit "01" and a
            // price inquiry dialog closed with true gives empty content.
            if (!string.IsNullOrWhiteSpace(content))
            {
                //提示界面
                ConfirmMessageBox.ShowAttach("提交成功", content, messageContentList, null, System.Windows.MessageBoxButton.OK);
            }
        }
        /// <summary>
        /// The UnitType parameter, not the property, chooses the case, while OperateFlag and
        /// sndMsgRpInd are read from the instance. Unknown or empty role codes return an empty
        /// string.
        /// </summary>
        protected string GetContent(string submissionInfo, string rltvARID, string UnitType,string fxTnARID)
        {
            string content = "";
            switch (submissionInfo)
            {
                case "1001":
                    // With unit "01" and a contract number, a modal price inquiry dialog opens for
                    // that contract. The message is set only when that dialog is cancelled or
                    // closed without a result.
                    if (UnitType == "01")
                    {
                        if (!string.IsNullOrEmpty(rltvARID))
                        {
                            PriceInquiryDeliverWindow priceInquiryDeliverWindow = new PriceInquiryDeliverWindow();
                            PriceInquiryDeliverViewModel priceInquiryViewModel = new PriceInquiryDeliverViewModel(rltvARID, fxTnARID,OperateFlag);
                            priceInquiryDeliverWindow.DataContext = priceInquiryViewModel;
                            bool? price = priceInquiryDeliverWindow.ShowDialog();
                            if (price == null || price == false)
                            {
                                content = "询价取消！请在询价列表进行询价操作";
                            }
                        }
                        else
                        {
                            // A missing contract number shows its own error and returns empty
                            // content, so no success box follows.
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
                    // The reminder to have the document reviewed the same day appears only when
                    // the last query answered "1".
                    if (UnitType == "01" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核！";
                    }
                    else if (UnitType == "06")
                    {
                        content = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                    }
                    break;
                case "1003":
                    // Same as the 1002 case, but the reminder asks the user to contact an
                    // authorizer.
                    if (UnitType == "01" && sndMsgRpInd == "1")
                    {
                        content = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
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
        protected override void SetValidtionRule()
        {
            // The base rules are registered first. This set is checked only when the deliveryRule
            // name is passed to Validate.
            base.SetValidtionRule();
            RuleSet(deliveryRule, () =>
                {
                    // Each When gives the failing condition. An empty amount fails here, and with
                    // partial delivery a pending "1000" and an entry of "1000" fail the next rule
                    // while "999.99" passes.
                    RuleFor(() => this.DeliveryBal).When(()=>string.IsNullOrEmpty(this.DeliveryBal)).WithMessge("待交割金额不能为空");

                    RuleFor(() => this.DeliveryBal).When(() => DeliveryType == "02" && DataConvert.Object2Decimal(DeliveryBal, 0) >= DataConvert.Object2Decimal(PendingDeliveryBal, 0)).WithMessge("部分交割金额不能大于等于待交割金额");

                    // The price is required only in intended-price mode. The authorizer is
                    // required only for the early-delivery flags while the picker is enabled.
                    RuleFor(() => this.IntentionalPrice).When(() => this.UnitType == "06"
                        && !IntentionalPrice.HasValue).WithMessge("意向价格不能为空");
                    RuleFor(() => this.Authorizer).When(()=>(OperateFlag == "03" || OperateFlag == "06")
                        &&AuthorizaEnabled  && this.Authorizer == null).WithMessge("下一授权人不能为空");
                    // A phone number is optional and checked only when entered.
                    RuleFor(() => this.MoveTelNo).When(() => !string.IsNullOrEmpty(MoveTelNo)
                        && !VerificationUtils.IsHandset(MoveTelNo)).WithMessge("手机号码输入错误");
                });
        }
        private void OnCancelAction()
        {
            // Closes without setting a dialog result.
            this.Window.Close();
        }
    }
}
