/*
 * Drives a panel that lists bank settlement accounts and custody accounts, each with its own
 * filters, page number and add, edit and delete commands. Searches run on a background task: they
 * call ISettlementPathBllService with a request built from the filters and the current company and
 * user, then apply the results on the UI thread. Edits open a modal dialog filled with a copy of
 * the selected row. When the dialog returns true, the copy becomes an A0541H043 or A0541H045
 * request tagged 06 (add), 08 (update) or 07 (delete), and the list is searched again from page
 * one.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Allemex.Common;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H043;
using Allemex.Communication.VO.P8.A0541H044;
using Allemex.Communication.VO.P8.A0541H045;
using Allemex.Communication.VO.P8.A0541H046;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// 清算路径管理对应的ViewModel
    /// </summary>
    public class SettlementPathManagerViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Supplied by the constructor and used for both list queries and for every insert, update
        /// and delete.
        /// </summary>
        ISettlementPathBllService iSettlementPathBllService = null;
        /// <summary>
        /// Maps each institution code (ParVal) to its display name (ParmNm). LoadAddress fills it,
        /// and RefreshTrustee reads it when custody rows arrive.
        /// </summary>
        private Dictionary<string, string> mapAddress = new Dictionary<string, string>();
        /// <summary>
        /// Rows requested per page by both the bank list and the custody list.
        /// </summary>
        private int perPageSize = 26;//每页显示的数量
        #region 构造函数
        public SettlementPathManagerViewModel(ISettlementPathBllService service)
        {
            iSettlementPathBllService = service;
        }
        /// <summary>
        /// 加载或者重新加载数据
        /// </summary>
        public override void ViewLoaded()
        {
            // Addresses are loaded before either search, so the map is already filled when custody
            // results are translated.
            base.ViewLoaded();
            LoadAddress();
            // Both lists start with Seach, which resets each one to page 1 before querying.
            RefreshSettle(Types.Seach);
            RefreshTrustee(Types.Seach);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void LoadAddress()
        {
            // Cleared first because ViewLoaded can run more than once. Dictionary.Add throws if
            // the parameter list holds the same ParVal twice.
            mapAddress.Clear();
            List<Param> list = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd);
            foreach (Param param in list)
            {
                mapAddress.Add(param.ParVal, param.ParmNm);
            }
            // The same parameter list also feeds the address choices whose selected code becomes
            // the TrusteeAddress filter.
            TrusteeAddressDataSource = ParamHelper.ToObservableCollectionWithClone(list, true);
        }
        #endregion
        #region WPF 界面绑定属性
        /// <summary>
        /// RefreshSettle clears this flag at the start of every bank account query. It sets it true
        /// when the query returns null or no rows.
        /// </summary>
        private bool isNodata2;
        /// <summary>
        /// 对于银行账户项，存在或者不存在(默认为不存在)
        /// </summary>
        public bool IsNodata2
        {
            get { return isNodata2; }
            set
            {
                Set(() => IsNodata2, ref isNodata2, value);
            }
        }

        private string settleAccountName;

        /// <summary>
        /// 结算账户户名
        /// </summary>
        public string SettleAccountName
        {
            get { return settleAccountName; }
            set
            {
                Set(() => SettleAccountName, ref settleAccountName, value);
            }
        }

        private string settleAccount;

        /// <summary>
        /// 结算账户
        /// </summary>
        public string SettleAccount
        {
            get { return settleAccount; }
            set
            {
                Set(() => SettleAccount, ref settleAccount, value);
            }
        }

        private string trusteeAccountName;

        /// <summary>
        /// 托管账户户名
        /// </summary>
        public string TrusteeAccountName
        {
            get { return trusteeAccountName; }
            set
            {
                Set(() => TrusteeAccountName, ref trusteeAccountName, value);
            }
        }

        private string trusteeAccount;

        /// <summary>
        /// 托管账户
        /// </summary>
        public string TrusteeAccount
        {
            get { return trusteeAccount; }
            set
            {
                Set(() => TrusteeAccount, ref trusteeAccount, value);
            }
        }


        private SetlGroupVO selectedSetlItem;

        /// <summary>
        /// 选中的结算账户项
        /// </summary>
        public SetlGroupVO SelectedSetlItem
        {
            get { return selectedSetlItem; }
            set
            {
                Set(() => SelectedSetlItem, ref selectedSetlItem, value);
            }
        }

        private TsGroupVO selectedTsItem;

        /// <summary>
        /// 选中的托管账户项
        /// </summary>
        public TsGroupVO SelectedTsItem
        {
            get { return selectedTsItem; }
            set
            {
                Set(() => SelectedTsItem, ref selectedTsItem, value);
            }
        }
        /// <summary>
        /// Holds an institution code, which custody searches send as TsInstCd.
        /// </summary>
        private string trusteeAddress;
        /// <summary>
        /// 选中的托管账户项地址
        /// </summary>
        public string TrusteeAddress
        {
            get { return trusteeAddress; }
            set
            {
                Set(() => TrusteeAddress, ref trusteeAddress, value);
            }
        }



        private ObservableCollection<Param> trusteeAddressDataSource = new ObservableCollection<Param>();

        /// <summary>
        /// 托管账户地址
        /// </summary>
        public ObservableCollection<Param> TrusteeAddressDataSource
        {
            get { return trusteeAddressDataSource; }
            set
            {
                Set(() => TrusteeAddressDataSource, ref trusteeAddressDataSource, value);
            }
        }
        /// <summary>
        /// 银行账号数据源
        /// </summary>
        private ObservableCollection<SetlGroupVO> settleDataSource = new ObservableCollection<SetlGroupVO>();
        public ObservableCollection<SetlGroupVO> SettleDataSource
        {
            get { return settleDataSource; }
            set
            {
                Set(() => SettleDataSource, ref settleDataSource, value);
            }
        }
        /// <summary>
        /// 托管账户数据源
        /// </summary>
        private ObservableCollection<TsGroupVO> trusteeDataSource = new ObservableCollection<TsGroupVO>();

        public ObservableCollection<TsGroupVO> TrusteeDataSource
        {
            get { return trusteeDataSource; }
            set
            {
                Set(() => TrusteeDataSource, ref trusteeDataSource, value);
            }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        private int currentPageSize2 = 1;
        /// <summary>
        /// Page number of the custody list; the bank list uses the inherited CurrentPageSize
        /// instead. Changing this value reloads that page through PropertyChangedEx.
        /// </summary>
        public int CurrentPageSize2
        {
            get { return currentPageSize2; }
            set
            {
                Set(() => CurrentPageSize2, ref currentPageSize2, value);
            }
        }

        /// <summary>
        /// Filled from the response's TotalPage by SetPageInfo2.
        /// </summary>
        private int totalPageCount2;
        /// <summary>
        /// 总共页数
        /// </summary>	
        public int TotalPageCount2
        {
            get { return totalPageCount2; }
            set
            {
                Set(() => TotalPageCount2, ref totalPageCount2, value);
            }
        }
        #endregion
        #region WPF 界面绑定命令
        #region 清算账户信息
        private ICommand retiveSettleCommand;
        /// <summary>
        /// 查询清算账户命令
        /// </summary>
        public ICommand RetiveSettleCommand
        {
            get
            {
                // Each command here is created on first read and then cached, so bindings share
                // one instance.
                return (retiveSettleCommand == null ? (retiveSettleCommand = new RelayCommand(this.OnRetiveSettleCommand)) : retiveSettleCommand);
            }
        }

        private ICommand createCommand;
        /// <summary>
        /// 新增清算账户命令
        /// </summary>
        public ICommand CreateSettleCommand
        {
            get
            {
                return (createCommand == null ? (createCommand = new RelayCommand(this.OnCreateSettleCommand)) : createCommand);
            }
        }
        private ICommand modifySettleCommand;
        /// <summary>
        /// 修改清算账户命令
        /// </summary>
        public ICommand ModifySettleCommand
        {
            get
            {
                return (modifySettleCommand == null ? (modifySettleCommand = new RelayCommand(this.OnModifySettleCommand)) : modifySettleCommand);
            }
        }

        private ICommand deleteSettleCommand;
        /// <summary>
        /// 删除清算账户命令
        /// </summary>
        public ICommand DeleteSettleCommand
        {
            get
            {
                return (deleteSettleCommand == null ? (deleteSettleCommand = new RelayCommand(this.OnDeleteSettleCommand)) : deleteSettleCommand);
            }
        }
        #endregion
        #region 托管账户模块
        private ICommand retiveTrusteeCommand;
        /// <summary>
        /// 查询托管账户命令
        /// </summary>
        public ICommand RetiveTrusteeCommand
        {
            get
            {
                return (retiveTrusteeCommand == null ? (retiveTrusteeCommand = new RelayCommand(this.OnRetiveTrusteeCommand)) : retiveTrusteeCommand);
            }
        }

        private ICommand createTrusteeCommand;
        /// <summary>
        /// 新增托管账户命令
        /// </summary>
        public ICommand CreatTrusteeCommand
        {
            get
            {
                return (createTrusteeCommand == null ? (createTrusteeCommand = new RelayCommand(this.OnCreatTrusteeCommand)) : createTrusteeCommand);
            }
        }

        private ICommand modifyTrusteeCommand;
        /// <summary>
        /// 修改托管账户命令
        /// </summary>
        public ICommand ModifyTrusteeCommand
        {
            get
            {
                return (modifyTrusteeCommand == null ? (modifyTrusteeCommand = new RelayCommand(this.OnModifyTrusteeCommand)) : modifyTrusteeCommand);
            }
        }


        private ICommand deleteTrusteeCommand;
        /// <summary>
        /// 删除托管账户命令
        /// </summary>
        public ICommand DeleteTrusteeCommand
        {
            get
            {
                return (deleteTrusteeCommand == null ? (deleteTrusteeCommand = new RelayCommand(this.OnDeleteTrusteeCommand)) : deleteTrusteeCommand);
            }
        }
        #endregion
        #endregion

        protected override void PropertyChangedEx(string propertyName)
        {
            // A page change reloads with Types.Page, which keeps the new page number. A search
            // instead resets the page to 1 before it queries.
            if ("CurrentPageSize" == propertyName)
            {
                RefreshSettle(Types.Page);
            }
            else if ("CurrentPageSize2" == propertyName)
            {
                RefreshTrustee(Types.Page);
            }
        }
        #region 清算账户操作
        /// <summary>
        /// 查询
        /// </summary>
        private void OnRetiveSettleCommand()
        {
            RefreshSettle(Types.Seach);
        }
        /// <summary>
        /// Queries bank accounts filtered by SettleAccountName and SettleAccount. Seach starts from
        /// page 1, while Page keeps the page that was just set.
        /// </summary>
        private void RefreshSettle(Types type)
        {
            IsNodata2 = false;
            if (type == Types.Seach)
            {
                // The reset happens before the task is queued, so the query below reads page 1.
                SafeLoadOperation(() => { CurrentPageSize = 1; });
            }
            TaskQueryFactory.Instance.CreateTask().QueryAction(
                     () =>
                     {
                         // The request is built inside the task, so the filter values sent are
                         // those present when the task runs.
                         RequestA0541H044 reqVO = new RequestA0541H044();
                         reqVO.CptlAccAccNm = SettleAccountName;
                         reqVO.CptlAccNo = SettleAccount;
                         // OurPartyOpntInd is "1" in every query and request this class builds,
                         // the same value the dialog writes on save.
                         reqVO.OurPartyOpntInd = "1";
                         reqVO.CstID = Environments.Instance.CurCompany.CompanyId;
                         reqVO.CstNm = Environments.Instance.CurCompany.CompanyNm;
                         reqVO.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                         ResponseMsgBodyComb pageParam = null;
                         //因为分页问题，暂时把perPageSize设为26
                         try
                         {
                             // The page number is read when the task runs, not when RefreshSettle
                             // is called. The ref parameter carries the page counts from the
                             // response.
                             ObservableCollection<SetlGroupVO> obcList = iSettlementPathBllService.SearchSettleData(reqVO, base.CurrentPageSize, this.perPageSize, ref pageParam);
                             // Results are applied on the UI thread because SettleDataSource and
                             // the paging properties are bound to the view.
                             DispatcherHelper.CheckBeginInvokeOnUI(() =>
                             {
                                 SetPageInfo(pageParam);
                                 //数据为空
                                 SettleDataSource = obcList;
                                 // The list is assigned even when null or empty, so the grid
                                 // clears. IsNodata2 then turns true.
                                 if (obcList == null || obcList.Count == 0)
                                 {
                                     IsNodata2 = true;
                                 }
                             });
                         }
                         catch (Exception ex)
                         {
                             // Errors are also reported on the UI thread. The list keeps its
                             // previous contents because it is not reassigned.
                             DispatcherHelper.CheckBeginInvokeOnUI(() =>
                             {
                                 ExManager.ProcessException(ex, "查询银行账号列表失败", true);
                             });
                         }
                     });
        }
        /// <summary>
        /// Applies paging from a custody response. Example: CurrTotalPage 5 with TotalPage 3 sets
        /// CurrentPageSize2 to 0 and TotalPageCount2 to 3, while page 2 of 3 only sets the total. A
        /// null pageParam changes nothing.
        /// </summary>
        protected void SetPageInfo2(ResponseMsgBodyComb pageParam)
        {
            if (pageParam != null)
            {
                int currSize = pageParam.CurrTotalPage;
                int totalPageSize = pageParam.TotalPage;
                if (currSize > totalPageSize)
                {
                    SafeLoadOperation(() => { CurrentPageSize2 = 0; });
                }
                TotalPageCount2 = totalPageSize;
            }
        }
        /// <summary>
        /// 新增
        /// </summary>
        public void OnCreateSettleCommand()
        {
            // A new empty VO is handed to the dialog, so all four fields start blank and
            // ClrAcInfID is unset.
            CreateAndUpdateSettle(TypeEnum.Create, new SetlGroupVO());
        }
        /// <summary>
        /// 修改
        /// </summary>
        private void OnModifySettleCommand()
        {
            if (SelectedSetlItem == null)
            {
                ConfirmMessageBox.Show("请选中要修改的银行账户项");
                return;
            }
            // The dialog edits a copy, so the selected grid row stays untouched if the user
            // cancels or the update fails.
            SetlGroupVO setlGroupVO = CloneSettleAccountInfo(SelectedSetlItem);
            CreateAndUpdateSettle(TypeEnum.Update, setlGroupVO);
        }
        /// <summary>
        /// Opens the bank account dialog modally and sends the edited object only when the dialog
        /// returns true. The dialog edits the very object passed in, and GetAccountInfo returns
        /// that same object.
        /// </summary>
        private void CreateAndUpdateSettle(TypeEnum type, SetlGroupVO setlGroupVO)
        {
            SettleAccountWindow window = new SettleAccountWindow();
            SettleAccountViewModel viewModel = new SettleAccountViewModel(type);
            window.DataContext = viewModel;
            viewModel.SetAccountInfo(setlGroupVO);
            // ShowDialog blocks until the dialog closes. It returns true only after SaveCommand
            // has passed validation.
            if (window.ShowDialog() == true)
            {
                SetlGroupVO model = viewModel.GetAccountInfo();
                if (type == TypeEnum.Create)
                {
                    // "06" travels as RcrdMgTpCd and marks the request as an add; the update
                    // branch below uses "08".
                    RequestA0541H043 vo = CreateRequestA0541H043(model, "06");
                    try
                    {
                        iSettlementPathBllService.InsertSettle(vo);
                        // The service call runs on the UI thread. After a successful call the list
                        // is searched again from page 1; if it throws, no refresh happens and the
                        // error is shown in an ExceptonMessageWindow.
                        RefreshSettle(Types.Seach);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "新增银行账户失败", new ExceptonMessageWindow());
                    }
                }
                else
                {
                    try
                    {
                        RequestA0541H043 vo2 = CreateRequestA0541H043(model, "08");
                        iSettlementPathBllService.UpdateSettle(vo2);
                        RefreshSettle(Types.Seach);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "修改银行账户失败", new ExceptonMessageWindow());
                    }
                }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void OnDeleteSettleCommand()
        {
            if (SelectedSetlItem == null)
            {
                ConfirmMessageBox.Show("请选中要删除的银行账户项");
                return;
            }

            try
            {
                // The deletion is built from a copy of the selected row and sent with code 07.
                // ClrAcInfID carries over from that row into the request.
                SetlGroupVO setlGroupVO = CloneSettleAccountInfo(SelectedSetlItem);
                RequestA0541H043 vo = CreateRequestA0541H043(setlGroupVO, "07");
                iSettlementPathBllService.DeleteSettle(vo);
                RefreshSettle(Types.Seach);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "删除的银行账户失败", new ExceptonMessageWindow());
            }
        }
        #endregion
        /// <summary>
        /// 托管账户命令
        /// </summary>
        #region 托管账户模块
        private void OnRetiveTrusteeCommand()
        {
            RefreshTrustee(Types.Seach);
        }
        #region 托管入账
        /// <summary>
        /// Follows the same flow as RefreshSettle but for custody accounts. It is paged by
        /// CurrentPageSize2 and filtered by name, account and the selected address code. When there
        /// are no rows it sets the inherited IsNodata flag.
        /// </summary>
        private void RefreshTrustee(Types type)
        {
            IsNodata = false;
            if (type == Types.Seach)
            {
                SafeLoadOperation(() => { CurrentPageSize2 = 1; });
            }
            TaskQueryFactory.Instance.CreateTask().QueryAction(
                     () =>
                     {
                         RequestA0541H046 reqVO = new RequestA0541H046();
                         reqVO.TsAccAccNm = TrusteeAccountName;
                         reqVO.TsAccID = TrusteeAccount;
                         reqVO.TsInstCd = TrusteeAddress;
                         reqVO.OurPartyOpntInd = "1";
                         reqVO.CstID = Environments.Instance.CurCompany.CompanyId;
                         reqVO.CstNm = Environments.Instance.CurCompany.CompanyNm;
                         reqVO.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                         ResponseMsgBodyComb pageParam = null;
                         //因为分页问题，暂时把perPageSize设为26
                         try
                         {
                             // CurrentPageSize2 is likewise read on the worker thread when the
                             // task runs.
                             ObservableCollection<TsGroupVO> obcList = iSettlementPathBllService.SearchTrusteeData(reqVO, CurrentPageSize2, perPageSize, ref pageParam);
                             DispatcherHelper.CheckBeginInvokeOnUI(() =>
                             {
                                 SetPageInfo2(pageParam);
                                 //数据为空
                                 if (obcList != null && obcList.Count > 0)
                                 {
                                     foreach (TsGroupVO item in obcList)
                                     {
                                         // Each row's TsInstVal gets the display name for its
                                         // code. When the lookup gives a null or blank name, the
                                         // raw code is used, so a code missing from mapAddress
                                         // shows as itself.
                                         string name = mapAddress.GetDictionaryValue<string, string>(item.TsInstCd);
                                         item.TsInstVal = string.IsNullOrWhiteSpace(name) ? item.TsInstCd : name;
                                     }
                                 }
                                 else
                                 {
                                     IsNodata = true;
                                 }
                                 // Assigned after translation, so the grid receives rows that
                                 // already carry TsInstVal. It is also assigned when the result is
                                 // null or empty.
                                 TrusteeDataSource = obcList;
                             });
                         }
                         catch (Exception ex)
                         {
                             DispatcherHelper.CheckBeginInvokeOnUI(() =>
                             {
                                 ExManager.ProcessException(ex, "查询托管账户列表失败", true);
                             });
                         }
                     });
        }
        /// <summary>
        /// 新增
        /// </summary>
        private void OnCreatTrusteeCommand()
        {
            // Starts from an empty TsGroupVO so the custody dialog opens blank.
            CreateAndUpdateTrustee(TypeEnum.Create, new TsGroupVO());
        }
        /// <summary>
        /// 修改
        /// </summary>
        private void OnModifyTrusteeCommand()
        {
            if (SelectedTsItem == null)
            {
                ConfirmMessageBox.Show("请选中要修改的托管账户项");
                return;
            }
            // Editing a copy keeps the selected row unchanged until the list reloads.
            TsGroupVO tsGroupVO = CloneTrusteeAccountInfo(SelectedTsItem);
            CreateAndUpdateTrustee(TypeEnum.Update, tsGroupVO);
        }
        /// <summary>
        /// Custody counterpart of CreateAndUpdateSettle: it uses TrusteeAccountWindow and A0541H045
        /// requests with the same 06 and 08 codes. On success it searches again from page 1.
        /// </summary>
        private void CreateAndUpdateTrustee(TypeEnum type, TsGroupVO tsGroupVO)
        {
            TrusteeAccountWindow window = new TrusteeAccountWindow();
            TrusteeAccountViewModel viewModel = new TrusteeAccountViewModel(type);
            window.DataContext = viewModel;
            viewModel.SetAccountInfo(tsGroupVO);
            if (window.ShowDialog() == true)
            {
                TsGroupVO model = viewModel.GetAccountInfo();
                if (type == TypeEnum.Create)
                {
                    RequestA0541H045 vo = CreateRequestA0541H045(model, "06");
                    try
                    {
                        iSettlementPathBllService.InsertTrustee(vo);
                        RefreshTrustee(Types.Seach);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "新增托管账户失败", new ExceptonMessageWindow());
                    }
                }
                else
                {
                    RequestA0541H045 vo = CreateRequestA0541H045(model, "08");
                    try
                    {
                        iSettlementPathBllService.UpdateTrustee(vo);
                        RefreshTrustee(Types.Seach);
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "修改托管账户失败", new ExceptonMessageWindow());
                    }
                }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void OnDeleteTrusteeCommand()
        {
            if (SelectedTsItem == null)
            {
                ConfirmMessageBox.Show("请选中要删除的托管账户");
                return;
            }
            try
            {
                // The deletion is sent as code 07. TsAccInfID from the copy identifies the record.
                TsGroupVO setlGroupVO = CloneTrusteeAccountInfo(SelectedTsItem);
                RequestA0541H045 vo = CreateRequestA0541H045(setlGroupVO, "07");
                iSettlementPathBllService.DeleteTrustee(vo);
                RefreshTrustee(Types.Seach);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "删除的托管账户失败", new ExceptonMessageWindow());
            }
        }
        #endregion
        #endregion
        #region 转换
        /// <summary>
        /// 克隆-清算账户
        /// </summary>
        /// <param name="setlGroupVO"></param>
        /// <returns></returns>
        private SetlGroupVO CloneSettleAccountInfo(SetlGroupVO setlGroupVO)
        {
            // Copies only the account number, name, bank, bank number and ClrAcInfID. Any other
            // fields of the row are not carried into the dialog or the request.
            return new SetlGroupVO()
            {
                CptlAccNo = setlGroupVO.CptlAccNo,
                CptlAccAccNm = setlGroupVO.CptlAccAccNm,
                DpBkNm = setlGroupVO.DpBkNm,
                SetlDepBnkNo = setlGroupVO.SetlDepBnkNo,
                ClrAcInfID = setlGroupVO.ClrAcInfID,
            };
        }
        /// <summary>
        /// 克隆-托管账户
        /// </summary>
        /// <param name="tsGroupVO"></param>
        /// <returns></returns>
        private TsGroupVO CloneTrusteeAccountInfo(TsGroupVO tsGroupVO)
        {
            // Copies four fields. The display name TsInstVal is not copied, so it plays no part in
            // requests.
            return new TsGroupVO()
            {
                TsAccAccNm = tsGroupVO.TsAccAccNm,
                TsAccID = tsGroupVO.TsAccID,
                TsInstCd = tsGroupVO.TsInstCd,
                TsAccInfID = tsGroupVO.TsAccInfID
            };
        }
        /// <summary>
        /// 清算账户请求实体
        /// </summary>
        /// <param name="vo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private RequestA0541H043 CreateRequestA0541H043(SetlGroupVO vo, string type)
        {
            // Combines the account fields with the operation code as RcrdMgTpCd and the fixed
            // indicator "1". Environments supplies the current user and company, which fill both
            // the modifier fields and the requesting employee.
            return new RequestA0541H043()
            {
                CptlAccAccNm = vo.CptlAccAccNm,
                CptlAccNo = vo.CptlAccNo,
                DpBkNm = vo.DpBkNm,
                SetlDepBnkNo = vo.SetlDepBnkNo,
                ClrAcInfID = vo.ClrAcInfID,
                OurPartyOpntInd = "1",
                RcrdMgTpCd = type,
                RcrdModPsnID = Environments.Instance.CurUser.EmpeIdLandNm,
                RcrdModPsnNm = Environments.Instance.CurUser.EntpOprNm,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
            };
        }
        /// <summary>
        /// 托管账户请求实体
        /// </summary>
        /// <param name="vo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private RequestA0541H045 CreateRequestA0541H045(TsGroupVO vo, string type)
        {
            // Same shape as CreateRequestA0541H043, but for custody accounts. The dialog's
            // institution code goes out as TsInstCd and TsAccInfID identifies the record.
            return new RequestA0541H045()
            {
                TsAccAccNm = vo.TsAccAccNm,
                TsAccID = vo.TsAccID,
                TsInstCd = vo.TsInstCd,
                TsAccInfID = vo.TsAccInfID,
                RcrdMgTpCd = type,
                OurPartyOpntInd = "1",
                RcrdModPsnID = Environments.Instance.CurUser.EmpeIdLandNm,
                RcrdModPsnNm = Environments.Instance.CurUser.EntpOprNm,
                CstID = Environments.Instance.CurCompany.CompanyId,
                CstNm = Environments.Instance.CurCompany.CompanyNm,
                EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm
            };
        }
        #endregion
    }
}
