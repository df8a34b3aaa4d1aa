/*
 * Drives a paged transaction list screen: SearchAction builds a RequestA0551E513 from the
 * inherited filter properties, calls the service on a background task and, back on the UI thread,
 * maps each returned Transaction into a TransactionEx row in ListData. Choosing a row triggers
 * PropertyChangedEx, which recomputes whether the delivery and renewal buttons are enabled from
 * the row's product type, status code and dates compared with the business date captured at
 * construction. The delivery, renewal, detail and valuation commands open windows keyed by the
 * row's FxTnARID. A confirmed delivery or renewal dialog calls OnQuery, which resets to page 1
 * before searching again, and DownLoad exports the loaded rows to a spreadsheet.
 */
using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.View.SpotExchangeTrading;
using Velritor.Plugin.Foreign.ViewModel.SpotExchangeTrading;
using Allemex.Common;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E513;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Paging state (CurrentPageSize, SetPageInfo) and the filter properties read in SearchAction
    /// come from BaseCompositiveQueryViewModel.
    /// </summary>
    public class CTransactionInfoQueryViewModel : BaseCompositiveQueryViewModel
    {
        /// <summary>
        /// Business date read once when the view model is built; every date comparison in the
        /// button and delivery logic uses this value, so it does not move if the business date
        /// changes while the screen stays open.
        /// </summary>
        private DateTime fnMkTnDt = DataConvert.Convert2DateTime(Allemex.Common.Cache.BusinessDateCache.Instance.GetBusnDate());
        /// <summary>
        /// Rows requested per page; 23 unless the other constructor supplies a value.
        /// </summary>
        private int perPageSize = 23;

        public CTransactionInfoQueryViewModel()
        {

        }

        /// <summary>
        /// pagecount replaces the default page size and is sent to the service as the page length
        /// in every search.
        /// </summary>
        public CTransactionInfoQueryViewModel(int pagecount)
        {
            perPageSize = pagecount;
        }

        #region 数据属性
        /// <summary>
        /// Serves both the list search and the valuation report URL.
        /// </summary>
        public IForeignExChangeBllService service = new ForeignExChangeBllService();
        /// <summary>
        /// Row chosen in the grid; PropertyChangedEx recomputes the button states when this
        /// property's name arrives.
        /// </summary>
        private TransactionEx selectListItem;
        public TransactionEx SelectListItem
        {
            get { return selectListItem; }
            set { Set<TransactionEx>(() => this.SelectListItem, ref selectListItem, value); }
        }

        private ObservableCollection<TransactionEx> listData;
        public ObservableCollection<TransactionEx> ListData
        {
            get { return listData; }
            set { Set<ObservableCollection<TransactionEx>>(() => this.ListData, ref listData, value); }
        }

        /// <summary>
        /// Options for the channel filter, filled in ViewLoaded from ParamHandler; the chosen
        /// value, SelectDstlSDCODt, is sent as ChnlLrgClssCd in the request.
        /// </summary>
        private ObservableCollection<Param> dstlsdcodtlist;
        public ObservableCollection<Param> DstlSDCODtList
        {
            get { return dstlsdcodtlist; }
            set { Set<ObservableCollection<Param>>(() => this.DstlSDCODtList, ref dstlsdcodtlist, value); }
        }

        private string selectDstlSDCODt;
        public string SelectDstlSDCODt
        {
            get { return selectDstlSDCODt; }
            set { Set<string>(() => this.SelectDstlSDCODt, ref selectDstlSDCODt, value); }
        }

        /// <summary>
        /// Bound enable flags for the delivery and renewal buttons; only SelectListItemChanged
        /// writes them.
        /// </summary>
        private bool deliveryBtnEnabled;
        public bool DeliveryBtnEnabled
        {
            get { return deliveryBtnEnabled; }
            set { Set<bool>(() => this.DeliveryBtnEnabled, ref deliveryBtnEnabled, value); }
        }

        private bool renewalBtnEnabled;
        public bool RenewalBtnEnabled
        {
            get { return renewalBtnEnabled; }
            set { Set<bool>(() => this.RenewalBtnEnabled, ref renewalBtnEnabled, value); }
        }
        #endregion

        #region 命令

        private ICommand deliveryCommand;
        /// <summary>
        /// 交易交割命令
        /// </summary>
        public ICommand DeliveryCommand
        {
            // Each command is created on first read and then reused, so every binding gets the
            // same instance.
            get { return this.deliveryCommand ?? (this.deliveryCommand = new RelayCommand(OnDeliveryAction)); }
        }

        private ICommand renewalCommand;
        /// <summary>
        /// 距离续期命令
        /// </summary>
        public ICommand RenewalCommand
        {
            get { return this.renewalCommand ?? (this.renewalCommand = new RelayCommand(OnRenewalAction)); }
        }

        private ICommand valuationReportCommand;
        /// <summary>
        /// 查看估值报告命令
        /// </summary>
        public ICommand ValuationReportCommand
        {
            get { return this.valuationReportCommand ?? (this.valuationReportCommand = new RelayCommand(OnValuationReportAction)); }
        }

        private ICommand productTypeChangeCommand;
        /// <summary>
        /// 产品类型选择命令
        /// </summary>
        public ICommand ProductTypeChangeCommand
        {
            get { return this.productTypeChangeCommand ?? (this.productTypeChangeCommand = new RelayCommand(OnProductTypeChangeAction)); }
        }

        #endregion
        private void OnProductTypeChangeAction()
        {
        }

        /// <summary>
        /// 属性更新时 
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Matched by literal name: renaming SelectListItem without updating this string stops
            // the button states from refreshing.
            if ("SelectListItem".Equals(propertyName))
            {
                SelectListItemChanged();
            }
        }

        /// <summary>
        /// 交易信息选择改变时
        /// </summary>
        private void SelectListItemChanged()
        {
            // No selection disables both buttons; every branch below sets both flags, so no value
            // from a previous row is left behind.
            if (SelectListItem == null)
            {
                this.DeliveryBtnEnabled = false;
                this.RenewalBtnEnabled = false;
                return;
            }

            //即远交易选中时
            if (SelectListItem.FrCltFxTnPDTpCd == "02")
            {
                //以下3个状态可以交割，其他状态不可以
                this.DeliveryBtnEnabled = SelectListItem.FrCltFxTnPcsgStCd == "091027" || SelectListItem.FrCltFxTnPcsgStCd == "091028" || SelectListItem.FrCltFxTnPcsgStCd == "091029";

                //以下2个状态可以续期
                this.RenewalBtnEnabled = SelectListItem.FrCltFxTnPcsgStCd == "091027" || SelectListItem.FrCltFxTnPcsgStCd == "091029";

            }
            //掉期交易时
            else if (SelectListItem.FrCltFxTnPDTpCd == "03")
            {
                // If the near-leg date parses to null, the lifted == with fnMkTnDt below is false,
                // so only status 091029 can enable delivery.
                DateTime? settlementDate = SelectListItem.ProximalSetlDt.ParseDateNullValue("yyyy/MM/dd");
                // The conditional binds after ||, so this reads (status 091029) or (status 091028
                // and near date equals the business date). Example: status 091028 with the near
                // date on the business date enables delivery; 091028 on any other day does not.
                this.DeliveryBtnEnabled = SelectListItem.FrCltFxTnPcsgStCd == "091029" || (SelectListItem.FrCltFxTnPcsgStCd == "091028" && settlementDate == fnMkTnDt) ? true : false;

                this.RenewalBtnEnabled = SelectListItem.FrCltFxTnPcsgStCd == "091029";

            }
            else if (SelectListItem.FrCltFxTnPDTpCd == "01")//即期交易时
            {
                // Product type 01 is deliverable only in status 091027 and only when the delivery
                // date is the business date; renewal never applies to it.
                this.DeliveryBtnEnabled = SelectListItem.FrCltFxTnPcsgStCd == "091027" && fnMkTnDt == SelectListItem.DstlDlvDt.ParseDateNullValue("yyyy/MM/dd");
                this.RenewalBtnEnabled = false;

            }
            else
            {
                // Any other product type code disables both actions.
                this.DeliveryBtnEnabled = false;
                this.RenewalBtnEnabled = false;
            }

        }

        /// <summary>
        /// 交易交割
        /// </summary>
        private void OnDeliveryAction()
        {
            // Works out a delivery type code from the row's FnMkTnTpCd (not the product type code
            // used for the button states), its status and its dates; when no branch matches,
            // deliveryType stays empty and nothing opens.
            if (SelectListItem == null)
            {
                return;
            }

            // A null parse result makes every lifted comparison that uses it false, so the
            // branches depending on that date cannot match.
            DateTime? dstlDlvDt = SelectListItem.DstlDlvDt.ParseDateNullValue("yyyy/MM/dd");//交割日
            DateTime? proximalSetlDt = SelectListItem.ProximalSetlDt.ParseDateNullValue("yyyy/MM/dd");//近端交割日
            string deliveryType = string.Empty;//交易交割的类型
                                               //计算交割的类型

            //远期、掉期 处理
            if (SelectListItem.FnMkTnTpCd == "00001000" || SelectListItem.FnMkTnTpCd == "00001001")
            {
                // Checked first, so a row whose delivery date is the business date gets 01
                // whatever its TransactionMode.
                if (dstlDlvDt == fnMkTnDt)//交割日为当天
                {
                    deliveryType = "01";
                }
                else if (SelectListItem.TransactionMode == "1" && fnMkTnDt < dstlDlvDt)//交易模式为1 ，当前交易日小于交割日
                {
                    deliveryType = "03";
                }
                else if (SelectListItem.TransactionMode == "2" && fnMkTnDt < proximalSetlDt)
                {
                    deliveryType = "03";
                }
                else if (SelectListItem.TransactionMode == "2" && fnMkTnDt >= proximalSetlDt && fnMkTnDt < dstlDlvDt)
                {
                    // Mode 2 splits on the near date. Example: near date still ahead gives 03;
                    // near date reached but delivery date still ahead gives 02; mode 2 past the
                    // delivery date, or mode 1 past it, gives no type.
                    deliveryType = "02";
                }
            }
            //外汇期权 处理
            else if (SelectListItem.FnMkTnTpCd == "00001003" || SelectListItem.FnMkTnTpCd == "00001004")
            {
                // Status 091028 delivers only on the near date (04); status 091029 gives 05 on the
                // delivery date and 06 before it, and nothing once that date has passed.
                if (SelectListItem.FrCltFxTnPcsgStCd == "091028" && proximalSetlDt == fnMkTnDt)
                {
                    deliveryType = "04";
                }
                else if (SelectListItem.FrCltFxTnPcsgStCd == "091029")
                {
                    if (dstlDlvDt == fnMkTnDt)
                    {
                        deliveryType = "05";
                    }
                    else if (fnMkTnDt < dstlDlvDt)
                    {
                        deliveryType = "06";
                    }
                }
            }
            //现货 处理
            else if (SelectListItem.FnMkTnTpCd == "00000998" || SelectListItem.FnMkTnTpCd == "00000999")
            {
                // These two codes have a single case: status 091027 on the delivery date gives 09.
                if (SelectListItem.FrCltFxTnPcsgStCd == "091027" && dstlDlvDt == fnMkTnDt)
                {
                    deliveryType = "09";
                }
            }

            if (!string.IsNullOrEmpty(deliveryType))
            {
                //现货交割
                if (SelectListItem.FnMkTnTpCd == "00000998" || SelectListItem.FnMkTnTpCd == "00000999")
                {
                    // The same two codes route to this dialog, which takes only the FxTnARID; for
                    // them the computed type only decides whether the dialog opens.
                    SpotDeliveryWindow view = new SpotDeliveryWindow();
                    SpotDeliveryViewModel viewModel = new SpotDeliveryViewModel(SelectListItem.FxTnARID);
                    view.DataContext = viewModel;
                    bool? result = view.ShowDialog();
                    if (result == true)
                    {
                        OnQuery();
                    }
                    return;
                }

                //远期掉期期权交割
                CTransForwardSwapDeliveryWindow windowView = new CTransForwardSwapDeliveryWindow();
                // Every other matched case opens this dialog with the computed delivery type; a
                // true result reloads from page 1 through OnQuery.
                CTransForwardSwapDeliveryViewModel viewModel2 = new CTransForwardSwapDeliveryViewModel(SelectListItem.FxTnARID, deliveryType);
                windowView.DataContext = viewModel2;
                bool? result2 = windowView.ShowDialog();
                if (result2 == true)
                {
                    OnQuery();
                }
            }

        }

        /// <summary>
        /// 距离展期
        /// </summary>
        private void OnRenewalAction()
        {
            if (SelectListItem == null)
            {
                return;
            }

            // Status is not checked here; the RenewalBtnEnabled flag is the only gate. The list
            // reloads from page 1 only when the dialog returns true.
            ExhibitionApplyWindow view = new ExhibitionApplyWindow();
            ExhibitionApplyViewModel viewModel = new ExhibitionApplyViewModel(SelectListItem.FxTnARID);
            view.DataContext = viewModel;
            bool? result = view.ShowDialog();
            if (result == true)
            {
                OnQuery();
            }
        }

        /// <summary>
        /// 查看估值报告
        /// </summary>
        private void OnValuationReportAction()
        {
            try
            {
                // CurCompany being null passes a null id to the service; any exception, from the
                // service or the window, goes to ExManager instead of leaving the command.
                string valuationCompanyId = Environments.Instance.CurCompany?.CompanyId;
                string url = service.QueryValidationReport(valuationCompanyId);

                ValuationReportWindow window = new ValuationReportWindow();
                window.Show(url);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查看估值报告失败", new ExceptonMessageWindow());
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Channel options are loaded before the first search, and the list is queried at once
            // so the grid fills on first display.
            DstlSDCODtList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyChnlLrgClssCd));

            IsUsed = true;

            SearchAction();
        }

        public void SearchAction()
        {
            // Resets the empty-state flag and empties the current collection in place, on the
            // calling thread, before the background query starts; when the query returns no rows,
            // this emptied collection is what stays bound.
            IsNodata = false;
            ListData?.Clear();
            // The body runs inside a task from TaskQueryFactory; results and errors are sent back
            // to the UI thread with DispatcherHelper before bound properties are touched.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
               {
                   try
                   {
                       #region 请求
                       // RqsMsgIDNo and the single empty QueryCondition are fixed; the other
                       // fields are copied from the filter properties.
                       var reqParam = new RequestA0551E513();
                       reqParam.RqsMsgIDNo = "11"; // 请求消息编号
                       reqParam.CstID = Environments.Instance.CurCompany.CompanyId;// 客户编号
                       reqParam.FrCltFxTnPDTpCd = this.SelectProductType;//产品类型
                       reqParam.FnMktBsnTpCd = this.SelectBusinessType;//业务类型
                       reqParam.FXPrcDetrModCd = this.SelectFXPrcDetrModCd;//制单类型
                       reqParam.FnMkTnDrcCd = this.SelectCurrency1Direction;//币种1方向
                       reqParam.CcyPairEngShtNm = this.CurrencyPair;// 币种１
                       reqParam.TxnPpsCd = this.SelectTransDestion;//交易目的
                       // Dates are sent as yyyyMMdd strings; DstlDlvDt carries the start and
                       // DstlSDCODt the end of the delivery-date range.
                       reqParam.TxnDtStrt = OrderMakeST.ToStringEx("yyyyMMdd");
                       reqParam.TxnDtEnd = OrderMakeET.ToStringEx("yyyyMMdd");
                       reqParam.DstlDlvDt = DstlDlvDtST.ToStringEx("yyyyMMdd");
                       reqParam.DstlSDCODt = DstlDlvDtEd.ToStringEx("yyyyMMdd");
                       reqParam.FrCltFxTnPcsgStCd = this.SelectFrCltFxTnPcsgStCd;
                       reqParam.FxTnARID = this.FxTnARID;
                       reqParam.ChnlLrgClssCd = this.SelectDstlSDCODt;   //平仓渠道  

                       var condition = new QueryCondition();

                       List<QueryCondition> conditionList = new List<QueryCondition>();

                       conditionList.Add(condition);

                       reqParam.QueryConditionGroup = conditionList;
                       #endregion

                       #region 响应
                       var response = new ResponseA0551E513();
                       ResponseMsgBodyComb pageParam = null;
                       // CurrentPageSize is passed as the page to fetch and perPageSize as the
                       // page length; pageParam comes back through ref and feeds SetPageInfo on
                       // the UI thread.
                       response = service.SeachInquirySheet(reqParam, this.CurrentPageSize, perPageSize, ref pageParam);
                       #endregion

                       DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           this.SetPageInfo(pageParam);
                           // Only the first ProductGroup is read; a null response, no groups or an
                           // empty first group leaves ListData as cleared above.
                           if (response != null && response.ProductGroup != null && response.ProductGroup.Count > 0 && response.ProductGroup.First().TransactionListGroup != null && response.ProductGroup.First().TransactionListGroup.Count > 0)
                           {
                               ObservableCollection<TransactionEx> transList = new ObservableCollection<TransactionEx>();
                               foreach (var transaction in response.ProductGroup.First().TransactionListGroup)
                               {
                                   TransactionEx tran = new TransactionEx();
                                   tran.FxTnARID = transaction.FxTnARID;
                                   // The status is rewritten on the response object before it is
                                   // copied and before SpecialDeal runs, so a row arriving as
                                   // 091034 is shown and handled as 091032, amount blanking
                                   // included.
                                   if (transaction.FrCltFxTnPcsgStCd == "091034")
                                   {
                                       transaction.FrCltFxTnPcsgStCd = "091032";//取消(未生效)状态 改为 失败
                                   }
                                   tran.FrCltFxTnPcsgStCd = transaction.FrCltFxTnPcsgStCd;
                                   tran.FrCltFxTnPDTpCd = transaction.FrCltFxTnPDTpCd;
                                   tran.FnMktBsnTpCd = transaction.FnMktBsnTpCd;
                                   tran.FnMkTnDrcCd = transaction.FnMkTnDrcCd;
                                   tran.FXPrcDetrModCd = transaction.FXPrcDetrModCd;
                                   // The row shows 01 for 02, 03 and 04, while the response object
                                   // keeps its own value.
                                   if (transaction.FXPrcDetrModCd == "02" || transaction.FXPrcDetrModCd == "03" || transaction.FXPrcDetrModCd == "04")
                                   {
                                       tran.FXPrcDetrModCd = "01";
                                   }
                                   tran.CcyPairEngShtNm = transaction.CcyPairEngShtNm;

                                   //特殊处理
                                   this.SpecialDeal(transaction);

                                   // Product type 03, or 02 with a TxnPpsCd in
                                   // Constants.Delivery_TradingPurposeCdList, shows the Ccy
                                   // amounts; other rows show the settlement amounts. Both are
                                   // formatted N2 after SpecialDeal may have set them to null.
                                   tran.FrCltFxTnCcy1DstlAmt = transaction.FrCltFxTnPDTpCd == "03" || (transaction.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(transaction.TxnPpsCd)) ? transaction.FrCltFxTnCcy1Amt.ToNumberStrFormat("N2") : transaction.FrCltFxTnCcy1DstlAmt.ToNumberStrFormat("N2");
                                   tran.FrCltFxTnCcy2DstlAmt = transaction.FrCltFxTnPDTpCd == "03" || (transaction.FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(transaction.TxnPpsCd)) ? transaction.FrCltFxTnCcy2Amt.ToNumberStrFormat("N2") : transaction.FrCltFxTnCcy2DstlAmt.ToNumberStrFormat("N2");
                                   tran.TxnDt = transaction.TxnDt;
                                   tran.DstlDlvDt = transaction.DstlDlvDt;
                                   tran.TxnPpsCd = transaction.TxnPpsCd;
                                   // An empty purpose code is shown as 新签 instead of being looked
                                   // up.
                                   tran.TxnPpsCdDesc = string.IsNullOrEmpty(transaction.TxnPpsCd) ? "新签" : ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyTxnPpsCd, transaction.TxnPpsCd);
                                   tran.ChnlLrgClssCd = transaction.ChnlLrgClssCd;
                                   tran.ChnlLrgClssCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyChnlLrgClssCd, transaction.ChnlLrgClssCd);
                                   tran.ChnlTpCd = transaction.ChnlTpCd;
                                   tran.ChnlTpCdDesc = ForeignHelper.ForeignHelper.Instance.GetEX3732(transaction.ChnlTpCd, transaction.ChnlLrgClssCd);
                                   // ProximalSetlDt takes the near-end date, while DstlDlvDt and
                                   // RemoteDstlDlvDt both hold the response's DstlDlvDt; the
                                   // button and delivery logic parse these strings with
                                   // yyyy/MM/dd.
                                   tran.ProximalSetlDt = transaction.NrEndDlvDt;
                                   tran.RemoteDstlDlvDt = transaction.DstlDlvDt;

                                   tran.QuotaOccupation = "";
                                   tran.DepositOccupation = "";


                                   // The raw value is kept for the export column;
                                   // MarketRevaluationDesc holds the N2 display form.
                                   tran.MarketRevaluation = transaction.ValtAmt;

                                   tran.MarketRevaluationDesc = transaction.ValtAmt.ToNumberStrFormat("N2");

                                   // OnDeliveryAction tests this value for 1 and 2.
                                   tran.TransactionMode = transaction.FxFwdTxnModCd;

                                   tran.FnMkTnTpCd = transaction.FnMkTnTpCd;

                                   transList.Add(tran);
                               }
                               ListData = transList;
                           }

                           // IsNodata is set only here, after ListData has been either replaced or
                           // left empty.
                           if (ListData == null || ListData.Count <= 0)
                           {
                               IsNodata = true;
                           }
                       });
                   }
                   catch (Exception ex)
                   {
                       // On failure the error is shown on the UI thread and ListData stays as
                       // cleared.
                       DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           ExManager.ProcessException(ex, "页面信息加载失败", new ExceptonMessageWindow());
                       });
                   }

                   Task.Delay(300);
               });
        }

        protected override void OnQuery()
        {
            // A new query starts from page 1; the reset goes through the base SafeLoadOperation
            // only when the page is not already 1.
            if (this.CurrentPageSize != 1)
            {
                base.SafeLoadOperation(() =>
                {
                    this.CurrentPageSize = 1;
                });
            }
            SearchAction();
        }

        /// <summary>
        /// Detail depends on the selected row's product type, with no action when nothing is
        /// selected.
        /// </summary>
        protected override void ShowDetail()
        {
            DetailInfo();
        }

        /// <summary>
        /// 查看详细信息
        /// </summary>
        public void DetailInfo()
        {
            // Product type 01 and types 02/03 open different modal detail windows by FxTnARID;
            // other types open nothing.
            if (SelectListItem != null)
            {
                //即期详情展示
                if (SelectListItem.FrCltFxTnPDTpCd == "01")//即期
                {
                    var win = new CTransactionInfoDetailWindow();
                    var model = new CTransactionInfoDetaiViewModel(this.SelectListItem.FxTnARID);
                    win.DataContext = model;
                    win.ShowDialog();
                }//远期、掉期详情展示
                else if (SelectListItem.FrCltFxTnPDTpCd == "02" || SelectListItem.FrCltFxTnPDTpCd == "03")//远期  掉期
                {
                    var win = new CTransForwardSwapDetailWindow();
                    var model = new CTransForwardSwapDetailViewModel(this.SelectListItem.FxTnARID);
                    win.DataContext = model;
                    win.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Excel处理方法
        /// </summary>
        protected override void DownLoad()
        {
            // Exports only the rows now in ListData, the page last loaded; an empty list shows a
            // notice instead.
            if (ListData != null && ListData.Count > 0)
            {
                var filePath = "";
                filePath = SaveFileHelper.SaveFileDialog("交易信息查询列表", "excel文档*.xlsx|*.xls");
                // An empty path from the save dialog ends the export.
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }
                // Each column pairs a getter for the written cell with a setter; several getters
                // read the Desc display text while their setters write the code fields.
                var helper = new ExcelHelper<TransactionEx>();
                helper.AddColumn("合约编号", item => item.FxTnARID, (item, value) => item.FxTnARID = value);
                helper.AddColumn("交易状态", item => item.FrCltFxTnPcsgStCdDesc, (item, value) => item.FrCltFxTnPcsgStCd = value);
                helper.AddColumn("产品类型", item => item.FrCltFxTnPDTpCdDesc, (item, value) => item.FrCltFxTnPDTpCd = value);
                helper.AddColumn("业务类型", item => item.FnMktBsnTpCdDesc, (item, value) => item.FnMktBsnTpCd = value);
                helper.AddColumn("币种1方向", item => item.FnMkTnDrcCdDesc, (item, value) => item.FnMkTnDrcCd = value);
                helper.AddColumn("制单类型", item => item.FXPrcDetrModCdDesc, (item, value) => item.FXPrcDetrModCd = value);
                helper.AddColumn("货币对", item => item.CcyPairEngShtNm, (item, value) => item.CcyPairEngShtNm = value);
                helper.AddColumn("币种1金额", item => item.FrCltFxTnCcy1DstlAmt, (item, value) => item.FrCltFxTnCcy1DstlAmt = value);
                helper.AddColumn("币种2金额", item => item.FrCltFxTnCcy2DstlAmt, (item, value) => item.FrCltFxTnCcy2DstlAmt = value);
                helper.AddColumn("交易日", item => item.TxnDt, (item, value) => item.TxnDt = value);
                helper.AddColumn("交割日", item => item.DstlDlvDt, (item, value) => item.DstlDlvDt = value);
                helper.AddColumn("交易目的", item => item.TxnPpsCdDesc, (item, value) => item.TxnPpsCdDesc = value);
                helper.AddColumn("渠道", item => item.ChnlTpCdDesc, (item, value) => item.ChnlTpCd = value);
                helper.AddColumn("市值重估", item => item.MarketRevaluation, (item, value) => item.MarketRevaluation = value);

                helper.ExportOneSheet(filePath, ListData?.ToList(), "交易信息查询列表");
            }
            else
            {
                ConfirmMessageBox.Show("提示", "下载数据为空");
            }
        }

        protected override void OnCurrentPageAction(int currentPage)
        {
            // A page change simply searches again; SearchAction reads CurrentPageSize for the page
            // to fetch.
            SearchAction();
        }

        /// <summary>
        /// 特殊处理
        /// </summary>
        /// <param name="transaction"></param>
        private void SpecialDeal(Transaction transaction)
        {
            // Changes the response object in place, for statuses 091032 and 091012 only. Each
            // amount is kept only when it converts to a decimal above zero: 12.50 is kept, while
            // 0, -3 or a value that converts to null becomes null, since a lifted comparison with
            // null is false.
            if (transaction.FrCltFxTnPcsgStCd == "091032" || transaction.FrCltFxTnPcsgStCd == "091012")//这两个状态下，金额不大于0时置空
            {
                transaction.FrCltFxTnCcy1Amt = transaction.FrCltFxTnCcy1Amt.ToNullableDecimal() > 0 ? transaction.FrCltFxTnCcy1Amt : null;
                transaction.FrCltFxTnCcy2Amt = transaction.FrCltFxTnCcy2Amt.ToNullableDecimal() > 0 ? transaction.FrCltFxTnCcy2Amt : null;
                transaction.FrCltFxTnCcy1DstlAmt = transaction.FrCltFxTnCcy1DstlAmt.ToNullableDecimal() > 0 ? transaction.FrCltFxTnCcy1DstlAmt : null;
                transaction.FrCltFxTnCcy2DstlAmt = transaction.FrCltFxTnCcy2DstlAmt.ToNullableDecimal() > 0 ? transaction.FrCltFxTnCcy2DstlAmt : null;
            }
        }
    }
}
