/*
 * Backs an order query screen with filters, a paged result list, recall, detail and Excel export.
 * ViewLoaded fills the option lists from ParamHandler and then, unless IsCtrl is set, calls
 * LoadData. LoadData builds a RequestA0551E662 from the filter properties, asks the BLL service
 * for one page, and posts the results to the UI thread. GetEntity turns each OdrListVO into a row,
 * looking up display names in the lists ViewLoaded filled, so those lists must be loaded before
 * any query runs. PropertyChangedEx ties selection to IsRecall, page changes to reloads, and
 * business type to the direction filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E661;
using Allemex.Communication.VO.P8.A0551E662;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Collections.ObjectModel;
using Allemex.Core.Extension;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 订单查询ViewModel
    /// </summary>
    public class COrderInfoQueryViewModel : BaseCompositiveQueryViewModel
    {
        #region 变量
        /// <summary>
        /// Created in both constructors and shared by Recall, which sends A0551E661, and LoadData,
        /// which sends A0551E662.
        /// </summary>
        private IOrderInfoQueryBllService orderInfoQueryBllService;
        /// <summary>
        /// When true, ViewLoaded skips its first LoadData call. Only the second constructor sets
        /// it, and as a plain field it raises no change notification.
        /// </summary>
        public Boolean IsCtrl;
        #endregion

        #region 属性
        /// <summary>
        /// LoadData clears this collection in place before each query and swaps in a new one when
        /// rows come back. DownLoad reads the backing field directly.
        /// </summary>
        private ObservableCollection<OrderInfoEntity> orderInfoDataSource;
        /// <summary>
        /// 查询列表数据源
        /// </summary>
        public ObservableCollection<OrderInfoEntity> OrderInfoDataSource
        {
            get { return orderInfoDataSource; }
            set
            {
                Set("OrderInfoDataSource", ref orderInfoDataSource, value);
            }
        }

        /// <summary>
        /// Each change reaches PropertyChangedEx, which decides IsRecall from the row's state code.
        /// </summary>
        private OrderInfoEntity selectOrderInfo;
        /// <summary>
        /// 选中行数据
        /// </summary>
        public OrderInfoEntity SelectOrderInfo
        {
            get { return selectOrderInfo; }
            set
            {
                Set("SelectOrderInfo", ref selectOrderInfo, value);
            }
        }

        private ObservableCollection<Param> orderTypeList;
        /// <summary>
        /// 订单类型
        /// </summary>
        public ObservableCollection<Param> OrderTypeList
        {
            get { return orderTypeList; }
            set
            {
                Set("OrderTypeList", ref orderTypeList, value);
            }
        }

        private string businessNumber;
        /// <summary>
        /// 业务编号（查询条件）
        /// </summary>
        public string BusinessNumber
        {
            get { return businessNumber; }
            set
            {
                Set("BusinessNumber", ref businessNumber, value);
            }
        }

        private string selectOrderType;
        /// <summary>
        /// 选中订单类型
        /// </summary>
        public string SelectOrderType
        {
            get { return selectOrderType; }
            set
            {
                Set("SelectOrderType", ref selectOrderType, value);
            }
        }

        private ObservableCollection<Param> orderState;
        /// <summary>
        /// 订单状态
        /// </summary>
        public ObservableCollection<Param> OrderState
        {
            get { return orderState; }
            set
            {
                Set("OrderState", ref orderState, value);
            }
        }

        private string selectOrderState;
        /// <summary>
        /// 选中订单状态
        /// </summary>
        public string SelectOrderState
        {
            get { return selectOrderState; }
            set
            {
                Set("SelectOrderState", ref selectOrderState, value);
            }
        }

        /// <summary>
        /// ViewLoaded resets this to false, and PropertyChangedEx sets it true only for the state
        /// code "091053".
        /// </summary>
        private bool isRecall;
        /// <summary>
        /// 撤回按钮
        /// </summary>
        public bool IsRecall
        {
            get { return isRecall; }
            set
            {
                Set("IsRecall", ref isRecall, value);
            }
        }

        #endregion

        #region 命令
        private ICommand recallCommand;
        /// <summary>
        /// 撤回命令
        /// </summary>
        public ICommand RecallCommand
        {
            // The command is built on first read and reused afterwards, so every binding shares
            // one instance.
            get
            {
                if (recallCommand == null)
                {
                    recallCommand = new RelayCommand(Recall);
                }
                return recallCommand;
            }
        }
        /// <summary>
        /// Rows per page sent to the service. It is 25 unless the second constructor passes another
        /// count.
        /// </summary>
        private int perPageSize = 25;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public COrderInfoQueryViewModel()
        {
            // IsCtrl stays false here, so ViewLoaded runs a query straight away.
            orderInfoQueryBllService = new OrderInfoQueryBllService();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public COrderInfoQueryViewModel(int pagecount, Boolean isCtrl)
        {
            orderInfoQueryBllService = new OrderInfoQueryBllService();
            IsCtrl = isCtrl;
            this.perPageSize = pagecount;
        }

        /// <summary>
        /// VM加载
        /// </summary>
        public override void ViewLoaded()
        {
            // The base load runs first, before this view model builds its own lists.
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                #region 订单类型，订单状态
                // GetEntity uses OrderTypeList to name PdOrdTpCd. CreateRequestA0551E662 uses
                // OrderState to send every state when none is selected.
                OrderTypeList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyPdOrdTpCd));
                OrderState = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId("129934"));

                #region 业务类型
                List<Param> BtO = ParamHandler.Instance.GetParamBySrcEntId("114551");
                BusinessType = new ObservableCollection<Param>();
                // Only ParVal "01", "02" and "03" are kept. A null or empty source leaves an
                // empty, non-null collection, so later lookups find no match instead of failing.
                if (BtO != null && BtO.Count() > 0)
                {
                    BusinessType.AddRange(BtO.Where(item => item.ParVal == "01" || item.ParVal == "02" || item.ParVal == "03").ToList());
                }
                #endregion

                #region 产品
                List<Param> p = ParamHandler.Instance.GetParamBySrcEntId("129562");
                // Starts empty. When the source has items, it is replaced by a cloned collection
                // holding only entries "01" and "02".
                ProductTypeList = new ObservableCollection<Param>();
                if (p != null && p.Count() > 0)
                {
                    IEnumerable<Param> query = p.Where(item => item.ParVal == "01" || item.ParVal == "02");
                    ProductTypeList = ParamHelper.ToObservableCollectionWithClone(query, true);
                }
                #endregion

                #endregion
                // No row is selected yet, so recall starts off. IsUsed starts true, the same value
                // PropertyChangedEx sets for business types other than "01" and "02".
                IsRecall = false;
                IsUsed = true;
            });

            // This runs after the lists above are filled, because GetEntity reads them for every
            // row.
            if (!IsCtrl)
            {
                LoadData();
            }
        }

        #region 通知属性改变事件
        protected override void PropertyChangedEx(string propertyName)
        {
            // The base handler runs first; the branches below add this screen's reactions.
            base.PropertyChangedEx(propertyName);

            if ("SelectOrderInfo".Equals(propertyName))
            {
                // With no row, or a row without a state code, IsRecall keeps whatever value it had
                // before.
                if (SelectOrderInfo == null || SelectOrderInfo.OrderStateCd == null)
                {
                    return;
                }
                // For example, a row whose OrderStateCd is "091053" turns IsRecall on, and any
                // other non-null code turns it off.
                if ("091053".Equals(SelectOrderInfo.OrderStateCd))
                {
                    IsRecall = true;
                }
                else
                {
                    IsRecall = false;
                }
            }
            else if ("CurrentPageSize".Equals(propertyName))
            {
                // Changing the page reloads that page with the current filters. OnQuery also sets
                // this property when it resets to page 1.
                LoadData();
            }
            else if ("SelectBusinessType".Equals(propertyName))
            {
                // Business type "01" fixes direction to "02", and "02" fixes it to "01"; both set
                // IsUsed to false. Any other value, including null, clears the direction and sets
                // IsUsed to true.
                if ("01".Equals(SelectBusinessType))
                {
                    IsUsed = false;
                    SelectCurrency1Direction = "02";
                }
                else if ("02".Equals(SelectBusinessType))
                {
                    IsUsed = false;
                    SelectCurrency1Direction = "01";
                }
                else
                {
                    IsUsed = true;
                    SelectCurrency1Direction = "";
                }
            }
        }

        /// <summary>
        /// 撤回
        /// </summary>
        private void Recall()
        {
            // Does nothing without a selected row and business number, so no request is built.
            if (SelectOrderInfo == null || string.IsNullOrEmpty(SelectOrderInfo.BusinessNumber))
            {
                return;
            }
            // The request is sent only when the user confirms with OK.
            if (ConfirmMessageBox.ShowConfirm("撤回", "请确认是否撤回该笔单据？") == MessageBoxResult.OK)
            {
                RequestA0551E661 message = new RequestA0551E661();
                message.FXEtrsTxArID = SelectOrderInfo.BusinessNumber;
                // Recall requests carry RqsMsgIDNo "1"; query requests from CreateRequestA0551E662
                // carry "2".
                message.RqsMsgIDNo = "1";

                try
                {
                    ResponseA0551E661 resA0551E661 = orderInfoQueryBllService.AddRecallOrderInfo(message);
                    // Only a non-null response with ScsInd exactly "Y" counts as success; the
                    // reload then shows the order's new state. A null response gets the same
                    // failure message as any other value.
                    if (resA0551E661 != null && resA0551E661.ScsInd == "Y")
                    {
                        LoadData();
                    }
                    else
                    {
                        ConfirmMessageBox.Show("撤回失败", "A0551E661服务撤回返回值不为Y");
                    }
                }
                catch (Exception ex)
                {
                    // A service exception is reported through ExManager, and the list is not
                    // reloaded.
                    ExManager.ProcessException(ex, "A0551E661服务撤回失败", new ExceptonMessageWindow());
                }
            }

        }
        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // IsNodata goes back to false; the UI callback sets it again only when the query
            // returns no rows.
            IsNodata = false;

            #region 清空分页属性，查询列表属性
            // Rows are cleared in place at once, so the old results vanish while the query runs.
            // When no rows come back, the list stays empty.
            if (OrderInfoDataSource != null)
            {
                OrderInfoDataSource.Clear();
            }
            #endregion

            // The query runs inside the action given to QueryAction. Every UI change in it goes
            // through DispatcherHelper.CheckBeginInvokeOnUI, so it is safe to touch the UI even if
            // that action runs off the dispatcher thread.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    #region 查询
                    RequestA0551E662 request = CreateRequestA0551E662();
                    // The service fills this through ref, and SetPageInfo then reads it.
                    ResponseMsgBodyComb pageParam = null;
                    // CurrentPageSize, which OnQuery resets to 1 for a new search, is sent
                    // together with perPageSize as the page size.
                    List<OdrListVO> dataSource = orderInfoQueryBllService.GetOrderInfoList(request, CurrentPageSize, perPageSize, ref pageParam);
                    #endregion

                    #region 将查询内容展示到列表
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Paging info is applied before the rows, even when the page is empty.
                        SetPageInfo(pageParam);
                        // Rows are added to a new collection and assigned in one step, so bindings
                        // see a single replacement instead of one change per row.
                        ObservableCollection<OrderInfoEntity> orderInfoDataSourcetemp = new ObservableCollection<OrderInfoEntity>();
                        if (dataSource != null && dataSource.Count > 0)
                        {
                            foreach (OdrListVO data in dataSource)
                            {
                                OrderInfoEntity entity = GetEntity(data);
                                orderInfoDataSourcetemp.Add(entity);
                            }
                            OrderInfoDataSource = orderInfoDataSourcetemp;
                        }
                        else
                        {
                            IsNodata = true;
                        }
                    });
                    #endregion
                }
                catch (Exception ex)
                {
                    // Exceptions are handled on the UI thread, because the handler opens a window.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "订单列表查询失败", new ExceptonMessageWindow());
                    });
                }
                Task.Delay(300);
                return;
            });
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private OrderInfoEntity GetEntity(OdrListVO data)
        {
            #region 获取实体

            // Each description comes from the first list entry whose ParVal equals the raw code,
            // and is null when none matches. For example, if no OrderTypeList entry has ParVal
            // equal to data.PdOrdTpCd, OrderTypeDesc is null. This requires ViewLoaded to have
            // filled OrderTypeList, ProductTypeList and BusinessType, and the base to supply
            // Currenty1Direction.
            OrderInfoEntity entity = new OrderInfoEntity();
            entity.BusinessNumber = data.FXEtrsTxArID;//业务编号
            entity.OrderType = data.PdOrdTpCd;//订单类型码值
            //OrderTypeList集合项中ParVal属性值为data.PdOrdTpCd
            var orderType = from n in this.OrderTypeList where n.ParVal.Equals(data.PdOrdTpCd) select n;
            entity.OrderTypeDesc = (orderType.Count() > 0 && orderType != null) ? orderType.FirstOrDefault().ParmNm : null;//订单类型描述
            entity.FnMkTnTpCd = data.FnMkTnTpCd;
            //ProductTypeList集合项中ParVal属性值为data.FrCltFxTnPDTpCd
            var productType = from n in this.ProductTypeList where n.ParVal.Equals(data.FrCltFxTnPDTpCd) select n;
            entity.ProductType = (productType.Count() > 0 && productType != null) ? productType.FirstOrDefault().ParmNm : null;//产品描述
            entity.BusinessTypeCd = data.FnMktBsnTpCd;
            //BusinessType集合项中ParVal属性值为data.FnMktBsnTpCd
            var businessType = from n in this.BusinessType where n.ParVal.Equals(data.FnMktBsnTpCd) select n;
            entity.BusinessTypeDesc = (businessType.Count() > 0 && businessType != null) ? businessType.FirstOrDefault().ParmNm : null;//业务类型描述
            entity.CurrencyPair = data.CcyPairEngShtNm;//货币对
            //Currenty1Direction集合项中ParVal属性值为data.FnMkTnDrcCd
            var currency1Direction = from n in this.Currenty1Direction where n.ParVal.Equals(data.FnMkTnDrcCd) select n;
            entity.Currenty1Direction = (currency1Direction.Count() > 0 && currency1Direction != null) ? currency1Direction.FirstOrDefault().ParmNm : null;//订单方向
            entity.EntrustCurrency = data.TnCcyCd;//订单委托币种
            entity.EntrustAmount = data.EntrstAmt;//订单委托金额
            entity.EntrustAmountDesc = data.EntrstAmt.ToNumberStrFormat("N2");//所有变金额都是这样处理，避免出现多小数点
            entity.TransDate = data.TxnDt.ParseExactValueToStr(null, "yyyy/MM/dd");//制单日期，订单生效日期
            // DateTime.TryParse leaves MinValue when parsing fails, so text it can't parse is
            // shown unchanged. Text that parses to exactly MinValue is also kept as raw text.
            DateTime pdOrdVldDtTm = DateTime.MinValue;
            DateTime.TryParse(data.PdOrdVldDtTm, out pdOrdVldDtTm);
            if (pdOrdVldDtTm != DateTime.MinValue)
            {
                entity.PdOrdVldDtTm = pdOrdVldDtTm.ToString("yyyy/MM/dd HH:mm:ss");//订单截止时间
            }
            else
            {
                entity.PdOrdVldDtTm = data.PdOrdVldDtTm;//订单截止时间
            }
            entity.OrderStateCd = data.FrCltFxTnOdrStCd;//订单状态码值
            // The name comes from the same parameter source, "129934", that fills the OrderState
            // list. If the lookup gives an empty name, the code itself is shown instead.
            entity.OrderStateDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129934", entity.OrderStateCd);
            entity.DstlDlvDt = data.DstlDlvDt.ParseExactValueToStr(null, "yyyy/MM/dd");
            if (string.IsNullOrEmpty(entity.OrderStateDesc))
            {
                entity.OrderStateDesc = entity.OrderStateCd;//订单状态描述
            }
            // The deadline name is looked up only when the code is present; otherwise the entity's
            // value stays unset.
            if (!string.IsNullOrEmpty(data.DstlTxnDdlnCd))
            {
                string dstlTxnDdlnCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, data.DstlTxnDdlnCd);
                entity.DstlTxnDdlnCd = dstlTxnDdlnCd;
            }
            #endregion

            return entity;
        }

        /// <summary>
        /// 初始化请求参数
        /// </summary>
        private RequestA0551E662 CreateRequestA0551E662()
        {
            // Copies the current filter properties into one A0551E662 query request.
            RequestA0551E662 request = new RequestA0551E662()
            {
                FXEtrsTxArID = this.BusinessNumber//业务编号
            };
            //LCSDsc:订单状态
            string forderState = this.SelectOrderState;
            // With no state selected, all loaded state values are sent joined by commas; for
            // example, ParVal "A", "B" and "C" become "A,B,C". This requires OrderState to be
            // loaded.
            if (string.IsNullOrEmpty(this.SelectOrderState))
            {
                forderState = string.Join(",", this.OrderState.Select(n => n.ParVal).ToList());
            }
            request.LCSDsc = forderState;
            request.FnMktBsnTpCd = this.SelectBusinessType;//业务类型
            request.FrCltFxTnPDTpCd = this.SelectProductType;//产品类型
            request.FnMkTnDrcCd = this.SelectCurrency1Direction;//订单方向
            request.CcyPairEngShtNm = this.CurrencyPair;//货币对
            // Empty start and end dates are sent through ToStringEx. Set dates are
            // sent as yyyyMMdd.
            request.TxnDtStrt = this.OrderMakeST.ToStringEx("yyyyMMdd");//交易开始日期
            request.TxnDtEnd = this.OrderMakeET.ToStringEx("yyyyMMdd");//交易结束日期
            request.PdOrdTpCd = this.SelectOrderType;//订单类型
            request.RqsMsgIDNo = "2";//查询
            // The customer comes from the current company in Environments, not from a filter.
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.ChnlTpCd = "0142";

            return request;
        }

        /// <summary>
        /// A new query always starts from the first page.
        /// </summary>
        protected override void OnQuery()
        {
            SafeLoadOperation(() =>
            {
                // Setting this only when it differs from 1 avoids raising a change notification
                // that is not needed.
                if (CurrentPageSize != 1)
                {
                    CurrentPageSize = 1;
                }
            });

            this.LoadData();
        }

        protected override void ShowDetail()
        {
            // The base detail action uses the same path as DetailInfo.
            DetailInfo();
        }

        /// <summary>
        /// 详情
        /// </summary>
        public void DetailInfo()
        {
            // Without a selected row that has a business number, only a prompt is shown.
            if (SelectOrderInfo == null || string.IsNullOrEmpty(SelectOrderInfo.BusinessNumber))
            {
                ConfirmMessageBox.Show("提示", "选中数据项为空！");
                return;
            }
            // Only these four FnMkTnTpCd codes open the detail window; any other code gets the
            // message below.
            if (SelectOrderInfo.FnMkTnTpCd == "00000998" || 
                SelectOrderInfo.FnMkTnTpCd == "00000999" ||
                SelectOrderInfo.FnMkTnTpCd == "00001000" ||
                SelectOrderInfo.FnMkTnTpCd == "00001001")
            {
                COrderInfoDetailWindow view = new COrderInfoDetailWindow();
                COrderInfoDetailViewModel vm = new COrderInfoDetailViewModel(SelectOrderInfo);
                view.DataContext = vm;
                // The modal window opens only if the detail view model reports that it loaded the
                // business number.
                if (vm.LoadData(SelectOrderInfo.BusinessNumber))
                {
                    view.ShowDialog();
                }
            }
            else
            {
                ConfirmMessageBox.Show("提示", "即期和远期才有详情！");
                return;
            }
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        protected override void DownLoad()
        {
            // Export goes ahead whenever the list exists, even if it holds no rows; only a null
            // list gets the empty-data message.
            if (OrderInfoDataSource != null)
            {
                string path = "";
                path = SaveFileHelper.SaveFileDialog("订单查询列表", "excel文档*.xlsx|*.xls");
                // An empty path means the save dialog was cancelled, so nothing is written.
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                // Columns appear in the order they are added, and each cell value comes from the
                // getter lambda of its column.
                ExcelHelper<OrderInfoEntity> handler = new ExcelHelper<OrderInfoEntity>();
                handler.AddColumn("业务编号", item => item.BusinessNumber, (item, value) => item.BusinessNumber = value, null, "");
                handler.AddColumn("订单状态", item => item.OrderStateDesc, (item, value) => item.OrderStateDesc = value, null, "");
                handler.AddColumn("产品类型", item => item.ProductType, (item, value) => item.ProductType = value, null, "");
                handler.AddColumn("业务类型", item => item.BusinessTypeDesc, (item, value) => item.BusinessTypeDesc = value, null, "");
                handler.AddColumn("订单类型", item => item.OrderTypeDesc, (item, value) => item.OrderTypeDesc = value, null, "");
                handler.AddColumn("币种1方向", item => item.Currenty1Direction, (item, value) => item.Currenty1Direction = value, null, "");
                handler.AddColumn("货币对", item => item.CurrencyPair, (item, value) => item.CurrencyPair = value, null, "");
                handler.AddColumn("订单委托币种", item => item.EntrustCurrencyEn, (item, value) => item.Currenty1Amount = value, null, "");
                handler.AddColumn("订单委托金额", item => item.EntrustAmount, (item, value) => item.Currenty2Amount = value, null, "");
                handler.AddColumn("制单日期", item => item.TransDate, (item, value) => item.TransDate = value, null, "");
                handler.AddColumn("订单截止时间", item => item.PdOrdVldDtTm, (item, value) => item.PdOrdVldDtTm = value, null, "");
                // The rows written are the ones currently shown, so only the loaded page is
                // exported.
                handler.ExportOneSheet(path, this.orderInfoDataSource.ToList(), "订单列表");
            }
            else
            {
                ConfirmMessageBox.Show("提示", "下载数据为空");
            }
        }

    }

}
