/*
 * Runs the window for applying for, or modifying, a large foreign-exchange quota. Changes to
 * product type, application type, project type, direction or currency pair are routed through
 * PropertyChangedEx. These recompute the product code, display texts and account lists, and clear
 * the amount. LoadAccountList queries the service for one currency of the pair to fill the first
 * account list and the per-transaction quota, then fills the second list for the other currency.
 * Next step validates the inputs against the quota; submit assembles a RequestA0551E651 from the
 * shared state and shows the result.
 */
namespace Velritor.Plugin.Foreign.ViewModel
{
    using Bll.Service;
    using Allemex.Communication.VO.P8.A0551E651;
    using Allemex.Communication.VO.P8.A0551EA14;
    using Allemex.Common.StaticData;
    using Allemex.Core.Ex;
    using Allemex.Core.Extension;
    using Allemex.Common.Cache;
    using Allemex.Common.UIFrame.View;
    using Allemex.Common.UIFrame.Flow;
    using Velritor.Plugin.Foreign.ForeignHelper;
    using Velritor.Plugin.Foreign.Model;
    using Velritor.Plugin.Foreign.View;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Velritor.Frame.CommonControl;

    using Allemex.Communication.VO.P8.A0551EA21;
    using Allemex.Common.Env;

    public class LargerQuotaViewModel : BaseViewModel
    {
        #region 字段

        private ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Both services are created per view model. This one sends the application on submit;
        /// ForeignExChangeService supplies the account list and quota in LoadAccountList.
        /// </summary>
        ILargeQuotaApplicationBllService iLargeQuotaApplicationBllService = new LargeQuotaApplicationBllService();

       
        /// <summary>
        /// 外汇牌价接口
        /// </summary>
        IForeignExChangeBllService ForeignExChangeService = new ForeignExChangeBllService();
       
        /// <summary>
        /// 验证规则集的名字
        /// </summary>
        private readonly string SettlemntSaleValidationRule = "ApplicationValidationRule";
        /// <summary>
        /// Works as the mode switch as well as a caption. ViewLoaded treats the text "修改" as modify
        /// mode, and OnSubmittedAction treats anything other than "申请" as modify, so changing these
        /// texts changes behaviour.
        /// </summary>
        private string titleContent = "申请";
        #endregion


        #region 属性
        /// <summary>
        /// Read from the current user on every access, so submit sends whoever is logged in at that
        /// moment; MblPhNo and CstID work the same way.
        /// </summary>
        public string IPNm
        {
            get
            {
                return Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
            }
        }
        public string MblPhNo
        {
            get
            {
                return Allemex.Common.Env.Environments.Instance.CurUser.MoveTelNo;
            }
        }
        public string TitleContent
        {
            get { return titleContent; }
            set
            {
                Set(() => TitleContent, ref titleContent, value);
            }
        }
        public string CstID
        {
            get
            {
                return Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            }
        }

