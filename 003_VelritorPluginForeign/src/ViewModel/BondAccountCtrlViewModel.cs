/*
 * View model for one bond account panel: it copies a BondAccountModel into bindable properties and
 * formats the balances for display. It refreshes balances through the exchange service's E0181S421
 * request. When a frozen amount is entered, it converts that amount with the A0551E492 request and
 * checks it against the available balance. The result goes to listeners through
 * FrozenAvlChangedEvnet. Choosing a different TrmDepSeqNo reloads currency and balances from
 * TrmDepSeqNoList and clears any frozen amount, so that amount has to be entered again after the
 * selection changes.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using System.Linq;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class BondAccountCtrlViewModel : BaseViewModel
    {
        /// <summary>
        /// Each instance creates its own service. The balance refresh and the currency conversion
        /// both go through this one object.
        /// </summary>
        private IForeignExChangeBllService service = new ForeignExChangeBllService();

        /// <summary>
        /// Listeners receive the converted frozen amount as display text. It is "0" when the frozen
        /// input is emptied, "" when the amount fails validation or the term deposit selection
        /// changes, and otherwise the formatted CnyBal.
        /// </summary>
        public delegate void FrozenAvlChangedDelegate(string frozenCnyAvl);

        public event FrozenAvlChangedDelegate FrozenAvlChangedEvnet;

        #region 属性
        private string cshExCd;
        private string setlAccTpCd;
        private string ctAcSN;
        private string ccyCd;
        private string accId;
        private string accIDDisplay; //显示账号+币种
        private string accStCd;
        private string depAcCharCd;
        private string dpBkInNo;
        private string cstAccNoNm;
        private string telteVanInsChnFullNm;
        private string depArID;
        private string trmDepSeqNo;
        private bool trmDepSeqNoIsEnable;
        private decimal? depAcBal; //原币账户余额（数值）
        private string depAcBalDes; //原币账户余额（转换后的千分位字符串）
        private decimal? avlBal; //原币可用余额（数值）
        private string avlBalDes; //原币可用余额（转换后的千分位字符串）
        /// <summary>
        /// Holds the frozen amount after conversion by GetRMBdecimalAmt, or the parsed FrozenBal
        /// when no conversion is needed. It is reset to 0 whenever the input is cleared or fails
        /// the bondRule checks.
        /// </summary>
        private decimal cnyBal; //冻结人民币余额
        private string cnyBalDes; //冻结人民币余额千分位
        /// <summary>
        /// Raw text entered by the user. It is parsed with Object2Decimal both for conversion and
        /// in the validation rules.
        /// </summary>
        private string frozenBal; //冻结原币余额


        public string SetlAccTpCd
        {
            get
            {
                return setlAccTpCd;
            }
            set
            { 
                Set<string>(() => this.SetlAccTpCd, ref setlAccTpCd, value);
            }
        }
        public string CtAcSN
        {
            get
            {
                return ctAcSN;
            }
            set
            {
                Set<string>(() => this.CtAcSN, ref ctAcSN, value);
            }
        }
        public string CcyCd
        {
            get
            {
                return ccyCd;
            }
            set
            { 
                Set<string>(() => this.CcyCd, ref ccyCd, value);
            }
        }
        public string ACCID
        {
            get
            {
                return accId;
            }
            set
            {
                // The display text is rebuilt here only. Setting CcyCd later does not update it,
                // so callers that change the currency must either set AccIDDisplay themselves or
                // set CcyCd before ACCID.
                Set<string>(() => this.ACCID, ref accId, value);
                AccIDDisplay = ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(CcyCd,true);
            }
        }
        /// <summary>
        /// 显示账号+币种
        /// </summary>
        public string AccIDDisplay
        {
            get
            {
                return accIDDisplay;
            }
            set
            {
                Set<string>(() => this.AccIDDisplay, ref accIDDisplay, value);
            }
        }
        public string AccStCd
        {
            get
            {
                return accStCd;
            }
            set
            {
                Set<string>(() => this.AccStCd, ref accStCd, value);
            }
        }
        public string DepAcCharCd
        {
            get
            {
                return depAcCharCd;
            }
            set
            {
                Set<string>(() => this.DepAcCharCd, ref depAcCharCd, value);
            }
        }
        public string CshExCd
        {
            get
            {
                return cshExCd;
            }
            set
            {
                Set<string>(() => this.CshExCd, ref cshExCd, value);
            }
        }
        public string DpBkInNo
        {
            get
            {
                return dpBkInNo;
            }
            set
            {
                Set<string>(() => this.DpBkInNo, ref dpBkInNo, value);
            }
        }
        public string CstAccNoNm
        {
            get
            {
                return cstAccNoNm;
            }
            set
            {
                Set<string>(() => this.CstAccNoNm, ref cstAccNoNm, value);
            }
        }
        public string TELTEVANInsChnFullNm
        {
            get
            {
                return telteVanInsChnFullNm;
            }
            set
            {
                Set<string>(() => this.TELTEVANInsChnFullNm, ref telteVanInsChnFullNm, value);
            }
        }
        public string DepArID
        {
            get
            {
                return depArID;
            }
            set
            {
                Set<string>(() => this.DepArID, ref depArID, value);
            }
        }
        public string TrmDepSeqNo
        {
            get
            {
                return trmDepSeqNo;
            }
            set
            {
                Set<string>(() => this.TrmDepSeqNo, ref trmDepSeqNo, value);
            }
        }

        /// <summary>
        /// Bound to whether the term deposit selector can be edited. The constructor decides its
        /// value from the applyMakingBl flag and the account characteristic code.
        /// </summary>
        public bool TrmDepSeqNoIsEnable
        {
            get { return trmDepSeqNoIsEnable; }
            set 
            { 
                Set<bool>(()=>this.TrmDepSeqNoIsEnable,ref trmDepSeqNoIsEnable,value);
            }
        }
        /// <summary>
        /// 原币账户余额（数值）
        /// </summary>
        public decimal? DepAcBal
        {
            get { return depAcBal; }
            set 
            { 
                Set<decimal?>(()=>this.DepAcBal,ref depAcBal,value);
            }
        }
        /// <summary>
        /// 原币账户余额（转换后的千分位字符串）
        /// </summary>
        public string DepAcBalDes
        {
            get { return depAcBalDes; }
            set 
            { 
                Set<string>(()=>this.DepAcBalDes,ref depAcBalDes,value); 
            }
        }
        /// <summary>
        /// 原币可用余额（数值）
        /// </summary>
        public decimal? AvlBal
        {
            get { return avlBal; }
            set 
            { 
                Set<decimal?>(()=>this.AvlBal, ref avlBal, value); 
            }
        }
        /// <summary>
        /// 原币可用余额（转换后的千分位字符串）
        /// </summary>
        public string AvlBalDes
        {
            get { return avlBalDes; }
            set 
            { 
                Set<string>(()=>this.AvlBalDes, ref avlBalDes, value); 
            }
        }
        /// <summary>
        /// 冻结人民币余额
        /// </summary>
        public decimal CnyBal
        {
            get { return cnyBal; }
            set 
            { 
                Set<decimal>(()=>this.CnyBal, ref cnyBal, value);
            }
        }
        /// <summary>
        /// 冻结人民币余额千分位
        /// </summary>
        public string CnyBalDes
        {
            get { return cnyBalDes; }
            set 
            { 
                Set<string>(()=>this.CnyBalDes, ref cnyBalDes, value);
            }
        }

        /// <summary>
        /// 冻结原币余额
        /// </summary>
        public string FrozenBal //冻结原币余额
        {
            get { return frozenBal; }
            set 
            {
                Set<string>(() => this.FrozenBal, ref frozenBal, value);
            }                                  
        }

        /// <summary>
        /// Passed as the second argument to every GetDecimal2String call in this class, so changing
        /// it alters how all balance strings are formatted.
        /// </summary>
        public int FloatNum
        {
            get { return floatNum; }
            set { Set<int>(() => this.FloatNum, ref floatNum, value); }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so bindings will not see later
        /// assignments.
        /// </summary>
        public string FloatType { get; set; }

        /// <summary>
        /// Source list for the term deposit selector. OnBondTrmDepSeqNoChangedAction looks up the
        /// current TrmDepSeqNo in it, so it must hold the entries the user can pick.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1> TrmDepSeqNoList
        {
            get { return trmDepSeqNoList; }
            set
            {
                Set<System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1>>(() => this.TrmDepSeqNoList, ref trmDepSeqNoList, value);
            }
        }

        /// <summary>
        /// A0551E492返回汇率
        /// </summary>
        public string CnrtExRt { get; set; }

        /// <summary>
        /// Collapsed when the panel is built for a new application and Visible in list mode, as
        /// decided in the constructor.
        /// </summary>
        public Visibility TrmDepSeqNoCombxVisibility
        {
            get { return trmDepSeqNoCombxVisibility; }
            set
            {
                Set<Visibility>(() => this.TrmDepSeqNoCombxVisibility, ref trmDepSeqNoCombxVisibility, value);
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// Created lazily and reused. The string parameter from the binding is passed straight to
        /// OnRefreshBalAction, where "1" selects the account balance.
        /// </summary>
        public System.Windows.Input.ICommand RefreshDepAcBalCmd
        {
            get
            {
                if (refreshDepAcBalCmd == null)
                    refreshDepAcBalCmd = new RelayCommand<string>((str) => OnRefreshBalAction(str));

                return refreshDepAcBalCmd;
            }
        }
        /// <summary>
        /// Shares OnRefreshBalAction with RefreshDepAcBalCmd. Any parameter other than "1" makes it
        /// refresh the available balance instead of the account balance.
        /// </summary>
        public System.Windows.Input.ICommand RefreshAvlBalCmd
        {
            get
            {
                if (refreshAvlBalCmd == null)
                    refreshAvlBalCmd = new RelayCommand<string>((str) => OnRefreshBalAction(str));

                return refreshAvlBalCmd;
            }
        }
        /// <summary>
        /// 冻结余额改变时触发
        /// </summary>
        public System.Windows.Input.ICommand FrozenBalChangedCommand
        {
            get
            {
                // Built on first access and cached, so the same instance is returned to every
                // binding.
                if (frozenBalChangedCommand == null)
                {
                    frozenBalChangedCommand = new RelayCommand(() => OnFrozenBalChangedAction());
                }
                return frozenBalChangedCommand;
            }
        }
        /// <summary>
        /// 定期凭证ID改变触发
        /// </summary>
        public System.Windows.Input.ICommand BondTrmDepSeqNoChangedCommand
        {
            get
            {
                // Runs OnBondTrmDepSeqNoChangedAction, which depends on TrmDepSeqNo already
                // holding the new selection when the command fires.
                if (bondTrmDepSeqNoChangedCommand == null)
                {
                    bondTrmDepSeqNoChangedCommand = new RelayCommand(() => OnBondTrmDepSeqNoChangedAction());
                }
                return bondTrmDepSeqNoChangedCommand;
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// The constructor assigns 2 again before formatting any balance.
        /// </summary>
        private int floatNum = 2;
        private System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1> trmDepSeqNoList = new System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1>();
        private string aCCIDSource = "";//查询后台账号
        private System.Windows.Visibility trmDepSeqNoCombxVisibility;
        private System.Windows.Input.ICommand refreshDepAcBalCmd;
        private System.Windows.Input.ICommand refreshAvlBalCmd;
        private System.Windows.Input.ICommand frozenBalChangedCommand;
        private System.Windows.Input.ICommand bondTrmDepSeqNoChangedCommand;
        #endregion

        #region 构造函数
        /// <summary>
        /// applyMakingBl chooses between two layouts. In one the selector is hidden and enabled
        /// only if the model already carries a TrmDepSeqNo. In the other the selector is visible
        /// and filled from the model's list when the account characteristic code matches "TD00001".
        /// </summary>
        public BondAccountCtrlViewModel(BondAccountModel bondAccCtrlModel, bool applyMakingBl = false)
        {
            TrmDepSeqNoList = new System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1>();
            SetlAccTpCd = bondAccCtrlModel.SetlAccTpCd;
            CtAcSN = bondAccCtrlModel.CtAcSN;
            // CcyCd is assigned before ACCID because the ACCID setter reads CcyCd to build
            // AccIDDisplay. In the reverse order the display would use the previous currency.
            CcyCd = bondAccCtrlModel.CcyCd;
            ACCID = bondAccCtrlModel.AccID;
            aCCIDSource = bondAccCtrlModel.AccID;
            AccStCd = bondAccCtrlModel.AccStCd;
            DepAcCharCd = bondAccCtrlModel.DepAcCharCd;
            CshExCd = bondAccCtrlModel.CshExCd;
            DpBkInNo = bondAccCtrlModel.DpBkInNo;
            CstAccNoNm = bondAccCtrlModel.CstAccNoNm;
            TELTEVANInsChnFullNm = bondAccCtrlModel.TELTEVANInsChnFullNm;
            DepArID = bondAccCtrlModel.DepArID;
            TrmDepSeqNo = bondAccCtrlModel.TrmDepSeqNo;
            FloatNum = 2;
            DepAcBal = bondAccCtrlModel.DepAcBal;
            // The balance strings are formatted right after each value is assigned, so the numeric
            // and text properties start out matching.
            DepAcBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(DepAcBal, FloatNum, 1);
            AvlBal = bondAccCtrlModel.AvlBal;
            AvlBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(AvlBal, FloatNum, 1);
            if (applyMakingBl)//新增准备金，定期凭证ID不可更改
            {
                // Example: a model with TrmDepSeqNo "" gives TrmDepSeqNoIsEnable false, while any
                // non-empty value gives true. The combo stays collapsed in both cases.
                TrmDepSeqNoIsEnable = !string.IsNullOrEmpty(bondAccCtrlModel.TrmDepSeqNo);
                TrmDepSeqNoCombxVisibility = Visibility.Collapsed;
                TrmDepSeqNo = bondAccCtrlModel.TrmDepSeqNo;
            }
            else//准备金列表接受定期凭证ID集合
            {
                TrmDepSeqNoCombxVisibility = Visibility.Visible;
                // For any other characteristic code the list stays empty and the model's currency
                // and balances are kept as they are.
                TrmDepSeqNoIsEnable = bondAccCtrlModel.DepAcCharCd == "TD00001";//账户特性为东特户时有定期凭证ID下拉菜单，否则没有
                if(TrmDepSeqNoIsEnable)
                {
                    // Copies the model's entries into a new collection, so later additions to this
                    // list do not alter the model's list.
                    TrmDepSeqNoList = new System.Collections.ObjectModel.ObservableCollection<FMTDT701SUBARGUP1>(bondAccCtrlModel.TrmDepSeqNoList);
                    TrmDepSeqNo = bondAccCtrlModel.TrmDepSeqNo;
                    // If no entry matches the model's TrmDepSeqNo, the fields set earlier from the
                    // model stay in place.
                    FMTDT701SUBARGUP1 trm = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == TrmDepSeqNo);
                    if (trm != null)
                    {
                        // Display text is set directly because assigning CcyCd on the next line
                        // does not rebuild it. The second argument here is false, where the ACCID
                        // setter passes true.
                        AccIDDisplay = ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(trm.CcyCd, false);
                        CcyCd = trm.CcyCd;
                        CshExCd = trm.CshExCd;
                        DepAcBal = trm.AcBa.Object2Decimal();
                        AvlBal = trm.DepAvlBal.Object2Decimal();
                        DepAcBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(DepAcBal, FloatNum, 1);
                        AvlBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(AvlBal, FloatNum, 1);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The term deposit number is added only when TrmDepSeqNo is non-blank, so a plain account
        /// query sends just account, currency and cash/exchange codes.
        /// </summary>
        private ResponseE0181S421 GetE0181S421Response(AccGroup accgroup)
        {            
            RequestE0181S421 reqE0181S421 = new RequestE0181S421();
            reqE0181S421.CstAccNo = accgroup.ACCID;
            reqE0181S421.CcyCd = accgroup.CcyCd;
            reqE0181S421.CshExCd = accgroup.CshExCd;
            if (!string.IsNullOrWhiteSpace(TrmDepSeqNo))
            {
                reqE0181S421.TrmDepSeqNo = TrmDepSeqNo;
            }
            return service.RefreshCurrencyBalance(reqE0181S421);
        }
        
        /// <summary>
        /// Reads the current ACCID, currency and term deposit values at call time. It then updates
        /// only one of the two balance pairs, selected by refreshFalg.
        /// </summary>
        private void OnRefreshBalAction(string refreshFalg)
        {
            AccGroup accgroup = new AccGroup();
            accgroup.ACCID = ACCID;
            accgroup.CcyCd = ccyCd;
            accgroup.CshExCd = cshExCd;
            accgroup.DepSeqNo = TrmDepSeqNo;
            try
            {
                // Any exception from the request, including a null result dereferenced below, is
                // reported through ExManager. The existing balances are left unchanged in that
                // case.
                ResponseE0181S421 result = GetE0181S421Response(accgroup);
                if (refreshFalg == "1")
                {
                    DepAcBal = result.DepAcBa.Object2Decimal();//账户余额  
                    DepAcBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(DepAcBal, FloatNum, 1);
                }
                else
                {
                    AvlBal = result.AvlBal.Object2Decimal();//可用余额                                             
                    AvlBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(AvlBal, FloatNum, 1);
                }
            }
            catch (System.Exception ex)
            {
                // The error text names the account and which balance failed, using the same "1"
                // test as above.
                string falgStr = refreshFalg == "1" ? "帐户余额报错。" : "可用余额报错。";
                ExManager.ProcessException(ex, "查询" + accgroup.ACCID + falgStr, new ExceptonMessageWindow());
            }                    
        }
        #region 冻结余额改变时触发
        /// <summary>
        /// Key shared by SetValidtionRule, the Validate call in OnFrozenBalChangedAction and
        /// CheckFrozen. All three must use the same string for the rules to apply.
        /// </summary>
        private readonly string bondRule = "bondRule";

        private void OnFrozenBalChangedAction()
        {
            // An empty input clears the converted amount and sends "0" to listeners. A non-empty
            // input is converted, validated, and sent as the formatted CNY string.
            if (!string.IsNullOrEmpty(FrozenBal))
            {
                // When the account currency equals the code that GetRMBdecimalAmt uses as its
                // conversion target, the amount is taken as is and the rate is recorded as "1",
                // with no service call.
                if (CcyCd == "156")
                {
                    CnyBal = FrozenBal.Object2Decimal();
                    CnrtExRt = "1";
                    CnyBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(CnyBal, FloatNum, 1);
                }
                else
                {
                    
                    // If conversion fails, GetRMBdecimalAmt returns 0, so CnyBal becomes 0 and the
                    // formatted zero is still sent to listeners.
                    CnyBal = GetRMBdecimalAmt(CcyCd, FrozenBal, "156");
                    CnyBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(CnyBal, FloatNum, 1);
                }
                // Validation runs after conversion. Example: FrozenBal "500" with AvlBal 300 fails
                // the first rule, so CnyBal is reset to 0 and listeners receive "".
                if (!Validate(bondRule))
                {
                    CnyBal = 0;
                    CnyBalDes = "";                    
                }
                if (FrozenAvlChangedEvnet != null)
                {
                    FrozenAvlChangedEvnet(CnyBalDes);
                }
            }
            else
            {
                CnyBal = 0;
                CnyBalDes = "";
                if (FrozenAvlChangedEvnet != null)
                {
                    FrozenAvlChangedEvnet("0");
                }
            }                        
        }
        #endregion
        #region 定期凭证ID改变时触发
        /// <summary>
        /// If the selected number is not found in TrmDepSeqNoList, nothing changes and no event is
        /// raised.
        /// </summary>
        private void OnBondTrmDepSeqNoChangedAction()
        {
            FMTDT701SUBARGUP1 trm = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == TrmDepSeqNo);
            if (trm != null)
            {
                AccIDDisplay = ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(trm.CcyCd, false);
                CcyCd = trm.CcyCd;
                CshExCd = trm.CshExCd;
                AvlBal = trm.DepAvlBal.Object2Decimal();
                DepAcBal = trm.AcBa.Object2Decimal();
                DepAcBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(DepAcBal, FloatNum, 1);
                AvlBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(AvlBal, FloatNum, 1);
                // Clears the frozen amount because it was checked against the previous entry's
                // available balance. Listeners then receive "".
                FrozenBal = "";
                CnyBal = 0;
                CnyBalDes = "";
                if (FrozenAvlChangedEvnet != null)
                {
                    FrozenAvlChangedEvnet(CnyBalDes);
                }
            }
        }
        #endregion

        #region 币种汇率转换
        /// <summary>
        /// Sends a single conversion entry for Amount from CcyCodeInput to CcyCodeOut and reads the
        /// first output entry. The result also stores the returned rate in CnrtExRt.
        /// </summary>
        public decimal GetRMBdecimalAmt(string CcyCodeInput, string Amount, string CcyCodeOut = "156")
        {
            // Stays 0 when the response or its OutGroup is null, or when the call throws. Callers
            // cannot tell a failed conversion from a true zero by the return value alone.
            decimal rateAfterCalc = 0.0M;
            try
            {
                RequestA0551E492 reqData = new RequestA0551E492();
                reqData.InGroup = new System.Collections.Generic.List<Allemex.Communication.VO.P8.A0551E492.InGroup>()
                {
                    new Allemex.Communication.VO.P8.A0551E492.InGroup()
                    {

                        SpotMdlCnvrCcyCd = CcyCodeInput, // 即期折算币种1
                        FnMkCnCcy1Amt = Amount.Object2Decimal().ToString(),
                        FwdMdlCnvrCcyCd = CcyCodeOut, UsedInd = "1",
                    }
                }; 
                ResponseA0551E492 res = service.DollarDiscount(reqData);
                if (res != null && res.OutGroup != null)
                {
                    string strJe = res.OutGroup[0].FnMkCnCcy2Amt;
                    // Overwritten only on success. After a failure CnrtExRt keeps whatever rate
                    // was set before.
                    CnrtExRt = res.OutGroup[0].CnrtExRt;                    
                    rateAfterCalc = strJe.Object2Decimal();
                }
                else
                {
                    ConfirmMessageBox.ShowConfirm("汇率计算失败", "计算汇率金额转人民币转换失败");
                }
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E492", true);
            }
            return rateAfterCalc;
        }
        /// <summary>
        /// 校验数据
        /// </summary>
        /// <returns></returns>
        public bool CheckFrozen()
        {
            // Runs the same bondRule checks used during input, so callers can check the frozen
            // amount again before going on.
            return Validate(bondRule);
        }

        protected override void SetValidtionRule()
        {
            RuleSet(bondRule, () =>
            {
                // Because AvlBal is nullable, the greater-than comparison is false when AvlBal is
                // null, so this condition never holds for an account with no available balance.
                RuleFor(() => FrozenBal).When(() => { return FrozenBal.Object2Decimal() > AvlBal; })
            .WithMessge("输入冻结资金不能大于账号可用余额");
                // Negative entries such as "-1" meet this condition. An empty string is handled
                // before validation by OnFrozenBalChangedAction's empty-input branch.
                RuleFor(() => FrozenBal).When(() => { return FrozenBal.Object2Decimal() < 0; })
            .WithMessge("输入冻结资金不能小于0");
            });
        }
        #endregion
    }
}
