/*
 * Backs a WPF panel that lists authenticity quota applications for the current company, filtered
 * by date range, status, fund type, currency and business number, and lets the user add, delete,
 * view or upload attachments for a selected application. ViewLoaded fills the status, fund-type
 * and currency lookup lists and then calls Refresh, which sends a paged query through the quota
 * service and turns each raw record into a display row by resolving its codes against those lists.
 * Selecting a row sets which buttons are enabled. When SpecialQuery is on, the first selected row
 * instead drives a narrowed, synchronous query for records sharing its attributes, and the
 * balances of rows with status 014008 are summed into SummaryAmount. Adding always reloads the
 * list afterwards, deleting reloads it after a successful reply, and uploading reloads it after
 * any reply.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.View.AuthenticityQuota;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551E668;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using AuthenticityQuotaEntity = Velritor.Plugin.Foreign.Model.AuthenticityQuotaEntity;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Holds the filter inputs, the lookup lists, the result rows and the button states that the
    /// panel binds to.
    /// </summary>
    public class AuthenticityQuotaViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Page length passed to RetriveAuthenticityQupta together with CurrentPageSize on every
        /// query.
        /// </summary>
        private readonly int perPageSize = 25;
        private IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();
        /// <summary>
        /// Raw records from the most recent query; each Refresh or IntelligentQuery call replaces
        /// them, and they are read only while AuthenticityQuotaDataSource is being built.
        /// </summary>
        private List<FxtnAthLmtMgt> fxtnAthLmtMgtDataSourceCache;
        private IForeignExChangeBllService foreignExChangeBllService;
        /// <summary>
        /// Set once a special-mode selection has triggered the narrowed query, so that later
        /// selections only update the buttons; it is cleared when special mode is turned off or
        /// when Refresh builds a normal request.
        /// </summary>
        private bool BeQuery = false;

        #region ExposedPropertys

        //开始时间
        private DateTime? applySartDateTime = DateTime.Now.AddYears(-1);

        /// <summary>
        /// Start of the date range. It defaults to one year before the view model was created, and
        /// a null value is sent as an empty date.
        /// </summary>
        public DateTime? ApplySartDateTime
        {
            get { return applySartDateTime; }
            set { Set("ApplySartDateTime", ref applySartDateTime, value); }
        }

        //结束时间
        private DateTime? applyEndDateTime = DateTime.Now;

        /// <summary>
        /// End of the date range, defaulting to the creation time.
        /// </summary>
        public DateTime? ApplyEndDateTime
        {
            get { return applyEndDateTime; }
            set { Set("ApplyEndDateTime", ref applyEndDateTime, value); }
        }

        //申请状态
        private string applyState;

        /// <summary>
        /// Status code filter, sent unchanged as FrCltFxTnArAdtStCd; StateDataSource supplies the
        /// choices.
        /// </summary>
        public string ApplyState
        {
            get { return applyState; }
            set { Set("ApplyState", ref applyState, value); }
        }

        //申请状态DataSource
        private ObservableCollection<Param> stateDataSource = new ObservableCollection<Param>();

        /// <summary>
        /// Status lookup: GetDataSource matches each entry's ParVal against a record's status code
        /// and takes ParmNm as ApplyStatus.
        /// </summary>
        public ObservableCollection<Param> StateDataSource
        {
            get { return stateDataSource; }
            set { Set("StateDataSource", ref stateDataSource, value); }
        }

        private string projectType;

        /// <summary>
        /// Fund-type filter, sent as FrCltFxTnFndsCharCd; PTypeDataSource supplies the choices and
        /// the display names.
        /// </summary>
        public string ProjectType
        {
            get { return projectType; }
            set { Set("ProjectType", ref projectType, value); }
        }

        private ObservableCollection<Param> pTypeDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> PTypeDataSource
        {
            get { return pTypeDataSource; }
            set { Set("PTypeDataSource", ref pTypeDataSource, value); }
        }

        private string documentCurrency;

        /// <summary>
        /// Currency code filter, sent as FrCltFxTnDocCcyCd.
        /// </summary>
        public string DocumentCurrency
        {
            get { return documentCurrency; }
            set { Set("DocumentCurrency", ref documentCurrency, value); }
        }

        /// <summary>
        /// Currency list from the exchange service. It stays null if loading fails, and then
        /// CcyCdVal is null on every row, so the detail command does nothing.
        /// </summary>
        private ObservableCollection<CCYVo> curyDataSource;

        public ObservableCollection<CCYVo> CuryDataSource
        {
            get { return curyDataSource; }
            set { Set("CuryDataSource", ref curyDataSource, value); }
        }

        private string businessNumber;

        /// <summary>
        /// Business number filter, sent as FxTnRsrvtnBsnID.
        /// </summary>
        public string BusinessNumber
        {
            get { return businessNumber; }
            set { Set("BusinessNumber", ref businessNumber, value); }
        }

        //选中真实性额度
        private AuthenticityQuotaEntity selectedAuthenticityQuota;

        /// <summary>
        /// Read by PropertyChangedEx under the name "SelectedAuthenticityQuota" to set the button
        /// states and to start the special-mode query.
        /// </summary>
        public AuthenticityQuotaEntity SelectedAuthenticityQuota
        {
            get => selectedAuthenticityQuota;
            set { Set("SelectedAuthenticityQuota", ref selectedAuthenticityQuota, value); }
        }

        //真实性额度信息
        private ObservableCollection<AuthenticityQuotaEntity> authenticityQuotaDataSource;

        public ObservableCollection<AuthenticityQuotaEntity> AuthenticityQuotaDataSource
        {
            get => authenticityQuotaDataSource;
            set { Set("AuthenticityQuotaDataSource", ref authenticityQuotaDataSource, value); }
        }

        private bool deleteBtnEnabled;

        /// <summary>
        /// Button states are recomputed from the selected row's status code and ApplyNo in
        /// PropertyChangedEx.
        /// </summary>
        public bool DeleteBtnEnabled
        {
            get => deleteBtnEnabled;
            set { Set("DeleteBtnEnabled", ref deleteBtnEnabled, value); }
        }

        private bool detailBtnEnabled;

        public bool DetailBtnEnabled
        {
            get => detailBtnEnabled;
            set { Set("DetailBtnEnabled", ref detailBtnEnabled, value); }
        }

        private bool makerBtnEnabled;

        public bool MakerBtnEnabled
        {
            get => makerBtnEnabled;
            set { Set("MakerBtnEnabled", ref makerBtnEnabled, value); }
        }

        private bool specialQuery;

        /// <summary>
        /// When true, selecting a row narrows the list to records that share that row's attributes,
        /// and the filter fields are not used.
        /// </summary>
        public bool SpecialQuery
        {
            get => specialQuery;
            set { Set("SpecialQuery", ref specialQuery, value); }
        }

        private string currency = string.Empty;

        /// <summary>
        /// Currency shown with the special-mode total. It is set from the selected row's CcyCdVal
        /// and blanked when a normal query returns rows.
        /// </summary>
        public string Currency
        {
            get => currency;
            set { Set("Currency", ref currency, value); }
        }

        private string summaryAmount = string.Empty;

        /// <summary>
        /// Formatted sum of the balances of rows with status code 014008, filled only in special
        /// mode.
        /// </summary>
        public string SummaryAmount
        {
            get => summaryAmount;
            set { Set("SummaryAmount", ref summaryAmount, value); }
        }
        #endregion

        #region ExposedCommands
        private ICommand retriveCommand;

        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public ICommand RetriveCommand
        {
            get { return retriveCommand ?? (retriveCommand = new RelayCommand(OnRetrive)); }
        }

        private ICommand addTraderCommand;

        public ICommand AddTraderCommand
        {
            get { return addTraderCommand ?? (addTraderCommand = new RelayCommand(OnAddTrader)); }
        }

        private ICommand deleteTraderCommand;

        public ICommand DeleteTraderCommand
        {
            get { return deleteTraderCommand ?? (deleteTraderCommand = new RelayCommand(OnDeleteTrader)); }
        }

        private ICommand detailCommand;

        public ICommand DetailCommand
        {
            get { return detailCommand ?? (detailCommand = new RelayCommand(OnDeatail)); }
        }

        private ICommand upLoadCommand;

        public ICommand UpLoadCommand
        {
            get { return upLoadCommand ?? (upLoadCommand = new RelayCommand(UpLoad)); }
        }
        #endregion

        public AuthenticityQuotaViewModel()
        {
            authenticityQuotaBllService = new AuthenticityQuotaBllService();
            foreignExChangeBllService = new ForeignExChangeBllService();
        }

        /// <summary>
        /// The lookups are loaded before Refresh because GetDataSource resolves status, fund-type
        /// and currency names from them; rows converted before they are filled would carry null
        /// names.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            LoadStateDataSource();

            LoadPTypeDataSource();

            LoadCuryDataSource();

            Refresh();
        }

        /// <summary>
        /// 属性改变时引发的事件
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Three property names are handled: the selection, CurrentPageSize and the
            // special-mode switch. Any other name is ignored.
            if ("SelectedAuthenticityQuota".Equals(propertyName))
            {
                // A cleared selection disables all three buttons and skips the special-query step.
                if (SelectedAuthenticityQuota == null)
                {
                    DeleteBtnEnabled = false;
                    MakerBtnEnabled = false;
                    DetailBtnEnabled = false;
                    return;
                }

                if (!string.IsNullOrWhiteSpace(SelectedAuthenticityQuota.ApplyStCd))
                {
                    // Delete is allowed only for status codes 050007 and 061005; a blank status
                    // disables it.
                    DeleteBtnEnabled = "050007".Equals(SelectedAuthenticityQuota.ApplyStCd) || "061005".Equals(SelectedAuthenticityQuota.ApplyStCd);
                }
                else
                {
                    DeleteBtnEnabled = false;
                }

                // Details need a business number, because OnDeatail passes ApplyNo to the detail
                // view.
                DetailBtnEnabled = !string.IsNullOrWhiteSpace(SelectedAuthenticityQuota.ApplyNo);

                if (!string.IsNullOrWhiteSpace(SelectedAuthenticityQuota.ApplyStCd))
                {
                    // Only status 014008 enables the maker button.
                    MakerBtnEnabled = "014008".Equals(SelectedAuthenticityQuota.ApplyStCd);
                }
                else
                {
                    MakerBtnEnabled = false;
                }

                // BeQuery is set before the selection is reassigned, so if that reassignment comes
                // back through this handler, the narrowed query is not repeated; further
                // selections skip it until BeQuery is cleared.
                if (SpecialQuery && !BeQuery && !string.IsNullOrEmpty(SelectedAuthenticityQuota.ApplyNo))
                {
                    // The ApplyNo is kept because the query rebuilds AuthenticityQuotaDataSource
                    // from new entity objects. The row is then found again by ApplyNo, and the
                    // selection becomes null if the narrowed list does not contain it.
                    var hasSelectData = SelectedAuthenticityQuota.ApplyNo;
                    OnSpecialQuery();
                    BeQuery = true;
                    SelectedAuthenticityQuota = AuthenticityQuotaDataSource?.FirstOrDefault(n=>n.ApplyNo.Equals(hasSelectData));
                }
            }
            else if ("CurrentPageSize".Equals(propertyName))
            {
                // A page change in special mode reruns the narrowed query for the new page and
                // restores the selection by ApplyNo; otherwise the normal Refresh loads the page.
                if (SpecialQuery && SelectedAuthenticityQuota != null && !string.IsNullOrEmpty(SelectedAuthenticityQuota.ApplyNo))
                {
                    var hasSelectData = SelectedAuthenticityQuota.ApplyNo;
                    IntelligentQuery();
                    SelectedAuthenticityQuota = AuthenticityQuotaDataSource?.FirstOrDefault(n => n.ApplyNo.Equals(hasSelectData));
                }
                else { Refresh(); }
            }

            else if ("SpecialQuery".Equals(propertyName))
            {
                // Leaving special mode reloads the list with the filter fields and clears BeQuery.
                // Entering it clears the selection, so the next row the user picks starts the
                // narrowed query.
                if (!SpecialQuery)
                {
                    Refresh();
                    BeQuery = false;
                }
                else
                {
                    SelectedAuthenticityQuota = null;
                }
            }
        }


        private void LoadCuryDataSource()
        {
            try
            {
                // Asks the exchange service for currency pair info with argument "1" and keeps its
                // CCYGUP list; a failure is reported through ExManager and leaves CuryDataSource
                // unchanged.
                CuryDataSource = new ObservableCollection<CCYVo>(foreignExChangeBllService.GetCurrencyPairInfo("1").CCYGUP);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "币种获取失败", new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        private void LoadPTypeDataSource()
        {
            // Fund-type names come from the parameter table under source entity id 132437; status
            // names below use 709601.
            var list=ParamHandler.Instance.GetParamBySrcEntId("132437");
            PTypeDataSource = new ObservableCollection<Param>(list);
        }

        private void LoadStateDataSource()
        {
           var list= ParamHandler.Instance.GetParamBySrcEntId("709601");
            StateDataSource = new ObservableCollection<Param>(list);
        }

        private void Refresh()
        {
            // The old rows are cleared and the no-data flag is reset before the query is issued.
            IsNodata = false;
            AuthenticityQuotaDataSource?.Clear();
            TaskQueryFactory.Instance.CreateTask().QueryAction(()=> 
            {
                try
                {
                    var request = new RequestA0551E568();
                    // The request is chosen inside the query action, so it reflects SpecialQuery
                    // and the selection as they are when the action runs.
                    if (SpecialQuery && SelectedAuthenticityQuota != null)
                    {
                        request = CreateSpecialRequest();
                    }
                    else
                    {
                        // A normal request ends any earlier special-mode query, so BeQuery is
                        // cleared to let the next special-mode selection query again.
                        BeQuery = false;
                        request = CreateRequest();
                    }
                    ResponseMsgBodyComb pageParam = null;
                    // The service fills pageParam, which is then passed to SetPageInfo inside the
                    // UI callback.
                    fxtnAthLmtMgtDataSourceCache = authenticityQuotaBllService.RetriveAuthenticityQupta(request, CurrentPageSize, perPageSize, ref pageParam);
                    // The results are applied through CheckBeginInvokeOnUI because they update
                    // bound collections and properties.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        if (fxtnAthLmtMgtDataSourceCache != null && fxtnAthLmtMgtDataSourceCache.Count > 0)
                        {
                            double balance = 0;
                            ObservableCollection<AuthenticityQuotaEntity> entitys = new ObservableCollection<AuthenticityQuotaEntity>();
                            foreach (var data in fxtnAthLmtMgtDataSourceCache)
                            {
                                var tempData = GetDataSource(data);
                                entitys.Add(tempData);
                                // Example: in special mode, rows with status 014008 and balances
                                // 100 and 50 give a total of 150; rows with any other status add
                                // nothing.
                                if (SpecialQuery && SelectedAuthenticityQuota != null && tempData.ApplyStCd == "014008")
                                {
                                    balance += DataConvert.Object2Double(tempData.BalanceFormat, 0);
                                }
                            }
                            // A new collection is assigned instead of filling the old one, so the
                            // binding receives one change.
                            AuthenticityQuotaDataSource = entitys;
                            //双击选中行应显示金额
                            if (SpecialQuery && SelectedAuthenticityQuota != null)
                            {
                                // QueryBalanceToFormat turns the summed double, passed as text,
                                // into the display string.
                                SummaryAmount = ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(balance.ToString());
                            }
                            else
                            {
                                // Outside special mode the currency and the total are blanked.
                                Currency = "";
                                SummaryAmount = "";
                            }
                        }
                        else { IsNodata = true; }
                    });
                }
                catch (Exception e)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The error window is shown on the UI thread, and the rows cleared earlier
                        // stay empty.
                        ExManager.ProcessException(e, "真实性额度管理查询失败", new Frame.CommonControl.ExceptonMessageWindow());
                    });
                }
                Task.Delay(300);
            });
        }

        /// <summary>
        /// This is a synchronous version of Refresh, used from OnSpecialQuery and, for a page change
        /// in special mode, from the CurrentPageSize handler. It always sends the narrowed request
        /// built from the selected row and runs on the calling thread rather than through the query
        /// task.
        /// </summary>
        private void IntelligentQuery()
        {
            // Unlike Refresh, this checks the selection before building the request. With no
            // selection it returns after clearing the rows, which leaves IsNodata false and the
            // page info unchanged.
            IsNodata = false;
            AuthenticityQuotaDataSource?.Clear();
            try
            {
                var request = new RequestA0551E568();
                if (SelectedAuthenticityQuota == null)
                {
                    return;
                }
                request = CreateSpecialRequest();

                ResponseMsgBodyComb pageParam = null;
                // Uses the same paging as Refresh: CurrentPageSize with 25 rows per page.
                fxtnAthLmtMgtDataSourceCache = authenticityQuotaBllService.RetriveAuthenticityQupta(request, CurrentPageSize, perPageSize, ref pageParam);
                SetPageInfo(pageParam);
                if (fxtnAthLmtMgtDataSourceCache != null && fxtnAthLmtMgtDataSourceCache.Count > 0)
                {
                    double balance = 0;
                    ObservableCollection<AuthenticityQuotaEntity> entitys = new ObservableCollection<AuthenticityQuotaEntity>();
                    foreach (var data in fxtnAthLmtMgtDataSourceCache)
                    {
                        var tempData = GetDataSource(data);
                        entitys.Add(tempData);
                        // Totals the same way as Refresh; the selection check is not repeated here
                        // because it was done above.
                        if (SpecialQuery && tempData.ApplyStCd == "014008")
                        {
                            balance += DataConvert.Object2Double(tempData.BalanceFormat, 0);
                        }
                    }
                    AuthenticityQuotaDataSource = entitys;
                    if (SpecialQuery)
                    {
                        SummaryAmount = ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(balance.ToString());
                    }
                    else
                    {
                        Currency = "";
                        SummaryAmount = "";
                    }
                }
                else { IsNodata = true; }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "真实性额度管理查询失败", new Frame.CommonControl.ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Converts one raw record into a display row by copying its codes and resolving them to
        /// names through the lookup lists; a code with no match leaves its name null.
        /// </summary>
        private AuthenticityQuotaEntity GetDataSource(FxtnAthLmtMgt data)
        {
            var value = new AuthenticityQuotaEntity();
            value.ApplyStCd = data.FrCltFxTnArAdtStCd;
            // The first entry whose ParVal equals the record's status code supplies ApplyStatus.
            var stateValue = StateDataSource.Where(n => n.ParVal.Equals(data.FrCltFxTnArAdtStCd));
            value.ApplyStatus = stateValue.Count() > 0 && stateValue != null ? stateValue.FirstOrDefault().ParmNm : null;
            value.ApplyNo = data.FxTnRsrvtnBsnID;
            // The channel depends on all three channel codes together: 1/001/0001 gives "网银",
            // 1/056/0142 gives "互联", and any other combination, including missing codes, gives
            // "其它".
            if ("1".Equals(data.ChnlLrgClssCd) && "001".Equals(data.ChnlSmlCgyCd) && "0001".Equals(data.ChnlTpCd))
            {
                value.Channel = "网银";
            }
            else if ("1".Equals(data.ChnlLrgClssCd) && "056".Equals(data.ChnlSmlCgyCd) && "0142".Equals(data.ChnlTpCd))
            {
                value.Channel = "互联";
            }
            else
            {
                value.Channel = "其它";
            }
            var typeValue = PTypeDataSource.Where(n => n.ParVal.Equals(data.FrCltFxTnFndsCharCd));
            value.FndsCharCdVal = typeValue != null && typeValue.Count() > 0 ? typeValue.FirstOrDefault().ParmNm : null;
            value.FndsCharCd = data.FrCltFxTnFndsCharCd;
            // Only "01" gives "结汇"; every other value, including null, gives "售汇".
            if ("01".Equals(data.FnMktBsnTpCd))
            {
                value.BsnTpVal = "结汇";
            }
            else
            {
                value.BsnTpVal = "售汇";
            }
            value.BsnTpCd = data.FnMktBsnTpCd;
            // Null when CuryDataSource is not loaded or when no entry's CcyCd matches.
            value.CcyCdVal = CuryDataSource?.FirstOrDefault(n => n.CcyCd.Equals(data.FrCltFxTnDocCcyCd))?.CcyEngCd;
            value.CcyCd = data.FrCltFxTnDocCcyCd;
            value.ApplyMony = data.FrCltFxTnDocAmt;
            value.Balance = data.FrCltFxTnBuyExgBal;
            value.ApplyDt = data.TxnDt;
            value.CODt = data.CstAplyBuyExgCODt;
            value.Ccy1AccNo = data.FrCltFxTnCcy1AccNo;
            value.SbjCharCd = data.StatCdNmSbjCharCd;
            value.SBdyCharCd = data.StatCdNmSBdyCharCd;
            value.ExstUseCd = data.SAFEExStUseCd;
            // UpLoadState reads "已上传" when the record carries a non-empty GROUP list and "未上传"
            // otherwise.
            if (data.GROUP != null && data.GROUP.Count > 0)
            {
                value.UpLoadState = "已上传";
            }
            else
            {
                value.UpLoadState = "未上传";
            }
            value.GROUP = data.GROUP;
            value.TxnID = data.SAFETxnID;
            return value;
        }

        /// <summary>
        /// 创建查询请求
        /// </summary>
        /// <returns></returns>
        private RequestA0551E568 CreateRequest()
        {
            // Builds the normal filter request for the current company from the filter fields.
            var request = new RequestA0551E568()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
            };
            DateTime? startDT = ApplySartDateTime;
            DateTime? endDT = ApplyEndDateTime;
            // Dates are sent as yyyyMMdd text, and a null or DateTime.MinValue date becomes an
            // empty string. Unset filters below are passed as they are.
            request.AplyDt = startDT != null && startDT != DateTime.MinValue ? startDT.Value.ToString("yyyyMMdd") : string.Empty;
            request.CODt = endDT != null && endDT != DateTime.MinValue ? endDT.Value.ToString("yyyyMMdd") : string.Empty;
            request.FrCltFxTnArAdtStCd = ApplyState;
            request.FrCltFxTnFndsCharCd = ProjectType;
            request.FrCltFxTnDocCcyCd = DocumentCurrency;
            request.FxTnRsrvtnBsnID = BusinessNumber;
            
            return request;
        }

        //查询按钮事件
        private void OnRetrive()
        {
            // The page goes back to the first one before querying, so a new search does not open
            // on a later page.
            SafeLoadOperation(() =>
            {
                if (CurrentPageSize != 1)
                {
                    CurrentPageSize = 1;
                }
            });
            Refresh();
        }

        /// <summary>
        /// 额度管理增加按钮事件
        /// </summary>
        private void OnAddTrader()
        {
            // Opens the application window modally, then reloads the list without checking the
            // dialog's result.
            PurchaseForeignExApplicationWindow view = new PurchaseForeignExApplicationWindow();
            PurchaseForeignExApplicationViewModel viewModel = new PurchaseForeignExApplicationViewModel();
            view.DataContext = viewModel;
            view.ShowDialog();
            Refresh();
        }

        /// <summary>
        /// 额度管理删除按钮事件
        /// </summary>
        private void OnDeleteTrader()
        {
            // A business number is needed because the delete request identifies the record by
            // ApplyNo.
            if (SelectedAuthenticityQuota == null || string.IsNullOrEmpty(SelectedAuthenticityQuota.ApplyNo))
            {
                return;
            }

            MessageBoxResult mbr = Frame.CommonControl.ConfirmMessageBox.ShowConfirm("删除", "请确认删除该笔单据");
            if (mbr == MessageBoxResult.OK)
            {
                var request = CreateRequestA0551E668();
                try
                {
                    var response = authenticityQuotaBllService.DeleteApply(request);
                    // ProcStatus "1" counts as success and reloads the list; any other value shows
                    // a failure message and leaves the list as it is.
                    if ("1".Equals(response.ProcStatus))
                    {
                        Frame.CommonControl.ConfirmMessageBox.Show("删除！", "删除单据成功！");
                        Refresh();
                    }
                    else
                    {
                        Frame.CommonControl.ConfirmMessageBox.Show("删除", "删除单据失败！");
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "删除失败", new Frame.CommonControl.ExceptonMessageWindow());
                }
            }
        }

        private RequestA0551E668 CreateRequestA0551E668()
        {
            // Identifies the record by company and by the selected row's ApplyNo, so the caller
            // must have checked the selection first.
            RequestA0551E668 request = new RequestA0551E668
            {
                CstId = Environments.Instance.CurCompany.CompanyId,
                FxTnRsrvtnBsnID = SelectedAuthenticityQuota.ApplyNo
            };
            return request;
        }

        private void OnDeatail()
        {
            // The detail view receives ApplyNo and the currency display code, so both must be
            // present.
            if(SelectedAuthenticityQuota == null || string.IsNullOrEmpty(SelectedAuthenticityQuota.ApplyNo) || string.IsNullOrEmpty(SelectedAuthenticityQuota.CcyCdVal))
            {
                return;
            }

            AuthenticityQuotaDetailWindow view = new AuthenticityQuotaDetailWindow();
            AuthenticityQuotaDetailViewModel viewModel = new AuthenticityQuotaDetailViewModel(SelectedAuthenticityQuota.ApplyNo, SelectedAuthenticityQuota.CcyCdVal);
            view.DataContext = viewModel;
            view.ShowDialog();
        }

        /// <summary>
        /// 上传按钮事件
        /// </summary>
        private void UpLoad()
        {
            // An upload needs a selected row with a non-blank status code; otherwise the user is
            // prompted to select an application.
            var state = SelectedAuthenticityQuota?.ApplyStCd;
            if (SelectedAuthenticityQuota!=null && !string.IsNullOrWhiteSpace(state))
            {
                FileBrowseWindow view = new FileBrowseWindow()
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                };

                FileBrowseViewModel viewModel = new FileBrowseViewModel(SelectedAuthenticityQuota);
                view.DataContext = viewModel;
                // Nothing is sent unless the file dialog returns true and lists at least one file.
                if (view.ShowDialog().Value)
                {
                    if (viewModel.FileList != null && viewModel.FileList.Count > 0)
                    {
                        // The request copies the selected row's fields, then adds its ApplyNo and
                        // the chosen file names.
                        var request = GetRequestA0551E564();
                        request.FxTnRsrvtnBsnID = SelectedAuthenticityQuota.ApplyNo;
                        request.FileNmList = viewModel.FileList;
                        try
                        {
                            var response = authenticityQuotaBllService.AuthenticityApply(request);
                            // A non-null FxTnRsrvtnBsnID in the reply is shown as success. The
                            // list reloads after any reply, but not after an exception.
                            if (response.FxTnRsrvtnBsnID != null)
                            {
                                Frame.CommonControl.ConfirmMessageBox.Show("提示", "附件上传成功");
                            }
                            Refresh();
                        }
                        catch (Exception ex)
                        {
                            ExManager.ProcessException(ex, "附件提交失败", new Frame.CommonControl.ExceptonMessageWindow());
                        }
                    }
                }
            }
            else
            {
                Frame.CommonControl.ConfirmMessageBox.Show("提示", "请选中要上传附件的申请");
            }
        }

        private RequestA0551E564 GetRequestA0551E564()
        {
            // AplyDt is today's date as yyyyMMdd, not the row's ApplyDt. GetDataSource does not
            // set CtrNo, ExstUseDesc, BsnID or Rmrk, so rows built there supply whatever the
            // entity holds for those fields.
            var request = new RequestA0551E564()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                AplyDt = DateTime.Now.ToString("yyyyMMdd"),
                FrCltFxTnFndsCharCd = SelectedAuthenticityQuota.FndsCharCd,
                FnMktBsnTpCd = SelectedAuthenticityQuota.BsnTpCd,
                FrCltFxTnDocCcyCd = SelectedAuthenticityQuota.CcyCd,
                FrCltFxTnDocAmt = SelectedAuthenticityQuota.ApplyMony,
                FrCltFxTnCcy1AccNo = SelectedAuthenticityQuota.Ccy1AccNo,
                ChnlRsrvtnCtrNo = SelectedAuthenticityQuota.CtrNo,
                SAFETxnID = SelectedAuthenticityQuota.TxnID,
                StatCdNmSbjCharCd = SelectedAuthenticityQuota.SbjCharCd,
                StatCdNmSBdyCharCd = SelectedAuthenticityQuota.SBdyCharCd,
                SAFEExStUseCd = SelectedAuthenticityQuota.ExstUseCd,
                ExStDtlUseDsc = SelectedAuthenticityQuota.ExstUseDesc,
                EBnkgSetlBsnID = SelectedAuthenticityQuota.BsnID,
                Rmrk = SelectedAuthenticityQuota.Rmrk
            };
            return request;
        }

        //跳转查询按钮事件
        private void OnSpecialQuery()
        {
            // Currency is taken from the row before the page reset and the query, so the total
            // appears with that row's currency.
            Currency = SelectedAuthenticityQuota.CcyCdVal;
            SafeLoadOperation(() =>
            {
                // The page resets to 1 so the narrowed result starts at its first page.
                CurrentPageSize = 1;
            });
            if (SpecialQuery)
            {
                IntelligentQuery();
            }
            else
            {
                Refresh();
            }
        }

        /// <summary>
        /// Copies the company and the selected row's transaction id, fund type, currency, business
        /// type, account and two statistic codes. No dates, status or business number are set, so
        /// the filter fields play no part.
        /// </summary>
        private RequestA0551E568 CreateSpecialRequest()
        {
            var request = new RequestA0551E568()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                SAFETxnID = SelectedAuthenticityQuota.TxnID,
                FrCltFxTnFndsCharCd = SelectedAuthenticityQuota.FndsCharCd,
                FrCltFxTnDocCcyCd = SelectedAuthenticityQuota.CcyCd,
                FnMktBsnTpCd = SelectedAuthenticityQuota.BsnTpCd,
                FrCltFxTnCcy1AccNo = SelectedAuthenticityQuota.Ccy1AccNo,
                StatCdNmSbjCharCd = SelectedAuthenticityQuota.SbjCharCd,
                StatCdNmSBdyCharCd = SelectedAuthenticityQuota.SBdyCharCd,
            };
            return request;
        }

        /// <summary>
        /// 制单按钮事件
        /// </summary>
        private void OnMakerAction()
        {
            // A business number is needed because it becomes the message payload.
            if (SelectedAuthenticityQuota == null || string.IsNullOrEmpty(SelectedAuthenticityQuota.ApplyNo))
            {
                return;
            }
            // Example: ApplyNo "A1" gives OriginalData "A1,1".
            var applyNo=SelectedAuthenticityQuota.ApplyNo+ ",1"; // 1 直接引入
            PanelMsgDefinition msgDefinition = new PanelMsgDefinition();
            msgDefinition.FlowType = FlowType.SettlementAndSale; // 额度引入
            msgDefinition.ChnNm = "即期结售汇";
            msgDefinition.EngNm = "SettlementAndSale";
            msgDefinition.OriginalData = applyNo;
            // Sent through the messenger under PanelMsgToken, so only recipients registered for
            // that token receive it.
            MessengerInstance.Send(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
        }
    }
}