        /// <summary>
        /// The "01" defaults here and below match the default display texts (即期, 结售汇, 经常, 结汇, 买入),
        /// so a new application starts out consistent without any change handler having run.
        /// </summary>
        private string frCltFxTnPDTpCd = "01";
        /// <summary>
        /// 自贸区汇总交易产品类型CD
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            set
            {
                Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value);
            }
        }

        private string applicationtype = "01";

        /// <summary>
        /// 申请类型
        /// </summary>
        public string ApplicationType
        {
            get { return applicationtype; }
            set
            {
                Set(() => ApplicationType, ref applicationtype, value);
            }
        }

        /// <summary>
        /// Default for product type "01" with application type "01". ApplicationTypeChange and
        /// ViewLoaded map the other combinations to 00000999, 00001000 and 00001001.
        /// </summary>
        private string fnMkTnTpCd = "00000998";
        /// <summary>
        ///外汇业务产品类型CD
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set
            {
                Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value);
            }
        }

        private string projecttype = "01";
        /// <summary>
        /// 项目类型
        /// </summary>
        public string ProjectType
        {
            get { return projecttype; }
            set
            {
                Set(() => ProjectType, ref projecttype, value);
            }
        }


        private string foreigndirection = "01";
        /// <summary>
        /// 结汇方向（自贸区汇总买卖方向代码）
        /// </summary>
        public string ForeignDirection
        {
            get { return foreigndirection; }
            set
            {
                Set(() => ForeignDirection, ref foreigndirection, value);
            }
        }

        private string currency1direction = "01";
        /// <summary>
        /// 买入或是卖出（外汇买卖方向代码）
        /// </summary>
        public string Currency1Direction
        {
            get { return currency1direction; }
            set
            {
                Set(() => Currency1Direction, ref currency1direction, value);
            }
        }



        private ObservableCollection<CCYPAIRVo> _currencypairlist;

        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return _currencypairlist; }
            set { Set(() => CurrencyPairList, ref _currencypairlist, value); }
        }
        private string currencypair;

        /// <summary>
        /// 货币对
        /// </summary>
        public string CurrencyPair
        {
            get { return currencypair; }
            set
            {
                Set(() => CurrencyPair, ref currencypair, value);
            }
        }

        /// <summary>
        /// Accounts for the first currency. LoadAccountList replaces the whole collection from the
        /// service response, while ApplicationTypeChange only clears it in place.
        /// </summary>
        public ObservableCollection<AccGroup> CurrencyAccountFstList
        {
            get { return currencyaccountfstlist; }
            set
            {
                Set(() => CurrencyAccountFstList, ref currencyaccountfstlist, value);
            }
        }
        private ObservableCollection<AccGroup> currencyaccountfstlist = new ObservableCollection<AccGroup>();

        private string currencyAccount1;
        /// <summary>
        /// 账户(直债币账户)
        /// </summary>
        public string CurrencyAccount1
        {
            get { return currencyAccount1; }
            set
            {
                Set(() => CurrencyAccount1, ref currencyAccount1, value);
            }
        }



        /// <summary>
        /// Accounts for the second currency, filled by ForeignHelper.LoadAccNoList with the same
        /// request after its currency code is switched.
        /// </summary>
        public ObservableCollection<AccGroup> CurrencyAccountSndList
        {
            get { return currencyaccountsndlist; }
            set
            {
                Set(() => CurrencyAccountSndList, ref currencyaccountsndlist, value);
            }
        }
        private ObservableCollection<AccGroup> currencyaccountsndlist = new ObservableCollection<AccGroup>();
        string currencyAmount1;
        /// <summary>
        /// 直债币账户余额
        /// </summary>
        public string CurrencyAmount1
        {
            // The setter stores the raw available balance from the account group, and every read
            // returns it formatted through QueryBalanceToFormat.
            get { return ForeignHelper.Instance.QueryBalanceToFormat(currencyAmount1); }
            set
            {
                Set(() => CurrencyAmount1, ref currencyAmount1, value);
            }
        }
        private string currencyAccount2;
        /// <summary>
        /// 账户(标价币账户)
        /// </summary>
        public string CurrencyAccount2
        {
            get { return currencyAccount2; }
            set
            {
                Set(() => CurrencyAccount2, ref currencyAccount2, value);
            }
        }
        string currencyAmount2;
        /// <summary>
        /// 标价币账户余额
        /// </summary>
        public string CurrencyAmount2
        {
            get { return ForeignHelper.Instance.QueryBalanceToFormat(currencyAmount2); }
            set
            {
                Set(() => CurrencyAmount2, ref currencyAmount2, value);
            }
        }

        private string applicationBalace = "";

        /// <summary>
        /// 申请金额
        /// </summary>
        public string ApplicationBalace
        {
            get { return applicationBalace; }
            set { Set(() => ApplicationBalace, ref applicationBalace, value); }
        }

        /// <summary>
        /// Raw PerTxnQot from the response, used by Valid for the quota comparison; MaxQuotaFormat
        /// holds the N2 text for display only.
        /// </summary>
        private string maxQuota;

        public string MaxQuota
        {
            get { return maxQuota; }
            set { Set(() => MaxQuota, ref maxQuota, value); }
        }

        private string maxQuotaFormat;

        public string MaxQuotaFormat
        {
            get { return maxQuotaFormat;}
            set { Set(() => MaxQuotaFormat, ref maxQuotaFormat, value); }
        }




        private string frCltFxTnPDTpCdShow = "即期";
        /// <summary>
        /// 自贸区汇总交易产品类型CD
        /// </summary>
        public string FrCltFxTnPDTpCdShow
        {
            get { return frCltFxTnPDTpCdShow; }
            set
            {
                Set(() => FrCltFxTnPDTpCdShow, ref frCltFxTnPDTpCdShow, value);
            }
        }

        private string applicationTypeShow = "结售汇";

        /// <summary>
        /// 申请类型
        /// </summary>
        public string ApplicationTypeShow
        {
            get { return applicationTypeShow; }
            set
            {
                Set(() => ApplicationTypeShow, ref applicationTypeShow, value);
            }
        }

        private string projectTypeShow = "经常";
        /// <summary>
        /// 项目类型
        /// </summary>
        public string ProjectTypeShow
        {
            get { return projectTypeShow; }
            set
            {
                Set(() => ProjectTypeShow, ref projectTypeShow, value);
            }
        }

        private string foreignDirectionShow = "结汇";
        /// <summary>
        /// 结汇方向（自贸区汇总买卖方向代码）
        /// </summary>
        public string ForeignDirectionShow
        {
            get { return foreignDirectionShow; }
            set
            {
                Set(() => ForeignDirectionShow, ref foreignDirectionShow, value);
            }
        }

        private string ccy1DirectionShow = "买入";
        /// <summary>
        /// 买入或是卖出（外汇买卖方向代码）
        /// </summary>
        public string Ccy1DirectionShow
        {
            get { return ccy1DirectionShow; }
            set
            {
                Set(() => Ccy1DirectionShow, ref ccy1DirectionShow, value);
            }
        }
        /// <summary>
        /// Starts at "01" and is set to "02" only by OnNextStepAction after validation succeeds;
        /// nothing in this class sets it back.
        /// </summary>
        private string nextStepBl = "01";
        // 下一步
        public string NextStepBl
        {
            get { return nextStepBl; }
            set
            {
                Set(() => NextStepBl, ref nextStepBl, value);
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 提交
        /// </summary>
        /// <value></value>
        public ICommand SubMittedCommand
        {
            get
            {
                // Each command is created on first read and cached, so bindings always get the
                // same instance.
                return submittedCommand ?? (submittedCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSubmittedAction));
            }
        }
        private ICommand submittedCommand;


        /// <summary>
        /// 下一步
        /// </summary>
        /// <value></value>
        public ICommand NextStepCommand
        {
            get
            {
                return nextstepCommand ?? (nextstepCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnNextStepAction));
            }
        }
        private ICommand nextstepCommand;

        /// <summary>
        /// 取消
        /// </summary>
        /// <value></value>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnCancelAction));
            }
        }
        private ICommand cancelCommand;
        /// <summary>
        /// 申请金额失去焦点转化为2位小数
        /// </summary>
        public ICommand LostFocusCommand
        {
             get
            {
                return lostFocusCommand ?? (lostFocusCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnLostFocusAction));
            }
        }
        private ICommand lostFocusCommand;

        /// <summary>
        /// 申请金额获取焦点
        /// </summary>
        public ICommand GotFocusCommand
        {
            get
            {
                return gotFocusCommand ?? (gotFocusCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnGotFocusAction));
            }
            
        }
        private ICommand gotFocusCommand;
        #endregion


        #region 方法

        /// <summary>
        /// Set only by the modify constructor and null in apply mode; it is read only on
        /// modify-mode paths.
        /// </summary>
        private Model.LargeQuotaEntity ModifyLargerQEntity;

        /// <summary>
        /// 构造函数（申请）
        /// </summary>
        public LargerQuotaViewModel()
            : base()
        {
            //工作流
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.LargeQuatoApplication;
            // SubFlowType "Applay" marks the apply flow, against "Update" in the modify
            // constructor.
            this.SubFlowType = "Applay";
            TitleContent = "申请";
            Title = "大额额度申请";
        }

        /// <summary>
        /// 构造函数（修改）
        /// </summary>
        /// <param name="modifyLargerQEntity"></param>
        public LargerQuotaViewModel(Model.LargeQuotaEntity modifyLargerQEntity)
            : base()
        {
            //工作流
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.LargeQuatoApplication;
            this.SubFlowType = "Update";
            this.Title = "大额额度修改";
            this.TitleContent = "修改";
            this.ModifyLargerQEntity = modifyLargerQEntity;
        }

        /// <summary>
        /// 获取货币对列表
        /// </summary>
        private void GetCurrencyPairList()
        {
            // Takes the cached pairs for the current FnMkTnTpCd and narrows them with
            // GetSingleCurrencyPairList. It must run again whenever FnMkTnTpCd changes, because
            // LoadAccountList, GetBalanceFormart and the request builder look pairs up in this
            // list.
            List<CCYPAIRVo> u_cacheCcyPair = PairCache.Instance.GetListCCYPAIR(this.FnMkTnTpCd, string.Empty, string.Empty);
            this.CurrencyPairList = new ObservableCollection<CCYPAIRVo>(ForeignHelper.Instance.GetSingleCurrencyPairList(u_cacheCcyPair));
        }

        /// <summary>
        /// In modify mode, rebuilds the form from the stored entity inside SafeLoadOperation. That
        /// means the type codes, directions and the pair list for the derived product code; the
        /// pair, accounts and amount are restored afterwards.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                //初始化修改数据
                if (TitleContent == "修改")
                {
                    FrCltFxTnPDTpCd = ModifyLargerQEntity.FrCltFxTnPDTpCd;
                    // BusinessType "01" or "02" means settlement/sale (application type "01"); any
                    // other value is treated as currency trading ("02").
                    if (ModifyLargerQEntity.BusinessType == "01" || ModifyLargerQEntity.BusinessType == "02")
                    {
                        this.ApplicationType = "01";
                    }
                    else
                    {
                        this.ApplicationType = "02";
                    }
                    // Same mapping as ApplicationTypeChange. For example, product type "02" with
                    // application type "01" gives 00001000.
                    if (this.FrCltFxTnPDTpCd == "01")//即期

                    {
                        this.FnMkTnTpCd = this.ApplicationType == "01" ? "00000998" : "00000999";
                    }
                    else
                    {
                        this.FnMkTnTpCd = this.ApplicationType == "01" ? "00001000" : "00001001";
                    }
                    // The entity's single Currency1Direction feeds both the settlement direction
                    // and the trading direction; only the one matching the application type is
                    // used later.
                    ForeignDirection = ModifyLargerQEntity.Currency1Direction;
                    this.Currency1Direction = ModifyLargerQEntity.Currency1Direction;
                    // The handlers are called directly so the display text matches the restored
                    // code. ForeignDirectionChange also reloads accounts, which does nothing until
                    // a pair is set.
                    if (this.ApplicationType.Equals("01"))
                    {
                        ProjectType = ModifyLargerQEntity.ProjectType;
                        ForeignDirectionChange();
                    }
                    else
                    {
                        Currency1DirectionChange();
                    }
                }
                // Must follow the FnMkTnTpCd assignment above so the list holds the pairs for the
                // restored product.
                GetCurrencyPairList();
            });
            //货币对，账号，账户名，申请金额
            if (TitleContent == "修改")
            {
                // Restored after the load block because any ApplicationTypeChange run for the type
                // fields clears the pair and accounts. The pair is set before the amount so
                // GetBalanceFormart can find it and use its currency's decimal places.
                CurrencyPair = ModifyLargerQEntity.CurrencyPair;
                CurrencyAccount1 = ModifyLargerQEntity.Currency1Account;
                CurrencyAccount2 = ModifyLargerQEntity.Currency2Account;
                ApplicationBalace = GetBalanceFormart(ModifyLargerQEntity.ApplicationBalance);
            }
        }
        /// <summary>
        /// 加载账户列表
        /// </summary>
        protected virtual void LoadAccountList()
        {
            // Without a pair, or before the pair list is loaded, nothing is queried and the
            // previous lists stay as they are.
            if (!string.IsNullOrWhiteSpace(CurrencyPair) && CurrencyPairList != null)
            {
                // Clears everything that belongs to the old pair first, so a failed or empty
                // response leaves empty lists and no quota rather than stale ones.
                this.CurrencyAccountFstList.Clear();
                this.CurrencyAccountSndList.Clear();
                this.CurrencyAccount1 = string.Empty;
                this.CurrencyAmount1 = string.Empty;
                this.CurrencyAccount2 = string.Empty;
                this.CurrencyAmount2 = string.Empty;
                this.MaxQuota = string.Empty;
                this.MaxQuotaFormat = string.Empty;

                RequestA0551EA14 request = new RequestA0551EA14();
                request.CstID = CstID;
                request.FnMkTnTpCd = FnMkTnTpCd;
                request.FXPrcDetrModCd = "01";
                // Settlement/sale passes the chosen direction, project type and EnqrInd "0".
                // Currency trading passes fixed business type "03", empty funds character and
                // EnqrInd "1".
                if (applicationtype == "01")
                {
                    request.FnMktBsnTpCd = ForeignDirection;
                    request.FrCltFxTnFndsCharCd = ProjectType;
                    request.EnqrInd = "0";
                }
                else
                {
                    request.FnMktBsnTpCd = "03";
                    request.FrCltFxTnFndsCharCd = "";
                    request.EnqrInd = "1";
                }

                string u_cmdtyCcyCd, u_valCcyCd;
                // First() throws if the selected pair is not in CurrencyPairList, so CurrencyPair
                // must come from the current list.
                var cmdtyInfo = this.CurrencyPairList.Where(a => a.CcyPairEngShtNm == this.currencypair).First();
                u_cmdtyCcyCd = cmdtyInfo.CmdtyCcyCd; u_valCcyCd = cmdtyInfo.ValCcyCd;
                // For settlement/sale with commodity currency 156 (renminbi per this code's own
                // comments), the two codes are swapped. The first list then always queries the
                // other currency. For example, pair 156/840 queries 840 first and 156 second.
                if (this.applicationtype.Equals("01")&&u_cmdtyCcyCd.Equals("156"))
                {
                    u_cmdtyCcyCd = cmdtyInfo.ValCcyCd;
                    u_valCcyCd = cmdtyInfo.CmdtyCcyCd;
                }
                request.CcyCd = u_cmdtyCcyCd;

                // The service call is the only step guarded here; a failure is reported and the
                // method returns before the second list is loaded.
                ResponseA0551EA14 response = new ResponseA0551EA14();
                try
                {
                    response = ForeignExChangeService.LoadA0551EA14(request);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "A0551EA14", new ExceptonMessageWindow());
                    return;
                }
               
                // Only a non-empty account group replaces the first list. The quota comes from the
                // first product entry whose code matches FnMkTnTpCd and whose ExRtDetrModDsc is
                // not "06"; if none matches, MaxQuota stays empty.
                if (response != null && null != response.AccGroup && response.AccGroup.Count > 0)
                {
                    CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                    if (null != response.PdGroup && response.PdGroup.Count > 0)
                    {
                        if (0 < response.PdGroup.Where(a => a.FnMkTnTpCd == this.FnMkTnTpCd && a.ExRtDetrModDsc != "06").Count())
                        {
                            this.MaxQuota = response.PdGroup.Where(a => a.FnMkTnTpCd == this.FnMkTnTpCd && a.ExRtDetrModDsc != "06").First().PerTxnQot;
                            this.MaxQuotaFormat = ForeignHelper.Instance.BalanceToFormat(this.MaxQuota, "N2");
                        }
                    }
                }
                // The same request object is reused, so the second query differs from the first
                // only in CcyCd.
                request.CcyCd = u_valCcyCd;
                CurrencyAccountSndList = ForeignHelper.Instance.LoadAccNoList(request);
            }
        }

        /// <summary>
        /// Dispatches on the changed property name. Account changes copy the matching available
        /// balance, and type, pair and direction changes run the handlers that recompute codes,
        /// texts and lists.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            //账户1(直债币账户)
            if (propertyName == "CurrencyAccount1")
            {
                // Selecting a different first account drops the entered amount, since its decimals
                // and quota check depend on that account. The second account does not clear it.
                ApplicationBalace = "";
                if (!string.IsNullOrWhiteSpace(CurrencyAccount1) && null != CurrencyAccountFstList)
                {
                    // Looks up by ACCID in the current list. If no match is found, the previous
                    // balance is left in place.
                    AccGroup modal = CurrencyAccountFstList.Where(n => n.ACCID.Equals(CurrencyAccount1)).FirstOrDefault();
                    if (null != modal)
                    {
                        CurrencyAmount1 = modal.AvlBal;
                    }
                }
            }
                //账户2（标价币账户）
            else if (propertyName == "CurrencyAccount2")
            {
                if (!string.IsNullOrWhiteSpace(CurrencyAccount2) && null != CurrencyAccountSndList)
                {
                    AccGroup modal = CurrencyAccountSndList.Where(n => n.ACCID.Equals(CurrencyAccount2)).FirstOrDefault();
                    if (null != modal)
                    {
                        CurrencyAmount2 = modal.AvlBal;
                    }
                }
            }
            //交易类型
            else if (propertyName == "FrCltFxTnPDTpCd")
            {
                ApplicationTypeChange();
            }
                //申请类型
            else if (propertyName == "ApplicationType")
            {
                ApplicationTypeChange();
            }
                //经常项目|资本项目
            else if (propertyName == "ProjectType")
            {
                ProjectTypeChange();
            }
                //货币对
            else if (propertyName == "CurrencyPair")
            {
                // A blank pair clears only the quota; the account lists keep their contents until
                // the next load or type change.
                if (!string.IsNullOrWhiteSpace(CurrencyPair))
                {
                    LoadAccountList();
                }
                else
                {
                    this.MaxQuota = string.Empty;
                    this.MaxQuotaFormat = string.Empty;
                }
            }
                //结售汇方向
            else if (propertyName == "ForeignDirection")
            {
                ForeignDirectionChange();
            }
                //买入或者卖出
            else if (propertyName == "Currency1Direction")
            {
                Currency1DirectionChange();
            }
        }

        /// <summary>
        /// 业务类型change
        /// </summary>
        private void ApplicationTypeChange()
        {
            // Handles both product type and application type changes, since both feed the product
            // code.
            ApplicationBalace = "";

            // Four combinations. Product "01" gives 00000998 or 00000999 for application type "01"
            // or "02"; any other product type gives 00001000 or 00001001.
            if (FrCltFxTnPDTpCd == "01")
            {
                FnMkTnTpCd = ApplicationType == "01" ? "00000998" : "00000999";
            }
            else
            {
                FnMkTnTpCd = ApplicationType == "01" ? "00001000" : "00001001";

            }
            // Reloaded before the pair is cleared, because the old pair may not exist for the new
            // product code.
            GetCurrencyPairList();

            // Clearing the pair, accounts and amounts forces a fresh selection under the new
            // product code.
            CurrencyPair = "";
            CurrencyAccount1 = "";
            CurrencyAccount2 = "";
            CurrencyAmount1 = "";
            CurrencyAmount2 = "";

            CurrencyAccountFstList.Clear();
            CurrencyAccountSndList.Clear();

            // Values other than "01" and "02" leave the previous application type text unchanged.
            // The product text below treats every value other than "01" as 远期.
            if (ApplicationType == "01")
            {
                ApplicationTypeShow = "结售汇";
            }
            else if (ApplicationType == "02")
            {
                ApplicationTypeShow = "外汇买卖";
            }
            FrCltFxTnPDTpCdShow = FrCltFxTnPDTpCd == "01" ? "即期" : "远期";

        }

        /// <summary>
        /// 项目类型变化
        /// </summary>
        private void ProjectTypeChange()
        {
            // Only "01" and "02" have texts; any other code keeps the old text. Equals here
            // requires ProjectType to be non-null.
            if (ProjectType.Equals("01"))
            {
                ProjectTypeShow = "经常";
            }
            else if (ProjectType.Equals("02"))
            {
                ProjectTypeShow = "资本";
            }
            ApplicationBalace = "";
            // The project type is sent in the account query for settlement/sale, so accounts and
            // quota are reloaded.
            LoadAccountList();
        }

        /// <summary>
        /// 结售汇方向
        /// </summary>
        private void ForeignDirectionChange()
        {
            // The display name comes from the parameter table. When no name is found, the raw code
            // is shown instead.
            ForeignDirectionShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", ForeignDirection);
            if (string.IsNullOrEmpty(ForeignDirectionShow))
            {
                ForeignDirectionShow = ForeignDirection;
            }
            ApplicationBalace = "";
            LoadAccountList();
        }
        /// <summary>
        /// 买入或者卖出时间change
        /// </summary>
        private void Currency1DirectionChange()
        {

            // Changes only the display text. Unlike the settlement direction, the trading
            // direction is not part of the account query, so nothing is reloaded.
            Ccy1DirectionShow = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, Currency1Direction);
            if (string.IsNullOrEmpty(Ccy1DirectionShow))
            {
                Ccy1DirectionShow = Currency1Direction;
            }
        }


        /// <summary>
        /// 下一步
        /// </summary>
        private void OnNextStepAction()
        {
            // Runs the rule set registered in SetValidtionRule under the same name. If any rule
            // fails, the step does not advance.
            if (Validate(SettlemntSaleValidationRule))
            {
                NextStepBl = "02";
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubmittedAction()
        {
            // Apply mode sends no contract ID. Modify mode passes the entity's ApplicationNumber,
            // which makes the request builder mark it as a change.
            RequestA0551E651 request = new RequestA0551E651();
            try
            {
                if (TitleContent.Equals("申请"))
                {
                    request = AssembleRequestA0551E561();
                }
                else
                {
                    request = AssembleRequestA0551E561(ModifyLargerQEntity.ApplicationNumber);
                }
                // Success is judged only by a non-blank FrCltFnMkTnARID in the response. A null
                // response or blank ID goes to the message box instead.
                ResponseA0551E651 response = iLargeQuotaApplicationBllService.ApplicationLargeQuota(request);
                //交易成功(合约编号不为空)
                if (response != null && !string.IsNullOrWhiteSpace(response.FrCltFnMkTnARID))
                {
                    // The success dialog is modal. Only an explicit true result closes this window
                    // with DialogResult true; any other result leaves the form open.
                    SubmitSuccessWindow submitSuccessWindow = new SubmitSuccessWindow();
                    SubmitSuccessViewModel submitSuccessViewModel = new SubmitSuccessViewModel(response.FrCltFnMkTnARID, "大额额度申请");
                    submitSuccessWindow.DataContext = submitSuccessViewModel;
                    bool? confirmFlag = submitSuccessWindow.ShowDialog();
                    if (confirmFlag.HasValue && confirmFlag.Value)
                    {
                        Window.DialogResult = true; //关闭页面
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("A0551E561", "返回值为空或返回值中合约编号为空？");
                }
            }
            catch (Exception ex)
            {
                //异常信息在内部处理过
                ExManager.ProcessException(ex, "大额额度申请失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 生成外汇申请、结售汇、新建售汇的交易报文
        /// </summary>
        /// <returns></returns>
        private RequestA0551E651 AssembleRequestA0551E561(string FrCltFnMkTnARID = "")
        {
            // Builds the submit request from the current form state. CurrencyPairList must still
            // contain CurrencyPair, and for settlement/sale with a 156 commodity currency both
            // accounts must be in their lists.
            RequestA0551E651 request = new RequestA0551E651();
            //交易类型为即期（现在只有即期）
            request.FrCltFxTnPDTpCd = "01"; //00000998-结汇即期 ;00000999-售汇即期
            //企业
            request.CstID = CstID;
            // A non-empty ID means modification (AncInd "2") and is sent as the contract ID;
            // otherwise AncInd "1" marks a new application.
            if (!string.IsNullOrEmpty(FrCltFnMkTnARID))
            {
                request.AncInd = "2";//修改
                request.FrCltFnMkTnARID = FrCltFnMkTnARID;
            }
            else
            {
                request.AncInd = "1";//申请
            }
            request.FrCltFxTnPDTpCd = FrCltFxTnPDTpCd;
            request.FnMkTnTpCd = FnMkTnTpCd;
            request.IPNm = IPNm;
            request.CcyPairEngShtNm = CurrencyPair;
            // Sends the amount as a plain number string, without the display formatting.
            request.AplyAmt = GetAccountBalance();
            request.MblPhNo = MblPhNo;
            // Uses the pair's own currency order here, unlike LoadAccountList, which swaps it for
            // the account queries.
            var cmdtyInfo = this.CurrencyPairList.Where(a => a.CcyPairEngShtNm == this.currencypair).First();
            string u_cmdtyCcyCd, u_valCcyCd;
            u_cmdtyCcyCd = cmdtyInfo.CmdtyCcyCd; u_valCcyCd = cmdtyInfo.ValCcyCd;
            request.TxnCcyCd = u_cmdtyCcyCd;
            request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
            request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;           
            // Accounts are matched by ACCID to read their cash/exchange codes. If an account is
            // not found, its code is left unset in the non-swapped case.
            var ccy1Acct = this.CurrencyAccountFstList.Where(n => n.ACCID.Equals(currencyAccount1)).FirstOrDefault();
            var ccy2Acct = this.CurrencyAccountSndList.Where(n => n.ACCID.Equals(currencyAccount2)).FirstOrDefault();
            if (null != ccy1Acct)
            {
                request.Ccy1CshExStCd = ccy1Acct.CshExCd;
            }
            if (null != ccy2Acct)
            {
                request.Ccy2CshExStCd = ccy2Acct.CshExCd;
            }
            #region 买卖方向
            //结售汇
            if (ApplicationType.Equals("01"))
            {
                //买入人民币=卖出外币=结汇
                if (ForeignDirection.Equals("01"))
                {
                    //外汇是人民币，外币是直债币
                    if (u_cmdtyCcyCd == "156")
                    {
                        // The direction depends on both the chosen direction and which side of the
                        // pair is 156. For example, direction "01" with pair 156/840 sends "01",
                        // while with 840/156 it sends "02"; direction "02" reverses both.
                        request.FnMkTnDrcCd = "01";//外币买入
                    }
                    else//外币是人民币
                    {
                        request.FnMkTnDrcCd = "02";//外币卖出
                    }
                }
                else//买入外币=卖出人民币=售汇
                {
                    if (u_cmdtyCcyCd == "156")
                    {
                        request.FnMkTnDrcCd = "02";//外币卖出
                    }
                    else//外币是人民币
                    {
                        request.FnMkTnDrcCd = "01";//外币买入
                    }

                }
                request.FnMktBsnTpCd = ForeignDirection;
                request.FrCltFxTnFndsCharCd = ProjectType;
                //当外汇为人民币时，外汇账户改为标价币账户，外币账户所传内容改为直债币账户
                if (u_cmdtyCcyCd == "156")
                {
                    // The first account was picked from the list queried with the non-156
                    // currency, so for a 156 commodity currency the accounts and their codes are
                    // swapped back into the pair's order. TxnCcyCd becomes the value currency,
                    // which is the non-156 side.
                    request.FrCltFxTnDslCcy1AccNo = CurrencyAccount2;
                    request.FrCltFxTnDslCcy2AccNo = CurrencyAccount1;
                    request.Ccy1CshExStCd = ccy2Acct.CshExCd;
                    request.Ccy2CshExStCd = ccy1Acct.CshExCd;
                    request.TxnCcyCd = u_valCcyCd;
                }
            }
            else
            {
                // For currency trading, the chosen buy/sell code is sent as-is, with business type
                // "03".
                request.FnMkTnDrcCd = Currency1Direction;
                request.FnMktBsnTpCd = "03";
                request.FrCltFxTnFndsCharCd = "";//外汇买卖固定为空
            }
            #endregion


            return request;
        }


        /// <summary>
        /// 取消
        /// </summary>
        private void OnCancelAction()
        {
            // Closes without a dialog result, unlike a confirmed submit, which sets DialogResult
            // to true.
            if (Window != null)
            {
                Window.Close();
            }
        }


        /// <summary>
        /// 获取账户余额
        /// </summary>
        public string GetAccountBalance()
        {
            //申请金额
            string u_aplyAmt = string.Empty;
            // Returns the application amount, not an account balance. The text is round-tripped
            // through double to drop display formatting; for example, "1,234.50" becomes "1234.5"
            // under a culture using those separators. Empty input gives an empty string, and
            // non-numeric text throws.
            if (!string.IsNullOrEmpty(ApplicationBalace))
            {
                u_aplyAmt = Convert.ToDouble(ApplicationBalace).ToString();
            }
            return u_aplyAmt;
        }

        /// <summary>
        /// 申请金额失去焦点转化为2位小数
        /// </summary>
        private void OnLostFocusAction()
        {
            // Together with OnGotFocusAction, this shows the raw number while editing and the
            // formatted amount once the field loses focus.
            ApplicationBalace = GetBalanceFormart(ApplicationBalace);   
        }
        /// <summary>
        /// 获取申请金额小数位
        /// </summary>
        /// <returns></returns>
        private string GetBalanceFormart(string balance)
        {
            // Empty input returns empty. Otherwise the decimal places default to 2, or come from
            // the cached currency info of the pair's non-156 side under settlement/sale (or the
            // commodity currency otherwise) when the pair is found.
            string u_aplyAmt = string.Empty;
            if (!string.IsNullOrEmpty(balance))
            {
                int u_floatNum = 2; double u_aplyAmtdouble;
                if (!string.IsNullOrEmpty(this.CurrencyPair))
                {
                    CCYPAIRVo u_cmdtyCcyInfo = this.CurrencyPairList.Where(a => a.CcyPairEngShtNm == this.CurrencyPair).FirstOrDefault();
                    if (null != u_cmdtyCcyInfo)
                    {
                        string u_cmdtyCcy = u_cmdtyCcyInfo.CmdtyCcyCd;
                        if (this.ApplicationType.Equals("01") && u_cmdtyCcy.Equals("156"))
                        {
                            u_cmdtyCcy = u_cmdtyCcyInfo.ValCcyCd;
                        }
                        //保留的小数位数
                        u_floatNum = Allemex.Common.Cache.PairCache.Instance.GetCcycdInfo(u_cmdtyCcy).FloatNum;
                    }
                }

                //申请金额
                u_aplyAmtdouble = ForeignHelper.Instance.GetDoubleValue(balance);
                // GetDoubleValue signals unparseable text with double.MinValue, which yields an
                // empty string and so blanks the field.
                if (u_aplyAmtdouble != double.MinValue)
                {
                    u_aplyAmt = ForeignHelper.Instance.GetDoubletoString(u_aplyAmtdouble, u_floatNum, 1);
                }
            }
            return u_aplyAmt;
        }



        /// <summary>
        /// 申请窗口绑定原始值获取焦点
        /// </summary>
        private void OnGotFocusAction()
        {
            // Replaces the formatted text with the plain number for editing.
            ApplicationBalace = GetAccountBalance();
        }
        /// <summary>
        /// 设置验证规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Each rule's message is tied to its When condition. The last one reports an error
            // when Valid() returns true, so the amount must exceed the per-transaction quota to
            // pass.
            RuleSet(SettlemntSaleValidationRule, delegate
            {
                //货币对
                RuleFor(() => CurrencyPair).When(() => string.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                //账户
                RuleFor(() => CurrencyAccount1).When(() => string.IsNullOrWhiteSpace(CurrencyAccount1)).WithMessge("账号不能为空");
                //账户2
                RuleFor(() => CurrencyAccount2).When(() => string.IsNullOrWhiteSpace(CurrencyAccount2)).WithMessge("账号不能为空");
                //余额
                RuleFor(() => ApplicationBalace).When(() => string.IsNullOrWhiteSpace(ApplicationBalace)).WithMessge("余额不能为空");
                //申请金额未超出单笔限额
                RuleFor(() => ApplicationBalace).When(() => Valid()).WithMessge("申请金额低于单笔交易限额，请修改金额后重新申请");
            });
        }

        /// <summary>
        /// Returns true when the amount, converted to code 840, is at or below MaxQuota, or when
        /// the first account cannot be found. It returns false for an empty amount, which the
        /// empty-amount rule covers instead.
        /// </summary>
        public bool Valid()
        {
            //申请金额
            if (!string.IsNullOrEmpty(ApplicationBalace))
            {
                //申请金额转换成美元之后的金额
                double u_acctDoubleAmt = 0, u_pertxnqotDoulbe = 0;
                string u_acctbal = GetAccountBalance();
                // The amount is taken to be in the first account's currency, so the comparison
                // depends on CurrencyAccount1 being selected.
                var accGroup = this.CurrencyAccountFstList.Where(n => n.ACCID.Equals(CurrencyAccount1)).FirstOrDefault();
                if (null == accGroup)
                {
                    return true;
                }
                string u_ccyCd = accGroup.CcyCd;
                u_acctDoubleAmt = ForeignHelper.Instance.GetDollarAmt(u_ccyCd, u_acctbal, "840");
                //单笔限额
                if (!string.IsNullOrEmpty(MaxQuota))
                {
                    // An empty MaxQuota leaves the quota at 0, so any positive converted amount
                    // returns false.
                    u_pertxnqotDoulbe = (double)(MaxQuota.ToNullableDouble());
                }
                // For example, a converted 7000 against a quota of 5000 returns false and the rule
                // passes; exactly 5000 returns true and the rule fails.
                return !(u_acctDoubleAmt > u_pertxnqotDoulbe);
            }
            return false;
        }
        #endregion
    }
}
