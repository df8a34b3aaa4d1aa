/*
 * Backs a WPF panel that lists the current business day's pending foreign-exchange transactions
 * awaiting a price inquiry, and lets the user inquire, view details or delete one. ViewLoaded
 * fills the product and business-type dropdowns from parameter data and, in paged mode, runs the
 * first query. The search command, page changes and successful dialogs all lead into OnSeachCmd,
 * which queries the exchange service on a background task and hands the mapped rows back to the UI
 * thread in ListData. The inquiry, detail and delete actions all work on SelectListItem and pick a
 * dialog by its product type code.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.Communication.VO.P8.A0551E513;
using Allemex.Common.Cache;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class MarketPriceInquiryViewModel : BasePanelItemViewModel
    {

        #region Members

        /// <summary>
        /// Rows requested per page: 25 unless the one-argument constructor supplies another value.
        /// </summary>
        private int perPageSize = 25;

        /// <summary>
        /// Full, unfiltered business-type parameter list loaded by IntializeCtrl.
        /// FilterBusinessTypeDropDown builds narrowed copies from it, so it must be loaded first.
        /// </summary>
        private List<Allemex.Communication.VO.P1.P1030C005.Param> BusinessTypeList;

        /// <summary>
        /// Re-entry guard for OnSearchAction and the predicate of SearchCommand. It is reset as
        /// soon as OnSeachCmd returns, which happens once the query task has been created rather
        /// than when results arrive.
        /// </summary>
        private bool CanExecute = true;

        /// <summary>
        /// When false, ViewLoaded skips the initial query and a detail dialog that returns true
        /// does not re-query.
        /// </summary>
        private bool isPage = true;

        private IForeignExChangeBllService service;

        #endregion

        #region constructor

        /// <summary>
        /// Keeps paged mode with 25 rows per page, so loading the view queries automatically.
        /// </summary>
        public MarketPriceInquiryViewModel()
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="perPageSize">每页记录数</param>
        public MarketPriceInquiryViewModel(int perPageSize)
        {
            // Non-paged mode: the caller's page size is still sent with each query, but loading
            // the view no longer queries on its own.
            this.perPageSize = perPageSize;
            IsPage = false;
        }

        #endregion

        #region Properties

        public IForeignExChangeBllService Service
        {
            // Falls back to a new ForeignExChangeBllService on each read without storing it.
            // OnSeachCmd and OnDeleteAction read the field directly, so they depend on the setter
            // or ViewLoaded having assigned it.
            get { return service ?? (new ForeignExChangeBllService()); }
            set { service = value; }
        }

        public bool IsPage
        {
            get { return isPage; }
            set { isPage = value; }
        }

        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> productDataSource;

        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> ProductDataSource
        {
            get { return productDataSource; }
            set { Set(() => ProductDataSource, ref productDataSource, value); }
        }


        private string productType;

        /// <summary>
        /// Selected product type code; it is sent as FrCltFxTnPDTpCd in the query and is the key
        /// used by FilterBusinessTypeDropDown.
        /// </summary>
        public string ProductType
        {
            get { return productType; }
            set { Set(() => ProductType, ref productType, value); }
        }

        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> businessTypeDataSource;

        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> BusinessTypeDataSource
        {
            get { return businessTypeDataSource; }
            set { Set(() => BusinessTypeDataSource, ref businessTypeDataSource, value); }
        }

        private string businessTypeCd;

        /// <summary>
        /// Selected business type code, sent as FnMktBsnTpCd in the query.
        /// </summary>
        public string BusinessTypeCd
        {
            get { return businessTypeCd; }
            set { Set(() => BusinessTypeCd, ref businessTypeCd, value); }
        }

        private TransactionEx selectlistitem;

        /// <summary>
        /// Row the inquiry, detail and delete commands act on; each of them only shows a prompt
        /// when it is null.
        /// </summary>
        public TransactionEx SelectListItem
        {
            get { return selectlistitem; }
            set { Set(() => SelectListItem, ref selectlistitem, value); }
        }

        private ObservableCollection<TransactionEx> listdata;

        /// <summary>
        /// Grid rows: OnSeachCmd replaces the whole collection when results arrive, while
        /// OnDeleteAction removes a single row in place.
        /// </summary>
        public ObservableCollection<TransactionEx> ListData
        {
            get { return listdata; }
            set { Set(() => ListData, ref listdata, value); }
        }

        #endregion

        #region 查询命令

        private System.Windows.Input.ICommand searchCommand;

        /// <summary>
        /// Created once on first access; the predicate disables the command while CanExecute is
        /// false.
        /// </summary>
        public System.Windows.Input.ICommand SearchCommand => searchCommand ?? (searchCommand = new RelayCommand(OnSearchAction, () => { return CanExecute; }));

        private void OnSearchAction()
        {
            if (!CanExecute) return;
            CanExecute = false;
            // A new search always starts from page 1. The page index is reset through the base
            // class's SafeLoadOperation, and only when it is not already 1, before the query is
            // issued.
            if (CurrentPageSize != 1)
            {
                SafeLoadOperation(() => { CurrentPageSize = 1; });
            }
            OnSeachCmd();
            CanExecute = true;
        }


        #endregion

        #region 执行查询

        /// <summary>
        /// Clears the grid, marks the panel busy and queues a background query through
        /// TaskQueryFactory; the method returns before any result arrives. It is called by the
        /// search command, by page index changes, by ViewLoaded in paged mode and after successful
        /// inquiry or detail dialogs.
        /// </summary>
        public void OnSeachCmd()
        {
            IsNodata = false;
            ListData?.Clear();
            IsBusy = true;
            TaskQueryFactory.Instance.CreateTask()
               .QueryAction(() =>
               {
                   try
                   {
                       // The query covers a single day: start and end are both the cached business
                       // date. Product and business type come from the dropdowns, the other codes
                       // are fixed literals, and the condition group holds one default
                       // QueryCondition.
                       RequestA0551E513 request = new RequestA0551E513()
                       {
                           RqsMsgIDNo = "3",
                           CstID = Environments.Instance.CurCompany.CompanyId,
                           FnMktBsnTpCd = BusinessTypeCd,
                           FrCltFxTnPDTpCd = ProductType,
                           ChnlTpCd = "0142",
                           TxnDtStrt = BusinessDateCache.Instance.GetBusnDate(),
                           TxnDtEnd = BusinessDateCache.Instance.GetBusnDate(),
                           FXPrcDetrModCd = "01,02,03,04",
                           ChnlLrgClssCd = "1",
                           QueryConditionGroup = new List<QueryCondition> { new QueryCondition() }
                       };
                       ResponseA0551E513 response = new ResponseA0551E513();
                       // Filled by the service through ref with paging data, which SetPageInfo
                       // then applies.
                       Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;
                       // The current page index and the page size go with the request; the call
                       // reads the service field, not the Service property.
                       response = service.SeachInquirySheet(request, CurrentPageSize, perPageSize,ref pageParam);
                       // 通过 CheckBeginInvokeOnUI 访问 UI 线程
                       DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           #region 每页赋值
                           SetPageInfo(pageParam);
                           // Only the first product group is read. A null response, no groups, or
                           // a null or empty transaction list all count as zero and show the
                           // no-data state.
                           if ((response?.ProductGroup?.FirstOrDefault()?.TransactionListGroup?.Count ?? 0) > 0)
                           {
                               List<TransactionEx> transactionEx = new List<TransactionEx>();
                               foreach (var transaction in response.ProductGroup.First().TransactionListGroup)
                               {
                                   // Settled amounts are formatted with N2 only when they convert
                                   // to a value above zero; a null, zero or negative amount
                                   // becomes null, so the cell stays empty. The near date comes
                                   // from NrEndDlvDt, while DstlDlvDt and RemoteDstlDlvDt both
                                   // receive the far DstlDlvDt.
                                   TransactionEx t = new TransactionEx
                                   {
                                       FxTnARID = transaction.FxTnARID,
                                       FrCltFxTnPDTpCd = transaction.FrCltFxTnPDTpCd,
                                       FnMktBsnTpCd = transaction.FnMktBsnTpCd,
                                       CcyPairEngShtNm = transaction.CcyPairEngShtNm,
                                       FnMkTnDrcCd = transaction.FnMkTnDrcCd,
                                       FrCltFxTnCcy1DstlAmt = transaction.FrCltFxTnCcy1DstlAmt.ToNullableDecimal() > 0 ?
                                            transaction.FrCltFxTnCcy1DstlAmt.ToNumberStrFormat("N2") : null,
                                       FrCltFxTnCcy2DstlAmt = transaction.FrCltFxTnCcy2DstlAmt.ToNullableDecimal() > 0 ?
                                            transaction.FrCltFxTnCcy2DstlAmt.ToNumberStrFormat("N2") : null,
                                       TxnDt = transaction.TxnDt,
                                       DstlDlvDt = transaction.DstlDlvDt,
                                       ProximalSetlDt = transaction.NrEndDlvDt,
                                       RemoteDstlDlvDt = transaction.DstlDlvDt,
                                       FrCltFxTnCcy1Amt = transaction.FrCltFxTnCcy1Amt,
                                       FrCltFxTnCcy2Amt = transaction.FrCltFxTnCcy2Amt,
                                       FXPrcDetrModCd = transaction.FXPrcDetrModCd,
                                       TradingPurposeCd = transaction.TxnPpsCd
                                   };
                                   transactionEx.Add(t);
                               }
                               // ListData is replaced with a new collection rather than filled in
                               // place, which raises a property change for the binding.
                               ListData = new ObservableCollection<TransactionEx>(transactionEx);
                           }
                           else
                           {
                               IsNodata = true;
                           }
                           #endregion
                       });
                   }
                   catch (Exception ex)
                   {
                       // Service errors are reported through ExManager on the UI thread, and the
                       // grid stays cleared.
                       DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           ExManager.ProcessException(ex, "查询服务异常", new ExceptonMessageWindow()); //使用异常处理模块
                       });
                   }
                   finally
                   {
                       // Runs on the task thread once the UI callback has been queued, not after
                       // that callback has run.
                       IsBusy = false;
                   }
                   Task.Delay(300);
               });
        }
        #endregion

        #region 询价
        private System.Windows.Input.ICommand inquiryCommand;

        public System.Windows.Input.ICommand InquiryCommand
        {
            get { return inquiryCommand ?? (inquiryCommand = new RelayCommand(OnInquiryAction)); }
        }

        /// <summary>
        /// Opens the inquiry dialog that matches the selected row's product type (01, 02 or 03, the
        /// same codes kept in ProductDataSource) and, for 02 and 03, its trading purpose. A dialog
        /// result of true re-queries the list; false or null shows a reminder, with the transaction
        /// ID, to finish the inquiry today. Any other product type returns without a dialog or
        /// message.
        /// </summary>
        private void OnInquiryAction()
        {
            if (SelectListItem != null)
            {
                bool? isSuccess = false;
                switch (SelectListItem.FrCltFxTnPDTpCd)
                {
                    case "01":
                        PriceConfirmWindow priceConfirmWindow = new PriceConfirmWindow();

                        PriceConfirmViewModel priceConfirmViewModel = new PriceConfirmViewModel(SelectListItem.FxTnARID);
                        priceConfirmWindow.DataContext = priceConfirmViewModel;
                        isSuccess = priceConfirmWindow.ShowDialog();

                        break;
                    case "02":

                        // The delivery list is checked before the extension list, so a purpose
                        // code found in both takes this branch with mode code 03.
                        if (Constants.Delivery_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))//实需有本金交换
                        {
                            PriceInquiryDeliverWindow priceInquiryDeliverWindow = new PriceInquiryDeliverWindow();
                            PriceInquiryDeliverViewModel priceInquiryViewModel =
                                new PriceInquiryDeliverViewModel(SelectListItem.FxTnARID, string.Empty, "03");
                            priceInquiryDeliverWindow.DataContext = priceInquiryViewModel;
                            isSuccess = priceInquiryDeliverWindow.ShowDialog();
                        }
                        else if (Constants.Exhibition_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))//展期实需有本金交换
                        {
                            PriceInquiryDeliverWindow priceInquiryDeliverWindow = new PriceInquiryDeliverWindow();
                            PriceInquiryDeliverViewModel priceInquiryViewModel =
                                new PriceInquiryDeliverViewModel(SelectListItem.FxTnARID, string.Empty, "07");
                            priceInquiryDeliverWindow.DataContext = priceInquiryViewModel;
                            isSuccess = priceInquiryDeliverWindow.ShowDialog();
                        }
                        else//实需无本金交换
                        {
                            // A purpose in neither list opens the forward inquiry window, which
                            // receives only the transaction ID.
                            PriceInquiryForwarWindow priceInquiryForwarWindow = new PriceInquiryForwarWindow();
                            ForwarPriceInquiryViewModel forwarPriceInquiryViewModel = new ForwarPriceInquiryViewModel(SelectListItem.FxTnARID);
                            priceInquiryForwarWindow.DataContext = forwarPriceInquiryViewModel;
                            isSuccess = priceInquiryForwarWindow.ShowDialog();
                        }

                        break;
                    case "03":
                        // Same purpose split as product 02, but here the delivery branch passes
                        // mode 06 and the extension branch passes 08.
                        if (Constants.Delivery_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))//实需有本金交换
                        {
                            PriceInquiryDeliverWindow priceInquiryDeliverWindow = new PriceInquiryDeliverWindow();
                            PriceInquiryDeliverViewModel priceInquiryViewModel =
                                new PriceInquiryDeliverViewModel(SelectListItem.FxTnARID, string.Empty, "06");
                            priceInquiryDeliverWindow.DataContext = priceInquiryViewModel;
                            isSuccess = priceInquiryDeliverWindow.ShowDialog();
                        }
                        else if (Constants.Exhibition_TradingPurposeCdList.Contains(SelectListItem.TradingPurposeCd))//展期实需有本金交换
                        {
                            PriceInquiryDeliverWindow priceInquiryDeliverWindow = new PriceInquiryDeliverWindow();
                            PriceInquiryDeliverViewModel priceInquiryViewModel =
                                new PriceInquiryDeliverViewModel(SelectListItem.FxTnARID, string.Empty, "08");
                            priceInquiryDeliverWindow.DataContext = priceInquiryViewModel;
                            isSuccess = priceInquiryDeliverWindow.ShowDialog();
                        }
                        else//实需无本金交换
                        {
                            SwapTradingDocumentPriceConfirmWindow swapTradingDocumentPriceConfirmWindow = new SwapTradingDocumentPriceConfirmWindow();
                            // The swap confirm view model is filled from the grid row itself. The
                            // amount strings are converted to decimals, the near and far dates are
                            // parsed from ProximalSetlDt and RemoteDstlDlvDt, and the buttons are
                            // enabled.
                            SwapTradingDocumentPriceConfirmWindowViewModel SwapTradingDocumentPriceConfirmWindowViewModel = new SwapTradingDocumentPriceConfirmWindowViewModel()
                            {
                                FxTnARID = SelectListItem.FxTnARID,
                                FnMkTnDrcCd = SelectListItem.FnMkTnDrcCd,
                                FrCltFxTnCcy1Amt = SelectListItem.FrCltFxTnCcy1Amt.ToDecimal(),
                                FrCltFxTnCcy2Amt = SelectListItem.FrCltFxTnCcy2Amt.ToDecimal(),
                                NrEndDlvDt = SelectListItem.ProximalSetlDt.ParseDateNullValue(),
                                DstlDlvDt = SelectListItem.RemoteDstlDlvDt.ParseDateNullValue(),
                                ButtonEnable = true
                            };
                            swapTradingDocumentPriceConfirmWindow.DataContext = SwapTradingDocumentPriceConfirmWindowViewModel;
                            isSuccess = swapTradingDocumentPriceConfirmWindow.ShowDialog();
                        }
                        break;
                    default:
                        return;
            }
                // Only an explicit true counts as success; false or null falls through to the
                // cancellation reminder.
                if (isSuccess == true)
                {
                    OnSeachCmd();
                }
                else
                {
                    Dictionary<string, string> DicAttcah = new Dictionary<string, string>();
                    DicAttcah.Add("业务编号：", SelectListItem.FxTnARID);
                    ConfirmMessageBox.ShowAttach("询价取消", "为保证您的交易能在交割日顺利交割，请在当日完成询价！", DicAttcah, null, System.Windows.MessageBoxButton.OK);
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条记录");
            }
        }


        #endregion

        #region 查看详情命令
        private System.Windows.Input.ICommand detailCommand;

        public System.Windows.Input.ICommand DetailCommand
        {
            get { return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction)); }
        }


        /// <summary>
        /// Opens the detail window for product 01, 02 or 03, passing only the transaction ID. Other
        /// product types open nothing and leave issuccess false. The list is re-queried only when
        /// the dialog returns true and the view is in paged mode.
        /// </summary>
        public void OnDetailAction()
        {
            if (SelectListItem != null)
            {
                bool? issuccess = false;
                switch (SelectListItem.FrCltFxTnPDTpCd)
                {
                    case "01":
                        MarketPriceInquiryDetailWindow priceinquirydetailWindow = new MarketPriceInquiryDetailWindow();
                        MarketPriceInquiryDetailViewModel marketpriceinquirydetailViewModel = new MarketPriceInquiryDetailViewModel(SelectListItem.FxTnARID);
                        priceinquirydetailWindow.DataContext = marketpriceinquirydetailViewModel;
                        issuccess = priceinquirydetailWindow.ShowDialog();
                        break;
                    case "02":
                        FwdMarketPriceInquiryDetailWindow fwdPriceInquiryWindow = new FwdMarketPriceInquiryDetailWindow();
                        FwdMarketPriceInquiryDetailViewModel fwdmarketpriceinquirydetailViewModel = new FwdMarketPriceInquiryDetailViewModel(SelectListItem.FxTnARID);
                        fwdPriceInquiryWindow.DataContext = fwdmarketpriceinquirydetailViewModel;
                        issuccess = fwdPriceInquiryWindow.ShowDialog();
                        break;
                    case "03":
                        SwapMarketPriceInquiryDetailWindow swappriceinquirydetailWindow = new SwapMarketPriceInquiryDetailWindow();
                        SwapMarketPriceInquiryDetailViewModel swapmarketpriceinquirydetailViewModel =
                            new SwapMarketPriceInquiryDetailViewModel(SelectListItem.FxTnARID);
                        swappriceinquirydetailWindow.DataContext = swapmarketpriceinquirydetailViewModel;
                        issuccess = swappriceinquirydetailWindow.ShowDialog();
                        break;
                }
                if (issuccess == true && IsPage)
                {
                    OnSeachCmd();
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条记录");
            }
        }
        #endregion

        #region 删除命令
        private System.Windows.Input.ICommand deleteCommand;

        public System.Windows.Input.ICommand DeleteCommand
        {
            get { return deleteCommand ?? (deleteCommand = new RelayCommand(OnDeleteAction)); }
        }

        private void OnDeleteAction()
        {
            if (SelectListItem != null)
            {
                // Deletion goes ahead only after an explicit OK in the confirmation box.
                if (ConfirmMessageBox.ShowConfirm("删除", "确认要删除该待询价交易吗？") == System.Windows.MessageBoxResult.OK)
                {
                    // Fixed status code sent with the transaction ID to EditInquirySheet.
                    string txnsts = "091026";
                    try
                    {
                        // Called synchronously on the UI thread, unlike the query in OnSeachCmd.
                        string resultstring = service.EditInquirySheet(SelectListItem.FxTnARID, txnsts);
                        
                        // Only a result of "1" confirms and removes the row locally; any other
                        // string leaves the list unchanged and shows no message.
                        if (resultstring == "1")
                        {
                            ConfirmMessageBox.Show("删除成功");
                            // The row is removed from the current ListData without re-querying, so
                            // the paging info set by SetPageInfo is not refreshed.
                            ListData?.Remove(SelectListItem);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "删除服务异常", new ExceptonMessageWindow()); //使用异常处理模块
                    }
                }
            }
            else
            {
                ConfirmMessageBox.Show("请选择一条记录");
            }
        }


        #endregion

        #region override

        /// <summary>
        ///  加载后执行
        /// </summary>
        public override void ViewLoaded()
        {
            // The order matters: the service field is assigned before the dropdowns load and
            // before the first query, because OnSeachCmd reads the field directly.
            base.ViewLoaded();
            if (service == null)
            {
                service = new ForeignExChangeBllService();
            }
            SafeLoadOperation(() =>
            {
                IntializeCtrl();
            });
            // In non-paged mode nothing is queried until the search command runs.
            if (IsPage)
            {
                OnSeachCmd();
            }
        }
        #endregion

        /// <summary>
        /// 属性变更执行
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Any change of the page index, whether from the pager or from the reset in
            // OnSearchAction, runs a new query.
            if (propertyName == "CurrentPageSize")
            {
                OnSeachCmd();
            }
        }

        /// <summary>
        /// 加载数据字典
        /// </summary>
        private void IntializeCtrl()
        {
            // Business types load unfiltered, and the list is kept for FilterBusinessTypeDropDown.
            BusinessTypeList = ParamHandler.Instance.GetParamBySrcEntId("114551");
            BusinessTypeDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(BusinessTypeList);
            var productType = ParamHandler.Instance.GetParamBySrcEntId("129562");
            // Drops every product parameter whose ParVal is not 01, 02 or 03, the only codes the
            // inquiry and detail switches handle. For example, values 01, 02 and 04 leave 01 and
            // 02.
            productType.RemoveAll(p => { return !(new List<string> { "01", "02", "03" }.Contains(p.ParVal)); });
            ProductDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(productType);

        }


        /// <summary>
        /// Rebuilds the business-type dropdown for the selected product. A blank or whitespace
        /// ProductType restores the full list; otherwise only params whose ParVal appears in the
        /// mapping entry for that product type are kept. It needs BusinessTypeList from
        /// IntializeCtrl, and the mapping is read by indexer with ProductType as the key.
        /// </summary>
        private void FilterBusinessTypeDropDown()
        {
            IEnumerable<Allemex.Communication.VO.P1.P1030C005.Param> currentSource;
            if (string.IsNullOrWhiteSpace(ProductType))
            {
                currentSource = BusinessTypeList;
            }
            else
            {
                currentSource = BusinessTypeList.Where(p => Constants.ProductBusinessMapingDic[ProductType].Contains(p.ParVal));
            }
            // The Where filter runs here, when the new collection enumerates it.
            BusinessTypeDataSource = new ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param>(currentSource);
        }
    }
}
