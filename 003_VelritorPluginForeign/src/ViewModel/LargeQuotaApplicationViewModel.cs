/*
 * Backs a WPF panel that searches large-amount quota applications for the current company a page
 * at a time and runs apply, modify, delete and order actions on the chosen row. ViewLoaded fills
 * the filter lists from the parameter cache and runs the first query. Select builds a request from
 * the filter fields, runs it through a query task, then assigns a new list, sorted by application
 * number, on the UI thread. PropertyChangedEx rebuilds the currency pair and direction lists when
 * BusinessTypeCd changes, and reloads when CurrentPageSize changes. Choosing a row sets
 * ButtonEnable from its channel and status, and the commands act on the backing field of the
 * selected row.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E652;
using Allemex.Communication.VO.P8.A0551EA21;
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
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 大额额度申请VM
    /// </summary>
    public class LargeQuotaApplicationViewModel : BasePanelItemViewModel
    {

        /// <summary>
        /// Used by OnDeleteAction, which deletes an application by its number; it is created here
        /// rather than passed in.
        /// </summary>
        private Bll.Service.ILargeQuotaApplicationBllService iLargeQuotaApplicationBllService = new Bll.Service.LargeQuotaApplicationBllService();

        /// <summary>
        /// Runs the paged list query in Select and fills the paging response through its ref
        /// argument.
        /// </summary>
        private Bll.Service.ILargeQuotaSelectBllService iLargeQuotaSelectBllService = new Bll.Service.LargeQuotaSelectBllService();

        /// <summary>
        /// 参数缓存
        /// </summary>
        private Allemex.Common.StaticData.ParamHandler paramhandler = Allemex.Common.StaticData.ParamHandler.Instance;
        /// <summary>
        /// 每页显示多少条数据
        /// </summary>
        private readonly int perPageSize = 25;
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            // Read again on every access, so each request carries whichever company is current
            // when CreateSearchRequest runs.
            get { return Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId; }
        }

        /// <summary>
        /// 申请起始日期
        /// </summary>
        private DateTime issuestartdate = DateTime.Today.AddYears(-1);
        /// <summary>
        /// The default search window runs from one year before today to today; CreateSearchRequest
        /// sends both ends as yyyyMMdd strings.
        /// </summary>
        public DateTime IssuSartDateTime
        {
            get
            {
                return issuestartdate;
            }
            set
            {
                Set<DateTime>("IssuSartDateTime", ref issuestartdate, value, false);
            }
        }

        /// <summary>
        /// 申请终止日期
        /// </summary>
        private DateTime issueenddatetime = DateTime.Today;
        public DateTime IssuEndDateTime
        {
            get
            {
                return issueenddatetime;
            }
            set
            {
                Set<DateTime>("IssuEndDateTime", ref issueenddatetime, value, false);
            }
        }

        /// <summary>
        /// 大额额度列表
        /// </summary>
        private ObservableCollection<LargeQuotaEntity> largequotalist;
        /// <summary>
        /// Select assigns a whole new collection rather than filling one in place. It also clears
        /// the old one first, so the grid is empty while the query runs.
        /// </summary>
        public ObservableCollection<LargeQuotaEntity> LargequotaList
        {
            get { return largequotalist; }
            set
            {
                Set<ObservableCollection<LargeQuotaEntity>>("LargequotaList", ref largequotalist, value);
            }

        }

        /// <summary>
        /// 选中大额额度申请明细
        /// </summary>
        private LargeQuotaEntity selectedlargequota;
        /// <summary>
        /// The getter never returns null: it replaces a null backing field with a new empty entity.
        /// The setter stores the value, then sets ButtonEnable from the row's channel code and
        /// status. A row with a null Status leaves ButtonEnable unchanged. Assigning null, as
        /// Select does, lets the setter's own reads of this getter store a fresh empty entity in
        /// the backing field. This is why the commands check ApplicationNumber as well as null.
        /// </summary>
        public LargeQuotaEntity SelectedLargeQuota
        {
            get
            {
                if (selectedlargequota == null)
                {
                    selectedlargequota = new LargeQuotaEntity();
                }
                return selectedlargequota;
            }
            set
            {
                if (SelectedLargeQuota != null && selectedlargequota != null)
                {

                    Set<LargeQuotaEntity>("SelectedLargeQuota", ref selectedlargequota, value);
                    string channeltype = "";
                    // A missing or blank channel code becomes an empty string, so it falls into
                    // the online-banking branch below.
                    if (!String.IsNullOrWhiteSpace(SelectedLargeQuota.ChnlTpCd))
                    {
                        channeltype = SelectedLargeQuota.ChnlTpCd;
                    }

                    if (SelectedLargeQuota.Status == null)
                    {
                        return;
                    }

                    // Example: channel "0003" gives "01" whatever the status. Any other channel
                    // with status "084024" or "061005" gives "02".
                    if (channeltype == "0003")   //交易员渠道
                    {
                        ButtonEnable = "01";
                    }
                    else   //网银渠道
                    {
                        // For status "091068", only channel "0142" gets "03". Any other channel
                        // gets "01".
                        if (SelectedLargeQuota.Status.Equals("091068"))
                        {
                            if (channeltype == "0142")
                            {
                                ButtonEnable = "03";
                            }
                            else
                            {
                                ButtonEnable = "01";
                            }
                        }
                        else if (SelectedLargeQuota.Status.Equals("084024") || SelectedLargeQuota.Status.Equals("061005"))
                        {
                            ButtonEnable = "02";
                        }
                        else
                        {
                            // Every unmatched status resets to "01", the same value that Select
                            // and OnSelectAction set.
                            ButtonEnable = "01";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 币种对
        /// </summary>
        private ObservableCollection<CCYPAIRVo> currencypairlist = new ObservableCollection<CCYPAIRVo>();

        /// <summary>
        /// GetCurrencyPairList replaces this collection. CurrencyPair is sent as CcyPairEngShtNm
        /// and is not cleared when the list is replaced.
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get { return currencypairlist; }
            set
            {
                Set<ObservableCollection<CCYPAIRVo>>("CurrencyPairList", ref currencypairlist, value, false);
            }
        }

        /// <summary>
        /// 选中币种对
        /// </summary>
        private string currencypair;

        public string CurrencyPair
        {
            get { return currencypair; }
            set
            {
                Set<string>("CurrencyPair", ref currencypair, value, false);
            }
        }

        /// <summary>
        /// 金额类型列表
        /// </summary>
        private ObservableCollection<Param> frCltFxTnPDTpCdlist = new ObservableCollection<Param>();

        /// <summary>
        /// ViewLoaded fills this once with only the entries whose ParVal is "01" or "02". The
        /// chosen value feeds both GetCurrencyPairList and the search request.
        /// </summary>
        public ObservableCollection<Param> FrCltFxTnPDTpCdlist
        {
            get { return frCltFxTnPDTpCdlist; }
            set
            {
                Set<ObservableCollection<Param>>("FrCltFxTnPDTpCdlist", ref frCltFxTnPDTpCdlist, value, false);
            }
        }

        /// <summary>
        ///  选中金额类型
        /// </summary>
        private string frCltFxTnPDTpCd = string.Empty;
        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            set
            {
                Set<string>("FrCltFxTnPDTpCd", ref frCltFxTnPDTpCd, value, false);
            }
        }

        /// <summary>
        /// 申请状态类型
        /// </summary>
        private ObservableCollection<Param> applicationStatuslist = new ObservableCollection<Param>();
        /// <summary>
        /// ViewLoaded replaces this with the first six entries of the status parameter list.
        /// </summary>
        public ObservableCollection<Param> ApplicationStatusList
        {
            get
            {
                return applicationStatuslist;
            }
            set
            {
                Set<ObservableCollection<Param>>("ApplicationStatusList", ref applicationStatuslist, value, false);
            }
        }

        /// <summary>
        /// 选中申请状态
        /// </summary>
        private string applicationStatusCd = string.Empty;
        public string ApplicationStatusCd
        {
            get
            {
                return applicationStatusCd;
            }
            set
            {
                Set<string>("ApplicationStatusCd", ref applicationStatusCd, value, false);
            }
        }

        /// <summary>
        /// 业务类型列表
        /// </summary>
        private ObservableCollection<Param> businessTypelist = new ObservableCollection<Param>();
        /// <summary>
        /// ViewLoaded fills this with ParVal "01", "02" and "03" only. These are the three values
        /// that OnOrderMakingAction routes.
        /// </summary>
        public ObservableCollection<Param> BusinessTypeList
        {
            get { return businessTypelist; }
            set
            {
                Set<ObservableCollection<Param>>("BusinessTypeList", ref businessTypelist, value, false);
            }
        }

        /// <summary>
        /// 选中业务类型
        /// </summary>
        private string businessTypeCd = "";
        public string BusinessTypeCd
        {
            get { return businessTypeCd; }
            set
            {
                Set<string>("BusinessTypeCd", ref businessTypeCd, value, false);
            }
        }

        /// <summary>
        /// 货币1方向类型
        /// </summary>
        private List<Param> AllCcy1Directionlist = new List<Param>();
        /// <summary>
        /// AllCcy1Directionlist keeps the full direction list loaded in ViewLoaded. This list shows
        /// only its first two entries, or none when BusinessTypeCd is "01" or "02".
        /// </summary>
        private ObservableCollection<Param> ccy1Directionlist = new ObservableCollection<Param>();
        public ObservableCollection<Param> Ccy1DirectionList
        {
            get { return ccy1Directionlist; }
            set
            {
                Set<ObservableCollection<Param>>("Ccy1DirectionList", ref ccy1Directionlist, value, false);
            }
        }

        /// <summary>
        /// 选中货币1方向类型
        /// </summary>
        private string ccy1DirectionCd = string.Empty;
        public string Ccy1DirectionCd
        {
            get { return ccy1DirectionCd; }
            set
            {
                Set<string>("Ccy1DirectionCd", ref ccy1DirectionCd, value, false);
            }
        }

        /// <summary>
        /// 按钮是否可以使用
        /// </summary>
        private string btnEnable = "01";
        /// <summary>
        /// Starts at "01" and is set from the selected row's channel and status. Select and
        /// OnSelectAction reset it to "01". The shown code only produces "01", "02" and "03".
        /// </summary>
        public string ButtonEnable
        {
            get { return btnEnable; }
            set
            {
                Set<string>("ButtonEnable", ref btnEnable, value, false);
            }
        }

        /// <summary>
        /// Each command field is created by its getter on first access and reused afterwards.
        /// </summary>
        private ICommand selectCommand;

        private ICommand applicationCommand;

        private ICommand modifyCommand;

        private ICommand deleteCommand;

        private ICommand orderMakingCommand;

        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                return selectCommand ?? (selectCommand = new RelayCommand(OnSelectAction));
            }
        }

        /// <summary>
        /// 额度申请
        /// </summary>
        public ICommand ApplicationCommand
        {
            get
            {
                return applicationCommand ?? (applicationCommand = new RelayCommand(OnApplicationAction));
            }
        }

        /// <summary>
        /// 额度修改
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                return modifyCommand ?? (modifyCommand = new RelayCommand(OnModifyAction));
            }
        }

        /// <summary>
        /// 额度删除
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new RelayCommand(OnDeleteAction));
            }
        }

        /// <summary>
        /// 下单
        /// </summary>
        public ICommand OrderMakingCommand
        {
            get
            {
                return orderMakingCommand ?? (orderMakingCommand = new RelayCommand(OnOrderMakingAction));
            }
        }

        /// <summary>
        /// 获取币种对列表
        /// </summary>
        private void GetCurrencyPairList()
        {
            // The code stays empty when FrCltFxTnPDTpCd is neither "01" nor "02", as it is before
            // an amount type is chosen, and the empty code still goes to the pair cache. Example:
            // amount type "02" with business type "03" gives "00001001"; amount type "01" with
            // business type "01" gives "00000998".
            string fnMkPdCd = "";   //产品代码

            //即期币种对查询依据金额类型和业务类型
            //远期买卖和远期结售汇查询 FrCltFxTnPDTpCd  01 近端 02 远端  
            //业务类型中只有远期买卖 是全部币种对
            if (FrCltFxTnPDTpCd == "01")
            {
                //远期买卖  远期结售  远期掉期 近端
                fnMkPdCd = (BusinessTypeCd == "01" || BusinessTypeCd == "02") ? "00000998" : "00000999";

            }
            else if (FrCltFxTnPDTpCd == "02")
            {
                //远期买卖 远期结售 远期掉期 远端
                fnMkPdCd = (BusinessTypeCd == "01" || BusinessTypeCd == "02") ? "00001000" : "00001001";

            }
            // Passes the product code with the fixed filters "01" and "". The helper then converts
            // the result before it replaces CurrencyPairList as a new collection.
            List<CCYPAIRVo> netclist = Allemex.Common.Cache.PairCache.Instance.GetListCCYPAIR(fnMkPdCd, "01", "");    //获取币种对列表

            //转换
            CurrencyPairList = new ObservableCollection<CCYPAIRVo>(ForeignHelper.ForeignHelper.Instance.GetSingleCurrencyPairList(netclist));
        }

        /// <summary>
        /// 视图加载完成事件
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Sets up the filter lists inside SafeLoadOperation; the first Select call runs after
            // this block, outside it.
            SafeLoadOperation(() =>
            {
                //币种对列表初始化
                GetCurrencyPairList();

                //查询币种对的金额类型
                List<Param> ccyPairParam = paramhandler.GetParamBySrcEntId("129562");

                // A null or empty parameter list is skipped, leaving the amount-type list empty.
                if (ccyPairParam != null && ccyPairParam.Count > 0)
                {
                    foreach (Param param in ccyPairParam)
                    {
                        //近端 远端
                        if (param.ParVal == "01" || param.ParVal == "02")
                        {
                            FrCltFxTnPDTpCdlist.Add(param);
                        }
                    }
                }

                List<Param> Type = paramhandler.GetParamBySrcEntId("114551");
                //即期买卖 即期结售 远期买卖 远期结售 掉期
                if (Type != null && Type.Count > 0)
                {
                    foreach (Param param in Type)
                    {
                        //即期买卖 即期结售 远期结售
                        if (param.ParVal == "01" || param.ParVal == "02" || param.ParVal == "03")
                        {
                            BusinessTypeList.Add(param);
                        }
                    }
                }

                // The next loop indexes the first six entries directly. The status parameter list
                // must hold at least six items, or the indexer throws.
                List<Param> Status = paramhandler.GetParamBySrcEntId(ParamKeys.KeyFrCltFxTnPcsgStCd);

                ApplicationStatusList = new ObservableCollection<Param>();
                for (var i = 0; i < 6; i++)
                {
                    ApplicationStatusList.Add(Status[i]);
                }

                // Kept whole so PropertyChangedEx can rebuild Ccy1DirectionList from its first two
                // entries, which must exist.
                AllCcy1Directionlist = paramhandler.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);

                for (var i = 0; i < 2; i++)
                {
                    Ccy1DirectionList.Add(AllCcy1Directionlist[i]);
                }
            });
            // The first query uses the defaults: the past year of dates and empty codes for every
            // other filter.
            Select();
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            //业务类型修改事件 币种对和货币1方向的查询条件
            if (propertyName == "BusinessTypeCd")
            {
                //币种对列表更随业务类型变化
                GetCurrencyPairList();
                // Business types "01" and "02" get an empty direction list; any other value gets
                // the first two directions back. A new collection is assigned each time rather
                // than cleared, so bound views see a property change. Ccy1DirectionCd keeps its
                // previous value either way, and CreateSearchRequest still sends it.
                if (BusinessTypeCd == "01" || BusinessTypeCd == "02")
                {
                    //只有远期掉期才有货币1方向
                    Ccy1DirectionList = new ObservableCollection<Param>();
                }
                else
                {
                    Ccy1DirectionList = new ObservableCollection<Param>();
                    for (var i = 0; i < 2; i++)
                    {
                        Ccy1DirectionList.Add(AllCcy1Directionlist[i]);
                    }
                }
            }

            // CurrentPageSize is the page number that Select passes to the query, so each change
            // reloads that page.
            if (propertyName == "CurrentPageSize")
            {
                Select();
            }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        private void OnSelectAction()
        {
            // Moves back to page 1 so a new search does not open on a later page. Through the
            // CurrentPageSize branch of PropertyChangedEx, this reset can also start a query
            // besides the Select call below.
            SafeLoadOperation(() =>
            {
                //如果不是第一页 则修改当前页为1
                if (CurrentPageSize != 1)
                {
                    CurrentPageSize = 1;
                }
            });
            Select();
            SelectedLargeQuota = null;
            ButtonEnable = "01";
        }

        /// <summary>
        /// 查询列表提取的方法
        /// </summary>
        private void Select()
        {
            // Clears the selection and button state before querying, so no command acts on a row
            // from the old list.
            SelectedLargeQuota = null;
            ButtonEnable = "01";
            IsNodata = false;
            // Null-conditional because LargequotaList is null until the first query finishes.
            LargequotaList?.Clear();
            // The query body runs through TaskQueryFactory. Results and errors are marshalled to
            // the UI thread with DispatcherHelper.CheckBeginInvokeOnUI, because bound collections
            // and page info must be changed there.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    //创建请求类
                    RequestA0551E652 requestmodel = CreateSearchRequest();

                    //大额额度申请列表信息
                    ResponseMsgBodyComb pageParam = null;
                    // CurrentPageSize and perPageSize (25) pick the page. The service fills
                    // pageParam through ref, and SetPageInfo then receives it.
                    List<BigAmtGroup> largeQuotaSelectGrp = iLargeQuotaSelectBllService.Select(requestmodel, CurrentPageSize, perPageSize, ref pageParam);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(pageParam);
                        ObservableCollection<LargeQuotaEntity> newlargequotaList = new ObservableCollection<LargeQuotaEntity>();
                        if (largeQuotaSelectGrp != null && largeQuotaSelectGrp.Count > 0)
                        {
                            //遍历插入的大额额度信息
                            foreach (BigAmtGroup databaseinfo in largeQuotaSelectGrp)
                            {
                                //转换
                                LargeQuotaEntity largequota = Conveter2LargeQuotaEntity(databaseinfo);
                                newlargequotaList.Add(largequota);
                            }
                        }
                        else
                        {
                            // IsNodata becomes true for both a null and an empty result; the list
                            // is still replaced with an empty collection.
                            IsNodata = true;
                        }
                        // Sorts with the default string comparison on ApplicationNumber, so "A10"
                        // comes before "A9"; the service's own order is not kept.
                        newlargequotaList = new ObservableCollection<LargeQuotaEntity>(newlargequotaList.OrderBy(n => n.ApplicationNumber));
                        LargequotaList = newlargequotaList;
                    });
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The failure is reported through ExManager on the UI thread. The list
                        // stays empty because it was cleared before the query.
                        ExManager.ProcessException(ex, "A0551E652大额额度列表查询失败", new ExceptonMessageWindow());
                    });
                }
                Task.Delay(300);
            });


        }

        /// <summary>
        /// 创建请求类A0551E652
        /// </summary>
        /// <returns></returns>
        private RequestA0551E652 CreateSearchRequest()
        {
            // Builds the request from the current filter fields; empty codes pass through
            // unchanged.
            RequestA0551E652 requestmodel = new RequestA0551E652();
            // The source properties are not nullable, so HasValue always holds. Only
            // DateTime.MinValue yields an empty date string; any other date becomes eight digits
            // of year, month and day.
            DateTime? startdatetime = IssuSartDateTime;
            DateTime? enddatetime = IssuEndDateTime;
            //申请日期
            requestmodel.AplyDt = startdatetime.HasValue && startdatetime.Value != DateTime.MinValue ? startdatetime.Value.ToString("yyyyMMdd") : string.Empty;
            //失效日期
            requestmodel.CODt = enddatetime.HasValue && enddatetime.Value != DateTime.MinValue ? enddatetime.Value.ToString("yyyyMMdd") : string.Empty;
            //金额类型
            requestmodel.FrCltFxTnPDTpCd = FrCltFxTnPDTpCd;
            //申请状态
            requestmodel.FrCltFxTnPcsgStCd = applicationStatusCd;
            //业务类型
            requestmodel.FnMktBsnTpCd = businessTypeCd;
            //币种对
            requestmodel.CcyPairEngShtNm = currencypair;
            //货币1方向
            requestmodel.FnMkTnDrcCd = ccy1DirectionCd;
            //客户类型
            requestmodel.RqsMsgIDNo = "1";
            // Taken from the company that is current at the time of the call.
            requestmodel.CstID = CstID;
            return requestmodel;
        }

        /// <summary>
        /// 大额额度列表信息转换
        /// </summary>
        /// <param name="databaseinfo"></param>
        /// <returns></returns>
        private LargeQuotaEntity Conveter2LargeQuotaEntity(BigAmtGroup databaseinfo)
        {
            // Maps one response row to a grid entity, keeping codes as received and reformatting
            // amounts and dates for display.
            LargeQuotaEntity largequota = new LargeQuotaEntity();
            //申请单状态
            largequota.Status = databaseinfo.FrCltFxTnPcsgStCd;
            //申请编号
            largequota.ApplicationNumber = databaseinfo.FrCltFnMkTnARID;
            //币种对
            largequota.CurrencyPair = databaseinfo.CcyPairEngShtNm;
            //业务类型
            largequota.BusinessType = databaseinfo.FnMktBsnTpCd;

            //交易类型 用于判定修改按钮是否可用
            largequota.FrCltFxTnPDTpCd = databaseinfo.FrCltFxTnPDTpCd;
            // FnMkTnTpCd is stored on the entity and also chooses the account mapping below.
            largequota.FnMkTnTpCd = databaseinfo.FnMkTnTpCd;

            //项目编号
            largequota.ProjectType = databaseinfo.FrCltFxTnFndsCharCd;
            //货币1账号
            largequota.Currency1Account = databaseinfo.FrCltFxTnDslCcy1AccNo;
            //产品类型      业务代码为远期远期结售汇的情况有所不同 用于查询列表使用
            if (databaseinfo.FnMkTnTpCd.Equals("00000998") || databaseinfo.FnMkTnTpCd.Equals("00001000"))
            {
                // This branch takes rows with product code "00000998" or "00001000", the codes
                // GetCurrencyPairList picks for business types "01" and "02". Only these rows get
                // ProductType; other rows leave it unset. FnMkTnTpCd must not be null, or Equals
                // throws.
                largequota.Currency1Direction = databaseinfo.FnMkTnDrcCd;
                largequota.ProductType = databaseinfo.FrCltFxTnFndsCharCd;

                //远期结售汇切换账号
                if (databaseinfo.CmdtyCcyCd.Equals("156"))
                {
                    // When CmdtyCcyCd is "156", the two dealing accounts swap: Currency1Account
                    // takes the second account and Currency2Account the first. CmdtyCcyCd must be
                    // non-null here.
                    largequota.Currency1Account = databaseinfo.FrCltFxTnDslCcy2AccNo;
                    largequota.Currency2Account = databaseinfo.FrCltFxTnDslCcy1AccNo;
                }
                else
                {
                    largequota.Currency2Account = databaseinfo.FrCltFxTnDslCcy2AccNo;
                }
            }
            //包括掉期的其他业务
            else
            {
                // Gives the same direction and unswapped accounts as the other path;
                // Currency1Account receives the value it already had.
                largequota.Currency1Direction = databaseinfo.FnMkTnDrcCd;
                largequota.Currency1Account = databaseinfo.FrCltFxTnDslCcy1AccNo;
                largequota.Currency2Account = databaseinfo.FrCltFxTnDslCcy2AccNo;
            }

            //申请余额
            largequota.ApplicationBalance = MoneyFormatting.FormatMoney(databaseinfo.AplyAmt, 2, "");
            //剩余余额
            largequota.RemainingBalance = MoneyFormatting.FormatMoney(databaseinfo.FnMktSplLmt, 2, "");
            //申请日期
            largequota.ApplicationDate = DateTimeExtension.ParseExactValueToStr(databaseinfo.TxnDt, "yyyyMMdd", "yyyy/MM/dd");
            //失效日期
            largequota.ExpirationDate = DateTimeExtension.ParseExactValueToStr(databaseinfo.ExpDt, "yyyyMMdd", "yyyy/MM/dd");

            // The SelectedLargeQuota setter reads this channel code, together with Status, to set
            // ButtonEnable.
            largequota.ChnlTpCd = databaseinfo.ChnlTpCd;
            return largequota;
        }

        /// <summary>
        /// 额度申请事件
        /// </summary>
        private void OnApplicationAction()
        {
            // A new window and view model are made for each click; the parameterless view model
            // starts a new application.
            LargerQuotaWindow largerquotawindow = new LargerQuotaWindow();
            LargerQuotaViewModel largerquotaviewmodel = new LargerQuotaViewModel();
            largerquotawindow.DataContext = largerquotaviewmodel;   //传递给子窗口视图模型
            bool? boolmark = largerquotawindow.ShowDialog();
            // ShowDialog returns false or null when the window closes without a true DialogResult;
            // only true reloads the list.
            if (boolmark==true)
            {
                Select();
            }
        }

        /// <summary>
        /// 额度修改事件
        /// </summary>
        private void OnModifyAction()
        {
            // Checks the backing field, which may hold an empty entity after a selection reset.
            // The ApplicationNumber test is what rejects a row that is not really selected.
            if (selectedlargequota == null || string.IsNullOrEmpty(selectedlargequota.ApplicationNumber))
            {
                return;
            }
            LargerQuotaWindow largerquotawindow = new LargerQuotaWindow();
            // Hands the selected entity to the dialog's view model, so the modify dialog opens on
            // that application.
            LargerQuotaViewModel largerquotaviewmodel = new LargerQuotaViewModel(selectedlargequota);
            largerquotawindow.DataContext = largerquotaviewmodel;   //传递给子窗口视图模型
            bool? boolmark = largerquotawindow.ShowDialog();
            if (boolmark == true)
            {
                Select();
            }
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Closed(object sender, EventArgs e)
        {
            Select();
        }

        /// <summary>
        /// 额度删除事件
        /// </summary>
        private void OnDeleteAction()
        {
            if (selectedlargequota == null || string.IsNullOrEmpty(selectedlargequota.ApplicationNumber))
            {
                return;
            }
            else
            {
                var confirmview = ConfirmMessageBox.ShowConfirm("删除", "请确认是否删除该笔单据？");
                // Any result other than OK leaves the application untouched.
                if (confirmview.Equals(MessageBoxResult.OK))
                {
                    //删除单据
                    if (iLargeQuotaApplicationBllService.DeleteLargeQuota(selectedlargequota.ApplicationNumber))
                    {
                        ConfirmMessageBox.Show("删除", "删除单据成功！");
                        Select();
                    }
                    else
                    {
                        ConfirmMessageBox.Show("删除", "删除单据失败！");
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 下单功能
        /// </summary>
        private void OnOrderMakingAction()
        {
            // BusinessType must also be present, because it chooses the flow below.
            if (selectedlargequota == null || string.IsNullOrEmpty(selectedlargequota.BusinessType) || string.IsNullOrEmpty(selectedlargequota.ApplicationNumber))
            {
                return;
            }
            // Example: application number "A9" becomes "A9,0", which the target flow receives as
            // OriginalData.
            string oriDatastr = selectedlargequota.ApplicationNumber + ",0";    //传值 单据编号参数

            //近端
            if (selectedlargequota.FrCltFxTnPDTpCd == "01")
            {
                //即期 外币兑换
                if (selectedlargequota.BusinessType.Equals("03"))
                {
                    PanelMsgDefinition orderflow = new PanelMsgDefinition
                    {
                        FlowType = FlowType.ForeignExChangeTrading,
                        ChnNm = "即期外汇买卖",
                        EngNm = "ForeignExChangeTrading",
                        OriginalData = oriDatastr
                    };

                    // Sent through the MvvmLight messenger with PanelMsgToken, so only recipients
                    // registered with that token get the request to open the flow.
                    MessengerInstance.Send(orderflow, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                }
                //即期 结售汇
                else if (selectedlargequota.BusinessType.Equals("01") || selectedlargequota.BusinessType.Equals("02"))
                {
                    PanelMsgDefinition orderflow = new PanelMsgDefinition
                    {
                        FlowType = FlowType.SettlementAndSale,
                        ChnNm = "即期结售汇",
                        EngNm = "SettlementAndSale",
                        OriginalData = oriDatastr
                    };
                    MessengerInstance.Send(orderflow, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                }
            }
            else
            {
                //远期 外币兑换
                if (selectedlargequota.BusinessType.Equals("03"))
                {
                    PanelMsgDefinition orderflow = new PanelMsgDefinition
                    {
                        FlowType = FlowType.ForWardForeignExChangeTrading,
                        ChnNm = "远期外汇买卖",
                        EngNm = "ForWardForeignExChangeTrading",
                        OriginalData = oriDatastr
                    };
                    MessengerInstance.Send(orderflow, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                }
                //远期 结售汇
                else if (selectedlargequota.BusinessType.Equals("01") || selectedlargequota.BusinessType.Equals("02"))
                {
                    PanelMsgDefinition orderflow = new PanelMsgDefinition
                    {
                        FlowType = FlowType.ForWardSettlementAndSale,
                        ChnNm = "远期结售汇",
                        EngNm = "ForWardSettlementAndSale",
                        OriginalData = oriDatastr
                    };
                    MessengerInstance.Send(orderflow, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
                }
            }
        }
    }
}
