/*
 * Backs a dialog that adds a quick price-lock entry for the current company. ViewLoaded fills the
 * branch, currency-pair and forward-pair data. Changing the pair rebuilds the list of trade terms.
 * Confirm validates the pair, term and branch, then builds an EA17 request from the current user
 * and the selections. On success the dialog closes as accepted and the new entry's identifier is
 * left in UniqueId; on failure, or on an exception, the window simply closes.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA01;
using Allemex.Communication.VO.P8.A0551EA17;
using Allemex.Communication.VO.P8.A0551EA19;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 快捷锁价
    /// </summary>
    public class QuickLockPriceAddViewModel : BasePanelItemViewModel
    {
        #region 服务

        /// <summary>
        /// Each view model instance creates its own service objects, so each dialog talks to fresh
        /// instances rather than shared ones.
        /// </summary>
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        #endregion 服务

        #region 字段

        /// <summary>
        /// 参数处理类
        /// </summary>
        private ParamHandler paramhandler = ParamHandler.Instance;
        /// <summary>
        /// 每页显示行数
        /// </summary>
        private int perPageSize = 22;
        /// <summary>
        /// 远期产品列表
        /// </summary>
        private List<CCYPAIRVo> forwardCcyPairList = new List<CCYPAIRVo>();
        /// <summary>
        /// 验证用的ValidationRule
        /// </summary>
        private readonly string ValidationRule = "ValidationRule";
        /// <summary>
        /// 当前用户
        /// </summary>
        private UserInfo curUser = Environments.Instance.CurUser;

        #endregion 字段

        #region 属性

        /// <summary>
        /// 新增成功后返回的标识
        /// </summary>
        public string UniqueId = string.Empty;

        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID => Environments.Instance.CurCompany.CompanyId;

        /// <summary>
        /// 所有货币对
        /// </summary>
        public List<CCYPAIRVo> AllCurrencyPairList = new List<CCYPAIRVo>();

        /// <summary>
        /// 货币对列表，用于下拉列表绑定
        /// </summary>
        private ObservableCollection<CCYPAIRVo> currencypairlist = new ObservableCollection<CCYPAIRVo>();

        /// <summary>
        /// 货币对列表属性，用于下拉列表绑定
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencypairlist; }
            set { Set(() => CurrencyPairList, ref currencypairlist, value); }
        }

        /// <summary>
        /// 货币对
        /// </summary>
        private string currencypair;

        /// <summary>
        /// 货币对属性
        /// </summary>
        public string CurrencyPair
        {
            get { return currencypair; }
            set { Set(() => CurrencyPair, ref currencypair, value); }
        }

        /// <summary>
        /// 所有分行名称列表
        /// </summary>
        private List<Param> AllBranchNamelist = new List<Param>();

        /// <summary>
        /// 分行名称列表
        /// </summary>
        private ObservableCollection<Param> branchNamelist = new ObservableCollection<Param>();
        /// <summary>
        /// 分行名称列表属性
        /// </summary>
        public ObservableCollection<Param> BranchNamelist
        {
            get { return branchNamelist; }
            set { Set(() => BranchNamelist, ref branchNamelist, value); }
        }
        /// <summary>
        /// 分行
        /// </summary>
        private string branchName;

        /// <summary>
        /// 分行属性
        /// </summary>
        public string BranchName
        {
            get { return branchName; }
            set { Set(() => BranchName, ref branchName, value); }
        }

        /// <summary>
        /// 交易期限列表
        /// </summary>
        private ObservableCollection<Param> dstlTxnDdlnCdList;
        /// <summary>
        /// 交易期限列表属性
        /// </summary>
        public ObservableCollection<Param> DstlTxnDdlnCdList
        {
            get { return dstlTxnDdlnCdList; }
            set { Set(() => DstlTxnDdlnCdList, ref dstlTxnDdlnCdList, value); }
        }

        /// <summary>
        /// 标的交易期限代码
        /// </summary>
        private string dstlTxnDdlnCd = "00";

        /// <summary>
        /// 标的交易期限代码属性
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set { Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value); }
        }

        #endregion 属性

        #region 命令

        /// <summary>
        /// Each command is created on first access and then reused, so bindings always receive the
        /// same instance.
        /// </summary>
        private ICommand confirmCommand; public ICommand ConfirmCommand => confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction));
        private ICommand cancelCommand; public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
        private ICommand currencyPairChangeCommand; public ICommand CurrencyPairChangeCommand => currencyPairChangeCommand ?? (currencyPairChangeCommand = new RelayCommand(OnCurrencyPairChangeAction));//货币对下拉列表值改变命令

        #endregion 命令

        #region 方法

        /// <summary>
        /// 父窗口Loaded事件挂载
        /// </summary>
        public override void ViewLoaded()
        {
            // The base load logic runs before the lookups below fill the bound lists.
            base.ViewLoaded();

            // The order inside matters: AllBranchNamelist must be assigned before
            // GetBranchNameLsit runs, because that method looks up branch display names in it.
            SafeLoadOperation(() =>
            {
                //分行名称列表赋值
                AllBranchNamelist = paramhandler.GetParamBySrcEntId("115355");

                GetBranchNameLsit();

                //根据业务蕊初始化货币对列表
                var list = PairCache.Instance.GetListCCYPAIR("", "11", "").Distinct(new CCYPAIRVoCompareByCcyPairEngNm()).ToList();//默认过滤方式按币对英文缩写
                // The cached pair list is deduplicated with the given comparer before it replaces
                // the bound collection, so the combo box shows each pair once.
                CurrencyPairList = new ObservableCollection<CCYPAIRVo>(list);

                #region E准实时报价所需基础数据

                // This list is kept in a field and later decides, in OnCurrencyPairChangeAction,
                // which source supplies the trade terms for the selected pair.
                forwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");

                #endregion E准实时报价所需基础数据
            });
        }

        /// <summary>
        /// 查询实时报价信息
        /// </summary>
        /// <returns></returns>
        private List<RlTmOfrGroup> ReadRealTimeQuotation()
        {
            try
            {
                // The request carries the company id and the current operator's name and id.
                var request = new RequestA0551EA19();
                request.CstID = CstID;
                request.IPNm = curUser.EntpOprNm;
                request.TxnTrID = curUser.EntpOprId;
                request.AplyEmpeNm = curUser.EntpOprNm;
                request.RqsMsgIDNo = "11";
                ResponseMsgBodyComb resultResponse = null;
                // CurrentPageSize from the base is passed as the page argument and perPageSize
                // (22) as the page length; the raw response body comes back through
                // resultResponse.
                var result = iQuickLockPriceBllService.QueryRealTimeQuotation(request, this.CurrentPageSize, perPageSize, ref resultResponse);
                // A null result is replaced with an empty list, and the catch also returns an
                // empty list after reporting, so callers never receive null.
                if (result == null)
                {
                    result = new List<RlTmOfrGroup>();
                }
                return result;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA19快捷锁价实时报价模块查询失败", new Frame.CommonControl.ExceptonMessageWindow());
                return new List<RlTmOfrGroup>();
            }
        }

        private void OnCurrencyPairChangeAction()
        {
            try
            {
                // The old term list is cleared first, so clearing the currency pair leaves an
                // empty term list; DstlTxnDdlnCd keeps its previous value in that case.
                DstlTxnDdlnCdList?.Clear();

                if (!string.IsNullOrEmpty(CurrencyPair))
                {
                    // The selected CurrencyPair is matched against CcyPairEngShtNm, so the bound
                    // pair value must be the English short name. Pairs not in the forward list get
                    // the general term parameters; forward pairs get their standard terms from the
                    // term cache.
                    if (!forwardCcyPairList.Any(n => n.CcyPairEngShtNm == CurrencyPair))
                    {
                        var list = paramhandler.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
                        // The parameter entry whose ParVal is "99" is dropped from the general
                        // list before it is shown.
                        list.RemoveAll(n => n.ParVal == "99");
                        this.DstlTxnDdlnCdList = new ObservableCollection<Param>(list);
                    }
                    else
                    {
                        var standardTerm = CcyPairTermCache.Instance.GetStantardTerm(CurrencyPair);
                        // The standard terms are copied into a new collection through the helper
                        // rather than bound directly from the cache.
                        DstlTxnDdlnCdList = ParamHelper.ToObservableCollectionWithClone(standardTerm, true);
                    }

                    // The first term becomes the default selection. If the new list is empty,
                    // FirstOrDefault yields null, DstlTxnDdlnCd becomes null, and validation then
                    // blocks Confirm.
                    DstlTxnDdlnCd = DstlTxnDdlnCdList.FirstOrDefault()?.ParVal;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "根据货币对查找期限服务报错", new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        private void OnConfirmAction()
        {
            // Runs the rule set defined in SetValidtionRule; an empty pair, term or branch stops
            // here and sends no request.
            if (!Validate(ValidationRule))
            {
                return;
            }

            try
            {
                var rq = CreatRequestEA17();
                var respons = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(rq);

                //响应码
                if (respons.RqsMsgIDNo == "1")
                {
                    // The returned identifier is stored before the dialog result is set, so
                    // whoever opened the dialog can read UniqueId once it reports success.
                    UniqueId = respons.PgFcMdlSN;
                    Window.DialogResult = true;
                }
                else
                {
                    // On any response code other than "1", a message is shown and the window is
                    // closed without an accepted result, so UniqueId stays at its earlier value.
                    ConfirmMessageBox.Show("新增失败", "新增服务A0551EA17请求报文标识号返回0！");
                    OnCancelAction();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA17快捷锁价添加失败", new Frame.CommonControl.ExceptonMessageWindow());

                // A failed call also closes the dialog after the error is reported, so the user is
                // not left on a half-submitted form.
                OnCancelAction();
            }
        }

        private void OnCancelAction()
        {
            // The null-conditional lets cancel run harmlessly when no window is attached.
            Window?.Close();
        }

        private RequestA0551EA17 CreatRequestEA17()
        {
            // The request combines the company id, the current operator's name and id, and the
            // three validated selections, along with fixed message codes.
            var rq = new RequestA0551EA17();

            rq.CstID = CstID;
            rq.AplyEmpeNm = curUser.EntpOprNm;
            rq.IPNm = curUser.EntpOprNm;
            rq.TxnTrID = curUser.EntpOprId;
            rq.OrgInstRgonCd = BranchName;
            rq.CcyPairEngShtNm = CurrencyPair;
            // The field starts as "00", but a pair change overwrites it with the first term of the
            // new list, so "00" is only sent if no pair change has happened.
            rq.DstlTxnDdlnCd = DstlTxnDdlnCd;//默认传“00”
            rq.RqsMsgIDNo = "11";
            rq.RqsMsgRpInf = "5";

            return rq;
        }

        #region 分行名称服务A0551EA01

        /// <summary>
        /// 客户名单列表查询信息A0551EA01
        /// </summary>
        private void GetBranchNameLsit()
        {
            try
            {
                // Branches are requested for the current company with a fixed approval status
                // code.
                RequestA0551EA01 request = new RequestA0551EA01();
                request.CstID = CstID;
                request.AprvStCd = "080001";
                var result = iQuickLockPriceBllService.QueryBranchName(request);

                // A null or empty wtListGroup leaves the branch list untouched. A null result
                // itself throws when dereferenced, and the catch below handles it.
                if (result.wtListGroup != null && result.wtListGroup.Count > 0)
                {
                    foreach (var tpData in result.wtListGroup)
                    {
                        // Each returned region code is looked up in the branch parameters to find
                        // a display name. If no match is found, the raw code is shown instead; for
                        // example, a code missing from AllBranchNamelist appears as both value and
                        // name.
                        var param = AllBranchNamelist.Where(n => n.ParVal.Equals(tpData.OrgInstRgonCd)).FirstOrDefault();

                        var parmNm = tpData.OrgInstRgonCd;
                        if (param != null)
                        {
                            parmNm = param.ParmNm;
                        }
                        // Entries are appended to the existing bound collection, which is not
                        // cleared first.
                        BranchNamelist.Add(new Param() { ParVal = tpData.OrgInstRgonCd, ParmNm = parmNm });
                    }
                    // The first branch is preselected, so the branch rule passes unless the
                    // service returns no entries.
                    BranchName = BranchNamelist[0].ParVal;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA01快捷锁价客户名单列表查询失败", new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        #endregion 分行名称服务A0551EA01

        #endregion 方法

        #region 验证

        protected override void SetValidtionRule()
        {
            // Each of the three rules fires when its value is null, empty or whitespace; all three
            // make up the set that OnConfirmAction checks by name.
            RuleSet(ValidationRule, () =>
            {
                RuleFor(() => CurrencyPair).When(() => string.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                RuleFor(() => DstlTxnDdlnCd).When(() => string.IsNullOrWhiteSpace(DstlTxnDdlnCd)).WithMessge("交易期限不能为空");
                RuleFor(() => BranchName).When(() => string.IsNullOrWhiteSpace(BranchName)).WithMessge("分行名称不能为空");
            });

        }
        #endregion
    }
}
