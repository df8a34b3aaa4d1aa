/*
 * Searches the sign accounts of a selected company, shows details for the chosen account, and
 * exports the list. ViewLoaded fills the company, product, currency and cash-exchange filter
 * lists, then runs a first search if the current company was found. Refresh validates the filters,
 * resets the grid and selection, queries one page on a background task, and applies the results on
 * the UI thread. Changing SelectedBalAccInfo goes through PropertyChangedEx, which clears the
 * detail area and then synchronously loads the account details and the first page of frozen
 * amounts. Export sends the same filters to a download service in place of the paged query.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET70;
using Allemex.Communication.VO.P8.A0541ET71;
using Allemex.Communication.VO.P8.A0541ET74;
using Allemex.Communication.VO.P8.A0541ET87;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;


namespace Velritor.Plugin.Manage.ViewModel
{
    public class SignAccSearchViewModel : BasePanelItemViewModel
    {
        private ISignSeachMangeBllService signSearchMangeBllService;
        private string cstId;
        private string pdId;
        private string accountId;
        private string accountName;
        private string ccyCd;
        private string cshExCd;
        private BalAccInfGrpVO selectedBalAccInfo;
        private string opInChnFlNm;
        private string signProducts;
        private string depAcBa;
        private string avlBal;
        private int frzTotalPageCount;
        private bool isFrCltMrgnNodata;
        private ICommand searchCommand;
        private ICommand exportExcelCommand;
        private ICommand frmCurrentPageCommand;

        /// <summary>
        /// Rule-set key shared by SetValidtionRule, Refresh and OnExportExcelAction. All three must
        /// use the same string, or the validation would not find the rule.
        /// </summary>
        private readonly string retriveRule = "retriveRule";
        /// <summary>
        /// Page size for the main account list. The frozen-amount list passes its own fixed size of
        /// 22 instead.
        /// </summary>
        private readonly int perPageSize = 24;
        /// <summary>
        /// Separates product names in SignProducts and is appended to the first three display
        /// fields of each frozen-amount row.
        /// </summary>
        private readonly string splitStr = " / ";
        private ObservableCollection<CompanyInfo> companyInfoDataSource = new ObservableCollection<CompanyInfo>();
        private ObservableCollection<ProductInfo> productInfoDataSource = new ObservableCollection<ProductInfo>();
        private ObservableCollection<CcycdInfo> ccyCdDataSource = new ObservableCollection<CcycdInfo>();
        private ObservableCollection<Param> cshExCdDataSource = new ObservableCollection<Param>();
        private ObservableCollection<BalAccInfGrpVO> balAccInfoDataSource = new ObservableCollection<BalAccInfGrpVO>();
        private ObservableCollection<FrCltMrgnInfoModel> frCltMrgnInfoDataSource = new ObservableCollection<FrCltMrgnInfoModel>();
        /// <summary>
        /// Holds the page number for the frozen-amount list and starts at 1. It is passed where
        /// Refresh passes CurrentPageSize, next to the fixed size 22.
        /// </summary>
        private int frzCurrentPageSize = 1;

        public string CstId
        {
            get { return cstId; }
            set { Set<string>(() => CstId, ref cstId, value); }
        }

        public ObservableCollection<CompanyInfo> CompanyInfoDataSource
        {
            get { return companyInfoDataSource; }
            set { Set<ObservableCollection<CompanyInfo>>(() => CompanyInfoDataSource, ref companyInfoDataSource, value); }
        }

        public string PdId
        {
            get { return pdId; }
            set { Set<string>(() => PdId, ref pdId, value); }
        }

        public ObservableCollection<ProductInfo> ProductInfoDataSource
        {
            get { return productInfoDataSource; }
            set { Set<ObservableCollection<ProductInfo>>(() => ProductInfoDataSource, ref productInfoDataSource, value); }
        }

        public string AccountId
        {
            get { return accountId; }
            set { Set<string>(() => AccountId, ref accountId, value); }
        }

        public string AccountName
        {
            get { return accountName; }
            set { Set<string>(() => AccountName, ref accountName, value); }
        }

        public string CcyCd
        {
            get { return ccyCd; }
            set { Set<string>(() => CcyCd, ref ccyCd, value); }
        }

        public ObservableCollection<CcycdInfo> CcyCdDataSource
        {
            get { return ccyCdDataSource; }
            set { Set<ObservableCollection<CcycdInfo>>(() => CcyCdDataSource, ref ccyCdDataSource, value); }
        }

        public string CshExCd
        {
            get { return cshExCd; }
            set { Set<string>(() => CshExCd, ref cshExCd, value); }
        }

        public ObservableCollection<Param> CshExCdDataSource
        {
            get { return cshExCdDataSource; }
            set { Set<ObservableCollection<Param>>(() => CshExCdDataSource, ref cshExCdDataSource, value); }
        }

        public ObservableCollection<BalAccInfGrpVO> BalAccInfoDataSource
        {
            get { return balAccInfoDataSource; }
            set { Set<ObservableCollection<BalAccInfGrpVO>>(() => BalAccInfoDataSource, ref balAccInfoDataSource, value); }
        }

        public BalAccInfGrpVO SelectedBalAccInfo
        {
            get { return selectedBalAccInfo; }
            set { Set<BalAccInfGrpVO>(() => SelectedBalAccInfo, ref selectedBalAccInfo, value); }
        }

        public string OpInChnFlNm
        {
            get { return opInChnFlNm; }
            set { Set<string>(() => OpInChnFlNm, ref opInChnFlNm, value); }
        }

        public string SignProducts
        {
            get { return signProducts; }
            set { Set<string>(() => SignProducts, ref signProducts, value); }
        }

        public string DepAcBa
        {
            get { return depAcBa; }
            set { Set<string>(() => DepAcBa, ref depAcBa, value); }
        }

        public string AvlBal
        {
            get { return avlBal; }
            set { Set<string>(() => AvlBal, ref avlBal, value); }
        }

        public ObservableCollection<FrCltMrgnInfoModel> FrCltMrgnInfoDataSource
        {
            get { return frCltMrgnInfoDataSource; }
            set { Set<ObservableCollection<FrCltMrgnInfoModel>>(() => FrCltMrgnInfoDataSource, ref frCltMrgnInfoDataSource, value); }
        }

        public int FrzCurrentPageSize
        {
            get { return frzCurrentPageSize; }
            set { Set<int>(() => FrzCurrentPageSize, ref frzCurrentPageSize, value); }
        }

        public int FrzTotalPageCount
        {
            get { return frzTotalPageCount; }
            set { Set<int>(() => FrzTotalPageCount, ref frzTotalPageCount, value); }
        }

        public bool IsFrCltMrgnNodata
        {
            get { return isFrCltMrgnNodata; }
            set { Set<bool>(() => IsFrCltMrgnNodata, ref isFrCltMrgnNodata, value); }
        }

        public ICommand SearchCommand
        {
            get
            {
                if (searchCommand == null)
                    searchCommand = new RelayCommand(OnRetriveAction);
                return searchCommand;
            }
        }

        public ICommand ExportExcelCommand
        {
            get
            {
                if (exportExcelCommand == null)
                    exportExcelCommand = new RelayCommand(OnExportExcelAction);
                return exportExcelCommand;
            }
        }

        public ICommand FrmCurrentPageCommand
        {
            get
            {
                if (frmCurrentPageCommand == null)
                    frmCurrentPageCommand = new RelayCommand<int>(OnFrzCurrentPageAction);
                return frmCurrentPageCommand;
            }
        }

        public SignAccSearchViewModel()
        {
            // The BLL service is created once per view model, and every query and detail call goes
            // through this instance.
            this.signSearchMangeBllService = new SignSeachMangeBllService();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The filter lists are filled before the search runs. InitCompanyDataSource sets CstId
            // only when the current company is in the list, so the automatic Refresh happens only
            // in that case.
            this.SafeLoadOperation(() =>
            {
                InitCompanyDataSource();
                InitProductDataSource();
                InitCcyCdDataSource();
                InitCshExCdDataSource();
                if (!string.IsNullOrWhiteSpace(this.CstId))
                {
                    Refresh();
                }
            });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Matched by name, so this string must equal the property's name. Old details are
            // cleared first so they never stay next to a new selection. A null selection, as set
            // by Refresh, just leaves the detail area empty.
            if ("SelectedBalAccInfo" == propertyName)
            {
                ClearAccDetails();
                this.IsFrCltMrgnNodata = false;
                if (this.SelectedBalAccInfo != null)
                {
                    // Both loads run on the thread that changed the selection. The frozen list
                    // uses whatever FrzCurrentPageSize ClearAccDetails left.
                    EnrichBalAccDetail(this.SelectedBalAccInfo);
                    RefreshFrCltMrgnDetail(this.SelectedBalAccInfo);
                }
            }
        }

        private void InitCompanyDataSource()
        {
            var companyList = Environments.Instance.CompanyList;
            var currentCompany = Environments.Instance.CurCompany;

            foreach (var company in companyList)
            {
                // Items are added to the existing collection rather than replacing it.
                this.CompanyInfoDataSource.Add(company.Clone());
            }

            // currentCompany is dereferenced inside the predicate, so it must be set whenever the
            // list has entries. If no id matches, CstId keeps its previous value.
            var selected = this.CompanyInfoDataSource.FirstOrDefault(p => p.CompanyId == currentCompany.CompanyId);
            if (selected != null)
            {
                this.CstId = selected.CompanyId;
            }
        }

        private void InitProductDataSource()
        {
            try
            {
                var products = ProductCache.Instance.GetProductByHire(ProductHierEnum.First);
                if (products != null && products.Count > 0)
                {
                    foreach (var product in products)
                    {
                        // Three first-level products, identified by the ids held in
                        // ApplicationContext, are left out of the product filter.
                        if (product.PdId != ApplicationContext.BondFirstPdId && product.PdId != ApplicationContext.SmbsncdFirstPdId && product.PdId != ApplicationContext.CcyFirstPdId)
                        {
                            this.ProductInfoDataSource.Add(product.Clone());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取产品信息失败", true);
            }
        }

        private void InitCcyCdDataSource()
        {
            try
            {
                var ccyCdInfos = PairCache.Instance.GetCcycdInfos();
                // The collection is replaced only when the cache returns entries. Otherwise the
                // previous, initially empty, collection stays bound.
                if (ccyCdInfos != null && ccyCdInfos.Count > 0)
                {
                    this.CcyCdDataSource = new ObservableCollection<CcycdInfo>(ccyCdInfos);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取币种信息失败", true);
            }
        }

        private void InitCshExCdDataSource()
        {
            // The same source entity id is used in Refresh to turn each row's CshExCd into a
            // display name. The filter and the grid therefore read from one parameter list.
            var cshExCdParams = ParamHandler.Instance.GetParamBySrcEntId("103896");
            this.CshExCdDataSource = ParamHelper.ToObservableCollectionWithClone(cshExCdParams, true);
        }

        private void OnRetriveAction()
        {
            // A new search always starts at page 1, so new filters are never combined with an old
            // page. The value is assigned only when it differs.
            if (this.CurrentPageSize != 1)
            {
                this.CurrentPageSize = 1;
            }
            Refresh();
        }

        /// <summary>
        /// Paging from the base class re-runs the query. The override reads CurrentPageSize, not
        /// the currentPage argument.
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            Refresh();
        }

        private void Refresh()
        {
            // When the rule fails, for example because no company is selected, nothing is cleared
            // or queried.
            if (this.Validate(retriveRule))
            {
                // These resets run on the calling thread before the background task starts. The
                // grid therefore empties at once, and the frozen area is marked empty while the
                // selection is dropped.
                this.IsNodata = false;
                this.BalAccInfoDataSource.Clear();
                this.IsFrCltMrgnNodata = true;
                this.SelectedBalAccInfo = null;

                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                {
                    try
                    {
                        var request = new RequestA0541ET70()
                        {
                            CstID = this.CstId,
                            PDID = this.PdId,
                            AccID = this.AccountId,
                            AccNm = this.AccountName,
                            CcyCd = this.CcyCd,
                            CshExCd = this.CshExCd
                        };
                        ResponseMsgBodyComb pageParam = null;
                        // pageParam is filled through ref by the service, and SetPageInfo reads it
                        // afterwards.
                        var list = signSearchMangeBllService.RetriveSignAccount(request, this.CurrentPageSize, perPageSize, ref pageParam);

                        // Results are marshalled to the UI thread because the bound collections
                        // and flags are changed there.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Page info is applied even when the list is empty, so the pager
                            // reflects the latest response.
                            this.SetPageInfo(pageParam);
                            if (list != null && list.Count > 0)
                            {
                                foreach (var item in list)
                                {
                                    // Each row gets the CstId it was searched with.
                                    // EnrichBalAccDetail and RefreshFrCltMrgnDetail read
                                    // balAccInfo.CstId from the row, not from the filter.
                                    item.CstId = this.CstId;
                                    item.CcycdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103891", item.CcyCd);
                                    var cshExCdName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103896", item.CshExCd);
                                    // A cash-exchange code with no parameter name is shown as the
                                    // raw code. For example, a code with no entry displays that
                                    // code unchanged.
                                    item.CshexCdVal = string.IsNullOrEmpty(cshExCdName) ? item.CshExCd : cshExCdName;
                                }
                                // A new collection replaces the bound one in a single assignment,
                                // rather than adding items one by one.
                                this.BalAccInfoDataSource = new ObservableCollection<BalAccInfGrpVO>(list);
                                return;
                            }
                            // Reached only when the list is null or empty, because a populated
                            // list returns early.
                            this.IsNodata = true;
                        });
                    }
                    catch (Exception ex)
                    {
                        // Failures from the background query are also shown on the UI thread, in a
                        // message window.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "查询签约账号列表失败", new ExceptonMessageWindow());
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Runs synchronously. A null response throws inside the try and is reported through
        /// ExManager like any other failure. SignProducts is left at the null set by
        /// ClearAccDetails when there are no sign entries.
        /// </summary>
        private void EnrichBalAccDetail(BalAccInfGrpVO balAccInfo)
        {
            try
            {
                var response = signSearchMangeBllService.RetriveAccountDetails(balAccInfo.PDID, balAccInfo.CstId, balAccInfo.AccID, balAccInfo.CcyCd, balAccInfo.CshExCd);
                this.OpInChnFlNm = response.OpInChnFlNm;
                this.DepAcBa = GetAmountDesc(response.DepAcBa);
                this.AvlBal = GetAmountDesc(response.AvlBal);

                var signInfos = response.PdSignInfGrp;
                if (signInfos != null && signInfos.Count > 0)
                {
                    string products = "";
                    int count = signInfos.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var signInfo = signInfos[i];
                        // A product missing from the second-level cache is shown by its raw PDID.
                        // For example, ids A, B and C, where only B is uncached, give "NameA / B /
                        // NameC".
                        var product = ProductCache.Instance.GetProductByPdId(ProductHierEnum.Second, signInfo.PDID);
                        string productName = product == null ? signInfo.PDID : product.PdNm;
                        // The separator follows every name except the last, so there is no
                        // trailing " / ".
                        if (i < count - 1)
                        {
                            products = products + productName + splitStr;
                        }
                        else
                        {
                            products += productName;
                        }
                    }
                    this.SignProducts = products;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询签约账号详情失败", true);
            }
        }

        private void OnFrzCurrentPageAction(int page)
        {
            // Without a selected account nothing happens. Otherwise the list is cleared and
            // reloaded for the page in FrzCurrentPageSize.
            if (this.SelectedBalAccInfo != null)
            {
                this.IsFrCltMrgnNodata = false;
                this.FrCltMrgnInfoDataSource.Clear();
                RefreshFrCltMrgnDetail(this.SelectedBalAccInfo);
            }
        }

        private void RefreshFrCltMrgnDetail(BalAccInfGrpVO balAccInfo)
        {
            try
            {
                var request = new RequestA0541ET87()
                {
                    CstID = balAccInfo.CstId,
                    AccID = balAccInfo.AccID,
                    CcyCd = balAccInfo.CcyCd,
                    CshExCd = balAccInfo.CshExCd
                };
                ResponseMsgBodyComb pageParam = null;
                // Fixed page size of 22 for frozen amounts, separate from perPageSize.
                var frzAmts = signSearchMangeBllService.RetriveFnmktFrzAmts(request, this.FrzCurrentPageSize, 22, ref pageParam);

                if (pageParam != null)
                {
                    int currTotalPage = pageParam.CurrTotalPage;
                    int totalPage = pageParam.TotalPage;
                    // A total of zero resets the count and moves the page back to 1. If
                    // currTotalPage exceeds totalPage, FrzTotalPageCount keeps its previous value.
                    // For example, currTotalPage 3 with totalPage 2 changes nothing.
                    if (totalPage == 0)
                    {
                        this.FrzTotalPageCount = 0;
                        this.SafeLoadOperation(() =>
                        {
                            this.FrzCurrentPageSize = 1;
                        });
                    }
                    else if (currTotalPage <= totalPage)
                    {
                        this.FrzTotalPageCount = totalPage;
                    }
                }

                // A null or empty result sets the no-data flag. Otherwise rows are appended to the
                // existing collection, which callers clear beforehand.
                if (frzAmts != null && frzAmts.Count() > 0)
                {
                    foreach (var frzAmt in frzAmts)
                    {
                        var model = new FrCltMrgnInfoModel();
                        // The first three fields end with splitStr and the amount does not. For
                        // example, the id R1 becomes "R1 / ".
                        model.FrCltFnMkTnARId = frzAmt.FrCltFnMkTnARID + splitStr;
                        var product = ProductCache.Instance.GetProductByPdId(ProductHierEnum.Second, frzAmt.FnMkTnTpCd);
                        // An uncached product code falls back to the raw FnMkTnTpCd.
                        string productName = product == null ? frzAmt.FnMkTnTpCd : product.PdNm;
                        model.FnMkTnVal = productName + splitStr;
                        // The currency has no fallback to the raw code. An unknown currency leaves
                        // only the separator.
                        string ccyName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103891", frzAmt.CcyCd);
                        model.CcyVal = ccyName + splitStr;
                        model.FnMktFrzAmt = GetAmountDesc(frzAmt.FnMktFrzAmt);
                        this.FrCltMrgnInfoDataSource.Add(model);
                    }
                }
                else
                {
                    this.IsFrCltMrgnNodata = true;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询冻结保证金详情失败", true);
            }
        }

        private void ClearAccDetails()
        {
            // Paging is reset inside SafeLoadOperation, as at the zero-total branch of
            // RefreshFrCltMrgnDetail. The text fields and the frozen list are cleared directly.
            this.SafeLoadOperation(() =>
            {
                this.FrzCurrentPageSize = 1;
                this.FrzTotalPageCount = 0;
            });
            this.OpInChnFlNm = null;
            this.SignProducts = null;
            this.DepAcBa = null;
            this.AvlBal = null;
            this.FrCltMrgnInfoDataSource.Clear();
        }

        private void OnExportExcelAction()
        {
            // Export uses the same rule as the search, so it also requires a company.
            if (this.Validate(retriveRule))
            {
                try
                {
                    string filePath = SaveFileHelper.SaveFileDialog("签约账号" + DateTime.Now.ToString("yyyyMMddHHmmddss"), "excel文档*.xlsx|*.xls");
                    // Cancelling the save dialog returns without sending any request.
                    if (string.IsNullOrEmpty(filePath))
                    {
                        return;
                    }
                    // Carries the same filters as the search request but no paging arguments, so
                    // the download call is not limited to the current page.
                    var request = new RequestA0541ET71()
                    {
                        PDID = this.PdId,
                        AccNm = this.AccountName,
                        AccID = this.AccountId,
                        CcyCd = this.CcyCd,
                        CshExCd = this.CshExCd,
                        CstID = this.CstId
                    };
                    // The service code and file path are passed together. The success box shows
                    // only when Download returns without throwing.
                    CommonService.Download(request, "A0541ET71", filePath);
                    ConfirmMessageBox.Show("导出签约账号列表成功");
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导出签约账号列表失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Parses the text as a decimal and formats it with group separators and two decimals. For
        /// example, "1234567.5" becomes "1,234,567.50". Text that does not parse, such as "--", is
        /// returned unchanged.
        /// </summary>
        private string GetAmountDesc(string nval)
        {
            decimal? amount = nval.ToNullableDecimal();
            if (!amount.HasValue)
            {
                return nval;
            }
            // Group and decimal symbols follow the current culture.
            return amount.Value.ToString("#,##0.00");
        }

        protected override void SetValidtionRule()
        {
            this.RuleSet(retriveRule, () =>
            {
                // The rule is tied to CstId and its condition is a blank or whitespace CstId. It
                // is the only check applied before both search and export.
                this.RuleFor<string>(() => CstId)
                    .When(() => string.IsNullOrWhiteSpace(CstId))
                    .WithMessge("请选择关联公司");
            });
        }
    }
}
