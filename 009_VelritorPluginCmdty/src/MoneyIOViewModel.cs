/*
 * Drives a funds in/out panel: account balances, transfers and a paged transfer history for the
 * current company. On load it fills two filtered dictionaries, requests balances with operation
 * code "01" and runs the history query from page 1. Balance refreshes and transfers ("02") share
 * RequestMoneyIOData, while the history uses RequestQueryMoneyIOData with code "04", date range
 * and optional filters. Each request runs on a background task and applies its results through
 * CheckBeginInvokeOnUI. IsBusy is raised around the balance and transfer requests, and IsEnable
 * follows whether an account row is selected, being restored after every balance or transfer
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0551C478;
using Allemex.Communication.Msg;
using Allemex.Common.UIFrame;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Velritor.Frame;
using Allemex.Core.Extension;
using Allemex.Common.Env;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 出入金ViewModel
    /// </summary>
    public class MoneyIOViewModel : BasePanelItemViewModel
    {
        #region fields
        /// <summary>
        /// service接口
        /// </summary>
        public IMoneyIOBllService mService;

        /// <summary>
        /// 默认每页显示行数
        /// </summary>
        private readonly int perPageSize = 19;

        /// <summary>
        /// 是否显示无数据
        /// </summary>
        private bool isNoData;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool isEnable;

        /// <summary>
        /// 选中的当前单条出入金
        /// </summary>
        private MoneyIOModel selectedMoneyIOModel;

        /// <summary>
        /// Tab切换
        /// </summary>
        private string tabFilter = "01";

        /// <summary>
        /// 出入金类型
        /// </summary>
        private string outInAmtMapValue;

        /// <summary>
        /// 交易币种
        /// </summary>
        private string ccyCdSelectValue;

        /// <summary>
        /// 输入的金额
        /// </summary>
        private string txnAmt;

        /// <summary>
        /// 出入金信息
        /// </summary>
        private ObservableCollection<MoneyIOModel> moneyIODataSouce = new ObservableCollection<MoneyIOModel>();

        /// <summary>
        /// 出入金查询请求信息
        /// </summary>
        private ObservableCollection<MoneyIOModel> moneyIOQueryDataSouce = new ObservableCollection<MoneyIOModel>();

        /// <summary>
        /// 币种字典
        /// </summary>
        private ObservableCollection<Param> ccyCdTypeMap = new ObservableCollection<Param>();

        /// <summary>
        /// 出入金类型字典
        /// </summary>
        private ObservableCollection<Param> outInAmtMap = new ObservableCollection<Param>();   

        /// <summary>
        /// 客户代码
        /// </summary>
        private string companyId = Environments.Instance.CurCompany.CompanyId;

        /// <summary>
        /// 客户名称
        /// </summary>
        private string companyNm = Environments.Instance.CurCompany.CompanyNm;

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime lastAntiWeekdayStartDate = DateTime.Now.AddYears(-1);

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime lastAntiWeekdayEndDate = DateTime.Now;

        /// <summary>
        /// 参数
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;
        #endregion

        #region property

        /// <summary>
        /// 是否显示无数据
        /// </summary>
        public bool IsNoData
        {
            get { return isNoData; }
            // Cleared before each history query and set only when a completed query returns no
            // rows.
            set { base.Set(() => this.IsNoData, ref isNoData, value); }
        }

        /// <summary>
        /// 出入金信息
        /// </summary>
        public ObservableCollection<MoneyIOModel> MoneyIODataSouce
        {
            get { return moneyIODataSouce; }
            set { base.Set(() => this.MoneyIODataSouce, ref moneyIODataSouce, value); }
        }

        /// <summary>
        /// 出入金查询请求信息
        /// </summary>
        public ObservableCollection<MoneyIOModel> MoneyIOQueryDataSouce
        {
            get { return moneyIOQueryDataSouce; }
            set { base.Set(() => this.MoneyIOQueryDataSouce, ref moneyIOQueryDataSouce, value); }
        }

        /// <summary>
        /// 币种字典
        /// </summary>
        public ObservableCollection<Param> CcyCdTypeMap
        {
            get { return ccyCdTypeMap; }
            set { base.Set(() => this.CcyCdTypeMap, ref ccyCdTypeMap, value); }
        }

        /// <summary>
        /// 出入金类型字典
        /// </summary>
        public ObservableCollection<Param> OutInAmtMap
        {
            get { return outInAmtMap; }
            set { base.Set(() => this.OutInAmtMap, ref outInAmtMap, value); }
        }

        /// <summary>
        /// Tab切换
        /// </summary>
        public string TabFilter
        {
            get { return tabFilter; }
            set { base.Set(() => this.TabFilter, ref tabFilter, value); }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable
        {
            get { return isEnable; }
            // Tracks whether an account row is selected and is turned off while a transfer is in
            // flight.
            set { base.Set(() => this.IsEnable, ref isEnable, value); }
        }

        /// <summary>
        /// 选中的当前单条出入金
        /// </summary>
        public MoneyIOModel SelectedMoneyIOModel
        {
            get { return selectedMoneyIOModel; }
            set { base.Set(() => this.SelectedMoneyIOModel, ref selectedMoneyIOModel, value); }
        }

        /// <summary>
        /// 出入金类型
        /// </summary>
        public string OutInAmtMapValue
        {
            get { return outInAmtMapValue; }
            set { base.Set(() => this.OutInAmtMapValue, ref outInAmtMapValue, value); }
        }

        /// <summary>
        /// 交易币种
        /// </summary>
        public string CcyCdSelectValue
        {
            get { return ccyCdSelectValue; }
            set { base.Set(() => this.CcyCdSelectValue, ref ccyCdSelectValue, value); }
        }

        /// <summary>
        /// 输入的金额
        /// </summary>
        public string TxnAmt
        {
            get { return txnAmt; }
            set { base.Set(() => this.TxnAmt, ref txnAmt, value); }
        }

        /// <summary>
        /// 客户代码
        /// </summary>
        public string CompanyId { get { return companyId; } set { base.Set(() => this.CompanyId, ref companyId, value); } }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CompanyNm { get { return companyNm; } set { base.Set(() => this.CompanyNm, ref companyNm, value); } }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime LastAntiWeekdayStartDate { get { return lastAntiWeekdayStartDate; } set { base.Set(() => this.LastAntiWeekdayStartDate, ref lastAntiWeekdayStartDate, value); } }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime LastAntiWeekdayEndDate { get { return lastAntiWeekdayEndDate; } set { base.Set(() => this.LastAntiWeekdayEndDate, ref lastAntiWeekdayEndDate, value); } }        
        #endregion

        #region Command
        /// <summary>
        /// 确定按钮
        /// </summary>
        private ICommand confirmCommand;
        /// <summary>
        /// 确定按钮
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                // Created on first access and cached, so bindings always see the same command
                // instance.
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmCommand));
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        private ICommand queryCommand;
        /// <summary>
        /// 查询按钮
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return queryCommand ?? (queryCommand = new RelayCommand(OnQueryCommand));
            }
        }

        /// <summary>
        /// 刷新按钮
        /// </summary>
        private ICommand refreshCommand;
        /// <summary>
        /// 刷新按钮
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new RelayCommand(OnRefreshCommand));
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="service">service接口</param>
        public MoneyIOViewModel(IMoneyIOBllService service)
        {
            #region BLL Services

            this.mService = service;
            #endregion
        }

        #region IViewLoadedInvokeMethod
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // IsBusy is raised before both requests; the balance request lowers it when its
            // response or error is handled.
            SafeLoadOperation(() =>
                {
                    base.IsBusy = true;
                    //加载绑定字典
                    LoadParam();

                    //请求服务器数据
                    RequestMoneyIOData("01");
                    // Goes through OnQueryCommand rather than querying directly so the history
                    // always starts from page 1.
                    OnQueryCommand();//查询请求的出入金列表
                });
        }

        /// <summary>
        /// 加载字典
        /// </summary>
        private void LoadParam()
        {
            // Currency dictionary, kept to the two codes "156" and "840"; a new collection is
            // assigned so the setter raises a change.
            var paramList = ParamHandler.Instance.GetParamBySrcEntId("103891");
            CcyCdTypeMap = new ObservableCollection<Param>();
            foreach (var item in paramList)
            {
                if (item.ParVal == "156" || item.ParVal == "840")
                {
                    CcyCdTypeMap.Add(item);
                }
            }

            var paramList1 = ParamHandler.Instance.GetParamBySrcEntId("116256");
            // Cleared in place so a repeated load does not append duplicate types.
            OutInAmtMap.Clear();
            //市商凯实金，费用划转（债券交易费），保证金账户手续费，资金划转（资金转账汇款手续费），资金模块短信服务年费
            //7,8,5,9,a
            foreach (var item in paramList1)
            {
                if (item.ParVal == "7" || item.ParVal == "8" || item.ParVal == "5" || item.ParVal == "9" || item.ParVal == "a")
                {
                    OutInAmtMap.Add(item);
                }
            } 
        }
        #endregion

        /// <summary>
        /// PropertyChanged
        /// </summary>
        /// <param name="propertyName">PropertyName</param>
        protected override void PropertyChangedEx(string propertyName)
        {
            //tab切换清空输入金额
            if ("TabFilter" == propertyName)
            {
                // Stops an amount typed under one tab from being submitted under the other, since
                // the transfer direction comes from TabFilter.
                TxnAmt = string.Empty;
            }

            if ("CurrentPageSize" == propertyName)
            {
                // A page change reruns the history query with the new page number.
                RequestQueryMoneyIOData();
            }
            //出入金列表为空时，出入金按钮禁用
            if ("SelectedMoneyIOModel" == propertyName)
            {
                // The transfer button is usable only while an account row is selected.
                if (SelectedMoneyIOModel != null)
                {
                    IsEnable = true;
                }
                else
                {
                    IsEnable = false;
                }
            }
        }

        #region ExecuteCommand

        /// <summary>
        /// 确定按钮Command
        /// </summary>
        private void OnConfirmCommand()
        {
            // Disabled first so a second click cannot submit the same transfer while the request
            // runs; every outcome below restores it.
            IsEnable = false;
            base.IsBusy = true;
            // The history list is refreshed once the transfer response has arrived.
            RequestMoneyIOData("02");
        }

        /// <summary>
        /// 刷新按钮Command
        /// </summary>
        private void OnRefreshCommand()
        {
            base.IsBusy = true;
            // Reruns the balance request; the response updates existing rows rather than
            // rebuilding the list.
            RequestMoneyIOData("01");
        }

        /// <summary>
        /// 查询按钮Command
        /// </summary>
        private void OnQueryCommand()
        {
            // Equals(1) compares the page number with the int 1; a new search always starts from
            // the first page.
            if (!base.CurrentPageSize.Equals(1))
            {
                SafeLoadOperation(() => { base.CurrentPageSize = 1; });//触发 RequestQueryMoneyIOData
            }
            RequestQueryMoneyIOData();
        }
        #endregion

        #region Anti-weekday data add and update


        /// <summary>
        /// 本地服务中请求出入金数据
        /// tpCd:01刷新数据 02转账
        /// </summary>
        private void RequestMoneyIOData(string tpCd)
        {
            // Runs on a background task; anything touching bound collections is sent back through
            // CheckBeginInvokeOnUI.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    //请求数据
                    RequestA0551C478 request = new RequestA0551C478
                    {
                        CstID = this.CompanyId,//客户代码
                        MntTxnMnpltTpCd = tpCd,//业务类型代码 01查询02转账
                    };

                    // Only a transfer ("02") adds the account, currency, direction and amount; a
                    // refresh ("01") sends just the customer and operation code.
                    if (tpCd == "02")
                    {
                        // With no selected account the transfer stops here without calling the
                        // service.
                        if (SelectedMoneyIOModel == null)
                        {
                            IsEnable = false;
                            return;
                        }

                        // Empty text or an amount that parses to zero is refused with a message
                        // and the service is not called, e.g. "0" shows the prompt and re-enables
                        // the button.
                        decimal tempTxnAmt = TxnAmt.Object2Decimal();                       
                        if (tempTxnAmt == decimal.Zero || string.IsNullOrEmpty(TxnAmt))
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            { 
                                base.IsBusy = false;
                                if (SelectedMoneyIOModel != null)
                                {
                                    IsEnable = true;
                                }
                                else
                                {
                                    IsEnable = false;
                                }
                                ConfirmMessageBox.Show("提示", "请输入正确的金额！");
                            });                           
                            return;
                        }
                        request.CcyCd = SelectedMoneyIOModel==null?null:SelectedMoneyIOModel.CcyCd;
                        request.CptlAccNo = SelectedMoneyIOModel.CptlAccNo;
                        // The tab decides the direction: tab "01" sends "1", any other tab sends
                        // "2".
                        request.AccCptlCrclDrcCd = TabFilter == "01" ? "1" : "2";
                        request.TxnAmt = tempTxnAmt;
                    }
                    // A refresh and a transfer both return balance rows through the same call, so
                    // the balance list is updated after either.
                    List<ACC_CHG_JRNL_GROUP> tempDaTa = this.mService.GetMoneyIOList(request);
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                //如果已经存在，更新所有列；否则绑定新数据
                                if (MoneyIODataSouce != null && MoneyIODataSouce.Count > 0)
                                {
                                    RefreshBindingMoneyIOInfo(tempDaTa);
                                }
                                else
                                {
                                    //绑定出入金数据
                                    ObservableCollection<MoneyIOModel> moneyIOModelDataSource = BindingMoneyIOInfo(tempDaTa);
                                    MoneyIODataSouce = moneyIOModelDataSource;
                                }
                                base.IsBusy = false;

                                //转账成功提示
                                if (tpCd == "02")
                                {
                                    // After a transfer the amount box is cleared and the history
                                    // reruns from page 1 so the new entry can appear.
                                    TxnAmt = string.Empty;
                                    OnQueryCommand();//刷新查询请求的出入金列表
                                    ConfirmMessageBox.Show("转账成功");
                                }
                                // Restores the transfer button that OnConfirmCommand disabled, as
                                // long as a row is still selected.
                                if (SelectedMoneyIOModel != null)
                                {
                                    IsEnable = true;
                                }
                                else
                                {
                                    IsEnable = false;
                                }
                            }
                           );

                }
                catch (Exception ex)
                {
                    // On failure the button and busy state are restored before the error window is
                    // shown.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (SelectedMoneyIOModel != null)
                        {
                            IsEnable = true;
                        }
                        else
                        {
                            IsEnable = false;
                        }
                        base.IsBusy = false;
                        ex.ProcessException("数据请求失败", new ExceptonMessageWindow());
                    }
                    );
                }
            });// TaskQueryFactory调用                        
        }

        /// <summary>
        /// 绑定出入金数据
        /// </summary>
        /// <param name="tempDaTa">返回参数组</param>
        /// <returns>出入金数据</returns>
        private ObservableCollection<MoneyIOModel> BindingMoneyIOInfo(List<ACC_CHG_JRNL_GROUP> tempDaTa)
        {
            // Null or empty input yields an empty collection, never null.
            ObservableCollection<MoneyIOModel> moneyIOModelDataSource = new ObservableCollection<MoneyIOModel>();
            if (tempDaTa != null && tempDaTa.Count > 0)
            {
                foreach (var temp in tempDaTa)
                {
                    MoneyIOModel tempMoneyIOModel = new MoneyIOModel();
                    tempMoneyIOModel.CptlAccNo = temp.CptlAccNo;
                    tempMoneyIOModel.CcyCd = temp.CcyCd;
                    // The name comes from dictionary "103891"; the account label joins the number
                    // and this name with a space.
                    tempMoneyIOModel.CcyCdName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103891", temp.CcyCd);
                    tempMoneyIOModel.CptlAccNoDes = temp.CptlAccNo + " " + tempMoneyIOModel.CcyCdName;
                    string tempCcyCdName = tempMoneyIOModel.CcyCdName;//用作数字加单位显示
                    // Currency "156" shows the unit "元" instead of the dictionary name.
                    if (tempMoneyIOModel.CcyCd == "156")//人民币显示:若币种是人名币，单位直接显示‘元’
                    {
                        tempCcyCdName = "元";
                    }
                    if (!string.IsNullOrEmpty(temp.AvlBal))
                    {
                        // Formatted with N2, e.g. "1234.5" becomes "1,234.50" under comma
                        // grouping, then "1,234.50元" for currency "156"; an empty field leaves
                        // both properties unset.
                        tempMoneyIOModel.AvlBal = temp.AvlBal.Object2Decimal().ToString("N2");
                        tempMoneyIOModel.AvlBalDes = tempMoneyIOModel.AvlBal + tempCcyCdName;
                    }
                    if (!string.IsNullOrEmpty(temp.MrgnBal))
                    {
                        tempMoneyIOModel.MrgnBal = temp.MrgnBal.Object2Decimal().ToString("N2");
                        tempMoneyIOModel.MrgnBalDes = tempMoneyIOModel.MrgnBal + tempCcyCdName;
                    }
                    if (!string.IsNullOrEmpty(temp.CanDwMAmt))
                    {
                        tempMoneyIOModel.CanDwMAmt = temp.CanDwMAmt.Object2Decimal().ToString("N2");
                        tempMoneyIOModel.CanDwMAmtDes = tempMoneyIOModel.CanDwMAmt + tempCcyCdName;
                    }
                    // Copied as returned, without number formatting.
                    tempMoneyIOModel.TxnAmt = temp.TxnAmt;
                    moneyIOModelDataSource.Add(tempMoneyIOModel);
                }
            }
            return moneyIOModelDataSource;
        }

        /// <summary>
        /// 刷新出入金数据
        /// </summary>
        /// <param name="tempDaTa">返回参数组</param>
        private void RefreshBindingMoneyIOInfo(List<ACC_CHG_JRNL_GROUP> tempDaTa)
        {
            if (tempDaTa != null && tempDaTa.Count > 0)
            {
                foreach (var temp in tempDaTa)
                {                    
                    // Rows match on account number and currency together; response rows with no
                    // match are ignored, and existing rows missing from the response keep their
                    // old values.
                    var tempFMoneyIOModel = MoneyIODataSouce.FirstOrDefault(p => p.CptlAccNo == temp.CptlAccNo && p.CcyCd == temp.CcyCd);
                    if (tempFMoneyIOModel != null)
                    {
                        tempFMoneyIOModel.CptlAccNo = temp.CptlAccNo;
                        // An empty available balance overwrites the old value as given, whereas an
                        // empty margin balance below keeps the previous one.
                        tempFMoneyIOModel.AvlBal = !string.IsNullOrEmpty(temp.AvlBal) ? temp.AvlBal.Object2Decimal().ToString("N2") : temp.AvlBal;
                        if (!string.IsNullOrEmpty(temp.MrgnBal))
                        {
                            tempFMoneyIOModel.MrgnBal = temp.MrgnBal.Object2Decimal().ToString("N2");
                        }
                        tempFMoneyIOModel.TxnAmt = temp.TxnAmt;
                        tempFMoneyIOModel.CanDwMAmt = !string.IsNullOrEmpty(temp.CanDwMAmt) ? temp.CanDwMAmt.Object2Decimal().ToString("N2") : temp.CanDwMAmt;
                        // Display strings are rebuilt from the updated values, using the CcyCdName
                        // set when the row was first bound.
                        if (tempFMoneyIOModel.CcyCd == "156")//人民币显示
                        {
                            tempFMoneyIOModel.AvlBalDes = tempFMoneyIOModel.AvlBal + "元";
                            tempFMoneyIOModel.MrgnBalDes = tempFMoneyIOModel.MrgnBal + "元";
                            tempFMoneyIOModel.CanDwMAmtDes = tempFMoneyIOModel.CanDwMAmt + "元";
                        }
                        else//其他币种显示
                        {
                            tempFMoneyIOModel.AvlBalDes = tempFMoneyIOModel.AvlBal + tempFMoneyIOModel.CcyCdName;
                            tempFMoneyIOModel.MrgnBalDes = tempFMoneyIOModel.MrgnBal + tempFMoneyIOModel.CcyCdName;
                            tempFMoneyIOModel.CanDwMAmtDes = tempFMoneyIOModel.CanDwMAmt + tempFMoneyIOModel.CcyCdName;
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// 查询本地服务中请求出入金数据
        /// </summary>
        private void RequestQueryMoneyIOData()
        {
            // Hides the no-data notice before the new result is known.
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    // Filled by the service through ref with paging state, then passed to
                    // SetPageInfo on the UI thread.
                    ResponseMsgBodyComb pageParam = null;
                    //请求数据
                    RequestA0551C478 request = new RequestA0551C478
                    {
                        CstID = this.CompanyId,//客户代码
                        MntTxnMnpltTpCd = "04",//业务类型代码
                        TxnDtStrt = LastAntiWeekdayStartDate.ToString("yyyyMMdd"),//交易日期起start
                        CcyCd = string.IsNullOrWhiteSpace(CcyCdSelectValue) ? null : CcyCdSelectValue,//交易币种
                        TxnDtEnd = LastAntiWeekdayEndDate.ToString("yyyyMMdd"),//交易日期结束
                        CptlTpCd = string.IsNullOrWhiteSpace(OutInAmtMapValue) ? null : OutInAmtMapValue,//出入金类型
                    };
                    // CurrentPageSize is passed as the page number and perPageSize as the number
                    // of rows.
                    List<ACC_CHG_JRNL_GROUP> tempDaTa = this.mService.GetMoneyIOList(request, base.CurrentPageSize, perPageSize, ref pageParam);//资金账户请求查询出入金列表
                    // Mapping runs on the background task; only the assignment and paging update
                    // happen on the UI thread.
                    ObservableCollection<MoneyIOModel> tempBondDataSource = BindingQueryInfo(tempDaTa);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        //更新数据项
                        MoneyIOQueryDataSouce = tempBondDataSource;
                        //更新分页状态
                        base.SetPageInfo(pageParam);
                        // The notice shows only for an empty page after a successful query.
                        if (MoneyIOQueryDataSouce.Count < 1)
                        {
                            IsNoData = true;
                        }
                    });

                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // A failed query only shows the error; IsBusy and the existing history
                        // rows are left as they were.
                        ex.ProcessException("出入金查询请求列表失败", new ExceptonMessageWindow());
                    });
                }
            }); // TaskQueryFactory调用                        
        }

        /// <summary>
        /// 绑定查询出入金数据
        /// </summary>
        /// <param name="tempDaTa">返回参数组</param>
        /// <returns>出入金数据</returns>
        private ObservableCollection<MoneyIOModel> BindingQueryInfo(List<ACC_CHG_JRNL_GROUP> tempDaTa)
        {
            ObservableCollection<MoneyIOModel> moneyIOModelDataSource = new ObservableCollection<MoneyIOModel>();
            if (tempDaTa != null && tempDaTa.Count > 0)
            {
                foreach (var temp in tempDaTa)
                {
                    MoneyIOModel tempMoneyIOModel = new MoneyIOModel();
                    // Unlike the balance rows, CcyCd here holds the currency's display name from
                    // dictionary "103891", not its code.
                    tempMoneyIOModel.CcyCd = !string.IsNullOrEmpty(temp.CcyCd) ? handler.GetParamNmBySrcEntIdAndVal("103891", temp.CcyCd) : temp.CcyCd;

                    tempMoneyIOModel.CptlTpCd = temp.CptlTpCd;
                    // The raw type code is kept for the sign rule below, and its name from
                    // dictionary "116256" is used for display.
                    tempMoneyIOModel.CptlTpCdDisplay = !string.IsNullOrEmpty(temp.CptlTpCd) ? handler.GetParamNmBySrcEntIdAndVal("116256", temp.CptlTpCd) : temp.CptlTpCd;

                    if (!string.IsNullOrEmpty(temp.MrgnBal))
                    {
                        tempMoneyIOModel.MrgnBal = temp.MrgnBal.Object2Decimal().ToString("N2");
                    }

                    if (!string.IsNullOrEmpty(temp.TxnAmt))
                    {
                        tempMoneyIOModel.QueryTxnAmt = temp.TxnAmt.Object2Decimal().ToString("N2");
                        //金额正负化
                        if (tempMoneyIOModel.CptlTpCd == "7" || tempMoneyIOModel.CptlTpCd == "a")//市商凯实金,专项资金划付7,资金模块授权客户服务年费a
                        {
                            // Types "7" and "a" are shown as outflows, e.g. TxnAmt "100" with type
                            // "7" displays as "-100.00".
                            tempMoneyIOModel.QueryTxnAmt = "-" + tempMoneyIOModel.QueryTxnAmt;
                        }                      
                    }

                    // A six-character time is reformatted from HHmmss to HH:mm:ss, e.g. "093015"
                    // becomes "09:30:15"; any other length passes through unchanged.
                    tempMoneyIOModel.TxnTm = !string.IsNullOrWhiteSpace(temp.TxnTm) && temp.TxnTm.Length == 6 ? temp.TxnTm.ParseTimeValueToStr("HHmmss", "HH:mm:ss") : temp.TxnTm;
                    // Only an eight-character yyyyMMdd value is reformatted to yyyy/MM/dd; other
                    // values pass through unchanged.
                    tempMoneyIOModel.TxnDt = !string.IsNullOrWhiteSpace(temp.TxnDt) && temp.TxnDt.Length == 8 ? temp.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : temp.TxnDt;

                    // The account-type codes and bank name are copied as returned, without
                    // dictionary lookup.
                    tempMoneyIOModel.OriDepAcCharCd = temp.OriDepAcCharCd;
                    tempMoneyIOModel.DepAcCharCd = temp.DepAcCharCd;
                    tempMoneyIOModel.AccDpBkNm = temp.AccDpBkNm;
                    moneyIOModelDataSource.Add(tempMoneyIOModel);
                }
            }
            return moneyIOModelDataSource;
        }
        #endregion
    }
}
