/*
 * Drives the trader management tab: it loads lookup tables and filter choices when the view loads,
 * then queries one page of traders from the management service in the background and shows them in
 * Traderlist. Each row command acts on the grid's selected row DgSelectItem: detail and edit
 * re-fetch that trader by id, enable and disable send a new status code, and delete asks for
 * confirmation first, while add opens an empty form. Service responses become TraderInfoEntity
 * objects, with display texts taken from the code-to-name tables that InitParameters builds.
 * Changes are followed by Select, which reloads the grid.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Management.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET11;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Velritor.Plugin;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Management.ViewModel;
using Velritor.Plugin.Management.View;
using Velritor.Plugin.Manage.ViewModel;
using Velritor.Plugin.Manage.View;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Allemex.Communication.VO.P8.A0541ET13;

namespace Velritor.Plugin.Management.ViewModel
{
    /// <summary>
    /// Paging state and hooks (CurrentPageSize, SetPageInfo, IsNodata, OnCurrentPageAction) come
    /// from BasePanelItemViewModel.
    /// </summary>
    public class TraderManagementViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Maps a parameter ParVal code to its ParmNm name; filled by InitParameters and read when
        /// building TraderTypeShow, so lookups made before it is filled fall back to the raw code.
        /// </summary>
        private Dictionary<string,string> traderTypeMap = new Dictionary<string,string>();        //交易员类型

        /// <summary>
        /// Same shape for status codes; supplies StatusShow in ConveterTraderEntity and keeps every
        /// code, including those hidden from the status filter.
        /// </summary>
        private Dictionary<string,string> statusMap = new Dictionary<string,string>();            //交易员状态

        private Dictionary<string,string> appellationMap = new Dictionary<string,string>();       //交易员称谓

        /// <summary>
        /// Every query and change made by this view model goes through this one service instance.
        /// </summary>
        private ITraderManagementBllService iTraderManagementBllService = new TraderManagementBllService();

        /// <summary>
        /// Shared parameter lookup; the callers below treat a null result from GetParamBySrcEntId
        /// as an empty list.
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// Rows per page, sent to the service with each query alongside CurrentPageSize.
        /// </summary>
        private int perPageSize = 24;

        private ObservableCollection<TraderInfoEntity> traderlist = new ObservableCollection<TraderInfoEntity>();
        public ObservableCollection<TraderInfoEntity> Traderlist
        {
            get { return traderlist; }
            set { Set(() => Traderlist, ref traderlist, value); }
        }

        private ObservableCollection<CompanyInfo> relationList = new ObservableCollection<CompanyInfo>();
        public ObservableCollection<CompanyInfo> RelationList
        {
            get { return relationList; }
            set { Set(() => RelationList, ref relationList, value); }
        }
        /// <summary>
        /// Related-company filter, typed as object and passed unchanged to the service query.
        /// </summary>
        private ObservableCollection<object> selectedRelations = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedRelations
        {
            get { return selectedRelations; }
            set { Set(() => SelectedRelations, ref selectedRelations, value); }
        }

        /// <summary>
        /// Row selected in the grid; each per-row command reads it at the start and shows a notice
        /// instead of acting when it is null.
        /// </summary>
        private TraderInfoEntity dgSelectItem;
        public TraderInfoEntity DgSelectItem
        {
            get { return dgSelectItem; }
            set { Set(() => DgSelectItem, ref dgSelectItem, value); }
        }

        private ObservableCollection<Param> entpOprStatusDataSource = new ObservableCollection<Param>();
        public ObservableCollection<Param> EntpOprStatusDataSource
        {
            get { return entpOprStatusDataSource; }
            set { Set(() => EntpOprStatusDataSource, ref entpOprStatusDataSource, value); }
        }

        /// <summary>
        /// Status filter value, sent to the service as it stands.
        /// </summary>
        private string entpOprStCd;
        public string EntpOprStCd
        {
            get { return entpOprStCd; }
            set { Set(() => EntpOprStCd, ref entpOprStCd, value); }
        }

        /// <summary>
        /// Login name filter; starts as an empty string rather than null, as does Name.
        /// </summary>
        private string user = "";
        public string User
        {
            get { return user; }
            set { Set(() => User, ref user, value); }
        }

        private string name = "";
        public string Name
        {
            get { return name; }
            set { Set(() => Name, ref name, value); }
        }
        #region Command

        private ICommand addTraderCommand;
        public ICommand AddTraderCommand
        {
            // Each command is created on first read and then reused, so the view always binds the
            // same instance.
            get { return addTraderCommand ?? (addTraderCommand = new RelayCommand(OnAddTraderAction)); }
        }

        private ICommand selectTraderCommand;
        public ICommand SelectTraderCommand
        {
            get { return selectTraderCommand ?? (selectTraderCommand = new RelayCommand(OnSelectTraderAction)); }
        }

        private ICommand updateTraderCommand;
        public ICommand UpdateTraderCommand
        {
            get { return updateTraderCommand ?? (updateTraderCommand = new RelayCommand(OnModifyTraderAction)); }
        }

        private ICommand deleteTraderCommand;
        public ICommand DeleteTraderCommand
        {
            get { return deleteTraderCommand ?? (deleteTraderCommand = new RelayCommand(OnDeleteTraderAction)); }
        }

        private ICommand unableTraderCommand;
        public ICommand UnableTraderCommand
        {
            get { return unableTraderCommand ?? (unableTraderCommand = new RelayCommand(OnUnableTraderAction)); }
        }

        private ICommand enableTraderCommand;
        public ICommand EnableTraderCommand
        {
            get { return enableTraderCommand ?? (enableTraderCommand = new RelayCommand(OnEnableTraderAction)); }
        }

        private ICommand dataGridDoubleClickCommand;
        public ICommand DataGridDoubleClickCommand
        {
            get { return dataGridDoubleClickCommand ?? (dataGridDoubleClickCommand = new RelayCommand(OnDataGridDoubleClickAction)); }
        }

        private ICommand traderInfoCommand;
        public ICommand TraderInfoCommand
        {
            get { return traderInfoCommand ?? (traderInfoCommand = new RelayCommand(OnTraderInfoAction)); }
        }

        #endregion

        /// <summary>
        /// InitParameters fills the lookup tables that ConveterTraderEntity reads, so it runs
        /// before the first Select.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            InitEntpOprStatus();//交易员机构状态初始化
            InitParameters();//初始化参数
            Select();
        }

        public void InitParameters()
        {
            List<CompanyInfo> companyList = Environments.Instance.CompanyList;//关联公司列表
            if (companyList != null)
            {
                foreach (CompanyInfo item in companyList)
                {
                    RelationList.Add(item.Clone());
                }
            }
            //交易员类型
            List<Param> traderTypeList = handler.GetParamBySrcEntId("321818");
            //交易员机构状态
            List<Param> statusList = handler.GetParamBySrcEntId("120663");
            //交易员称谓
            List<Param> appellationList = handler.GetParamBySrcEntId("101597");

            // Each table is cleared before refilling, so a repeated call rebuilds it;
            // Dictionary.Add throws ArgumentException if a list holds the same ParVal twice.
            traderTypeMap.Clear();
            if (traderTypeList != null)
            {
                foreach (var item in traderTypeList)
                {
                    traderTypeMap.Add(item.ParVal, item.ParmNm);
                }
            }

            statusMap.Clear();
            if (statusList != null)
            {
                foreach (var item in statusList)
                {
                    statusMap.Add(item.ParVal, item.ParmNm);
                }
            }

            appellationMap.Clear();
            if (appellationList != null)
            {
                foreach (var item in appellationList)
                {
                    appellationMap.Add(item.ParVal, item.ParmNm);
                }
            }
        }

        /// <summary>
        /// 交易员机构状态初始化
        /// </summary>
        private void InitEntpOprStatus()
        {
            // Reads the same parameter source as statusMap, but only this dropdown list is
            // filtered; statusMap keeps every code for display.
            foreach (Param condition in ParamHelper.ToObservableCollectionWithClone(handler.GetParamBySrcEntId("120663"), true))
            {
                //只加载非待修改、待审核的状态
                if(!("02".Equals(condition.ParVal) ||"04".Equals(condition.ParVal)))
                {
                    EntpOprStatusDataSource.Add(condition);
                }
            }
        }

        private void OnDataGridDoubleClickAction()
        {
            // Double-click and the detail command share TraderDetail.
            TraderDetail();
        }

        private void OnTraderInfoAction()
        {
            TraderDetail();
        }

        /// <summary>
        /// 交易员详情
        /// </summary>
        private void TraderDetail()
        {
            TraderInfoEntity DgSelectItemInfo = DgSelectItem;
            if (DgSelectItemInfo != null)
            {
                try
                {
                    // Fetches the detail by id instead of reusing the grid row, so the window
                    // shows the service's response; any failure while fetching or building is
                    // reported through ExManager and no window opens.
                    ResponseA0541ET12 traderInfo = iTraderManagementBllService.RetriveTraderDetail(DgSelectItemInfo.TraderId);
                    TraderInfoEntity info = BuildTraderInfo(traderInfo);

                    // Only TraderTypeShow is resolved on this path, and a code with no entry in
                    // traderTypeMap is shown as the code itself; StatusShow is not set here.
                    if (info.TraderType != null)
                    {
                        string traderTypeShow = "";
                        info.TraderTypeShow = traderTypeMap.TryGetValue(info.TraderType, out traderTypeShow) ? traderTypeShow : info.TraderType;
                    }

                    TraderDetailsWindow traderDetailsWindow = new TraderDetailsWindow();
                    TraderDetailsViewModel viewModel = new TraderDetailsViewModel(info);
                    traderDetailsWindow.DataContext = viewModel;
                    // ShowDialog blocks until the window closes; its result is not used and the
                    // list is not reloaded afterwards.
                    traderDetailsWindow.ShowDialog();
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "查询交易员详情失败", new ExceptonMessageWindow());
                }
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        /// <summary>
        /// Maps the detail response field by field; Card and Founder become empty strings, while
        /// User and the Show fields are left for callers to fill.
        /// </summary>
        private TraderInfoEntity BuildTraderInfo(ResponseA0541ET12 info)
        {
            TraderInfoEntity entity = new TraderInfoEntity()
            {
                Appellation = info.IdvNmSalutCd,
                Card = "",
                Country = info.CtyrgonCd,
                Email = info.EmailAdr,
                Founder = "",
                IdentificationNum = info.CrdtNo,
                IdentificationType = info.CrdtTpcd,
                Name = info.EntpOprNm,
                NamePy = info.UsrNmCpaFullnm,
                Phone = info.MoveTelno,
                Post = info.ExtUsrPost,
                Status = info.EntpOprStcd,
                Tel = info.WrkTelno,
                TraderId = info.TrdrId,
                TraderType = info.TrdrIdntRlId,
                EmpeIdLandNm = info.EmpeIdLandNm,
                RelaCoGrp = info.RelaCoGrp
            };
            List<string> excepCoPoIdList = null;
            // excepCoPoIdList starts as null, but GetAffiliateShow always replaces it with a new
            // list, so ExcepCoPoIdList is not null after this.
            entity.AffiliateShow = GetAffiliateShow(info.RelaCoGrp, ref excepCoPoIdList);
            entity.ExcepCoPoIdList = excepCoPoIdList;
            return entity;
        }


        /// <summary>
        /// Matches each CstId against CompanyId in the environment company list: names of matches
        /// are joined with ';' in input order, and ids of the rest are added to excepCoPoList.
        /// Example: items (id 1, Alpha), (id 9, Beta), (id 2, Gamma) with companies 1 and 2 give
        /// "Alpha;Gamma" and ["9"]. A null or empty relaGrp gives "" and an empty list.
        /// </summary>
        public string GetAffiliateShow(List<RelaCoPo> relaGrp, ref List<string> excepCoPoList)
        {
            string result = "";
            excepCoPoList = new List<string>();
            if (relaGrp != null && relaGrp.Count > 0)
            {
                List<CompanyInfo> companyList = Environments.Instance.CompanyList;
                foreach (RelaCoPo coPo in relaGrp)
                {
                    if (companyList.Exists(p => p.CompanyId == coPo.CstId))
                    {
                        // The separator is added only once a name is present, so the result never
                        // starts with ';'.
                        if (result.Length > 0)
                        {
                            result = result + ";" + coPo.CstNm;
                        }
                        else
                        {
                            result = coPo.CstNm;
                        }
                    }
                    else
                    {
                        excepCoPoList.Add(coPo.CstId);
                    }
                }    
            }
            return result;
        }

        private void OnUnableTraderAction()
        {
            // Status code sent by the disable command; enable sends "01" through the same
            // AbleTrader.
            string status = "03";
            AbleTrader(status);
        }

        /// <summary>
        /// Sends the status change with the current user's login name and role id as operator. The
        /// failure text is the enable message for "01" and the disable message for any other code.
        /// The grid reloads only when the service returns true; after an exception bRet stays
        /// false, and a false result without an exception shows nothing.
        /// </summary>
        void AbleTrader(string status)
        {
            TraderInfoEntity traderInfo = DgSelectItem;
            if (traderInfo != null)
            {
                string oPrName = Environments.Instance.CurUser.EmpeIdLandNm;
                string sTraderID = traderInfo.TraderId;
                string userType = Environments.Instance.CurUser.TrdrIdntRlId;

                bool bRet = false;
                try
                {
                    bRet = iTraderManagementBllService.AbleTrader(sTraderID, oPrName, userType, status);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, status.Equals("01") ? "启用交易员失败" : "停用交易员失败", new ExceptonMessageWindow());
                }

                if (bRet)
                {
                    Select();
                }
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        private void OnDeleteTraderAction()
        {
            TraderInfoEntity traderInfo = DgSelectItem;
            if (traderInfo != null)
            {
                try
                {
                    // Cancelling skips the service call, but Select below still runs, so the list
                    // reloads after cancel, failure and success alike.
                    MessageBoxResult dr = ConfirmMessageBox.ShowConfirm("是否删除选中交易员？");
                    if (dr == MessageBoxResult.OK)
                    {
                        string sTraderID = traderInfo.TraderId;//获取交易员ID
                        bool bRet = iTraderManagementBllService.DeleteTrader(sTraderID);
                        if (false == bRet)
                        {
                            ConfirmMessageBox.Show("删除失败");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "删除交易员失败", new ExceptonMessageWindow());
                }
                Select();
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        private void OnEnableTraderAction()
        {
            string status = "01";
            AbleTrader(status);
        }

        private void OnModifyTraderAction()
        {
            TraderInfoEntity selectInfo = DgSelectItem;
            if (selectInfo != null)
            {
                // Stays null when the fetch fails, which keeps the edit window from opening after
                // an error.
                TraderInfoEntity tradInfo = null;
                try
                {
                    ResponseA0541ET12 traderInfo = iTraderManagementBllService.RetriveTraderDetail(selectInfo.TraderId);
                    tradInfo = BuildTraderInfo(traderInfo);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "查询交易员详情失败", new ExceptonMessageWindow());
                }
                if (tradInfo != null)//修改交易员
                {
                    AddTraderWindow window = new AddTraderWindow();
                    // The first argument is false here and true in OnAddTraderAction, which passes
                    // no entity.
                    AddTraderViewModel viewModel = new AddTraderViewModel(false, tradInfo);
                    window.DataContext = viewModel;
                    bool? ret = window.ShowDialog();
                    // Reloads only when the dialog result is true; any other close leaves the grid
                    // as it was.
                    if (ret.HasValue && ret.Value == true)
                    {
                        Select();
                    }
                }
            }
            else
            {
                ConfirmMessageBox.Show("未选中任意行");
            }
        }

        private void OnSelectTraderAction()
        {
            // Resets CurrentPageSize to 1 before a new search so the query does not reuse the
            // previous paging position.
            if (CurrentPageSize != 1)
                CurrentPageSize = 1;
            Select();
        }

        /// <summary>
        /// Called by the base paging logic; Select reads CurrentPageSize again when it runs the
        /// query.
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            Select();
        }

        /// <summary>
        /// Clears the grid immediately, runs the service query through the task factory, then
        /// applies the page info and rows through DispatcherHelper.CheckBeginInvokeOnUI on the UI
        /// thread. The filter properties are read when the task runs, not when Select is called.
        /// </summary>
        private void Select()
        {
            IsNodata = false;
            Traderlist.Clear();
            Allemex.Common.UIFrame.TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    // Filled by the service through ref and handed to SetPageInfo even when no
                    // rows come back.
                    ResponseMsgBodyComb pageParam = null;
                    List<Allemex.Communication.VO.P8.A0541ET13.TraderInfo> traderGrp = iTraderManagementBllService.Select(
                        User, Name, SelectedRelations, EntpOprStCd, CurrentPageSize, perPageSize, ref pageParam);

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        this.SetPageInfo(pageParam);

                        // A null and an empty result both set IsNodata, leaving the already
                        // cleared list empty.
                        if (traderGrp != null && traderGrp.Count > 0)
                        {
                            List<TraderInfoEntity> tempList = new List<TraderInfoEntity>();
                            foreach (Allemex.Communication.VO.P8.A0541ET13.TraderInfo traderInfo in traderGrp)
                            {
                                TraderInfoEntity emp = ConveterTraderEntity(traderInfo);
                                tempList.Add(emp);
                            }

                            // Rows are converted into a temporary list and the collection is
                            // replaced once, so bindings get a single PropertyChanged rather than
                            // one change per row.
                            Traderlist = new ObservableCollection<TraderInfoEntity>(tempList);
                        }
                        else
                        {
                            IsNodata = true;
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Errors go through the same UI dispatch as results before being reported.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "查询交易员失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// Converts one list row; unlike BuildTraderInfo it fills User and Founder, sets Country to
        /// empty, and resolves both TraderTypeShow and StatusShow.
        /// </summary>
        private TraderInfoEntity ConveterTraderEntity(Allemex.Communication.VO.P8.A0541ET13.TraderInfo info)
        {
            TraderInfoEntity entity = new TraderInfoEntity();
            entity.Appellation = info.IdvNmSalutCd;
            entity.Card = "";
            entity.Country = "";
            entity.Email = info.EmailAdr;
            // Needs CrtInf to hold at least one element; otherwise the exception ends the whole
            // page load in Select and is reported by its catch.
            entity.Founder = info.CrtInf[0].EmpeIdLandNm;
            entity.IdentificationNum = info.CrdtNo;
            entity.IdentificationType = info.CrdtTpcd;
            entity.Name = info.EntpOprNm;
            entity.NamePy = info.UsrNmCpaFullnm;
            entity.Phone = info.MoveTelno;
            entity.Post = info.ExtUsrPost;
            entity.Status = info.EntpOprStcd;
            entity.Tel = info.WrkTelno;
            entity.TraderId = info.TrdrId;
            entity.TraderType = info.TrdrIdntRlId;
            entity.EmpeIdLandNm = info.EmpeIdLandNm;
            entity.User = info.EmpeIdLandNm;
            entity.RelaCoGrp = info.RelaCoGrp;

            List<string> excepCoPoIdList = null;
            entity.AffiliateShow = GetAffiliateShow(info.RelaCoGrp, ref excepCoPoIdList);
            entity.ExcepCoPoIdList = excepCoPoIdList;

            string op_tpcd = entity.TraderType;
            if (op_tpcd != null)
            {
                string traderTypeShow = "";
                // When traderTypeMap lacks the code, the code itself becomes the display text; a
                // null code leaves TraderTypeShow null.
                entity.TraderTypeShow = traderTypeMap.TryGetValue(op_tpcd, out traderTypeShow) ? traderTypeShow : op_tpcd;
            }

            string status = entity.Status;
            if (status != null)
            {
                string statusShow = "";
                // Same fallback for the status name: an unknown code is shown as is, and a null
                // status leaves StatusShow null.
                entity.StatusShow = statusMap.TryGetValue(status, out statusShow) ? statusShow : status;
            }

            return entity;
        }

        /// <summary>
        /// 添加交易员
        /// </summary>
        private void OnAddTraderAction()
        {
            AddTraderWindow window = new AddTraderWindow();
            // true with no entity opens the form empty; the grid reloads only if the dialog
            // returns true.
            AddTraderViewModel viewModel = new AddTraderViewModel(true, null);
            window.DataContext = viewModel;
            bool? ret = window.ShowDialog();
            if (ret.HasValue && ret.Value == true)
            {
                Select();
            }
        }
    }
}
