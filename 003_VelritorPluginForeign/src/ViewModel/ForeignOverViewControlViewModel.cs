/*
 * Manages a grid of up to twenty quote tiles (ContainerMax) for one saved template, plus a chart
 * panel that shows the selected tile's currency pair and term. The constructor and
 * RefreshDataBinding build the tiles through AddContainer. AddContainer fills the leading slots
 * from saved RlTmOfrBo records and pads the rest with empty containers, so AllBlockContainerList
 * holds one container per slot. Each container view model reports adds, edits, deletes and price
 * ticks through OverViewContainerEventTranfer, using operateType "0", "1", "2" and "3".
 * BlockEntityList mirrors the tiles that are in use, and every change except a price tick is
 * passed on to the owning view through the ViewEntity2PageView event as an RlTmOfrBo. The chart is
 * created only the first time ViewVisibility becomes "0", and symbol changes take effect only
 * after the chart raises its enabled callback.
 */
using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.TradingView;
using Velritor.Frame.Helper;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA19;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551EA25;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using LiveCharts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Shared state is index-based: a QuotationBlockEntity.Index, its position in BlockEntityList
    /// and the LocationIndex of its container are expected to agree, and add and delete paths
    /// renumber them together.
    /// </summary>
    public class ForeignOverViewControlViewModel : BaseViewModel
    {
        #region 获取远期货币对
        /// <summary>
        /// Pairs that use the cached standard-term list instead of the general term parameters;
        /// loaded once in the constructor.
        /// </summary>
        List<CCYPAIRVo> ForwardCcyPairList = new List<CCYPAIRVo>();
        #endregion

        #region ====BLL层服务分配=======
        IQuickLockPriceControlBllService IQuickLockPriceControlBllService = new QuickLockPriceControlBllService();
        IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        string CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
        UserInfo curUser = Environments.Instance.CurUser;
        #endregion
        #region ==========报价模块容器显示个数==========
        /// <summary>
        ///报价模块容器显示个数
        /// </summary>
        readonly int ContainerMax = 20;
        //默认为加载期限
        private string BlockTermCdDes = "SPOT";
        #endregion

        #region =========变量==========
        /// <summary>
        /// OverViewControl 从xaml绑定传递过来的指向自身的引用 
        /// </summary>
        public TradingViewControl TVControl { get; set; }

        /// <summary>
        /// Root control of the view; FindTabControl searches it for the grid named "TradingViewDrd"
        /// that hosts the chart.
        /// </summary>
        public UserControl UserControl { get; set; }

        string GroupID = string.Empty;
        string GroupName = string.Empty;

        /// <summary>
        /// Chart control, created lazily by FindTabControl; while null, every chart update is
        /// skipped.
        /// </summary>
        private OverviewControl overview;
        /// <summary>
        /// Set once the chart has been created, so later visibility changes only switch its symbol
        /// instead of building another control.
        /// </summary>
        private bool InitTradingView = false;
        /// <summary>
        /// Becomes true only in Tradingview_Enabled; until then SelectedCurrencyPairChange and
        /// RefreshDataBinding leave the chart alone.
        /// </summary>
        private bool TradingviewEnabled = false;
        /// <summary>
        /// One container per slot, in slot order, so AllBlockContainerList[i] is the container for
        /// index i.
        /// </summary>
        private ObservableCollection<QuotationBlockContainer> allBlockContainerList = new ObservableCollection<QuotationBlockContainer>();
        public ObservableCollection<QuotationBlockContainer> AllBlockContainerList
        {
            get { return allBlockContainerList; }
            set { this.Set(() => this.AllBlockContainerList, ref allBlockContainerList, value); }
        }

        private string viewVisibility = "1";
        /// <summary>
        /// Setting "0" shows the chart: it is built on first use and otherwise pointed at the
        /// selected tile.
        /// </summary>
        public string ViewVisibility
        {
            get { return viewVisibility; }
            set
            {
                this.Set(() => this.ViewVisibility, ref viewVisibility, value);
                if (ViewVisibility == "0")
                {
                    var currencyPair = "USD/CNY";
                    var fWExpiryTyp = "SPOT";
                    // Uses the first tile's pair and term when it has a pair; otherwise the chart
                    // opens on USD/CNY SPOT.
                    if (BlockEntityList != null && BlockEntityList.Count > 0)
                    {
                        var FirstBlockEntity = BlockEntityList.FirstOrDefault();
                        if (FirstBlockEntity != null && !string.IsNullOrEmpty(FirstBlockEntity.CurrencyPair))
                        {
                            currencyPair = FirstBlockEntity.CurrencyPair;
                            fWExpiryTyp = FirstBlockEntity.DstlTxnDdlnCdDes;
                        }
                    }
                    // The first "0" creates the chart; later ones reuse it, and
                    // SelectedCurrencyPairChange does nothing until the chart has reported it is
                    // enabled.
                    if (!InitTradingView)
                        FindTabControl(currencyPair, fWExpiryTyp);
                    else
                        SelectedCurrencyPairChange();
                }
            }
        }
        #endregion

        #region =====构造函数========
        /// <summary>
        /// rlTmOfrGroup is dereferenced before its null check, so a null group throws here; an
        /// empty TxnTplID leaves the view with no containers until RefreshDataBinding is called.
        /// </summary>
        public ForeignOverViewControlViewModel(RlTmOfrGroup rlTmOfrGroup, UserControl overctrl)
        {
            GroupID = rlTmOfrGroup.TxnTplID;
            GroupName = rlTmOfrGroup.TplNm;
            UserControl = overctrl;
            // Loaded before AddContainer because GetDstlTxnDdlnCdListByChangeCurrencyPair reads
            // this list for every saved tile.
            ForwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");
            #region ebp 数据加载


            // InitLoadDataGrid must run before AddContainer so CurrencyPairList and the business
            // date are ready.
            if (rlTmOfrGroup != null && !string.IsNullOrEmpty(rlTmOfrGroup.TxnTplID))
            {
                InitLoadDataGrid();
                AddContainer(rlTmOfrGroup.rlTmOfrBo);
            }
            #endregion
        }
        #endregion

        #region ========各种数据加载======
        /// <summary>
        /// 显示的时间
        /// </summary>
        public string FnMkTnDt = string.Empty;

        private ObservableCollection<QuotationBlockEntity> blockEntityList = new ObservableCollection<QuotationBlockEntity>();
        /// <summary>
        /// 所有显示模块TRB01集合
        /// </summary>
        public ObservableCollection<QuotationBlockEntity> BlockEntityList
        {
            get { return blockEntityList; }
            set { this.Set(() => this.BlockEntityList, ref blockEntityList, value); }
        }

        /// <summary>
        /// Starts as an empty entity, not null, so bindings and SelectedCurrencyPairChange see a
        /// value with no currency pair before anything is picked.
        /// </summary>
        private QuotationBlockEntity selectedBlockEntity = new QuotationBlockEntity();
        /// <summary>
        /// 选择的模块
        /// </summary>
        public QuotationBlockEntity SelectedBlockEntity
        {
            get { return selectedBlockEntity; }
            set
            {
                // Reference comparison, so assigning the same instance again does not notify or
                // move the chart.
                if (selectedBlockEntity != value)
                {
                    selectedBlockEntity = value;
                    // The chart is moved to the new tile before the change notification is raised.
                    if (ViewVisibility == "0")
                        SelectedCurrencyPairChange();
                    RaisePropertyChanged("SelectedBlockEntity");
                }
            }
        }

        private ObservableCollection<CCYPAIRVo> currencyPairList = new ObservableCollection<CCYPAIRVo>();
        /// <summary>
        /// 货币对List
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencyPairList; }
            set { this.Set(() => this.CurrencyPairList, ref currencyPairList, value); }
        }

        /// <summary>
        /// 加载界面、初始化环境
        /// </summary>
        private void InitLoadDataGrid()
        {
            //业务日期
            FnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
            //所有货币对
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(PairCache.Instance.GetListCCYPAIR("", "01", ""));
        }
        /// <summary>
        /// Builds the term choices offered for a pair. A pair that is not in ForwardCcyPairList
        /// gets every general term parameter except "99". A forward pair gets a cloned copy of its
        /// standard terms from CcyPairTermCache.
        /// </summary>
        private ObservableCollection<Param> GetDstlTxnDdlnCdListByChangeCurrencyPair(string currencyPair)
        {
            var DstlTxnDdlnCdListObj = new ObservableCollection<Param>();
            // Matching uses the pair's English short name, for example "USD/CNY".
            if (!ForwardCcyPairList.Any(n => n.CcyPairEngShtNm == currencyPair))
            {
                var param = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
                param.RemoveAll(n => n.ParVal == "99");//期限代码为99的交易，做马上交易的，不在远期中出现
                DstlTxnDdlnCdListObj = new ObservableCollection<Param>(param);
            }
            else
            {
                try
                {
                    // Cloning gives each tile its own Param objects.
                    DstlTxnDdlnCdListObj = ParamHelper.ToObservableCollectionWithClone(CcyPairTermCache.Instance.GetStantardTerm(currencyPair), true);
                }
                catch (Exception ex)
                {

                    // If the cache lookup throws, the error is shown and the empty collection
                    // created above is returned, so callers must cope with no terms.
                    ExManager.ProcessException(ex, "根据货币对查找期限服务报错", new ExceptonMessageWindow());
                }
            }
            return DstlTxnDdlnCdListObj;
        }

        /// <summary>
        /// Rebuilds every container for another template. Old container view models are detached
        /// and unloaded first so they stop reporting to this view model. Only GroupID is updated
        /// from the new group; GroupName keeps its earlier value.
        /// </summary>
        public void RefreshDataBinding(RlTmOfrGroup rlTmOfrGroup)
        {
            GroupID = rlTmOfrGroup.TxnTplID;
            foreach (var container in AllBlockContainerList)
            {
                var dataContext = container.DataContext as QuotationBlockContainerViewModel;
                if (dataContext != null)
                {
                    // Detaching before UnLoaded stops an unloading container from raising events
                    // into the list that is being rebuilt.
                    dataContext.OverViewContainerEventTranfer -= OverViewContainerEventTranfer;
                    dataContext.UnLoaded();
                    dataContext.ListBVisibility = "0";
                }

            }
            AllBlockContainerList.Clear();
            // The collection is replaced, not only cleared, so bindings receive a property change
            // for the new instance.
            AllBlockContainerList = new ObservableCollection<QuotationBlockContainer>();
            // AddContainer also replaces BlockEntityList, so the tiles of the previous group are
            // dropped here.
            if (rlTmOfrGroup != null && !string.IsNullOrEmpty(rlTmOfrGroup.TxnTplID))
            {
                AddContainer(rlTmOfrGroup.rlTmOfrBo);
            }

            // The chart is moved only when it is showing and has signalled it is enabled.
            if (ViewVisibility == "0" && TradingviewEnabled)
            {
                if (overview != null && BlockEntityList != null && BlockEntityList.Count > 0)
                {
                    var FirstBlockEntity = BlockEntityList.FirstOrDefault();
                    overview.ChangeSymbol(FirstBlockEntity.CurrencyPair, FirstBlockEntity.DstlTxnDdlnCdDes);
                }
            }
        }
        protected override void PropertyChangedEx(string propertyName)
        {
        }
        #endregion

        /// <summary>
        /// Teardown order: close the chart, drop its enabled handler, then detach and unload each
        /// container. Exceptions are logged, so a failure cuts the cleanup short without surfacing
        /// to the caller.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                CloseBrowser();
                if (overview != null)
                    overview.tradingview.enabled -= Tradingview_Enabled;
                // Containers are unloaded through ViewUnLoaded, not the lighter UnLoaded that
                // RefreshDataBinding uses.
                foreach (var container in AllBlockContainerList)
                {
                    var dataContext = container.DataContext as QuotationBlockContainerViewModel;
                    if (dataContext != null)
                    {
                        dataContext.OverViewContainerEventTranfer -= OverViewContainerEventTranfer;
                        dataContext.ViewUnLoaded();
                    }
                }
                AllBlockContainerList.Clear();
            }
            catch (Exception e)
            {
                Allemex.Core.Logger.LogHelper.Error(e);
            }
        }

        #region=========操作交易view===========
        private void CloseBrowser()
        {
            if (overview != null)
                overview.Close();
        }
        #endregion

        #region 绘出K线图
        /// <summary>
        /// Moves the chart to SelectedBlockEntity's pair and term. It does nothing unless the chart
        /// exists, the chart is enabled, the selected tile has a pair and its term description is
        /// not blank. Any exception from the chart is swallowed.
        /// </summary>
        private void SelectedCurrencyPairChange()
        {
            try
            {
                if (overview != null && SelectedBlockEntity != null && !string.IsNullOrEmpty(SelectedBlockEntity.CurrencyPair) && TradingviewEnabled)
                {
                    if (!string.IsNullOrEmpty(SelectedBlockEntity.CurrencyPair) && !string.IsNullOrWhiteSpace(SelectedBlockEntity.DstlTxnDdlnCdDes))
                        overview.ChangeSymbol(SelectedBlockEntity.CurrencyPair, SelectedBlockEntity.DstlTxnDdlnCdDes);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 动态加载TradingView的内嵌IE控件，并添加到tradingView的Godk中
        /// <summary>
        /// Creates the chart once and places it in the "TradingViewDrd" grid. The default arguments
        /// match the fallback used by ViewVisibility.
        /// </summary>
        private void FindTabControl(string ccyPair = "USD/CNY", string termDes = "SPOT")
        {
            // Without a root control there is no grid to host the chart, so InitTradingView stays
            // false and the next "0" tries again.
            if (UserControl == null)
                return;
            var godkTradingView = UserControl.FindName("TradingViewDrd") as Grid;
            // A pair that is not in CurrencyPairList is replaced by the first listed pair. For
            // example, "XAU/CNY" becomes CurrencyPairList[0] if it is not listed.
            if (CurrencyPairList != null && CurrencyPairList.Count > 0)
            {
                var query = CurrencyPairList.Where(n => n.CcyPairEngShtNm == ccyPair);
                if (query == null || query.Count() == 0)
                    ccyPair = CurrencyPairList[0].CcyPairEngShtNm;
            }
            // The chart is given every listed pair as a symbol, not only the pairs on the tiles.
            var symbols = SymbolConvertHelper.ConverToSymbol(CurrencyPairList.ToList());
            overview = new OverviewControl(ccyPair, termDes, symbols, TradingEnum.Symbol);
            // The enabled callback is wired before the control is added to the visual tree, so it
            // is in place before the chart can report ready.
            overview.tradingview.enabled += Tradingview_Enabled;
            godkTradingView.Children.Add(overview);
            // From here on, ViewVisibility only calls SelectedCurrencyPairChange.
            InitTradingView = true;
        }

        /// <summary>
        /// The chart raises this callback when it is ready. The flag is set immediately, and the
        /// symbol change is sent to the UI thread because the callback may arrive on another
        /// thread.
        /// </summary>
        private void Tradingview_Enabled()
        {
            TradingviewEnabled = true;
            // Unlike SelectedCurrencyPairChange, this path does not require a non-blank term
            // description.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                if (overview != null && SelectedBlockEntity != null && !string.IsNullOrEmpty(SelectedBlockEntity.CurrencyPair))
                    overview.ChangeSymbol(SelectedBlockEntity.CurrencyPair, SelectedBlockEntity.DstlTxnDdlnCdDes);
            });
        }
        #endregion

        #region 批量添加界面
        /// <summary>
        /// 增加容器
        /// </summary>
        /// <param name="rlTmOfrBoList"></param>
        private void AddContainer(List<RlTmOfrBo> rlTmOfrBoList = null)
        {

            // Fills all ContainerMax slots. Saved tiles come first, then empty containers, and
            // only the first empty container gets ListBVisibility "1". Example: 3 valid saved
            // tiles give slots 0 to 2 filled, slot 3 showing "1" and slots 4 to 19 showing "0",
            // for 20 containers. With 25 saved tiles only the first 20 load and no empty
            // containers are added.
            int fillCountTemp = 0;
            BlockEntityList = new ObservableCollection<QuotationBlockEntity>();
            if (rlTmOfrBoList != null && rlTmOfrBoList.Count > 0)
            {
                // The number of saved tiles is capped at ContainerMax.
                fillCountTemp = rlTmOfrBoList.Count > ContainerMax ? ContainerMax : rlTmOfrBoList.Count;
                for (int i = 0; i < fillCountTemp; i++)
                {
                    // AddEA19Container returns without adding anything when a saved tile lacks its
                    // pair, term or PgFcMdlSN. In that case fewer containers are added here, and
                    // the filler loop starts after the last container that was added.
                    AddEA19Container(rlTmOfrBoList[i], BlockEntityList.Count);
                }
                // Reset to the number of tiles that were actually added, so the empty containers
                // continue right after them.
                fillCountTemp = BlockEntityList.Count;
            }

            for (int i = fillCountTemp; i < ContainerMax; i++)
            {
                // Only the first empty slot shows its add control; the others stay hidden until
                // OverViewContainerEventTranfer or OnAddViewEntityAction reveals them one at a
                // time.
                string LBVisibility = (i == fillCountTemp) ? "1" : "0";
                QuotationBlockContainer QuotationBlockContainerUI = new QuotationBlockContainer();
                // An empty container gets its slot number and GroupID but no entity.
                QuotationBlockContainerViewModel QuotationBlockContainerViewModel = new QuotationBlockContainerViewModel(LBVisibility, i, GroupID, "1");
                QuotationBlockContainerViewModel.OverViewContainerEventTranfer += OverViewContainerEventTranfer;//绑定读取MQ的事件
                QuotationBlockContainerUI.DataContext = QuotationBlockContainerViewModel;
                AllBlockContainerList.Add(QuotationBlockContainerUI);
            }

            SetAddButtonVisibility();
        }

        /// <summary>
        /// Turns one saved tile into a QuotationBlockEntity and its container. index is the current
        /// BlockEntityList.Count, so tile indexes stay contiguous even when saved records are
        /// skipped.
        /// </summary>
        private void AddEA19Container(RlTmOfrBo Block, int index)
        {
            // A record without a pair, term code or PgFcMdlSN is skipped, and no container is
            // created for it.
            if (Block == null || string.IsNullOrEmpty(Block.CcyPairEngShtNm) || string.IsNullOrEmpty(Block.DstlTxnDdlnCd) || string.IsNullOrEmpty(Block.PgFcMdlSN))
                return;
            QuotationBlockEntity qbEntity = new QuotationBlockEntity();
            qbEntity.GroupID = GroupID;
            qbEntity.CurrencyPair = Block.CcyPairEngShtNm;
            qbEntity.DstlTxnDdlnCd = Block.DstlTxnDdlnCd;
            qbEntity.UniqueId = Block.PgFcMdlSN;
            qbEntity.Index = index;
            qbEntity.DstlTxnDdlnCdList = GetDstlTxnDdlnCdListByChangeCurrencyPair(Block.CcyPairEngShtNm);
            // A saved term that is not offered for the pair any more is replaced by the first
            // offered term. If no terms are offered, the code becomes null.
            if (qbEntity.DstlTxnDdlnCdList?.FirstOrDefault(n => n.ParVal == qbEntity.DstlTxnDdlnCd) == null)
                qbEntity.DstlTxnDdlnCd = qbEntity.DstlTxnDdlnCdList?.FirstOrDefault()?.ParVal;
            // Term code "00" is treated as SPOT and any other code as FWD when the quote key is
            // built.
            var fWExpiryTyp = qbEntity.DstlTxnDdlnCd == "00" ? "SPOT" : "FWD";
            // The quote key is "CFT.1." followed by QuoteHelper's identification for pair, term,
            // expiry type and "FX".
            qbEntity.MqUniqueId = "CFT.1." + QuoteHelper.SetUniqueIdentification(qbEntity.CurrencyPair, qbEntity.DstlTxnDdlnCd, fWExpiryTyp,"FX");
            BlockEntityList.Add(qbEntity);
            QuotationBlockContainer QuotationBlockContainerUI = new QuotationBlockContainer();
            // This container is built from the entity, unlike the empty ones, which are built from
            // a slot number.
            QuotationBlockContainerViewModel QuotationBlockContainerViewModel = new QuotationBlockContainerViewModel(qbEntity, "1");
            QuotationBlockContainerViewModel.OverViewContainerEventTranfer += OverViewContainerEventTranfer;//绑定读取MQ的事件
            QuotationBlockContainerUI.DataContext = QuotationBlockContainerViewModel;
            AllBlockContainerList.Add(QuotationBlockContainerUI);
        }

        /// <summary>
        /// 横栏UI双击事件传输过来的数据
        /// </summary>
        private void OverViewContainerEventTranfer(QuotationBlockEntity realTimeEntity, string operateType)
        {
            // Handles reports from every container. Each report is first applied to
            // BlockEntityList through BlockEntity2View. On an add, the next slot's add control is
            // shown. On a delete, the containers are shifted.
            if (string.IsNullOrEmpty(operateType) || realTimeEntity == null)
                return;
            BlockEntity2View(realTimeEntity, operateType);
            // Example: an add in slot 4 sets slot 5's ListBVisibility to "1". An add in slot 19,
            // the last one, has no next slot.
            if (operateType == "0" && realTimeEntity.Index < ContainerMax - 1)
            {
                QuotationBlockContainerViewModel QuotationBlockContainerViewModel = AllBlockContainerList[realTimeEntity.Index + 1].DataContext as QuotationBlockContainerViewModel;
                if (QuotationBlockContainerViewModel != null)
                {
                    QuotationBlockContainerViewModel.ListBVisibility = "1";
                }
            }
            else if(operateType=="2")
            {
                // BlockEntity2View has already removed the entity from BlockEntityList, so this
                // step only reorganises the containers.
                DeleteBlockEntity(realTimeEntity);
            }
        }

        /// <summary>
        /// container删除批量后刷新下面的容器
        /// </summary>
        /// <param name="Entity"></param>
        private void DeleteBlockEntity(QuotationBlockEntity Entity)
        {
            // Removes the deleted slot's container and appends a fresh empty one at the end, so
            // the list stays at ContainerMax entries. Example: deleting slot 3 renumbers slots 4
            // to 19 to 3 to 18, removes the old slot 3 and appends a new slot 19.
            string LBVisibility = "0";
            // If the deleted tile was in the last slot, the appended container shows its add
            // control.
            if (Entity.Index + 1 == ContainerMax)
                LBVisibility = "1";
            else
            {
                for (int i = Entity.Index + 1; i < AllBlockContainerList.Count; i++)
                {
                    QuotationBlockContainerViewModel QuotationBlockContainerViewModel = AllBlockContainerList[i].DataContext as QuotationBlockContainerViewModel;
                    if (QuotationBlockContainerViewModel != null)
                    {
                        // Containers are renumbered before the removal, while their positions
                        // still match their old indexes.
                        QuotationBlockContainerViewModel.ChangeIndex(i - 1);
                        // Otherwise the appended container shows its add control only if the old
                        // last container had ListBVisibility "2".
                        if (i == AllBlockContainerList.Count - 1 && QuotationBlockContainerViewModel.ListBVisibility == "2")
                            LBVisibility = "1";
                    }
                }
            }
            // Removal uses the entity's index as a list position, which requires container
            // positions to match indexes.
            AllBlockContainerList.RemoveAt(Entity.Index);

            QuotationBlockContainer QuotationBlockContainerUI = new QuotationBlockContainer();
            // After the removal Count is ContainerMax - 1, which is the last slot index.
            QuotationBlockContainerViewModel QuotationBlockContainerViewModel1 = new QuotationBlockContainerViewModel(LBVisibility, AllBlockContainerList.Count, GroupID, "1");
            QuotationBlockContainerViewModel1.OverViewContainerEventTranfer += OverViewContainerEventTranfer;//绑定读取MQ的事件
            QuotationBlockContainerUI.DataContext = QuotationBlockContainerViewModel1;
            AllBlockContainerList.Add(QuotationBlockContainerUI);
        }
        #endregion

        #region 点击容器组件的各种事件操作并发送数据到父容器
        #region ICommand

        private ICommand _SelectCurrencyPairChangeCmd;
        public ICommand SelectCurrencyPairChangeCmd
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return _SelectCurrencyPairChangeCmd ?? (_SelectCurrencyPairChangeCmd = new RelayCommand<QuotationBlockEntity>(OnSelectCurrencyPairChangeAction));
            }

        }
        /// <summary>
        /// 改变货币对
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectCurrencyPairChangeAction(QuotationBlockEntity obj)
        {
            // Changing the pair can change which terms are valid, so the term list is rebuilt for
            // the new pair first.
            obj.DstlTxnDdlnCdList = GetDstlTxnDdlnCdListByChangeCurrencyPair(obj.CurrencyPair);
            // If the current term is not offered for the new pair, the first offered term is used.
            // The earlier null check on the list is not needed here because
            // GetDstlTxnDdlnCdListByChangeCurrencyPair never returns null.
            if (!obj.DstlTxnDdlnCdList.Any(n => n.ParVal == obj.DstlTxnDdlnCd))
            {
                obj.DstlTxnDdlnCd = obj.DstlTxnDdlnCdList?.FirstOrDefault()?.ParVal;
            }
            // Setting the selection may already move a visible chart, and
            // SelectedCurrencyPairChange is called again at the end.
            this.SelectedBlockEntity = obj;
            if (BlockEntityList.Where(a => a.Index == obj.Index).Count() > 0)
            {
                BlockEntityList.Where(a => a.Index == obj.Index).ToList()[0] = obj;
            }
            // The matching container redraws with operateType "1", then the owning view is told
            // about the edit.
            ViewEntityChange2Container(obj);
            // ViewEntity2PageView is raised without a null check, so the owning view must
            // subscribe before these commands run.
            this.ViewEntity2PageView(DataConvert(SelectedBlockEntity), "1");
            SelectedCurrencyPairChange();
        }

        private ICommand selectchangecmd;
        public ICommand SelectChangeCmd
        {
            get
            {
                return selectchangecmd ?? (selectchangecmd = new RelayCommand<QuotationBlockEntity>(OnSelectChangeCmd));
            }
        }
        /// <summary>
        /// 选择期限
        /// </summary>
        /// <param name="obj"></param>
        private void OnSelectChangeCmd(QuotationBlockEntity obj)
        {
            // Term-only change: the pair stays the same, so the term list is not rebuilt.
            this.SelectedBlockEntity = obj;
            // The new term is copied to the first entity in BlockEntityList with the same Index.
            if (BlockEntityList.Any(a => a.Index == obj.Index))
            {
                foreach (var tmpcont in BlockEntityList)
                {
                    if (tmpcont.Index == obj.Index)
                    {
                        tmpcont.DstlTxnDdlnCd = obj.DstlTxnDdlnCd;
                        break;
                    }
                }
            }
            // The same follow-up steps as a pair change: redraw the container, notify the owner
            // with "1", then move the chart.
            ViewEntityChange2Container(obj);
            this.ViewEntity2PageView(DataConvert(SelectedBlockEntity), "1");
            SelectedCurrencyPairChange();
        }

        /// <summary>
        /// 回调到UI,用来切换货币对默认
        /// </summary>
        public event Entity2PageView ViewEntity2PageView;
        /// <summary>
        /// operateType uses the same codes as BlockEntity2View: "0" add, "1" change, "2" delete.
        /// </summary>
        public delegate void Entity2PageView(RlTmOfrBo changeRlTmOfr, string operateType);


        #region 触发MQ事件

        /// <summary>
        /// Applies a container report to BlockEntityList. "0" appends, "1" copies pair and term,
        /// "2" removes and renumbers, and "3" copies prices. Every type except "3" is passed on to
        /// the owning view. Exceptions are logged together with the operateType.
        /// </summary>
        public void BlockEntity2View(QuotationBlockEntity realTimeEntity, string operateType)
        {
            try
            {
                //0新增 1修改 2删除 
                if (operateType == "0")
                {
                    if (BlockEntityList == null)
                    {
                        BlockEntityList = new ObservableCollection<QuotationBlockEntity>();
                    }
                    // Appended without renumbering, so the entity's Index must already equal its
                    // position.
                    BlockEntityList.Add(realTimeEntity);
                    SetAddButtonVisibility();
                }
                else
                {
                    // Reports other than "0" locate the entity by its Index, so an index outside
                    // the list is ignored.
                    if (BlockEntityList == null || BlockEntityList.Count() <= realTimeEntity.Index || BlockEntityList[realTimeEntity.Index] == null || realTimeEntity == null)
                        return;
                    if (operateType == "1")
                    {
                        BlockEntityList[realTimeEntity.Index].CurrencyPair = realTimeEntity.CurrencyPair;
                        BlockEntityList[realTimeEntity.Index].DstlTxnDdlnCd = realTimeEntity.DstlTxnDdlnCd;
                    }
                    else if (operateType == "2")
                    {
                        // Entities after the removed one move down by one, so their Index values
                        // match their positions after RemoveAt.
                        for (int i = realTimeEntity.Index + 1; i < BlockEntityList.Count; i++)
                        {
                            BlockEntityList[i].Index = i - 1;
                        }
                        BlockEntityList.RemoveAt(realTimeEntity.Index);
                        SetAddButtonVisibility();
                    }
                    // 更新价格
                    else if (operateType == "3")
                    {
                        // A price tick overwrites only the quote fields and UniqueId of the
                        // existing entity; pair and term are left unchanged.
                        BlockEntityList[realTimeEntity.Index].SellPrice = realTimeEntity.SellPrice;
                        BlockEntityList[realTimeEntity.Index].BuyPrice = realTimeEntity.BuyPrice;
                        BlockEntityList[realTimeEntity.Index].SellForeColor = realTimeEntity.SellForeColor;
                        BlockEntityList[realTimeEntity.Index].BuyForeColor = realTimeEntity.BuyForeColor;
                        BlockEntityList[realTimeEntity.Index].UniqueId = realTimeEntity.UniqueId;
                        // Example: SellPrice 7.1 and BuyPrice 7.2 give "7.1/7.2".
                        BlockEntityList[realTimeEntity.Index].SellBuy = $@"{realTimeEntity.SellPrice}/{realTimeEntity.BuyPrice}";
                    }
                }
                // Price ticks are not forwarded, so the owning view hears only about structural
                // changes.
                if (operateType != "3")
                    this.ViewEntity2PageView(DataConvert(realTimeEntity), operateType);
            }
            catch (Exception e)
            {
                LogHelper.Error("BlockEntity2View:" + operateType + "--" + e.ToString());
            }
        }
        #endregion

        #region QuotationBlockEntity与RlTmOfrBo数据转换
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="realTimeEntity"></param>
        /// <returns></returns>
        RlTmOfrBo DataConvert(QuotationBlockEntity realTimeEntity)
        {
            // Copies only the three persisted fields: UniqueId becomes PgFcMdlSN, plus pair and
            // term code.
            RlTmOfrBo result = new RlTmOfrBo();
            if (realTimeEntity == null)
            {
                // A null entity gives an empty RlTmOfrBo, not null, so handlers always receive an
                // object.
                return result;
            }
            result.PgFcMdlSN = realTimeEntity.UniqueId;
            result.CcyPairEngShtNm = realTimeEntity.CurrencyPair;
            result.DstlTxnDdlnCd = realTimeEntity.DstlTxnDdlnCd;
            return result;
        }
        #endregion

        #endregion

        #endregion

        #region 模块的各种方法
        /// <summary>
        /// 新增界面
        /// </summary>
        private ICommand addNewEntityCommand;
        public ICommand AddNewEntityCommand
        {
            get
            {
                return addNewEntityCommand ?? (addNewEntityCommand = new RelayCommand(OnAddViewEntityAction));
            }
        }
        /// <summary>
        /// 删除界面
        /// </summary>
        private ICommand deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new RelayCommand<QuotationBlockEntity>(OnDelViewEntityAction));
            }
        }

        /// <summary>
        /// 添加模块
        /// </summary>
        private void OnAddViewEntityAction()
        {
            // Adds a tile in the next free slot. It defaults to USD/CNY with term "00" (SPOT),
            // fills the matching empty container, shows the following slot's add control and
            // reports "0" to the owning view.
            QuotationBlockEntity offerEntity = new QuotationBlockEntity();
            //初始化为USD/CNY
            offerEntity.CurrencyPair = "USD/CNY";
            //初始期限
            offerEntity.DstlTxnDdlnCd = "00";
            var fWExpiryTyp= offerEntity.DstlTxnDdlnCd == "00" ? "SPOT" : "FWD";
            offerEntity.MqUniqueId = "CFT.1." + QuoteHelper.SetUniqueIdentification(offerEntity.CurrencyPair, offerEntity.DstlTxnDdlnCd, fWExpiryTyp,"FX");
            // The new tile's index is the current tile count, which matches the first empty
            // container while tiles fill the slots from 0.
            offerEntity.Index = BlockEntityList.Count;
            offerEntity.GroupID = GroupID;
            offerEntity.DstlTxnDdlnCdList = GetDstlTxnDdlnCdListByChangeCurrencyPair(offerEntity.CurrencyPair);
            this.BlockEntityList.Add(offerEntity);
            SetAddButtonVisibility();

            // The container is found by LocationIndex; the assignment back into the list relies on
            // its position equalling that index.
            foreach (var c in AllBlockContainerList)
            {
                QuotationBlockContainerViewModel container = c.DataContext as QuotationBlockContainerViewModel;
                if (container != null && container.LocationIndex == offerEntity.Index)
                {
                    container.RefreshViewEntity2Ctrl(offerEntity, "0");
                    AllBlockContainerList[offerEntity.Index].DataContext = container;
                    break;
                }
            }

            // Same rule as an add reported by a container: there is no next slot after the last
            // one.
            if (offerEntity.Index < ContainerMax - 1)
            {
                QuotationBlockContainerViewModel QuotationBlockContainerViewModel = AllBlockContainerList[offerEntity.Index + 1].DataContext as QuotationBlockContainerViewModel;
                if (QuotationBlockContainerViewModel != null)
                {
                    QuotationBlockContainerViewModel.ListBVisibility = "1";
                }
            }
            // Raised directly rather than through BlockEntity2View, because BlockEntityList was
            // already updated above.
            ViewEntity2PageView(DataConvert(offerEntity), "0");
        }

        /// <summary>
        /// 点击容器组件的四个按钮触发该方法，改变UI2界面
        /// </summary>
        /// <param name="offerEntity"></param>
        private void ViewEntityChange2Container(QuotationBlockEntity offerEntity)
        {
            // Looks up the container whose LocationIndex equals the entity's Index and redraws it
            // with operateType "1"; only the first match is used.
            if (offerEntity == null)
                return;
            foreach (var c in AllBlockContainerList)
            {
                var dictionary = c.DataContext as QuotationBlockContainerViewModel;
                if (dictionary != null && dictionary.LocationIndex == offerEntity.Index)
                {
                    dictionary.RefreshViewEntity2Ctrl(offerEntity, "1");
                    break;
                }
            }
        }

        /// <summary>
        /// 删除界面
        /// </summary>
        /// <param name="offerEntity"></param>
        /// <param name="operateType"></param>
        private void ViewEntityDelete2Container(QuotationBlockEntity offerEntity, string operateType)
        {
            // Redraws the container with the given operateType, shifts the containers through
            // DeleteBlockEntity, then reports "2". If no container has the entity's index, nothing
            // happens.
            if (offerEntity == null)
                return;
            QuotationBlockContainerViewModel dictionary = null;
            foreach (var c in AllBlockContainerList)
            {
                QuotationBlockContainerViewModel ctemp = c.DataContext as QuotationBlockContainerViewModel;
                if (ctemp != null && ctemp.LocationIndex == offerEntity.Index)
                {
                    dictionary = ctemp;
                    break;
                }
            }
            if (dictionary != null)
            {
                dictionary.RefreshViewEntity2Ctrl(offerEntity, operateType);
                DeleteBlockEntity(offerEntity);
                this.ViewEntity2PageView(DataConvert(offerEntity), "2");
            }
        }

        /// <summary>
        /// 删除界面UI面板ICommand事件
        /// </summary>
        /// <param name="Entity"></param>
        private void OnDelViewEntityAction(QuotationBlockEntity Entity)
        {
            // Only tiles with a UniqueId can be deleted, and the user must confirm with OK.
            if (Entity == null || string.IsNullOrEmpty(Entity.UniqueId))
                return;
            var result = ConfirmMessageBox.ShowConfirm("删除", "确认要删除该定制界面吗？");
            if (result == MessageBoxResult.OK)
            {
                // Containers are shifted before the entity is removed from BlockEntityList.
                ViewEntityDelete2Container(Entity, "2");
                // Removal is by reference; the remaining entities keep their Index values on this
                // path.
                this.BlockEntityList.Remove(Entity);
                SetAddButtonVisibility();
                //当前默认选中第一个
                if (BlockEntityList != null && BlockEntityList.Count > 0)
                {
                    SelectedBlockEntity = BlockEntityList.FirstOrDefault();
                }
            }
        }
        /// <summary>
        /// 买入
        /// </summary>
        /// <param name="obj"></param>
        private void OnCmdBuy(QuotationBlockEntity obj)
        {

            // Buy sends direction code "02".
            OnLeftButtonClickAction(obj, "02");
        }
        /// <summary>
        /// 卖出
        /// </summary>
        /// <param name="obj"></param>
        private void OnCmdSell(QuotationBlockEntity obj)
        {

            // Sell sends direction code "01".
            OnLeftButtonClickAction(obj, "01");
        }

        /// <summary>
        /// 买/卖方向
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fnmktndrccd">买卖方向代码</param>
        private void OnLeftButtonClickAction(QuotationBlockEntity obj, string fnmktndrccd)
        {
            // Opens a trading panel for the tile through the messenger. OriginalData is
            // "pair|term|direction". Pairs containing CNY open the settlement-and-sale flow; all
            // other pairs open the foreign-exchange trading flow.
            if (string.IsNullOrEmpty(obj.CurrencyPair) || string.IsNullOrEmpty(obj.DstlTxnDdlnCd))
                return;
            // Example: EUR/USD, term "00", buy gives "EUR/USD|00|02", which is sent unchanged with
            // the ForeignExChangeTrading flow.
            var TmpUniqueId = obj.CurrencyPair + "|" + obj.DstlTxnDdlnCd + "|" + fnmktndrccd;
            // The CNY check ignores case, but the quote-currency comparison below is
            // case-sensitive.
            if (obj.CurrencyPair.ToUpper().Contains("CNY"))
            {
                var v = new List<string>();
                v = obj.CurrencyPair.Split('/').ToList();
                // When CNY is the second currency, the direction code is swapped. For example,
                // buying USD/CNY with term "00" sends "USD/CNY|00|01". A pair such as CNY/JPY
                // keeps its direction.
                if (fnmktndrccd == "01")
                {
                    if (v[1].Equals("CNY"))
                    {
                        TmpUniqueId = obj.CurrencyPair + "|" + obj.DstlTxnDdlnCd + "|02";
                    }
                }
                else if (fnmktndrccd == "02")
                {
                    if (v[1].Equals("CNY"))
                    {
                        TmpUniqueId = obj.CurrencyPair + "|" + obj.DstlTxnDdlnCd + "|01";
                    }
                }
                #region 切换Panel,新开即期结售汇请求
                PanelMsgDefinition msg = new PanelMsgDefinition()
                {
                    FlowType = FlowType.SettlementAndSale,
                    ChnNm = "即期结售汇",
                    EngNm = "SettlementAndSale",
                    OriginalData = TmpUniqueId
                };
                // Sent with the application's panel token so the panel host receives it.
                base.MessengerInstance.Send(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                #endregion
            }
            #region 切换Panel,新开即期外汇买卖请求
            else
            {
              
                // Same message shape as the CNY branch; only the flow type and names differ.
                PanelMsgDefinition msg = new PanelMsgDefinition()
                {
                    FlowType = FlowType.ForeignExChangeTrading,
                    ChnNm = "即期外汇买卖",
                    EngNm = "ForeignExChangeTrading",
                    OriginalData = TmpUniqueId
                };
                base.MessengerInstance.Send(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
            #endregion
        }

        /// <summary>
        /// 设置'增加'按钮的显示/隐藏
        /// </summary>
        private void SetAddButtonVisibility()
        {
            //显示模块的数量小于最大显示个数则显示添加按钮，否则隐藏
            if (BlockEntityList.Count < ContainerMax)
                AddButtonVisible = "1";
            else
                AddButtonVisible = "0";
        }

        #endregion

        #region 属性
        private ICommand cmdbuy;
        /// <summary>
        /// Bound to a tile's buy control; the tile entity is passed as the command parameter.
        /// </summary>
        public ICommand CmdBuy
        {
            get
            {
                return cmdbuy ?? (cmdbuy = new RelayCommand<QuotationBlockEntity>(OnCmdBuy));
            }
        }

        private ICommand cmdsell;
        public ICommand CmdSell
        {
            get
            {
                return cmdsell ?? (cmdsell = new RelayCommand<QuotationBlockEntity>(OnCmdSell));
            }
        }

        /// <summary>
        /// "1" shows the add button and "0" hides it; SetAddButtonVisibility sets "1" while fewer
        /// than ContainerMax tiles exist.
        /// </summary>
        private string addButtonVisible = "1";
        /// <summary>
        /// 添加界面按钮显示
        /// </summary>
        public string AddButtonVisible
        {
            get { return addButtonVisible; }
            set { this.Set(() => this.AddButtonVisible, ref addButtonVisible, value); }
        }



        #endregion

    }
}
