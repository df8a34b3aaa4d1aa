/*
 * Runs a foreign-exchange overview panel: a row of named quote groups shown as tabs, and a search
 * area that switches among three list view models. On first load, ReadRealTimeOfferList queries
 * the A0551EA19 service in a background task. On the UI thread it turns each returned RlTmOfrGroup
 * into a ForeignViewSheet, so AllOfferDataList and ForeignViewSheetList stay parallel, with each
 * sheet's one-based Sort giving its position in both. Adding, renaming and deleting groups goes
 * through the A0551EA17 and A0551EA18 services, and each success updates both lists before
 * sheetindexChange selects a sheet. sheetindexChange hands the chosen group to a
 * ForeignOverViewControlViewModel set on a lazily created ForeignOverViewControl, whose
 * ViewEntity2PageView event sends offer edits back into AllOfferDataList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.Bll.Service;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Service calls run inside ITaskQuery tasks. IsBusy is set before each task starts and is
    /// cleared inside a DispatcherHelper UI callback on both the success and failure paths, so any
    /// new path added to these tasks must also clear IsBusy.
    /// </summary>
    public class ForeignOverViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 概览显示界面的VM
        /// </summary>
        private ForeignOverViewControlViewModel overVm;

        /// <summary>
        /// Backing fields for the commands below; each getter creates its RelayCommand on first
        /// read and returns that same instance afterwards.
        /// </summary>
        private System.Windows.Input.ICommand addsheetcmd;
        private System.Windows.Input.ICommand closecommand;
        private System.Windows.Input.ICommand editmodecmd;
        private System.Windows.Input.ICommand editmodefinshcmd;
        private System.Windows.Input.ICommand seachcmd;
        private System.Windows.Input.ICommand detailcmd;
        private System.Windows.Input.ICommand moreinfocmd;
        private System.Windows.Input.ICommand checkedCmd;

        /// <summary>
        /// Culture used only to parse the business date string in CTransactionInfoListViewModel.
        /// </summary>
        public IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);

        /// <summary>
        /// iQuickLockPriceBllService serves the A0551EA19 group query, and
        /// iQuickLockPriceControlBllService serves the A0551EA17 add/modify and A0551EA18 delete
        /// calls.
        /// </summary>
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();
        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService = new QuickLockPriceControlBllService();

        public ForeignOverViewModel()
        {
            // The add button starts visible and is collapsed once nine or more sheets exist.
            AddSheetFlag = Visibility.Visible;
        }

        public ICommand AddSheetCmd
        {
            get
            {
                return this.addsheetcmd ?? (this.addsheetcmd = new RelayCommand(this.OnAddSheetCmd));
            }
        }

        private void OnAddSheetCmd()
        {
            // Adds a group on the server and, on success, appends a sheet and a matching group at
            // the end of both lists, then switches to the new sheet.
            Allemex.Common.UIFrame.ITaskQuery task = Allemex.Common.UIFrame.TaskQueryFactory.Instance.CreateTask();
            this.IsBusy = true;
            task.QueryAction(() =>
            {
                // maxsheet stays 0 for an empty list, so the first sheet gets Sort 1 and the name
                // Group0. With sheets sorted 1 to 3, the new sheet gets Sort 4 but the name
                // Group3, because the name uses the old maximum.
                int maxsheet = 0;
                if (ForeignViewSheetList.Count > 0)
                {
                    maxsheet = ForeignViewSheetList.Max(a => a.Sort);
                }
                ForeignViewSheet sheet = new ForeignViewSheet();
                sheet.Sort = maxsheet + 1;
                sheet.SheetName = "Group" + maxsheet;
                // Set on the task's thread before the request is sent, so the overview area is
                // shown even when the add later fails.
                OverCtrlVisibility = "1";
                string groupId = null;
                // No group id is passed, so CreatRequestEA17 builds an add request (RqsMsgRpInf
                // "1").
                Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17 request = CreatRequestEA17(sheet.SheetName);
                try
                {
                    var respnse = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(request);
                    // The response is handled on the UI thread because it changes bound
                    // collections and properties.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Only "1" in the response's RqsMsgIDNo counts as success; the new group's
                        // id comes back in TxnTplID and becomes the sheet's SheetID.
                        if (respnse.RqsMsgIDNo == "1")
                        {
                            groupId = respnse.TxnTplID;
                            sheet.SheetID = respnse.TxnTplID;
                            ForeignViewSheetList.Add(sheet);
                            // At nine sheets the add button is hidden; OnCloseCommand shows it
                            // again after a delete.
                            if (ForeignViewSheetList.Count >= 9)
                            {
                                AddSheetFlag = Visibility.Collapsed;
                            }
                            // An empty group with the same id and name is appended at the new
                            // sheet's position. This keeps the Sort-to-index pairing that
                            // OnCloseCommand relies on, and lets sheetindexChange find the id.
                            Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup group = new Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup();
                            group.TplNm = sheet.SheetName;
                            group.TxnTplID = groupId;
                            AllOfferDataList.Add(group);
                            // InitBlock is false, so the existing overview view model is refreshed
                            // with the new group instead of being rebuilt.
                            sheetindexChange(sheet.SheetID, false);
                        }
                        else
                        {
                            Velritor.Frame.CommonControl.ConfirmMessageBox.Show("新增报价分组失败", "新增服务A0551EA17请求报文标识号返回0！");
                        }
                        this.IsBusy = false;
                    });
                }
                catch (System.Exception exp)
                {
                    // A thrown service call leaves both lists untouched; the busy flag is cleared
                    // and the exception is reported on the UI thread.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        Allemex.Core.Ex.ExManager.ProcessException(exp, "A0551EA17", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                    });
                }
            });
        }

        public ICommand CloseCommand
        {
            get
            {
                return this.closecommand ?? (this.closecommand = new RelayCommand<ForeignViewSheet>(this.OnCloseCommand));
            }
        }

        private void OnCloseCommand(ForeignViewSheet obj)
        {
            // Nothing happens for a null sheet, a sheet no longer in the list, or when the user
            // does not confirm the delete.
            if (obj != null && ForeignViewSheetList.Contains(obj) && Velritor.Frame.CommonControl.ConfirmMessageBox.ShowConfirm("删除", "确认要删除该分组界面吗？") == MessageBoxResult.OK)
            {
                Allemex.Common.UIFrame.ITaskQuery task = Allemex.Common.UIFrame.TaskQueryFactory.Instance.CreateTask();
                this.IsBusy = true;
                task.QueryAction(() =>
                {
                    try
                    {
                        // The delete request identifies the group only by the sheet's SheetID.
                        Allemex.Communication.VO.P8.A0551EA18.RequestA0551EA18 request = CreatRequestEA18(obj.SheetID);
                        var respnse = iQuickLockPriceControlBllService.QuickLockPriceControlDel(request);
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (respnse.RqsMsgIDNo == "1")
                            {
                                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("删除成功");
                                // Sort is read before any change, so index is the closed sheet's
                                // one-based position in both ForeignViewSheetList and
                                // AllOfferDataList.
                                int index = obj.Sort;
                                // When the closed sheet is the last one, only its own Sort is
                                // lowered; index already holds the old value, and the sheet is
                                // removed below.
                                if (obj.Sort == ForeignViewSheetList.Count)
                                {
                                    obj.Sort--;
                                }
                                // Relies on Sort being one-based and matching the group's place in
                                // AllOfferDataList. An index outside the list makes RemoveAt throw
                                // inside this UI callback.
                                AllOfferDataList.RemoveAt(index - 1);
                                // Example: with sheets sorted 1, 2 and 3, closing Sort 2 gives
                                // index 2. RemoveAt(1) drops the second group, and the loop
                                // starting at i = 2 lowers the third sheet's Sort from 3 to 2.
                                // Remove then leaves sheets numbered 1 and 2.
                                for (int i = index; i < ForeignViewSheetList.Count; i++)
                                {
                                    ForeignViewSheetList[i].Sort--;
                                }
                                ForeignViewSheetList.Remove(obj);
                                if (AddSheetFlag == Visibility.Collapsed)
                                {
                                    AddSheetFlag = Visibility.Visible;
                                }
                                // With no sheets left the overview area is hidden; otherwise the
                                // first sheet is checked and shown.
                                if (ForeignViewSheetList.Count == 0)
                                {
                                    OverCtrlVisibility = "0";
                                }
                                else
                                {
                                    ForeignViewSheetList.First().SheetIsChecked = true;
                                    sheetindexChange(ForeignViewSheetList.First().SheetID, false);
                                }
                            }
                            else
                            {
                                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("删除失败", "删除实时报价模块服务A0551EA18请求报文标识号返回0！");
                            }
                            this.IsBusy = false;
                        });
                    }
                    catch (System.Exception exp)
                    {
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            IsBusy = false;
                            Allemex.Core.Ex.ExManager.ProcessException(exp, "A0551EA18汇率概览分组删除失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                        });
                    }
                });
            }
        }

        public ICommand EditModeCmd
        {
            get
            {
                return this.editmodecmd ?? (this.editmodecmd = new RelayCommand<ForeignViewSheet>(this.OnEditMode));
            }
        }

        /// <summary>
        /// Keeps at most one sheet in edit mode: the chosen sheet is switched on and every other
        /// sheet off. ToList copies the filtered sheets before the loop changes their flags.
        /// </summary>
        private void OnEditMode(ForeignViewSheet obj)
        {
            if (obj != null && ForeignViewSheetList.Contains(obj))
            {
                obj.SheetIsEdit = true;
                foreach (var item in this.ForeignViewSheetList.Where(a => a != obj).ToList())
                {
                    item.SheetIsEdit = false;
                }
            }
        }

        public ICommand EditModeFinshCmd
        {
            get
            {
                return this.editmodefinshcmd ?? (this.editmodefinshcmd = new RelayCommand<ForeignViewSheet>(this.OnEditModeFinsh));
            }
        }

        /// <summary>
        /// Sends the rename directly on the thread that runs the command, with no task and no busy
        /// flag, so the caller waits for the service call.
        /// </summary>
        private void OnEditModeFinsh(ForeignViewSheet obj)
        {
            if (obj != null && ForeignViewSheetList.Contains(obj))
            {
                obj.SheetIsEdit = false;
                // Passing SheetID makes this a modify request (RqsMsgRpInf "2") carrying the group
                // id, unless SheetID is an empty string, which CreatRequestEA17 treats as an add.
                Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17 request = CreatRequestEA17(obj.SheetName, obj.SheetID);
                try
                {
                    var respnse = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(request);
                    // A failed response or exception only shows a message; the edited SheetName
                    // stays on the sheet, and the matching AllOfferDataList group's TplNm is not
                    // changed here.
                    if (respnse.RqsMsgIDNo != "1")
                    {
                        Velritor.Frame.CommonControl.ConfirmMessageBox.Show("新增报价分组失败", "新增服务A0551EA17请求报文标识号返回0！");
                    }
                }
                catch (System.Exception exp)
                {
                    Allemex.Core.Ex.ExManager.ProcessException(exp, "A0551EA17", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                }
            }
        }

        public ICommand SeachCmd
        {
            get
            {
                return this.seachcmd ?? (this.seachcmd = new RelayCommand(this.OnSeachCmd));
            }
        }

        /// <summary>
        /// SeachModeIndex "1", "2" and "3" pick the inquiry, order and transaction lists; any other
        /// value does nothing. SeachModeIndexChange also calls this whenever the mode changes, so
        /// switching modes reloads that list.
        /// </summary>
        private void OnSeachCmd()
        {
            switch (SeachModeIndex)
            {
                case "1":
                    {
                        InquirySheetListViewModel.OnSeachCmd();
                        break;
                    }
                case "2":
                    {
                        COrderInfoListViewModel.LoadData();
                        break;
                    }
                case "3":
                    {
                        CTransactionInfoListViewModel.SearchAction();
                        break;
                    }
                default:
                    break;
            }
        }

        public ICommand DetailCmd
        {
            get
            {
                return this.detailcmd ?? (this.detailcmd = new RelayCommand(this.OnDetailCmd));
            }
        }

        /// <summary>
        /// Uses the same mode mapping as OnSeachCmd to open the detail view of the current list.
        /// </summary>
        private void OnDetailCmd()
        {
            switch (SeachModeIndex)
            {
                case "1":
                    {
                        InquirySheetListViewModel.OnDetailAction();
                        break;
                    }
                case "2":
                    {
                        COrderInfoListViewModel.DetailInfo();
                        break;
                    }
                case "3":
                    {
                        CTransactionInfoListViewModel.DetailInfo();
                        break;
                    }
                default:
                    break;
            }
        }

        public ICommand MoreInfoCmd
        {
            get
            {
                return this.moreinfocmd ?? (this.moreinfocmd = new RelayCommand(this.OnMoreInfoCmd));
            }
        }

        /// <summary>
        /// For each mode, sends a PanelMsgDefinition through the messenger on the application's
        /// panel token, naming the matching full flow. No record is passed, because OriginalData is
        /// null.
        /// </summary>
        private void OnMoreInfoCmd()
        {
            switch (SeachModeIndex)
            {
                case "1":
                    {
                        PanelMsgDefinition definition = new PanelMsgDefinition
                        {
                            FlowType = Allemex.Common.UIFrame.Flow.FlowType.InquirySheet,
                            ChnNm = "待询价交易",
                            EngNm = "InquirySheet",
                            OriginalData = null
                        };
                        MessengerInstance.Send<PanelMsgDefinition>(definition, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                        break;
                    }
                case "2":
                    {
                        PanelMsgDefinition definition = new PanelMsgDefinition
                        {
                            FlowType = Allemex.Common.UIFrame.Flow.FlowType.OrderManage,
                            ChnNm = "订单管理",
                            EngNm = "OrderManage",
                            OriginalData = null
                        };
                        MessengerInstance.Send<PanelMsgDefinition>(definition, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                        break;
                    }
                case "3":
                    {
                        PanelMsgDefinition definition = new PanelMsgDefinition
                        {
                            FlowType = Allemex.Common.UIFrame.Flow.FlowType.TransactionInfoQuery,
                            ChnNm = "交易信息查询",
                            EngNm = "TransactionInfoQuery",
                            OriginalData = null
                        };
                        MessengerInstance.Send<PanelMsgDefinition>(definition, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                        break;
                    }
                default:
                    break;
            }
        }

        public ICommand CheckedCmd
        {
            get
            {
                return this.checkedCmd ?? (this.checkedCmd = new RelayCommand<ForeignViewSheet>(this.OnCheckedAction));
            }
        }

        private void OnCheckedAction(ForeignViewSheet obj)
        {
            // Any sheet still in edit mode leaves it and is also unchecked; the modify request in
            // OnEditModeFinsh is not sent for it.
            foreach (var item in ForeignViewSheetList)
            {
                if (item.SheetIsEdit)
                {
                    item.SheetIsEdit = false;
                    item.SheetIsChecked = false;
                }
            }
            Allemex.Common.UIFrame.ITaskQuery task = Allemex.Common.UIFrame.TaskQueryFactory.Instance.CreateTask();
            this.IsBusy = true;
            task.QueryAction(() =>
            {
                // The 200 ms pause runs on the task's thread, so the UI stays responsive, and the
                // check below reads obj.SheetIsChecked only after the pause, on the UI thread.
                System.Threading.Thread.Sleep(200);
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // Only a sheet that is still in the list and still checked becomes
                        // SelectSheet and is shown; otherwise only the busy flag is cleared.
                        if (obj != null && ForeignViewSheetList.Contains(obj) && obj.SheetIsChecked)
                        {
                            SelectSheet = obj;
                            sheetindexChange(obj.SheetID, false);
                        }
                        this.IsBusy = false;
                    }
                    catch (System.Exception exp)
                    {
                        IsBusy = false;
                        Allemex.Core.Ex.ExManager.ProcessException(exp, "切换分组失败!", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                    }
                });
            });
        }

        /// <summary>
        /// Set by sheetindexChange, OnCheckedAction and ReadRealTimeOfferList.
        /// OverVm_TransData2PageView reads its SheetID to find the group to change, so it must be
        /// set before that event fires.
        /// </summary>
        public ForeignViewSheet SelectSheet { get; set; }

        /// <summary>
        /// Page size of 50 passed to the three list view models and to the A0551EA19 query.
        /// </summary>
        private int pagecount = 50;

        /// <summary>
        /// Guards ViewLoaded so the sheet list is rebuilt and the groups are queried only on the
        /// first load.
        /// </summary>
        private bool m_IsLoaded;

        #region 绑定
        private string viewindex = "1";

        public string ViewIndex
        {
            get { return viewindex; }
            set
            {
                // A new value is dropped while OverViewCtrl is null, so ViewIndex keeps its old
                // value until sheetindexChange has created the control. Once stored, the change
                // reaches ViewIndexChange through PropertyChangedEx.
                if (viewindex != value && OverViewCtrl != null)
                {
                    viewindex = value;
                    RaisePropertyChanged("ViewIndex");
                }
            }
        }

        private string seachmodeindex;

        public string SeachModeIndex
        {
            get { return seachmodeindex; }
            set
            {
                // Null or empty values are ignored, so the last chosen mode stays in effect, and
                // the search, detail and more-info commands keep acting on it.
                if (!string.IsNullOrEmpty(value))
                {
                    Set(() => SeachModeIndex, ref seachmodeindex, value);
                }
            }
        }

        private Visibility addsheetflag;

        public Visibility AddSheetFlag
        {
            get { return addsheetflag; }
            set
            {
                // Bound visibility of the add button; only the sheet count logic in this class
                // collapses or restores it.
                Set(() => AddSheetFlag, ref addsheetflag, value);
            }
        }

        private ObservableCollection<ForeignViewSheet> foreignviewsheetlist;/// <summary>
        /// 工作表标签名
        /// </summary>
        public ObservableCollection<ForeignViewSheet> ForeignViewSheetList
        {
            get
            {
                // Created on first read, so the getter never returns null even before ViewLoaded
                // runs.
                if (foreignviewsheetlist == null)
                {
                    foreignviewsheetlist = new ObservableCollection<ForeignViewSheet>();

                }
                return foreignviewsheetlist;
            }
            set
            {
                Set(() => ForeignViewSheetList, ref foreignviewsheetlist, value);
            }
        }

        private MarketPriceInquiryViewModel inquirysheetlistviewmodel;
        /// <summary>
        /// 待询价交易
        /// </summary>
        public MarketPriceInquiryViewModel InquirySheetListViewModel
        {
            get
            {
                // Created on first read with the shared page size and its own
                // ForeignExChangeBllService.
                if (inquirysheetlistviewmodel == null)
                {
                    inquirysheetlistviewmodel = new MarketPriceInquiryViewModel(pagecount);
                    inquirysheetlistviewmodel.Service = new ForeignExChangeBllService();
                }
                return inquirysheetlistviewmodel;
            }
            set
            {
                Set(() => InquirySheetListViewModel, ref inquirysheetlistviewmodel, value);
            }
        }

        private COrderInfoQueryViewModel corderinfolistviewmodel;/// <summary>
        /// 订单管理
        /// </summary>
        public COrderInfoQueryViewModel COrderInfoListViewModel
        {
            get
            {
                if (corderinfolistviewmodel == null)
                {
                    // ViewLoaded is called as soon as the view model is created, on the first read
                    // of this property.
                    corderinfolistviewmodel = new COrderInfoQueryViewModel(pagecount, false);
                    corderinfolistviewmodel.ViewLoaded();
                }
                return corderinfolistviewmodel;
            }
            set
            {
                Set(() => COrderInfoListViewModel, ref corderinfolistviewmodel, value);
            }
        }

        private CTransactionInfoQueryViewModel ctransactioninfolistviewmodel;/// <summary>
        /// 交易查询
        /// </summary>
        public CTransactionInfoQueryViewModel CTransactionInfoListViewModel
        {
            get
            {
                if (ctransactioninfolistviewmodel == null)
                {
                    ctransactioninfolistviewmodel = new CTransactionInfoQueryViewModel(pagecount);
                    ctransactioninfolistviewmodel.service = new ForeignExChangeBllService();
                    // The business date comes from the cache as a string and must parse in
                    // yyyyMMdd form.
                    string busiDate = Allemex.Common.Cache.BusinessDateCache.Instance.GetBusnDate();
                    DateTime ndt = DateTime.MinValue;
                    // On a successful parse, the order-make range is cleared, the delivery-date
                    // range runs from the business date to seven days later, and a fixed status
                    // code is selected. If parsing fails, these filters are left as the view model
                    // created them.
                    if (DateTime.TryParseExact(busiDate, "yyyyMMdd", ifp, System.Globalization.DateTimeStyles.None, out ndt))
                    {
                        ctransactioninfolistviewmodel.OrderMakeST = null;
                        ctransactioninfolistviewmodel.OrderMakeET = null;
                        ctransactioninfolistviewmodel.DstlDlvDtST = ndt;
                        ctransactioninfolistviewmodel.DstlDlvDtEd = ndt.AddDays(7);
                        ctransactioninfolistviewmodel.SelectFrCltFxTnPcsgStCd = "091027";
                    }
                }
                return ctransactioninfolistviewmodel;
            }
            set
            {
                Set(() => CTransactionInfoListViewModel, ref ctransactioninfolistviewmodel, value);
            }
        }

        /// <summary>
        /// Quote groups in the same order as ForeignViewSheetList, linked to sheets by TxnTplID
        /// equal to SheetID and by position equal to Sort minus one. Each group's rlTmOfrBo list
        /// holds its offers.
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> AllOfferDataList = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup>();

        private Velritor.Plugin.Foreign.View.ForeignOverViewControl overViewCtrl;

        /// <summary>
        /// Created by sheetindexChange on first use; until then ViewIndex changes are ignored.
        /// </summary>
        public Velritor.Plugin.Foreign.View.ForeignOverViewControl OverViewCtrl
        {
            get
            {
                return overViewCtrl;
            }
            set
            {
                Set(() => OverViewCtrl, ref overViewCtrl, value);
            }
        }

        /// <summary>
        /// Shown state of the overview area as a string: "0" hidden and "1" shown. Adding or
        /// switching a sheet sets "1", and deleting the last sheet sets "0".
        /// </summary>
        private string overCtrlVisibility = "0";
        /// <summary>
        /// 0 隐藏 1 显示
        /// </summary>
        public string OverCtrlVisibility
        {
            get { return overCtrlVisibility; }
            set
            {
                Set(() => OverCtrlVisibility, ref overCtrlVisibility, value);
            }
        }


        private string radioBtnVisible = "0";


        public string RadioBtnVisible
        {
            get { return radioBtnVisible; }
            // Unlike the other bound properties, this one raises PropertyChanged on every set,
            // even when the value does not change.
            set { radioBtnVisible = value; RaisePropertyChanged("RadioBtnVisible"); }
        }

        /// <summary>
        /// Starts at "3" and raises PropertyChanged only when the value actually changes.
        /// </summary>
        private string viewdockflag = "3";

        public string ViewDockFlag
        {
            get { return viewdockflag; }
            set
            {
                if (viewdockflag != value)
                {
                    viewdockflag = value;
                    RaisePropertyChanged("ViewDockFlag");
                }
            }
        }
        #endregion

        #region 业务方法

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Runs once per instance; later loads only call the base class.
            if (!m_IsLoaded)
            {        
                // A fresh list replaces any sheets already present before the query fills it.
                ForeignViewSheetList = new ObservableCollection<ForeignViewSheet>();
                // The UI callback in ReadRealTimeOfferList assigns AllOfferDataList again with the
                // query result, so the list ends up as that result however QueryAction schedules
                // the task.
                AllOfferDataList = ReadRealTimeOfferList();
                m_IsLoaded = true;
            }       
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            // Unloads the child view model and detaches the edit handler, so offers stop flowing
            // back into AllOfferDataList. A later sheetindexChange with a new child view model
            // attaches the handler again.
            if (overVm != null)
            {
                overVm.ViewUnLoaded();
                overVm.ViewEntity2PageView -= OverVm_TransData2PageView;
            }
        }

        /// <summary>
        /// Mirrors an offer change from the overview control into the selected sheet's group, found
        /// by SelectSheet.SheetID. Null input or a null group list makes it return at once, and an
        /// operation type other than "0", "1" or "2" changes nothing.
        /// </summary>
        void OverVm_TransData2PageView(Allemex.Communication.VO.P8.A0551EA19.RlTmOfrBo changeRlTmOfr, string operateType)
        {
            if (this.AllOfferDataList == null || changeRlTmOfr == null)
            {
                return;
            }
            // "0" appends the offer to the group, creating the offer list if needed, and stops at
            // the first matching group.
            if (operateType == "0")
            {
                for (int i = 0; i < this.AllOfferDataList.Count; i++)
                {
                    if (this.AllOfferDataList[i] != null && this.AllOfferDataList[i].TxnTplID == SelectSheet.SheetID)
                    {
                        if (AllOfferDataList[i].rlTmOfrBo == null)
                        {
                            AllOfferDataList[i].rlTmOfrBo = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrBo>();
                        }
                        AllOfferDataList[i].rlTmOfrBo.Add(changeRlTmOfr);
                        return;
                    }
                }

            }
            else if (operateType == "1")
            {
                // "1" replaces the first offer with the same PgFcMdlSN. If no offer matches,
                // nothing changes, and the search stops at the first matching group.
                for (int i = 0; i < this.AllOfferDataList.Count; i++)
                {
                    if (this.AllOfferDataList[i] != null && this.AllOfferDataList[i].TxnTplID == SelectSheet.SheetID)
                    {
                        if (AllOfferDataList[i].rlTmOfrBo == null)
                        {
                            AllOfferDataList[i].rlTmOfrBo = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrBo>();
                        }
                        for (int j = 0; j < AllOfferDataList[i].rlTmOfrBo.Count; j++)
                        {
                            if (this.AllOfferDataList[i].rlTmOfrBo[j].PgFcMdlSN == changeRlTmOfr.PgFcMdlSN)
                            {
                                AllOfferDataList[i].rlTmOfrBo[j] = changeRlTmOfr;
                                return;
                            }
                        }
                        return;
                    }
                }
            }
            else if (operateType == "2")
            {
                // "2" removes the first offer matching on currency pair, DstlTxnDdlnCd and
                // PgFcMdlSN, in every group whose id matches, because this loop does not return.
                for (int i = 0; i < this.AllOfferDataList.Count; i++)
                {
                    if (this.AllOfferDataList[i] != null && this.AllOfferDataList[i].TxnTplID == SelectSheet.SheetID)
                    {
                        if (AllOfferDataList[i].rlTmOfrBo == null)
                        {
                            AllOfferDataList[i].rlTmOfrBo = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrBo>();
                        }
                        int index = -1;
                        for (int j = 0; j < AllOfferDataList[i].rlTmOfrBo.Count; j++)
                        {
                            // All three fields must be equal for a match, so an offer whose
                            // PgFcMdlSN matches but whose currency pair differs is kept.
                            if (AllOfferDataList[i].rlTmOfrBo[j].CcyPairEngShtNm == changeRlTmOfr.CcyPairEngShtNm && AllOfferDataList[i].rlTmOfrBo[j].DstlTxnDdlnCd == changeRlTmOfr.DstlTxnDdlnCd && AllOfferDataList[i].rlTmOfrBo[j].PgFcMdlSN == changeRlTmOfr.PgFcMdlSN)
                            {
                                index = j;
                                break;
                            }
                        }
                        if (index != -1)
                        {
                            AllOfferDataList[i].rlTmOfrBo.RemoveAt(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an A0551EA17 request stamped with the current company and operator. The groupid
        /// argument chooses between adding and modifying a group.
        /// </summary>
        private Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17 CreatRequestEA17(string sheetName, string groupid = "")
        {
            #region 构建请求报文
            Allemex.Common.Env.UserInfo user = Allemex.Common.Env.Environments.Instance.CurUser;
            Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17 request = new Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17();
            request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            request.AplyEmpeNm = user.EntpOprNm;
            request.IPNm = user.EntpOprNm;
            request.TxnTrID = user.EntpOprId;
            // Every request here sends "99" in RqsMsgIDNo, and the callers treat "1" in the
            // response's RqsMsgIDNo as success.
            request.RqsMsgIDNo = "99";
            // Only the default empty string means add. Any other value, including null, produces a
            // modify request carrying that value as TxnTplID.
            if (groupid == "")
            {
                request.RqsMsgRpInf = "1";//新增
            }
            else
            {
                request.RqsMsgRpInf = "2";//修改
                request.TxnTplID = groupid;
            }
            request.TplNm = sheetName;
            return request;
            #endregion
        }

        /// <summary>
        /// Builds an A0551EA18 request stamped with the same company and operator fields, deleting
        /// the group whose id is sheetId.
        /// </summary>
        private Allemex.Communication.VO.P8.A0551EA18.RequestA0551EA18 CreatRequestEA18(string sheetId)
        {
            #region 构建请求报文
            Allemex.Common.Env.UserInfo user = Allemex.Common.Env.Environments.Instance.CurUser;
            Allemex.Communication.VO.P8.A0551EA18.RequestA0551EA18 request = new Allemex.Communication.VO.P8.A0551EA18.RequestA0551EA18();
            request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            request.AplyEmpeNm = user.EntpOprNm;
            request.IPNm = user.EntpOprNm;
            request.TxnTrID = user.EntpOprId;
            request.RqsMsgIDNo = "99";
            request.TxnTplID = sheetId;
            request.RqsMsgRpInf = "1";
            return request;
            #endregion
        }

        /// <summary>
        /// sheet切换方法
        /// </summary>
        /// <param name="sheetid"></param>
        /// <param name="InitBlock"></param>
        public void sheetindexChange(string sheetid, bool InitBlock = false)
        {
            // Any exception inside is swallowed with no message and no state reset, so a failure
            // can leave the sheets checked but the overview unchanged.
            try
            {
                // Does nothing unless AllOfferDataList holds a group with this id, so a sheet
                // whose group was never added is never selected.
                if (AllOfferDataList != null && AllOfferDataList.Where(a => a.TxnTplID == sheetid).Count() > 0)
                {
                    // Exactly the sheets with the matching id are checked and all others
                    // unchecked; with duplicate ids, SelectSheet ends up as the last match.
                    foreach (var item in ForeignViewSheetList)
                    {
                        if (item.SheetID == sheetid)
                        {
                            item.SheetIsChecked = true;
                            SelectSheet = item;
                        }
                        else
                        {
                            item.SheetIsChecked = false;
                        }
                    }
                    var group = AllOfferDataList.Where(a => a.TxnTplID == sheetid).FirstOrDefault();
                    if (OverViewCtrl == null)
                    {
                        OverViewCtrl = new Velritor.Plugin.Foreign.View.ForeignOverViewControl();
                    }
                    if (OverCtrlVisibility == "0")
                    {
                        OverCtrlVisibility = "1";
                    }

                    // InitBlock true always builds a new child view model, subscribes its edit
                    // event and sets it as the control's DataContext. False reuses the current
                    // DataContext through RefreshDataBinding, or builds one when none is set.
                    if (InitBlock)
                    {
                        overVm = new ForeignOverViewControlViewModel(group, OverViewCtrl);
                        overVm.ViewEntity2PageView += OverVm_TransData2PageView;
                        OverViewCtrl.DataContext = overVm;
                    }
                    else
                    {
                        overVm = OverViewCtrl.DataContext as ForeignOverViewControlViewModel;
                        if (overVm != null)
                        {
                            overVm.RefreshDataBinding(group);
                        }
                        else
                        {
                            overVm = new ForeignOverViewControlViewModel(group, OverViewCtrl);
                            overVm.ViewEntity2PageView += OverVm_TransData2PageView;
                            OverViewCtrl.DataContext = overVm;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Queries the quote groups in a background task and, on the UI thread, builds one sheet
        /// per group, then selects the first sheet.
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> ReadRealTimeOfferList()
        {
            Allemex.Common.UIFrame.ITaskQuery task = Allemex.Common.UIFrame.TaskQueryFactory.Instance.CreateTask();
            this.IsBusy = true;
            List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> realTimeQuotation = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup>();
            task.QueryAction(() =>
            {
                try
                {
                    #region 构建请求报文
                    Allemex.Common.Env.UserInfo user = Allemex.Common.Env.Environments.Instance.CurUser;
                    Allemex.Communication.VO.P8.A0551EA19.RequestA0551EA19 request = new Allemex.Communication.VO.P8.A0551EA19.RequestA0551EA19();
                    request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                    request.IPNm = user.EntpOprNm;
                    request.TxnTrID = user.EntpOprId;
                    request.AplyEmpeNm = user.EntpOprNm;
                    request.RqsMsgIDNo = "99";
                    #endregion
                    Allemex.Communication.Msg.ResponseMsgBodyComb pageinfo = null;
                    // The query pages by CurrentPageSize and the shared page count; the paging
                    // info returned in pageinfo is not used.
                    realTimeQuotation = iQuickLockPriceBllService.QueryRealTimeQuotation(request, CurrentPageSize, pagecount, ref pageinfo);
                    // A null result is treated as an empty list, so the UI callback always assigns
                    // a list.
                    if (realTimeQuotation == null)
                    {
                        realTimeQuotation = new List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup>();
                    }
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        AllOfferDataList = realTimeQuotation;
                        if (AllOfferDataList != null && AllOfferDataList.Count > 0)
                        {
                            int i = 0;
                            foreach (var item in AllOfferDataList)
                            {
                                ForeignViewSheet viewsheet = new ForeignViewSheet();
                                // Sorts are numbered 1 to n in the order the service returned the
                                // groups, so Sort minus one equals the group's index in
                                // AllOfferDataList.
                                viewsheet.Sort = i + 1;
                                viewsheet.SheetName = item.TplNm;
                                viewsheet.SheetID = item.TxnTplID;
                                ForeignViewSheetList.Add(viewsheet);
                                i++;
                            }
                            if (ForeignViewSheetList.Count > 0)
                            {
                                // A loaded list of nine or more groups hides the add button; more
                                // than nine can be shown this way, since only adding stops at
                                // nine.
                                if (ForeignViewSheetList.Count >= 9)
                                {
                                    AddSheetFlag = Visibility.Collapsed;
                                }
                                ForeignViewSheetList.FirstOrDefault().SheetIsChecked = true;
                                SelectSheet = ForeignViewSheetList.FirstOrDefault();
                                // InitBlock true builds the first child view model and subscribes
                                // its edit event.
                                sheetindexChange(SelectSheet.SheetID, true);
                            }
                        }
                        this.IsBusy = false;
                    });
                }
                catch (System.Exception exp)
                {

                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        Allemex.Core.Ex.ExManager.ProcessException(exp, "A0551EA19快捷锁价实时报价模块查询失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                    });
                }

            });
            // Returns the captured local as it stands when QueryAction returns. If the task has
            // not finished by then, this is still the empty list created above.
            return realTimeQuotation;
        }

        #endregion

        #region 切换试图
        /// <summary>
        /// Reacts to changes of ViewIndex and SeachModeIndex only, and skips empty values.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if (propertyName == "ViewIndex")
            {
                if (!string.IsNullOrEmpty(ViewIndex))
                {
                    ViewIndexChange();
                }
            }
            else if (propertyName == "SeachModeIndex")
            {
                if (!string.IsNullOrEmpty(SeachModeIndex))
                {
                    SeachModeIndexChange();
                }
            }
        }

        /// <summary>
        /// Reads the child view model from the control's DataContext, not from the overVm field
        /// that this local shadows, and passes the view index to it as ViewVisibility.
        /// </summary>
        private void ViewIndexChange()
        {
            if (OverViewCtrl != null)
            {
                ForeignOverViewControlViewModel overVm = OverViewCtrl.DataContext as ForeignOverViewControlViewModel;
                if (overVm != null)
                {
                    overVm.ViewVisibility = ViewIndex;
                }
            }
        }


        /// <summary>
        /// Switching the search mode immediately runs the search for the newly chosen list.
        /// </summary>
        private void SeachModeIndexChange()
        {
            OnSeachCmd();
        }
        #endregion
    }
}
