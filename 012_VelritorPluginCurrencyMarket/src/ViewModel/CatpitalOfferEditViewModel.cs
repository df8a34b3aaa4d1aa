/*
 * Edits a batch of capital offer order rows in a panel, in add or modify mode chosen by the
 * manipulation indicator passed to the constructor. The constructor copies the incoming rows into
 * a private list, binds them to the grid and loads the counterparty options. Copy, delete and
 * counterparty-change actions update that private list and rebuild or resync the bound collection,
 * so the two always hold the same row objects. Submit checks every row, sends the batch on a task,
 * then drops rows whose result indicator is "1" and shows messages on the rest. On the UI thread
 * it then closes the window or redisplays the remaining rows, and calls the refresh callback.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.CurrencyMarket.Bll.Business;
using Velritor.Plugin.CurrencyMarket.Bll.Interface;
using Velritor.Plugin.CurrencyMarket.Flow;
using Velritor.Plugin.CurrencyMarket.Model;
using Allemex.Common.Env;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.CurrencyMarket.ViewModel
{
    public class CatpitalOfferEditViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Shared environment object that SetConditions reads for the current company and user
        /// fields.
        /// </summary>
        private Environments envInstance = Environments.Instance;
        /// <summary>
        /// Compared with BaseSetting.UPDATEORDER in the constructor to pick the mode, and sent
        /// unchanged as MnpltInd on each submit.
        /// </summary>
        private string mnpltInd = string.Empty;
        /// <summary>
        /// Taken from the first incoming row only, and sent with every submit.
        /// </summary>
        private string fndsTxnOfrRcrdID = string.Empty;
        /// <summary>
        /// Working list of rows. Copy, delete and submit change this list and then rebuild
        /// OrderListItems from it, so it must hold the same objects the grid shows.
        /// </summary>
        private List<OrderListModel> orderList = new List<OrderListModel>();
        private ICapitalOfferBusiness iCapitalOfferBusiness;
        private ICommand copyCommand;
        public ICommand CopyCommand
        {
            get
            {
                // Created on first read and reused after that. The command parameter is the grid
                // row to duplicate.
                return copyCommand ?? (copyCommand = new RelayCommand<OrderListModel>(CopyAction));
            }
        }

        private ICommand deleteCommand;
        public ICommand DeleteCommand
        {
            get
            {
                // The command parameter is the grid row to remove.
                return deleteCommand ?? (deleteCommand = new RelayCommand<OrderListModel>(DeleteAction));
            }
        }

        private ICommand submitCommand;
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(SubmitAction));
            }
        }

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(CloseAction));
            }
        }

        private ICommand fnMkTnOpntSelectChangedCommand;
        public ICommand FnMkTnOpntSelectChangedCommand
        {
            get
            {
                // Raised with the row whose counterparty ID changed, so its display name can be
                // refilled.
                return fnMkTnOpntSelectChangedCommand ?? (fnMkTnOpntSelectChangedCommand = new RelayCommand<OrderListModel>(FnMkTnOpntSelectChangedAction));
            }
        }

        /// <summary>
        /// Counterparty options, loaded once by GetCustProducts in the constructor and searched by
        /// ID when a row's selection changes.
        /// </summary>
        private ObservableCollection<FnMkTnOpntInfo> fnMkTnOpntNmDataSource;
        public ObservableCollection<FnMkTnOpntInfo> FnMkTnOpntNmDataSource
        {
            get { return fnMkTnOpntNmDataSource; }
            set { Set(() => FnMkTnOpntNmDataSource, ref fnMkTnOpntNmDataSource, value); }
        }

        /// <summary>
        /// Replaced with a new collection after each list change instead of being edited in place,
        /// so the setter raises one property change for the whole grid.
        /// </summary>
        private ObservableCollection<OrderListModel> orderListItems = new ObservableCollection<OrderListModel>();
        public ObservableCollection<OrderListModel> OrderListItems
        {
            get { return orderListItems; }
            set { Set(() => OrderListItems, ref orderListItems, value); }
        }
        /// <summary>
        /// Switched to "修改" in the constructor when the indicator means modify.
        /// </summary>
        private string showTitle = "新增";
        public string ShowTitle
        {
            get
            {
                return showTitle;
            }
            set
            {
                Set(() => ShowTitle, ref showTitle, value);
            }
        }

        /// <summary>
        /// 01新建03修改
        /// </summary>
        private string showErrorInfo = "01";
        /// <summary>
        /// 01新建03修改
        /// </summary>
        public string ShowErrorInfo
        {
            // Besides "01" and "03", SubmitAction sets "02" when rows remain after a submit.
            get
            {
                return showErrorInfo;
            }
            set
            {
                Set(() => ShowErrorInfo, ref showErrorInfo, value);
            }
        }

        /// <summary>
        /// Backs EnabledAdd, which turns false once the row count reaches 10. The constructor,
        /// CopyAction and DeleteAction each recompute it.
        /// </summary>
        private bool enabledAdd;
        /// <summary>
        /// 获取或设置添加按钮是否可用
        /// </summary>
        public bool EnabledAdd
        {
            get
            {
                return enabledAdd;
            }
            set
            {
                Set(() => EnabledAdd, ref enabledAdd, value);
            }
        }

        /// <summary>
        /// Cleared while a submit is running and when deleting leaves no rows. Set true again by
        /// every submit outcome.
        /// </summary>
        private bool enabledSubmit;
        public bool EnabledSubmit
        {
            get 
            {
                return enabledSubmit;
            }
            set 
            {
                Set(() => EnabledSubmit, ref enabledSubmit, value); 
            }
        }

        /// <summary>
        /// Callback invoked with no arguments after a submit that returned results, whether or not
        /// the window then closes.
        /// </summary>
        public HasUpdate UpdateReflashData;

        public CatpitalOfferEditViewModel(List<OrderListModel> orderList, string mnpltInd)
        {
            this.FlowType = FlowType.NewOfferMain;
            EnabledSubmit = true;
            // Any indicator other than UPDATEORDER is handled as add mode.
            if(mnpltInd == BaseSetting.UPDATEORDER)
            {
                ShowErrorInfo = "03";
                ShowTitle = "修改";
                base.SubFlowType = PageSubFlowType.UpdateCapitalOffer;
            }
            else 
            {
                ShowErrorInfo = "01";
                ShowTitle = "新增";
                base.SubFlowType = PageSubFlowType.AddCapitalOffer;
            }
            this.mnpltInd = mnpltInd;
            // The private list holds mapped copies, and the bound rows are those same copies, so
            // delete, copy and submit results act on the rows the grid shows.
            this.orderList = orderList.Map<OrderListModel, OrderListModel>();
            // Only the first row's record ID is kept.
            fndsTxnOfrRcrdID = this.orderList.FirstOrDefault().FndsTxnOfrRcrdID;
            iCapitalOfferBusiness = new CapitalOfferBusiness();
            OrderListItems = new ObservableCollection<OrderListModel>(this.orderList);
            // Counts the list passed in, which has the same length as the mapped copy.
            EnabledAdd = orderList.Count < 10;
            // Loads the counterparty options synchronously, before the panel is used.
            GetCustProducts();
        }

        private void GetCustProducts()
        {
            ResponseMsgBodyComb msgComm = null;
            // Calls the business layer with the arguments 1 and 200, then binds the returned items
            // as the dropdown source.
            var datas = iCapitalOfferBusiness.GetCustProducts(1, 200, ref msgComm);
            FnMkTnOpntNmDataSource = new ObservableCollection<FnMkTnOpntInfo>(datas);
        }
        /// <summary>
        /// 复制
        /// </summary>
        private void CopyAction(OrderListModel order)
        {
            // The copy goes directly after its source. Its sequence number is the source's list
            // position (from 1) plus one, for example the third row gives copy 4.
            OrderListModel copyModel = order.Map<OrderListModel, OrderListModel>();
            // The lookup is by reference. It finds the row because the grid rows are the objects
            // held in orderList.
            int position = orderList.IndexOf(order) + 1;
            copyModel.RECORDSEQNO = (position + 1).ToString();
            int index = 0;
            // Every row is renumbered by its list position, and rows past the source are shifted
            // up by one. With five rows and the third as source, rows 4 and 5 become 5 and 6,
            // leaving 4 free for the copy. Gaps left by deleted or accepted rows are closed, so
            // no two rows share a number.
            foreach (OrderListModel model in orderList)
            {
                index++;
                model.RECORDSEQNO = (index > position ? index + 1 : index).ToString();
            }
            List<OrderListModel> orders = new List<OrderListModel>();
            orders.AddRange(orderList);
            orders.Add(copyModel);
            // Counts the copy too, so copying the ninth row gives 10 rows and disables adding.
            if (orders.Count < 10)
            {
                EnabledAdd = true;
            }
            else 
            {
                EnabledAdd = false;
            }
            // Sorting by the numeric sequence puts the copy right after its source. With the third
            // of five rows as source, the order becomes 1, 2, 3, 4 (copy), 5, 6.
            orderList = new List<OrderListModel>(orders.OrderBy(o => Convert.ToInt32(o.RECORDSEQNO)).AsEnumerable());
            OrderListItems = new ObservableCollection<OrderListModel>(orderList);
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void DeleteAction(OrderListModel order)
        {
            // The other rows keep their sequence numbers here. The next copy renumbers them all.
            orderList.Remove(order);
            EnabledAdd = orderList.Count < 10;
            // With no rows left, submit stays off until the panel is reopened.
            EnabledSubmit = orderList.Count > 0;
            OrderListItems = new ObservableCollection<OrderListModel>(orderList);
        }

        /// <summary>
        /// 选中项目发生变化
        /// </summary>
        /// <param name="order"></param>
        private void FnMkTnOpntSelectChangedAction(OrderListModel order)
        {
            if (order != null)
            {
                // Looks up the option whose ID matches the row's new selection and copies its
                // display name onto the row.
                order.FnMkTnOpntNm = FnMkTnOpntNmDataSource.Where(o => o.FnMkTnOpntID == order.FnMkTnOpntID).FirstOrDefault().FnMkTnOpntNm;
                // Rebuilds the working list from the grid's current rows. These are the same
                // objects, so the change of name is kept.
                orderList = OrderListItems.ToList();
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void SubmitAction()
        {
            bool validtion = true;
            // Every row is checked, not just rows up to the first failure, so SubmitValidtion runs
            // on all rows.
            foreach (OrderListModel order in OrderListItems)
            {
                if (!order.SubmitValidtion()) 
                {
                    validtion = false;
                }
            }
            if (validtion)
            {
                // Submit is disabled and the panel marked busy before the task starts, so a second
                // click cannot send the batch again.
                EnabledSubmit = false;
                base.IsBusy = true;
                // The lambda does the request. All bound property changes inside it are sent back
                // through DispatcherHelper.
                TaskQueryFactory.Instance.CreateTask().QueryAction(
                () =>
                {
                    try
                    {
                        var conditions = SetConditions();
                        var results = iCapitalOfferBusiness.AddOrUpdateOffersOrders(conditions);
                        if (results != null && results.Count > 0)
                        {
                            foreach (var item in results)
                            {
                                // Results are matched to rows by their RECORDSEQNO string, which
                                // is why CopyAction keeps sequence numbers unique.
                                var model = orderList.Where(o => o.RECORDSEQNO == item.RECORDSEQNO).FirstOrDefault();
                                if (model != null) 
                                {
                                    //删除无异常记录
                                    if (item.MnpltScsInd == "1")
                                    {
                                        // Only the working list changes here. The grid is rebuilt
                                        // later on the UI thread.
                                        orderList.Remove(model);
                                    }
                                    else
                                    {
                                        model.MsgRpInfDsc = item.MsgRpInfDsc;
                                    }
                                }
                            }
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    EnabledSubmit = true;
                                    base.IsBusy = false;
                                    if (orderList.Count > 0)
                                    {
                                        // Some rows came back without the "1" indicator. Their
                                        // messages are shown and only those rows stay in the grid.
                                        ShowErrorInfo = "02";
                                        OrderListItems = new ObservableCollection<OrderListModel>(orderList);
                                    }
                                    else
                                    {
                                        // Every row was removed, so the panel closes.
                                        base.Window.Close();
                                    }
                                    if (UpdateReflashData != null)
                                    {
                                        UpdateReflashData();
                                    }
                                });
                        }
                        else
                        { 
                            // An empty or null result leaves every row as it was and only restores
                            // the buttons.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                EnabledSubmit = true;
                                base.IsBusy = false;
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // On any exception the rows are left as they were, the buttons are
                        // restored, and the error is shown with the message "订单提交失败!".
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            EnabledSubmit = true;
                            base.IsBusy = false;
                            ex.ProcessException("订单提交失败!", new ExceptonMessageWindow());
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Builds the request from the mode, the record ID, the current company and user, and every
        /// displayed row.
        /// </summary>
        private AddOrUpdateConditions SetConditions()
        {
            AddOrUpdateConditions conditions = new AddOrUpdateConditions();
            conditions.MnpltInd = mnpltInd;
            conditions.FndsTxnOfrRcrdID = fndsTxnOfrRcrdID;
            conditions.CstID = envInstance.CurCompany.CompanyId;
            conditions.CstNm = envInstance.CurCompany.CompanyNm;
            conditions.EMPEIDLANDNM = envInstance.CurUser.EmpeIdLandNm;
            conditions.EMPENM = envInstance.CurUser.EntpOprNm;
            conditions.PDID = BaseSetting.PDID;
            // The batch holds the grid's own row objects, so the amount rewrite below is applied
            // to the displayed rows too.
            conditions.OrdrGrp = OrderListItems.ToList();
            foreach (var order in conditions.OrdrGrp)
            {
                // Strips thousands separators from the displayed amount, for example
                // "1,234,567.00" becomes "1234567.00".
                order.FndsTxnDcAmt = order.FndsTxnDcAmtDisplay.Replace(",", "");
            }
            // Trader and enquiry source come from the first row only and are sent for the whole
            // batch.
            conditions.TrdrNm = conditions.OrdrGrp.First().TrdrNm;
            conditions.TrdrID = conditions.OrdrGrp.First().TrdrID;
            conditions.EnqySrcCd = conditions.OrdrGrp.First().EnqySrcCd;
            return conditions;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void CloseAction()
        {
            // The window is closed only when one is attached, and the close runs inside
            // SafeLoadOperation.
            base.SafeLoadOperation(() =>
            {
                if (base.Window != null)
                {
                    base.Window.Close();
                }
            });
        }
    }
}
