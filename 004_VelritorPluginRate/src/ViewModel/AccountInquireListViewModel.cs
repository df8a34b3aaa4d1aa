/*
 * Drives a rate ledger query screen that lists trades page by page, shows one trade's details and
 * exports the ledger to an Excel file. ViewLoaded reads the signing record from SignCache, fills
 * the drop-down sources and runs the first query. The SmBsnInd flag ("1" or "0") picks which back
 * end serves every later request. BindingData sends "0" to the R421 enterprise query through the
 * service, and any other value to the K149 query through RateQueryBiz. Export uses K185 or R420 on
 * the same flag, and every request is built from the shared filter properties, the date ranges and
 * the base class's current page.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541K149;
using Allemex.Communication.VO.P8.A0541K185;
using Allemex.Communication.VO.P8.A0551R420;
using Allemex.Communication.VO.P8.A0551R421;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 双边台账查询(企业) ViewModel类
    /// </summary>
    public class AccountInquireListViewModel : BasePanelItemViewModel
    {
        #region 字段

        /// <summary>
        /// Set from the constructor argument, then replaced with a new AccountInquireBllService
        /// each time ViewLoaded runs, so all queries and exports after loading use that instance.
        /// </summary>
        private Velritor.Plugin.Rate.Bll.Service.IAccountInquireBllService iAccountInquireBllService;
        private ParamHandler handler = ParamHandler.Instance;
        private Velritor.Plugin.Rate.Bll.Business.RateQueryBiz rateQueryBiz;
        /// <summary>
        /// Rows asked for per page; it is passed with the base class's CurrentPageSize to both list
        /// queries.
        /// </summary>
        private int perPageSize = 15;
        private ICommand queryCommand;
        private ICommand detailsCommand;
        private ICommand exportCommand;
        /// <summary>
        /// True when the first signing record's SmBsnInd is "1"; the request routing itself reads
        /// the string SmBsnInd, not this flag.
        /// </summary>
        private bool isSmBsn = false;  //是否同一机构
        private string selectedPdId;
        private ObservableCollection<Param> productLimitGrpDataSouce = new ObservableCollection<Param>(); //产品根据
        private ObservableCollection<Param> fnMktDrtnStDataSource = new ObservableCollection<Param>(); //状态数据
        private ObservableCollection<Param> txnPpsDescDataSource = new ObservableCollection<Param>();   //交易描述数据
        private ObservableCollection<Param> currencyDataSource = new ObservableCollection<Param>();     //币种数据
        private bool isListNodata= false;
        private ObservableCollection<AccountInquireListModel> listItems = new ObservableCollection<AccountInquireListModel>();
        /// <summary>
        /// Public field behind SelectItem; writing it directly skips Set, so no change notification
        /// and no PropertyChangedEx call happen.
        /// </summary>
        public AccountInquireListModel selectItem;
        private Param productType;
        private Param selectFnMktDrtnSt;
        private Param selectcurrency;
        private Param selectTxnPpsDesc;
        /// <summary>
        /// Trade ID filter copied into every request; null or empty is passed on unchanged.
        /// </summary>
        private string frCltFnMkTnARID = null;

        /// <summary>
        /// Read from the first entry of SignCache's rate group info in ViewLoaded; every branch in
        /// this class compares it with "1" or "0".
        /// </summary>
        private string smBsnInd;  //是否同一机构标志'1'为同一机构，'0'为企业
        /// <summary>
        /// Name of the Param property the currency list shows, set in ViewLoaded: "ParmEngNm" when
        /// SmBsnInd is "1", otherwise "ParmNm".
        /// </summary>
        private string currencyListDisplay;

        #region 交易日,起息日，到期日默认区间

        /// <summary>
        /// Each default window is fixed once, when the view model is created: trade date is now ±6
        /// months, value and expiry dates are now ±10 years.
        /// </summary>
        private DateTime txnStartDate = System.DateTime.Now.AddMonths(-6);
        private DateTime valStartDate = System.DateTime.Now.AddYears(-10);
        private DateTime exStartDate = System.DateTime.Now.AddYears(-10);

        private DateTime txnEndDate = System.DateTime.Now.AddMonths(6);
        private DateTime valEndDate = System.DateTime.Now.AddYears(10);
        private DateTime exEndDate = System.DateTime.Now.AddYears(10);
        /// <summary>
        /// Set to true by ViewLoaded and OnSetPage before each query; the SetQueryCondition
        /// builders send date ranges only when it is true.
        /// </summary>
        private bool isByDateQuery;
        #endregion

        #endregion

        public ICommand QueryCommand
        {
            // Each command is created on first read and then reused; Query resets paging and
            // reruns the search.
            get { return queryCommand ?? (queryCommand = new RelayCommand(OnSetPage)); }
        }

        public ICommand DetailsCommand
        {
            get { return detailsCommand ?? (detailsCommand = new RelayCommand(OnDetailsAction)); }
        }
        public ICommand ExportCommand
        {
            get { return exportCommand ?? (exportCommand = new RelayCommand(OnExportAction)); }
        }

        /// <summary>
        /// 是否是同一机构
        /// </summary>
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set { Set(() => IsSmBsn, ref isSmBsn, value); }
        }

        /// <summary>
        /// 选中的产品根据
        /// </summary>
        public string SelectedPdId
        {
            get { return selectedPdId; }
            set { Set(() => SelectedPdId, ref selectedPdId, value); }
        }

        /// <summary>
        /// 产品根据数据源
        /// </summary>
        public ObservableCollection<Param> ProductLimitGrpDataSouce
        {
            get { return productLimitGrpDataSouce; }
            set { Set(() => ProductLimitGrpDataSouce, ref productLimitGrpDataSouce, value); }
        }

        /// <summary>
        /// 状态 数据源
        /// </summary>
        public ObservableCollection<Param> FnMktDrtnStDataSource
        {
            get { return fnMktDrtnStDataSource; }
            set { Set(() => FnMktDrtnStDataSource, ref fnMktDrtnStDataSource, value); }
        }

        /// <summary>
        /// 交易描述 数据源
        /// </summary>
        public ObservableCollection<Param> TxnPpsDescDataSource
        {
            get { return txnPpsDescDataSource; }
            set { Set(() => TxnPpsDescDataSource, ref txnPpsDescDataSource, value); }
        }

        /// <summary>
        /// 币种 数据源
        /// </summary>
        public ObservableCollection<Param> CurrencyDataSource
        {
            get { return currencyDataSource; }
            set { Set(() => CurrencyDataSource, ref currencyDataSource, value); }
        }

        /// <summary>
        /// 结果集显示数据源
        /// </summary>
        public ObservableCollection<AccountInquireListModel> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        /// <summary>
        /// 是否出面列表无数据
        /// </summary>
        public bool IsListNodata
        {
            get { return isListNodata; }
            set { Set(() => IsListNodata, ref isListNodata, value); }
        }


        /// <summary>
        /// 选中的项
        /// </summary>
        public AccountInquireListModel SelectItem
        {
            get { return selectItem; }
            set { Set(() => SelectItem, ref selectItem, value); }
        }

        /// <summary>
        /// 产品根据 
        /// </summary>
        public Param ProductType
        {
            get { return productType; }
            set { Set(() => ProductType, ref productType, value); }
        }

        /// <summary>
        /// 状态 
        /// </summary>
        public Param SelectFnMktDrtnSt
        {
            get { return selectFnMktDrtnSt; }
            set { Set(() => SelectFnMktDrtnSt, ref selectFnMktDrtnSt, value); }
        }

        /// <summary>
        /// Selected currency; when nothing is selected, the requests send "" for it.
        /// </summary>
        public Param Selectcurrency
        {
            get { return selectcurrency; }
            set { Set(() => Selectcurrency, ref selectcurrency, value); }
        }

        /// <summary>
        /// 交易描述 
        /// </summary>
        public Param SelectTxnPpsDesc
        {
            get { return selectTxnPpsDesc; }
            set { Set(() => SelectTxnPpsDesc, ref selectTxnPpsDesc, value); }
        }

        /// <summary>
        /// 财经机构交易ID 
        /// </summary>
        public string FrCltFnMkTnARID
        {
            get { return frCltFnMkTnARID; }
            set { Set(() => FrCltFnMkTnARID, ref frCltFnMkTnARID, value); }
        }

        /// <summary>
        /// 交易日期查询起始日
        /// </summary>
        public DateTime TxnStartDate
        {
            get { return txnStartDate; }
            set { Set(() => TxnStartDate, ref txnStartDate, value); }
        }

        /// <summary>
        /// 起息日期查询起始日
        /// </summary>
        public DateTime ValStartDate
        {
            get { return valStartDate; }
            set { Set(() => ValStartDate, ref valStartDate, value); }
        }

        /// <summary>
        /// 到期日期查询起始日
        /// </summary>
        public DateTime ExStartDate
        {
            get { return exStartDate; }
            set { Set(() => ExStartDate, ref exStartDate, value); }
        }

        /// <summary>
        /// 交易日期查询结束日
        /// </summary>
        public DateTime TxnEndDate
        {
            get { return txnEndDate; }
            set { Set(() => TxnEndDate, ref txnEndDate, value); }
        }

        /// <summary>
        /// 起息日期查询结束日
        /// </summary>
        public DateTime ValEndDate
        {
            get { return valEndDate; }
            set { Set(() => ValEndDate, ref valEndDate, value); }
        }

        /// <summary>
        /// 到期日期查询结束日
        /// </summary>
        public DateTime ExEndDate
        {
            get { return exEndDate; }
            set { Set(() => ExEndDate, ref exEndDate, value); }
        }
        /// <summary>
        /// Raw same-organisation flag; IsSmBsn is the boolean form of it.
        /// </summary>
        public string SmBsnInd
        {
            get { return smBsnInd; }
            set { Set(() => SmBsnInd, ref smBsnInd, value); }
        }

        public string CurrencyListDisplay
        {
            get { return currencyListDisplay; }
            set { Set(() => CurrencyListDisplay, ref currencyListDisplay, value); }
        }

        /// <summary>
        /// 是否按日期查询
        /// </summary>
        public bool IsByDateQuery
        {
            get { return isByDateQuery; }
            set { Set(() => IsByDateQuery, ref isByDateQuery, value); }
        }
        #region 初始化

        /// <summary>
        /// The injected service is kept only until ViewLoaded replaces it; RateQueryBiz serves the
        /// same-organisation list query.
        /// </summary>
        public AccountInquireListViewModel(Velritor.Plugin.Rate.Bll.Service.IAccountInquireBllService iAccountBllService)
        {
            this.iAccountInquireBllService = iAccountBllService;
            this.rateQueryBiz = new RateQueryBiz();
        }

        public override void ViewLoaded()
        {
            // Replaced before base.ViewLoaded, so any work the base does on load already sees the
            // new service.
            this.iAccountInquireBllService = new AccountInquireBllService();
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                // With no environment or current user the signing check is skipped, SmBsnInd stays
                // null, and BindingData later sends the K149 branch.
                if (Environments.Instance != null && Environments.Instance.CurUser != null)
                {
                    // GetRtGrpInfo is called again for each test and read; at least one entry is
                    // needed, because SetQueryConditionK149 and K185 index [0].
                    if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                    {
                        this.SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                        this.IsSmBsn = SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
                        // A blank flag shows a message and returns before the drop-downs are
                        // filled and before any query runs.
                        if (string.IsNullOrWhiteSpace(this.SmBsnInd))
                        {
                            ConfirmMessageBox.Show("未获取到利率签约信息！");
                            return;
                        }
                    }
                    else
                    {
                        ConfirmMessageBox.Show("未获取到利率签约信息！");
                        return;
                    }
                }

                // The drop-downs must be filled before BindingData, because the request builders
                // read ProductType.ParVal and the other selections.
                LoadProductLimitGrp();
                LoadFnMktDrtnSt();
                LoadCurrency();
                LoadTxnPpsDesc();
                if (SmBsnInd == "1")
                {
                    CurrencyListDisplay = "ParmEngNm";
                }
                else
                {
                    CurrencyListDisplay = "ParmNm";
                }

                // The first load always queries with the default date windows.
                IsByDateQuery = true;
                //加载结果集
                BindingData(IsByDateQuery);
            });
        }


        /// <summary>
        /// 加载产品根据
        /// </summary>
        private void LoadProductLimitGrp()
        {
            // The list comes from the parameter handler under this source entity ID; ProductType
            // then defaults to the entry whose ParmNm is "普通利率互换". If no entry has that name,
            // ProductType stays null.
            this.ProductLimitGrpDataSouce = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106764"));
            //条件产品根据未选造成下载报错，默认值改为普通利率互换(1008)
            this.ProductType = this.ProductLimitGrpDataSouce.FirstOrDefault(n => n.ParmNm == "普通利率互换");
        }

        /// <summary>
        /// 加载状态
        /// </summary>
        private void LoadFnMktDrtnSt()
        {
            // Only some statuses are kept. Contains is a substring test on the comma-joined
            // string, so an item is kept when its ParVal appears anywhere in it: "09" is kept, and
            // so is "0" or "1".
            var all = new ObservableCollection<Param>(handler.GetParamBySrcEntId("147049"));//全部
            // A new collection is assigned first, so the binding sees the new source and the
            // filtered items are then added to it.
            this.FnMktDrtnStDataSource = new ObservableCollection<Param>();
            string ParamValues = "01,02,09,05,03,08,10,13";
            foreach (var item in all)
            {
                if (ParamValues.Contains(item.ParVal))
                {
                    this.FnMktDrtnStDataSource.Add(item);
                }
            }
        }

        /// <summary>
        /// 加载币种
        /// </summary>
        private void LoadCurrency()
        {
            this.CurrencyDataSource = new ObservableCollection<Param>(handler.GetParamBySrcEntId("106784"));
        }

        /// <summary>
        /// 加载交易描述
        /// </summary>
        private void LoadTxnPpsDesc()
        {
            // Unlike the other lists, this source ID carries a "Code" prefix.
            this.TxnPpsDescDataSource = new ObservableCollection<Param>(this.handler.GetParamBySrcEntId("Code106647"));
        }

        #endregion

        #region 方法

        /// <summary>
        /// Returns the text of the DescriptionAttribute on the enum member named enumVal. For
        /// example, with T an enum whose member is marked [Description("X")], passing that member's
        /// name returns "X", and a member without the attribute returns its own name. enumVal must
        /// name an existing member of T, because GetField then returns null and GetCustomAttribute
        /// is given a null member. A T that is not an enum returns an empty string.
        /// </summary>
        public string GetDescription<T>(string enumVal)
        {
            Type enumType = typeof(T);
            if (enumType.IsEnum)
            {
                var field = enumType.GetField(enumVal);
                var desc = Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute;
                return desc == null ? enumVal : desc.Description;
            }
            return string.Empty;
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // A change of page number starts a new request for that page, keeping the current date
            // mode.
            if ("CurrentPageSize" == propertyName)
            {
                BindingData(this.IsByDateQuery);//发请求
            }
            else if ("SelectItem" == propertyName)
            {
                // Marks only the newly selected row as checked; the row that was selected before
                // keeps its CheckedStatus.
                if (this.SelectItem != null)
                {
                    this.SelectItem.CheckedStatus = true;
                }
            }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        private void OnSetPage()
        {
            // A new search starts from page 1. The reset runs inside SafeLoadOperation, and when
            // the page number changes the PropertyChangedEx override also reacts to it.
            if (base.CurrentPageSize != 1)
            {
                SafeLoadOperation(() => { base.CurrentPageSize = 1; });
            }
            IsByDateQuery = true;
            BindingData(IsByDateQuery);//发请求
        }

        /// <summary>
        /// 详情点击事件
        /// </summary>
        private void OnDetailsAction()
        {
            // The details panel needs a row to show, so without one only a prompt appears.
            if (this.SelectItem == null)
            {
                ConfirmMessageBox.Show("请选中数据后，再点击详情按钮！");
                return;
            }
            // The selected list model itself is handed over as OriginalData, and the
            // RateTradeDetial flow opens it in its own panel.
            PanelMsgDefinition panelMsg = new PanelMsgDefinition()
            {
                FlowType = FlowType.RateTradeDetial,
                ChnNm = "台账查询详情",
                EngNm = "RateTradeDetial",
                OriginalData = SelectItem
            };
            // Sent under the application's panel token, so only listeners registered with that
            // token get the request.
            base.MessengerInstance.Send<PanelMsgDefinition>(panelMsg, ApplicationContext.Instance.PanelMsgToken);
        }

        /// <summary>
        /// 导出点击事件
        /// </summary>
        private void OnExportAction()
        {
            try
            {
                // A cancelled save dialog gives an empty name and ends the export with nothing
                // sent.
                string fileName = SaveFileHelper.SaveFileDialog("利率台账信息", "excel文档*.xls|*.xls");
                string fileId = string.Empty;
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                // Same-organisation users export through K185, always with the date ranges;
                // everyone else exports through R420, which always includes dates.
                if (this.SmBsnInd == "1")
                {
                    var rqstBody = SetQueryConditionK185(true);
                    var gateWayResponse = iAccountInquireBllService.GetFileId(rqstBody);
                    if (gateWayResponse != null)
                    {
                        fileId = gateWayResponse.FileRteNm;
                    }
                }
                else
                {
                    RequestA0551R420 rqst = SetQueryConditionR420();
                    ResponseA0551R420 gateWayResponse1 = iAccountInquireBllService.GetFileId(rqst);
                    if (gateWayResponse1 != null)
                    {
                        fileId = gateWayResponse1.FileRteNm;
                    }
                }

                // A response holding a file route name is the only case in which a file is
                // downloaded to the chosen path; a missing response or a blank name shows a
                // message.
                if (!string.IsNullOrWhiteSpace(fileId))
                {
                    iAccountInquireBllService.DownloadReport(fileId, fileName);
                    ConfirmMessageBox.Show("台账信息导出成功.");
                }
                else
                {
                    ConfirmMessageBox.Show("未获取到文件id");
                }
            }
            catch (Exception ex)
            {
                // Any failure in dialog, request or download ends here with a shared exception
                // window, so the command never throws to the view.
                ExManager.ProcessException(ex, "台账信息导出失败", new ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// 绑定列表数据
        /// </summary>
        private void BindingData(bool isQueryByDate = true)
        {
            // Only "0" takes the enterprise R421 path; "1", null or any other value takes the
            // same-organisation K149 path.
            if (this.SmBsnInd == "0")
            {
                BindingEnterpriseData(isQueryByDate);
            }
            else
            {
                BindingSameBusinessData(isQueryByDate);
            }

            // Checked after either path, including one that failed and left the list cleared, so
            // the empty-list hint follows what is shown.
            if (ListItems == null || ListItems.Count <= 0)
            {
                IsListNodata = true;
            }
            else
            {
                IsListNodata = false;
            }
        }

        /// <summary>
        /// 绑定企业数据
        /// </summary>
        /// <param name="isQueryByDate">是否按日期查询</param>
        private void BindingEnterpriseData(bool isQueryByDate = true)
        {
            try
            {
                // Cleared before the request, so a failed or empty query leaves an empty list
                // rather than the previous page.
                ListItems.Clear();
                RequestA0551R421 rqstBody = SetQueryConditionR421(isQueryByDate);

                ResponseMsgBodyComb rspnBdyCumb = null;
                //台账查询 R421
                ResponseA0551R421 res = iAccountInquireBllService.SeachAccountInfo(rqstBody, base.CurrentPageSize, perPageSize, ref rspnBdyCumb);
                base.SetPageInfo(rspnBdyCumb);

                if (res != null && res.CstTxnStdgBookVo != null && res.CstTxnStdgBookVo.Count > 0)
                {
                    // Clears again before mapping; the collection object is reused, so the view
                    // sees the change through its collection-changed events.
                    this.ListItems.Clear();
                    foreach (Allemex.Communication.VO.P8.A0551R421.CstTxnStdgBookVo item in res.CstTxnStdgBookVo)
                    {
                        AccountInquireListModel accountItem = new AccountInquireListModel();
                        accountItem.FrCltFnMkTnARID = item.FrCltFnMkTnARID;
                        // FnMktBsnCgyCd and FnMkTnTpCd both take the item's FnMkTnTpCd.
                        accountItem.FnMktBsnCgyCd = item.FnMkTnTpCd;
                        accountItem.FnMkTnTpCd = item.FnMkTnTpCd;
                        accountItem.FnMktDrtnStCd = item.FnMktDrtnStCd;
                        // The three dates come as yyyyMMdd and are shown as yyyy/MM/dd.
                        accountItem.TxnDt = item.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        accountItem.ValDt = item.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        accountItem.CptlTxnExDat = item.CptlTxnExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        accountItem.NmlPnpCcyCd = item.NmlPnpCcyCd;
                        // The principal amount is formatted with two decimal places and an empty
                        // prefix.
                        accountItem.BOPNmlPnAmt = item.BOPNmlPnAmt.FormatMoney(2, "");
                        accountItem.TxnPpsCd = item.TxnPpsCd;
                        accountItem.TxnTrmDys = item.TxnTrmDys;
                        // Blank names become "", and names longer than 5 characters keep their
                        // first 5, so a 7-character name shows 5 characters.
                        accountItem.RspbPsnNm = string.IsNullOrWhiteSpace(item.RspbPsnNm) ? "" : (item.RspbPsnNm.Length > 5 ? item.RspbPsnNm.Substring(0, 5) : item.RspbPsnNm);
                        // The list shows FnMktInsnID as the trade ID, while FrCltFnMkTnARID stays
                        // the record's own ID.
                        accountItem.ShowTradeID = item.FnMktInsnID;//显示的tradeid
                        ListItems.Add(accountItem);
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "台账表查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 绑定同一机构利率台账数据
        /// </summary>
        private void BindingSameBusinessData(bool isQueryByDate = true)
        {
            try
            {
                ListItems.Clear();
                var rqstBody = SetQueryConditionK149(isQueryByDate);

                ResponseMsgBodyComb rspnBdyCumb = null;

                // RateQueryBiz returns models that are already mapped, and like the enterprise
                // path it fills rspnBdyCumb for paging.
                List<AccountInquireListModel> model = this.rateQueryBiz.GetSameBusinessRateAccountInfo(rqstBody, base.CurrentPageSize, perPageSize, ref rspnBdyCumb);
                base.SetPageInfo(rspnBdyCumb);
                if (model != null && model.Count > 0)
                {
                    // The whole collection is replaced through the ListItems setter, unlike the
                    // enterprise path, which adds items to the existing collection.
                    ListItems = new ObservableCollection<AccountInquireListModel>(model);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "台账表查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        private RequestA0551R421 SetQueryConditionR421(bool isQueryByDate = true)
        {
            // The customer ID comes from the current company, so a company must be set in
            // Environments.
            string curCstPrID = Environments.Instance.CurCompany.CompanyId;
            // ProductType must not be null, because its ParVal is read directly; filters the user
            // left empty are sent as "".
            RequestA0551R421 rqstA0551R421 = new RequestA0551R421()
            {
                CstID = curCstPrID,
                FnMkTnTpCd = this.ProductType.ParVal,
                FnMktDrtnStCd = (SelectFnMktDrtnSt == null ? "" : SelectFnMktDrtnSt.ParVal),
                NmlPnpCcyCd = (Selectcurrency == null ? "" : Selectcurrency.ParVal),
                TxnPpsCd = (SelectTxnPpsDesc == null ? "" : SelectTxnPpsDesc.ParVal),
                FnMktInsnID = this.FrCltFnMkTnARID,
            };
            // Without date mode the six range fields are left unset, and only the other filters
            // limit the search.
            if (isQueryByDate)
            {
                rqstA0551R421.TxnBegTm = this.TxnStartDate.ToString("yyyyMMdd");
                rqstA0551R421.TxnEdTm = this.TxnEndDate.ToString("yyyyMMdd");
                rqstA0551R421.StrtValDt = this.ValStartDate.ToString("yyyyMMdd");
                rqstA0551R421.EndValDt = this.ValEndDate.ToString("yyyyMMdd");
                rqstA0551R421.StrtExDat = this.ExStartDate.ToString("yyyyMMdd");
                rqstA0551R421.EndExDat = this.ExEndDate.ToString("yyyyMMdd");
            }
            return rqstA0551R421;
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        private RequestA0541K149 SetQueryConditionK149(bool isQueryByDate = true)
        {
            // TxnGrpID is always empty, and the product code goes in as the only entry of
            // FnMktBsnAnlTpCdGROUP.
            RequestA0541K149 rqstA0541K149 = new RequestA0541K149()
            {
                TxnGrpID = "",
                SfRnFnMkTnARID = this.FrCltFnMkTnARID,
                FnMktBsnAnlTpCdGROUP = new List<Allemex.Communication.VO.P8.A0541K149.FnMktBsnAnlTpCdGROUP>()
            };
            Allemex.Communication.VO.P8.A0541K149.FnMktBsnAnlTpCdGROUP fnMktBsnAnlTpCdGROUP = new Allemex.Communication.VO.P8.A0541K149.FnMktBsnAnlTpCdGROUP();
            // The product code is translated first; for example, "00001008" becomes "14".
            fnMktBsnAnlTpCdGROUP.FnMktBsnAnlTpCd = ConvertFnMktBsnAnlTpCd(this.ProductType.ParVal);//由于产品根据已做代码表规范化，需对后台传值进行转换
            rqstA0541K149.FnMktBsnAnlTpCdGROUP.Add(fnMktBsnAnlTpCdGROUP);

            if (isQueryByDate)
            {
                rqstA0541K149.TxnDtStrt = TxnStartDate.ToString("yyyyMMdd");
                rqstA0541K149.TxnDtEnd = TxnEndDate.ToString("yyyyMMdd");
                rqstA0541K149.StrtValDt = ValStartDate.ToString("yyyyMMdd");
                rqstA0541K149.EndValDt = ValEndDate.ToString("yyyyMMdd");
                rqstA0541K149.StrtExDat = ExStartDate.ToString("yyyyMMdd");
                rqstA0541K149.EndExDat = ExEndDate.ToString("yyyyMMdd");
            }

            // The counterparty comes from the first signing record, so the cache must hold at
            // least one entry.
            rqstA0541K149.CntprID = SignCache.Instance.GetRtGrpInfo()[0].CntPrID;
            rqstA0541K149.PySdIntCcyCd = (Selectcurrency == null ? "" : Selectcurrency.ParVal);
            // These indicator values are fixed for every same-organisation list query; only the
            // trade ticket ID is K149-specific.
            rqstA0541K149.ARBkStdgBokInd = "1";
            rqstA0541K149.TrdTcktID = "";
            rqstA0541K149.HBBnkTxnInd = "0";
            return rqstA0541K149;
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        private RequestA0541K185 SetQueryConditionK185(bool isQueryByDate = true)
        {
            // K185 is built like K149 but carries the ID filter as TxnRcrdID and has no trade
            // ticket field; it serves the same-organisation export.
            RequestA0541K185 rqstA0541K185 = new RequestA0541K185()
            {
                TxnRcrdID = this.FrCltFnMkTnARID,
                TxnGrpID = "",
                FnMktBsnAnlTpCdGROUP = new List<Allemex.Communication.VO.P8.A0541K185.FnMktBsnAnlTpCdGROUP>()
            };
            Allemex.Communication.VO.P8.A0541K185.FnMktBsnAnlTpCdGROUP fnMktBsnAnlTpCdGROUP = new Allemex.Communication.VO.P8.A0541K185.FnMktBsnAnlTpCdGROUP();
            fnMktBsnAnlTpCdGROUP.FnMktBsnAnlTpCd = ConvertFnMktBsnAnlTpCd(this.ProductType.ParVal);//由于产品根据已做代码表规范化，需对后台传值进行转换
            rqstA0541K185.FnMktBsnAnlTpCdGROUP.Add(fnMktBsnAnlTpCdGROUP);

            if (isQueryByDate)
            {
                rqstA0541K185.TxnDtStrt = TxnStartDate.ToString("yyyyMMdd");
                rqstA0541K185.TxnDtEnd = TxnEndDate.ToString("yyyyMMdd");
                rqstA0541K185.StrtValDt = ValStartDate.ToString("yyyyMMdd");
                rqstA0541K185.EndValDt = ValEndDate.ToString("yyyyMMdd");
                rqstA0541K185.StrtExDat = ExStartDate.ToString("yyyyMMdd");
                rqstA0541K185.EndExDat = ExEndDate.ToString("yyyyMMdd");
            }

            // The same first-record counterparty and the same fixed indicators as K149 keep the
            // export in line with the listed rows.
            rqstA0541K185.CntprID = SignCache.Instance.GetRtGrpInfo()[0].CntPrID;
            rqstA0541K185.PySdIntCcyCd = (Selectcurrency == null ? "" : Selectcurrency.ParVal);
            rqstA0541K185.ARBkStdgBokInd = "1";
            rqstA0541K185.HBBnkTxnInd = "0";
            return rqstA0541K185;
        }

        /// <summary>
        /// 转换产品根据的值
        /// </summary>
        /// <param name="ProductCode">产品根据编码</param>
        /// <returns>转换后</returns>
        private string ConvertFnMktBsnAnlTpCd(string ProductCode)
        {
            // Null or empty input is returned as it is, so a product entry without a value passes
            // straight through.
            if (string.IsNullOrEmpty(ProductCode))
            {
                return ProductCode;
            }

            string resultCode = string.Empty;
            //普通利率互换
            if (ProductCode == "00001008")
            {
                resultCode = "14";
            }
            else
            {
                resultCode = ProductCode;
            }
            return resultCode;
        }

        /// <summary>
        /// 设置查询参数
        /// </summary>
        private RequestA0551R420 SetQueryConditionR420()
        {
            // The enterprise export takes the same filters as R421, but the six date bounds are
            // always set whatever IsByDateQuery holds.
            string curCstPrID = Environments.Instance.CurCompany.CompanyId;
            RequestA0551R420 rqstA0551R420 = new RequestA0551R420()
            {
                CstID = curCstPrID,
                FnMkTnTpCd = this.ProductType.ParVal,
                FnMktDrtnStCd = (SelectFnMktDrtnSt == null ? "" : SelectFnMktDrtnSt.ParVal),
                NmlPnpCcyCd = (Selectcurrency == null ? "" : Selectcurrency.ParVal),
                TxnPpsCd = (SelectTxnPpsDesc == null ? "" : SelectTxnPpsDesc.ParVal),
                FnMktInsnID = this.FrCltFnMkTnARID,
                TxnBegTm = TxnStartDate.ToString("yyyyMMdd"),
                TxnEdTm = TxnEndDate.ToString("yyyyMMdd"),
                StrtValDt = ValStartDate.ToString("yyyyMMdd"),
                EndValDt = ValEndDate.ToString("yyyyMMdd"),
                StrtExDat = ExStartDate.ToString("yyyyMMdd"),
                EndExDat = ExEndDate.ToString("yyyyMMdd"),
            };

            return rqstA0551R420;
        }
        #endregion
    }
}
