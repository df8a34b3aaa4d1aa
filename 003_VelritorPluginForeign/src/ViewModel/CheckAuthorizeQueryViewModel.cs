/*
 * Drives a panel that lists foreign-exchange transaction records for check and authorization,
 * loaded page by page from a service, and opens detail, check or authorize dialogs for the
 * selected row. On view load it creates the service if none was assigned, fills the filter
 * drop-downs from parameter and currency-pair caches, and then runs a first search. Query builds a
 * request from the filter properties on a background task and maps the response rows to
 * TransactionEx items on the UI thread. PropertyChangedEx routes property changes: a new selection
 * sets the check and authorize flags from the user's limit groups, a page change runs the query
 * again, and a product or business type change rebuilds the currency-pair list. A check or
 * authorize dialog that closes with a true result starts a fresh search from page one.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA03;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Velritor.Frame.CommonControl;
using System.Windows.Input;
using System.Windows.Controls;
using Velritor.Plugin.Foreign.ForeignHelper;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Paging (CurrentPageSize, SetPageInfo), the IsBusy and IsNodata flags, SafeLoadOperation and
    /// the PropertyChangedEx hook are not declared here and come from BasePanelItemViewModel.
    /// </summary>
    public class CheckAuthorizeQueryViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 每业务加载数据大小
        /// </summary>
        int perPageSize = 23;

        /// <summary>
        /// 服务
        /// </summary>
        public IReviewAndAuthorizationService service;
        /// <summary>
        /// 业务类型
        /// </summary>
        private List<Param> BusinessTypeList;

        /// <summary>
        /// 复核是否选中
        /// </summary>
        private bool checkEnabled;
        /// <summary>
        /// Set by SelectListItemChange for the selected row, and reset to false at the start of
        /// every Query so the check action is never offered against rows from an earlier result.
        /// </summary>
        public bool CheckEnabled
        {
            get { return checkEnabled; }
            set
            {
                Set<bool>("CheckEnabled", ref checkEnabled, value);
            }
        }

        /// <summary>
        /// 授权是否选中
        /// </summary>
        private bool authorEnabled;
        /// <summary>
        /// Set by SelectListItemChange; like CheckEnabled, Query resets it to false before each
        /// load.
        /// </summary>
        public bool AuthorEnabled
        {
            get { return authorEnabled; }
            set
            {
                Set<bool>("AuthorEnabled", ref authorEnabled, value);
            }
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        private ObservableCollection<Param> documentDataSource;
        /// <summary>
        /// Filled by InitDataSource from the approval-status parameter set and replaced whole
        /// rather than edited in place.
        /// </summary>
        public ObservableCollection<Param> DocumentDataSource
        {
            get
            {
                return documentDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("DocumentDataSource", ref documentDataSource, value);
            }
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        private string documentStatus;
        /// <summary>
        /// Sent unchanged as request.AprvStCd in Query; a null or empty value is passed through as
        /// it is.
        /// </summary>
        public string DocumentStatus
        {
            get
            {
                return documentStatus;
            }
            set
            {
                Set<string>("DocumentStatus", ref documentStatus, value);
            }
        }

        /// <summary>
        /// 产品
        /// </summary>
        private ObservableCollection<Param> productDataSource;
        public ObservableCollection<Param> ProductDataSource
        {
            get
            {
                return productDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("ProductDataSource", ref productDataSource, value);
            }
        }

        /// <summary>
        /// 产品
        /// </summary>
        private string product;
        /// <summary>
        /// Sent as FrCltFxTnPDTpCd in Query; PropertyChangedEx handles the "Product" name by
        /// calling BusinessTypeChanged, which rebuilds the currency-pair list.
        /// </summary>
        public string Product
        {
            get
            {
                return product;
            }
            set
            {
                Set<string>("Product", ref product, value);
            }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        private ObservableCollection<Param> businessTypeDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// Starts as an empty collection so a bound list has a value before InitDataSource replaces
        /// it with the full business-type parameter list.
        /// </summary>
        public ObservableCollection<Param> BusinessTypeDataSource
        {
            get
            {
                return businessTypeDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("BusinessTypeDataSource", ref businessTypeDataSource, value);
            }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        private string businessTypeCd;
        /// <summary>
        /// Sent as FnMktBsnTpCd in Query; PropertyChangedEx reacts to the "BusinessTypeCd" name the
        /// same way as to "Product".
        /// </summary>
        public string BusinessTypeCd
        {
            get
            {
                return businessTypeCd;
            }
            set
            {
                Set<string>("BusinessTypeCd", ref businessTypeCd, value);
            }
        }
        /// <summary>
        /// 指令类型 
        /// </summary>
        private ObservableCollection<Param> orderDataSource;
        /// <summary>
        /// Filled from the price-mode parameter set; the chosen OrderType is sent as
        /// FXPrcDetrModCd.
        /// </summary>
        public ObservableCollection<Param> OrderDataSource
        {
            get
            {
                return orderDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("OrderDataSource", ref orderDataSource, value);
            }
        }
        private string orderType;
        public string OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                Set<string>("OrderType", ref orderType, value);
            }
        }
        /// <summary>
        /// 方向
        /// </summary>
        private ObservableCollection<Param> fnMkTnDrcCdDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// InitDataSource loads only the first two entries of the direction parameter list into
        /// this source.
        /// </summary>
        public ObservableCollection<Param> FnMkTnDrcCdDataSource
        {
            get
            {
                return fnMkTnDrcCdDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("FnMkTnDrcCdDataSource", ref fnMkTnDrcCdDataSource, value);
            }
        }
        /// <summary>
        /// 方向
        /// </summary>
        private string fnMkTnDrcCd;
        /// <summary>
        /// BusinessTypeChanged overwrites this with the table's fourth item (an empty string for
        /// every entry) or with string.Empty, but leaves it alone when only a business type is
        /// chosen.
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return fnMkTnDrcCd;
            }
            set
            {
                Set<string>("FnMkTnDrcCd", ref fnMkTnDrcCd, value);
            }
        }
        /// <summary>
        /// 货币对
        /// </summary>
        private ObservableCollection<CCYPAIRVo> currencypairDataSource;
        /// <summary>
        /// Replaced only through LoadCurrencyPairList, which skips a null list, so this source
        /// keeps its last value in that case.
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairDataSource
        {
            get
            {
                return currencypairDataSource;
            }
            set
            {
                Set<ObservableCollection<CCYPAIRVo>>("CurrencyPairDataSource", ref currencypairDataSource, value);
            }
        }
        /// <summary>
        /// 货币对
        /// </summary>
        private string currencypair;
        public string CurrencyPair
        {
            get
            {
                return currencypair;
            }
            set
            {
                Set<string>("CurrencyPair", ref currencypair, value);
            }
        }
        /// <summary>
        /// 时间
        /// </summary>
        private DateTime? orderDateTime;
        /// <summary>
        /// Query formats a value as an eight-digit yyyyMMdd string and sends an empty string when
        /// there is no value.
        /// </summary>
        public DateTime? OrderDateTime
        {
            get
            {
                return orderDateTime;
            }
            set
            {
                Set<DateTime?>("OrderDateTime", ref orderDateTime, value);
            }
        }

        /// <summary>
        /// 指令编号
        /// </summary>
        private string fxTnARID;
        /// <summary>
        /// Filter text for the instruction ID in the request; this is separate from
        /// SelectListItem.FxTnARID, which the dialogs use.
        /// </summary>
        public string FxTnARID
        {
            get
            {
                return fxTnARID;
            }
            set
            {
                Set<string>("FxTnARID", ref fxTnARID, value);
            }
        }
        /// <summary>
        /// 货币对是否启用
        /// </summary>
        public bool isUsed;
        /// <summary>
        /// Set to true after the first load and then to the table's fifth item when
        /// BusinessTypeChanged finds a matching product and business type pair.
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return isUsed;
            }
            set
            {
                Set<bool>("IsUsed", ref isUsed, value);
            }
        }

        /// <summary>
        /// 交易目的
        /// </summary>
        private string tradingPurpose;
        /// <summary>
        /// When blank or whitespace, Query sends "01" as MnpltIdr instead of this value.
        /// </summary>
        public string TradingPurpose
        {
            get
            {
                return tradingPurpose;
            }
            set
            {
                Set<string>("TradingPurpose", ref tradingPurpose, value);
            }
        }

        /// <summary>
        /// 交易目的
        /// </summary>
        private ObservableCollection<Param> tradingPurposeDataSource;
        public ObservableCollection<Param> TradingPurposeDataSource
        {
            get
            {
                return tradingPurposeDataSource;
            }
            set
            {
                Set<ObservableCollection<Param>>("TradingPurposeDataSource", ref tradingPurposeDataSource, value);
            }
        }

        /// <summary>
        /// 指令
        /// </summary>
        private TransactionEx selectlistitem;
        /// <summary>
        /// Read by all three dialog handlers, which do nothing while it is null; PropertyChangedEx
        /// runs SelectListItemChange only for a non-null value.
        /// </summary>
        public TransactionEx SelectListItem
        {
            get
            {
                return selectlistitem;
            }
            set
            {
                Set<TransactionEx>("SelectListItem", ref selectlistitem, value);
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private ObservableCollection<TransactionEx> listdata;
        /// <summary>
        /// Query clears the current items before each request and assigns a new collection only
        /// when rows come back, so an empty result leaves the list cleared.
        /// </summary>
        public ObservableCollection<TransactionEx> ListData
        {
            get
            {
                return listdata;
            }
            set
            {
                Set<ObservableCollection<TransactionEx>>("ListData", ref listdata, value);
            }
        }
        /// <summary>
        /// 市场交易类型
        /// </summary>
        private string fnmktntpcd = string.Empty;
        /// <summary>
        /// Plain property with no change notification. It holds the third item of the last matched
        /// table entry and starts as an empty string. BusinessTypeChanged uses it as the key for
        /// the currency-pair cache and does not reset it when no entry matches.
        /// </summary>
        public string FnMkTnTpCd
        {
            get
            {
                return fnmktntpcd;
            }
            set
            {
                fnmktntpcd = value;
            }
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private ICommand searchCommand;
        /// <summary>
        /// Each command is created on first access and cached in its field, so later reads return
        /// the same RelayCommand.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return searchCommand ?? (searchCommand = new RelayCommand(OnSearchAction));
            }
        }

        /// <summary>
        /// 授权命令
        /// </summary>
        private ICommand authorizeCommand;
        public ICommand AuthorizeCommand
        {
            get
            {
                return authorizeCommand ?? (authorizeCommand = new RelayCommand(OnAuthorizeAction));
            }
        }

        /// <summary>
        /// 复核命令
        /// </summary>
        private ICommand checkedCommand;
        public ICommand CheckedCommand
        {
            get
            {
                return checkedCommand ?? (checkedCommand = new RelayCommand(OnCheckedAction));
            }
        }

        /// <summary>
        /// 详情命令
        /// </summary>
        private ICommand detailCommand;
        public ICommand DetailCommand
        {
            get
            {
                return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction));
            }
        }

        /// <summary>
        /// xml中的加载数据时被触发
        /// </summary>
        public CheckAuthorizeQueryViewModel()
        {

        }

        /// <summary>
        /// 选中项变更
        /// </summary>
        private void SelectListItemChange()
        {
            // Status codes not listed here leave both flags at their previous values, and a row
            // with a null AprvStCd falls through the switch in the same way.
            switch (SelectListItem.AprvStCd)
            {
                case "106002":
                    // Looks up the limit group for the row's FnMkTnTpCd (taken from PDID in Query)
                    // for role "1002", the same code that OnCheckedAction passes to
                    // CheckAuthorizeViewModel.
                    var limit = EmpowerCache.Instance.GetLimitGrp(SelectListItem.FnMkTnTpCd)
                        .FirstOrDefault(x => x.OprRlID == "1002");
                    // Check is offered only when the current user did not enter the transaction
                    // (TxnTrID differs from EntpOprId) and holds the role, so the person who
                    // entered a transaction cannot check it.
                    if (SelectListItem.TxnTrID != Environments.Instance.CurUser.EntpOprId)
                    {
                        CheckEnabled = limit != null;
                    }
                    else
                    {
                        CheckEnabled = false;
                    }
                    AuthorEnabled = false;
                    break;
                case "084022":
                    var limit1 = EmpowerCache.Instance.GetLimitGrp(SelectListItem.FnMkTnTpCd)
                    .FirstOrDefault(x => x.OprRlID == "1003");
                    // Authorize needs role "1003" and also needs the current user to be the row's
                    // next processor (WrkOrdrNextPcsgPsnID).
                    AuthorEnabled = limit1 != null && SelectListItem.WrkOrdrNextPcsgPsnID == Environments.Instance.CurUser.EntpOprId;
                    CheckEnabled = false;
                    break;
                // Both of these status codes turn off check and authorize together.
                case "171020":
                case "150008":
                    CheckEnabled = false;
                    AuthorEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// 详情点击命令
        /// </summary>
        private void OnDetailAction()
        {
            // Picks the top control by product code: "01" uses SpotOnCheckedAuthorizeDetail, "02"
            // uses FwdOnCheckedAuthorizeDetail, and any other code uses SwapsOnCheckeAuthoreze.
            try
            {
                if (SelectListItem != null)
                {
                    CheckAuthorizeDetailWindow detailWin = new CheckAuthorizeDetailWindow();
                    
                    if (SelectListItem.FrCltFxTnPDTpCd == "01")
                    {
                        detailWin.TopBorder.Child = SpotOnCheckedAuthorizeDetail();
                        // The settlement statistics panel and its separator are shown only when
                        // FnMktBsnTpCd is not "03", matching the "03" branch that the spot and
                        // forward factories handle separately.
                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            detailWin.StatisticalBorder.Child = settlement;
                            detailWin.statisLine.Visibility = System.Windows.Visibility.Visible;
                            detailWin.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else if(SelectListItem.FrCltFxTnPDTpCd == "02")
                    {
                        detailWin.TopBorder.Child = FwdOnCheckedAuthorizeDetail();
                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            detailWin.StatisticalBorder.Child = settlement;
                            detailWin.statisLine.Visibility = System.Windows.Visibility.Visible;
                            detailWin.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                    {
                        detailWin.TopBorder.Child = SwapsOnCheckeAuthoreze();
                    }

                    // "03" is passed here where the check and authorize handlers pass "1002" and
                    // "1003". The dialog result is not read, so closing the detail view never
                    // triggers a new search.
                    CheckAuthorizeViewModel viewmodel = new CheckAuthorizeViewModel(SelectListItem.FxTnARID, "03");
                    viewmodel.FrCltFxTnPDTpCd = SelectListItem.FrCltFxTnPDTpCd;
                    detailWin.DataContext = viewmodel;
                    detailWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is passed to ExManager with a
                // message window and is not thrown again.
                ExManager.ProcessException(ex, "详细跳转报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 复核点击命令
        /// </summary>
        private void OnCheckedAction()
        {
            try
            {
                if (SelectListItem != null)
                {
                    CheckWindow checkWindow = new CheckWindow();
                    // Builds the top and statistics areas the same way as OnDetailAction,
                    // including the swap control for any product code other than "01" or "02".
                    if (SelectListItem.FrCltFxTnPDTpCd == "01")
                    {
                        checkWindow.TopBorder.Child = SpotOnCheckedAuthorizeDetail();
                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            checkWindow.StatisticalBorder.Child = settlement;
                            checkWindow.statisLine.Visibility = System.Windows.Visibility.Visible;
                            checkWindow.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }

                    }
                    else if (SelectListItem.FrCltFxTnPDTpCd == "02")
                    {
                        checkWindow.TopBorder.Child = FwdOnCheckedAuthorizeDetail();
                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            checkWindow.StatisticalBorder.Child = settlement;
                            checkWindow.statisLine.Visibility = System.Windows.Visibility.Visible;
                            checkWindow.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                    {
                        checkWindow.TopBorder.Child = SwapsOnCheckeAuthoreze();
                    }

                    // "1002" is the same role code that SelectListItemChange requires before it
                    // enables check.
                    CheckAuthorizeViewModel viewmodel = new CheckAuthorizeViewModel(SelectListItem.FxTnARID, "1002");
                    viewmodel.FrCltFxTnPDTpCd = SelectListItem.FrCltFxTnPDTpCd;
                    checkWindow.DataContext = viewmodel;
                    bool? dialogResult = checkWindow.ShowDialog();
                    // Only a true dialog result reloads from page one; a false or null result
                    // leaves the current list and selection as they are.
                    if (dialogResult == true)
                    {
                        OnSearchAction();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "复核跳转报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 授权点击命令
        /// </summary>
        private void OnAuthorizeAction()
        {
            try
            {
                if (SelectListItem != null)
                {
                    AuthorizeWindow authorizeWin = new AuthorizeWindow();
                    if (SelectListItem.FrCltFxTnPDTpCd == "01")
                    {
                        authorizeWin.TopBorder.Child = SpotOnCheckedAuthorizeDetail();
                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            authorizeWin.StatisticalBorder.Child = settlement;
                            authorizeWin.statisLine.Visibility = System.Windows.Visibility.Visible;
                            authorizeWin.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else if (SelectListItem.FrCltFxTnPDTpCd == "02")
                    {
                        authorizeWin.TopBorder.Child = FwdOnCheckedAuthorizeDetail();

                        if (SelectListItem.FnMktBsnTpCd != "03")
                        {
                            SettlementStaticControl settlement = new SettlementStaticControl();
                            authorizeWin.StatisticalBorder.Child = settlement;
                            authorizeWin.statisLine.Visibility = System.Windows.Visibility.Visible;
                            authorizeWin.StatisticalBorder.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else if (SelectListItem.FrCltFxTnPDTpCd == "03")
                    {
                        authorizeWin.TopBorder.Child = SwapsOnCheckeAuthoreze();
                    }

                    // "1003" matches the role that SelectListItemChange requires before it enables
                    // authorize.
                    CheckAuthorizeViewModel viewmodel = new CheckAuthorizeViewModel(SelectListItem.FxTnARID, "1003");
                    viewmodel.FrCltFxTnPDTpCd = SelectListItem.FrCltFxTnPDTpCd;
                    authorizeWin.DataContext = viewmodel;
                    bool? dialogResult = authorizeWin.ShowDialog();
                    if (dialogResult == true)
                    {
                        OnSearchAction();
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "授权跳转报错", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 即期复核/授权二级页面
        /// </summary>
        private UserControl SpotOnCheckedAuthorizeDetail()
        {
            // Business type "03" selects the Foreign controls and any other business type selects
            // the Settlement controls. Inside each group, price modes "01", "10" and "06" each map
            // to one control, and any other mode falls through to null, which leaves the border
            // empty.
            if (SelectListItem.FnMktBsnTpCd == "03")
            {
                if (SelectListItem.FXPrcDetrModCd == "01")
                {
                    return new ForeignMarketPriceControl();
                }
                else if (SelectListItem.FXPrcDetrModCd == "10")
                {
                    return new ForeignOrderControl();
                }
                else if (SelectListItem.FXPrcDetrModCd == "06")
                {
                    return new ForeignLockPriceControl();
                }
            }
            else
            {
                if (SelectListItem.FXPrcDetrModCd == "01")//市价
                {
                    return new SettlementMarketPriceControl();
                }
                else if (SelectListItem.FXPrcDetrModCd == "10")//指令
                {
                    return new SettlementOrderControl();
                }
                else if (SelectListItem.FXPrcDetrModCd == "06")//敞口
                {
                    return new SettlementLockPriceControl();
                }
            }
            return null;
        }

        /// <summary>
        /// 远期复核/授权二级页面
        /// </summary>
        private UserControl FwdOnCheckedAuthorizeDetail()
        {
            // Modes "01" and "06" share one branch, where the trading purpose code chooses the
            // control: the delivery list, then the exhibition list, then the market-lock control
            // as the fallback. Mode "10" returns the order control.
            if (SelectListItem.FnMktBsnTpCd == "03")
            {
                switch (SelectListItem.FXPrcDetrModCd)
                {
                    case "01": //按期限报价
                    case "06"://按方向报价
                        if (Constants.Delivery_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd)) //到期交割
                        {
                            return new FwdForeignDeliveryControl();
                        }
                        else if (Constants.Exhibition_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd)) //展期
                        {
                            return new FwdForeignExhibitionControl();
                        }
                        else //按市场方向锁定汇率
                        {
                            return new FwdForeignMktLockPriceControl();
                        }
                    case "10": //指令
                        return new FwdForeignOrderControl();
                }
            }
            else
            {
                switch (SelectListItem.FXPrcDetrModCd)
                {
                    case "01": //按期限报价
                    case "06"://按方向报价
                        if (Constants.Delivery_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd)) //到期交割
                        {
                            return new FwdSettlementDeliveryControl();
                        }
                        else if (Constants.Exhibition_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd)) //展期
                        {
                            return new FwdSettlementExhibitionControl();
                        }
                        else //按市场方向锁定汇率
                        {
                            return new FwdSettlementMktLockPriceControl();
                        }
                    case "10": //指令
                        return new FwdSettlementOrderControl();
                }
            }

            // Reached only for a price mode other than "01", "06" or "10", in either business-type
            // group.
            return null;
        }

        /// <summary>
        /// 掉期
        /// </summary>
        private UserControl SwapsOnCheckeAuthoreze()
        {
            // Unlike the spot and forward factories, this depends only on the trading purpose code
            // and never returns null, because the last branch always creates
            // SwapsMarketLockControl.
            UserControl uc = null;
            if (Constants.Delivery_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))
            {
                uc = new SwapDeliveryControl();
            }
            else if (Constants.Exhibition_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))
            {
                uc = new SwapExhibitionControl();
            }
            else
            {
                uc = new SwapsMarketLockControl();
            }
            return uc;
        }

        /// <summary>
        /// 查询命令触发
        /// </summary>
        private void OnSearchAction()
        {
            SafeLoadOperation(() =>
            {
                // Sets the page only when it differs from 1; Query is then called directly, so a
                // search also runs when the view is already on page one.
                if (CurrentPageSize != 1)
                {
                    CurrentPageSize = 1;
                }
            });
            Query();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Query()
        {
            // Clears the action flags, the no-data flag and the rows before the request starts, so
            // no action stays enabled while the new result is loading.
            CheckEnabled = false;
            AuthorEnabled = false;
            IsNodata = false;
            ListData?.Clear();
            IsBusy = true;
            // The request runs on a task from TaskQueryFactory; every change to bound collections
            // inside it is sent back to the UI thread through DispatcherHelper.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    RequestA0551EA03 request = new RequestA0551EA03();
                    // Customer and trader come from the current session, not from the filters, so
                    // each search is limited to the logged-in company and user.
                    request.CstID = Environments.Instance.CurCompany.CompanyId; //客户编号
                    request.AplyEmpeNm = Environments.Instance.CurUser.EntpOprNm; //交易员
                    request.AprvStCd = DocumentStatus;// 单据状态
                    request.FrCltFxTnPDTpCd = Product;//产品
                    request.FnMktBsnTpCd = BusinessTypeCd;//业务类型
                    request.FXPrcDetrModCd = OrderType;//指令类型
                    request.TxnDt = OrderDateTime.HasValue ? Convert.ToDateTime(OrderDateTime).ToString("yyyyMMdd") : "";//交易时间
                    request.CcyPairEngShtNm = CurrencyPair;//币种
                    request.FnMkTnDrcCd = FnMkTnDrcCd;
                    request.FxTnARID = FxTnARID;//交易指令编号
                    // The fallback "01" is sent whenever no trading purpose is chosen.
                    request.MnpltIdr = string.IsNullOrWhiteSpace(TradingPurpose) ? "01" : TradingPurpose;//授权、复核页面均为01
                    ResponseA0551EA03 response = new ResponseA0551EA03();
                    ResponseMsgBodyComb pageParam = null;
                    // Needs service to be set, which ViewLoaded makes sure of; pageParam is filled
                    // by reference and read on the UI thread below.
                    response = service.LoadA0551EA03(request, CurrentPageSize, perPageSize, ref pageParam);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Paging info is applied before the rows are checked, so the pager shows
                        // the response's paging data even when no rows come back.
                        SetPageInfo(pageParam);
                        // A null response, a null Group or an empty Group all set IsNodata and
                        // leave ListData as Query cleared it.
                        if (response != null && response.Group != null && response.Group.Count > 0)
                        {
                            var ResultData = new ObservableCollection<TransactionEx>();
                            foreach (Group item in response.Group)
                            {
                                TransactionEx transactionex = new TransactionEx();
                                transactionex.FxTnARID = item.FxTnARID;
                                transactionex.FnMktBsnTpCd = item.FnMktBsnTpCd;
                                transactionex.CcyPairEngShtNm = item.CcyPairEngShtNm;
                                transactionex.FnMkTnDrcCd = item.FnMkTnDrcCd;
                                // The amounts are chosen and formatted by SetCurrencyAmout instead
                                // of being copied straight across like the other fields.
                                SetCurrencyAmout(item, ref transactionex);
                                transactionex.TxnDt = item.TxnDt;
                                transactionex.FXPrcDetrModCd = item.FXPrcDetrModCd;
                                transactionex.NxtStepPcsgStffNm = item.NxtStepPcsgStffNm;
                                transactionex.WrkOrdrNextPcsgPsnID = item.WrkOrdrNextPcsgPsnID;
                                transactionex.FrCltFxTnPDTpCd = item.FrCltFxTnPDTpCd;
                                transactionex.TxnTrID = item.TxnTrID;
                                transactionex.ExpDt = item.ExpDt;
                                transactionex.TrmOfVld = item.TrmOfVld;
                                // Converts the rate input date from the service's yyyyMMdd form to
                                // the yyyy/MM/dd display form.
                                transactionex.ExRtInptDt = item.ExRtInptDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                                // PDID is stored as FnMkTnTpCd, the key that SelectListItemChange
                                // uses to look up limit groups.
                                transactionex.FnMkTnTpCd = item.PDID;
                                // FxTnPpsCd is stored as TradingPurposeCd, which the forward and
                                // swap factories test against the delivery and exhibition lists.
                                transactionex.TradingPurposeCd = item.FxTnPpsCd;//授权，复核页面交易目的
                                // AprvStCd drives the status switch in SelectListItemChange.
                                transactionex.AprvStCd = item.AprvStCd;
                                ResultData.Add(transactionex);
                            }
                            ListData = ResultData;
                        }
                        else
                        {
                            IsNodata = true;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // The exception is reported through the UI thread because the error window is
                    // a UI element.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "A0551EA03", new ExceptonMessageWindow());
                    });
                }
                finally
                {
                    // Runs on the background task whether the request succeeded or failed.
                    IsBusy = false;
                }
                Task.Delay(300);
            });
        }

        /// <summary>
        /// 复核授权查询数据绑定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="transactionex"></param>
        private void SetCurrencyAmout(Group item, ref TransactionEx transactionex)
        {
            // Only product "01" with business type "01" or "02" uses the settlement CNY and
            // foreign amounts. A pair name starting with "CNY" puts the CNY amount in Ccy1 and the
            // foreign amount in Ccy2, and any other pair name swaps them. Every other product or
            // business type copies the Ccy1 and Ccy2 amounts directly.
            if (item.FrCltFxTnPDTpCd == "01")
            {
                if (item.FnMktBsnTpCd == "01" || item.FnMktBsnTpCd == "02")
                {
                    if (item.CcyPairEngShtNm.StartsWith("CNY"))
                    {
                        transactionex.FrCltFxTnCcy1DstlAmt = item.ExgSetlCNYAmt;
                        transactionex.FrCltFxTnCcy2DstlAmt = item.ExgSetlFrnCyAmt;
                    }
                    else
                    {
                        transactionex.FrCltFxTnCcy1DstlAmt = item.ExgSetlFrnCyAmt;
                        transactionex.FrCltFxTnCcy2DstlAmt = item.ExgSetlCNYAmt;
                    }
                }
                else
                {
                    transactionex.FrCltFxTnCcy1DstlAmt = item.FrCltFxTnCcy1DstlAmt;
                    transactionex.FrCltFxTnCcy2DstlAmt = item.FrCltFxTnCcy2DstlAmt;
                }
            }
            else
            {
                transactionex.FrCltFxTnCcy1DstlAmt = item.FrCltFxTnCcy1DstlAmt;
                transactionex.FrCltFxTnCcy2DstlAmt = item.FrCltFxTnCcy2DstlAmt;
            }

            // Both amounts are formatted with two decimals after they are chosen, whichever branch
            // set them.
            transactionex.FrCltFxTnCcy1DstlAmt = MoneyFormatting.FormatMoney(transactionex.FrCltFxTnCcy1DstlAmt, 2, "");
            transactionex.FrCltFxTnCcy2DstlAmt = MoneyFormatting.FormatMoney(transactionex.FrCltFxTnCcy2DstlAmt, 2, "");

        }

        /// <summary>
        /// xml加载完成被触发
        /// </summary>
        public override void ViewLoaded()
        {
            // The base load runs first. A service is created only when none was assigned, so a
            // service set from outside is kept.
            base.ViewLoaded();
            if (service == null)
            {
                service = new Bll.Service.ReviewAndAuthorizationService();
            }
            SafeLoadOperation(() =>
            {
                // The first currency-pair list comes from the cache with all three arguments
                // empty, before any product or business type filter applies.
                LoadCurrencyPairList(PairCache.Instance.GetListCCYPAIR("", "", ""));

                InitDataSource();

                IsUsed = true;
            });
            // The first search runs after the drop-down sources are filled.
            OnSearchAction();
        }

        /// <summary>
        /// 加载参数数据
        /// </summary>
        private void InitDataSource()
        {
            //单据状态
            var documentList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyAprvStCd);
            DocumentDataSource = new ObservableCollection<Param>(documentList);

            //方向
            var drcList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);
            FnMkTnDrcCdDataSource = new ObservableCollection<Param>(drcList.Take(2));

            //业务类型
            BusinessTypeList = ParamHandler.Instance.GetParamBySrcEntId("114551");
            // The full list is also kept in BusinessTypeList so FilterBusinessTypeDropDown can
            // rebuild the drop-down from it.
            BusinessTypeDataSource = new ObservableCollection<Param>(BusinessTypeList);

            //指令类型
            var orderList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFXPrcDetrModCd);
            OrderDataSource = new ObservableCollection<Param>(orderList);

            //产品
            var productList = ParamHandler.Instance.GetParamBySrcEntId("129562");
            // Keeps only product values "01", "02" and "03", the three codes the dialog handlers
            // branch on.
            productList.RemoveAll(p => !(new List<string>() { "01", "02", "03" }).Contains(p.ParVal));
            ProductDataSource = new ObservableCollection<Param>(productList);

            //交易目的
            var tradingPurposeList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyMnpltIdr);
            TradingPurposeDataSource = new ObservableCollection<Param>(tradingPurposeList);
        }
        /// <summary>
        /// 属性发生变化的时候被触发
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Product and BusinessTypeCd changes both rebuild the currency-pair list, and a
            // CurrentPageSize change runs Query for the new page.
            switch (propertyName)
            {
                case "SelectListItem":
                    if (SelectListItem != null)
                    {
                        SelectListItemChange();
                    }
                    break;
                case "CurrentPageSize":
                    Query();
                    break;
                case "Product":
                    BusinessTypeChanged();
                    break;
                case "BusinessTypeCd":
                    BusinessTypeChanged();
                    break;
            }
        }

        private void BusinessTypeChanged()
        {
            // Each entry holds a product code, a business type code, the key passed to the
            // currency-pair cache, a direction value and an IsUsed value. For example, product
            // "01" with business type "03" gives "00000999" with IsUsed true, and product "02"
            // with business type "01" gives "00001000" with IsUsed false.
            List<Tuple<string, string, string, string, bool>> strlist = new List<Tuple<string, string, string, string, bool>>()
            {
                new Tuple<string,string,string,string,bool>("01","01","00000998","",false),
                new Tuple<string,string,string,string,bool>("01","02","00000998","",false),
                new Tuple<string,string,string,string,bool>("01","03","00000999","",true),
                new Tuple<string,string,string,string,bool>("02","01","00001000","",false),
                new Tuple<string,string,string,string,bool>("02","02","00001000","",false),
                new Tuple<string,string,string,string,bool>("02","03","00001001","",true),
                new Tuple<string,string,string,string,bool>("03","04","00001003","",false),
                new Tuple<string,string,string,string,bool>("03","05","00001003","",false),
                new Tuple<string,string,string,string,bool>("03","06","00001004","",true)
            };
            List<CCYPAIRVo> DataSource = new List<CCYPAIRVo>();
            // With both values set, only the first entry matching both is used. A pair not in the
            // table, such as product "03" with business type "01", sets IsUsed to true and clears
            // the direction, but still queries the cache with the FnMkTnTpCd left from an earlier
            // match.
            if (!string.IsNullOrEmpty(Product) && !string.IsNullOrEmpty(BusinessTypeCd))
            {
                var strfirst = strlist.Find(p => p.Item1 == Product && p.Item2 == BusinessTypeCd);
                if (strfirst != null)
                {
                    FnMkTnTpCd = strfirst.Item3;
                    FnMkTnDrcCd = strfirst.Item4;
                    IsUsed = strfirst.Item5;
                }
                else
                {
                    IsUsed = true;
                    FnMkTnDrcCd = string.Empty;
                }
                DataSource.AddRange(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, "", ""));
            }
            else if (!string.IsNullOrEmpty(BusinessTypeCd))
            {
                // With only a business type set, every entry for that code is collected across
                // products. For example, "01" matches products "01" and "02", so the cache is
                // queried with "00000998" and "00001000". FnMkTnTpCd and IsUsed are not changed in
                // this case.
                var strFirstList = strlist.Where(p => p.Item2 == BusinessTypeCd).ToList();
                if (strFirstList?.Count > 0)
                {
                    strFirstList.ForEach(p =>
                    {
                        DataSource.AddRange(PairCache.Instance.GetListCCYPAIR(p.Item3, "", ""));
                    });
                }
            }
            else
            {
                // Reached when the business type is empty, whether or not a product is set;
                // DataSource stays empty, so an empty list is loaded.
                IsUsed = true;
                FnMkTnDrcCd = string.Empty;
            }
            // Repeated pairs gathered from several cache keys are removed by Distinct, which uses
            // the equality that CCYPAIRVo defines, before the list is loaded.
            LoadCurrencyPairList(DataSource.Distinct().ToList());
        }

        public void LoadCurrencyPairList(List<CCYPAIRVo> list)
        {
            // A null list is ignored and keeps the current source; any other list is passed
            // through ForeignHelper's GetSingleListCCYPAIRVo before it is bound.
            if (list != null)
            {
                CurrencyPairDataSource = new ObservableCollection<CCYPAIRVo>(ForeignHelper.ForeignHelper.Instance.GetSingleListCCYPAIRVo(list));
            }
        }

        /// <summary>
        /// Depends on BusinessTypeList, which InitDataSource fills. A blank product restores the
        /// full business-type list; otherwise only types whose ParVal is listed under the product
        /// in ProductBusinessMapingDic are kept, and a product missing from that dictionary makes
        /// the indexer throw KeyNotFoundException.
        /// </summary>
        private void FilterBusinessTypeDropDown()
        {
            //业务类型
            if (string.IsNullOrWhiteSpace(Product))
            {
                var data7 = BusinessTypeList;
                BusinessTypeDataSource = new ObservableCollection<Param>(data7);
            }
            else
            {
                var data7 = BusinessTypeList.Where(p => Constants.ProductBusinessMapingDic[Product].Contains(p.ParVal));
                BusinessTypeDataSource = new ObservableCollection<Param>(data7);
            }
        }
    }
}
