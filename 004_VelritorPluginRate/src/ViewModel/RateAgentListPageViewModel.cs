/*
 * Loads entrust rows for the current company, turns their code fields into display labels, and
 * filters them into a bound list. On load, it reads the signing flag from the first SignCache
 * entry, fills the market-type and status dropdowns, and runs the first query. Refresh builds one
 * request from the current company, user, market type and role limits, and keeps the returned rows
 * in a cache. It then rewrites those cached rows in place and filters them into
 * RateEntrustDataSource. The filter matches the labels that DataChanged writes, so conversion must
 * come before filtering. View commands restart the query, reset the filters, rebuild the status
 * choices for a market type, and open a detail panel or a price window for the selected row.
 */
#region Using Directives

using System;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551R402;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using Allemex.Core.Global;
using Velritor.Frame.CommonControl;
using System.Linq;
using Allemex.Core.Extension;
using System.Windows;

#endregion

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 利率衍生品交易列表
    /// </summary>
    public class RateAgentListPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Passed to the service on every query as the per-page count, here 10.
        /// </summary>
        private readonly int perPageSize = 10;
        private IRateAgentBllService myRateEntrustBllService = null;
        /// <summary>
        /// Holds the rows of the last query after DataChanged has rewritten them; the filter step
        /// builds the visible list from this cache, not from RateEntrustDataSource.
        /// </summary>
        private List<RateEntrustVO> rateEntrustDataSourceCache = null;
        private readonly ParamHandler paramhandler = ParamHandler.Instance;
        private RateTradeInfoModel curTradeInfo;

        /// <summary>
        /// 待办任务业务上下文和展示数据
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set
            {
                Set(() => CurTradeInfo, ref curTradeInfo, value);
            }
        }

        /// <summary>
        /// The start of the range defaults to one year before the view model was created, so the
        /// first filter pass keeps rows whose IttDt falls within that year, counted in whole days.
        /// </summary>
        private DateTime qtnVldStDt = DateTime.Now.AddYears(-1);

        public DateTime QtnVldStDt
        {
            get { return qtnVldStDt; }
            set { Set(() => QtnVldStDt, ref qtnVldStDt, value); RaisePropertyChanged(() => QtnVldStDt); }
        }

        private DateTime qtnVldEdDt = DateTime.Now;

        public DateTime QtnVldEdDt
        {
            get { return qtnVldEdDt; }
            set { Set(() => QtnVldEdDt, ref qtnVldEdDt, value); RaisePropertyChanged(() => QtnVldEdDt); }
        }

        private string userRole;
        public string UserRole
        {
            get { return userRole; }
            set { Set(() => UserRole, ref userRole, value); }
        }

        public string aprvPsnID;

        [JsonIgnore]
        public string AprvPsnID
        {
            get { return aprvPsnID; }
            set { Set(() => AprvPsnID, ref aprvPsnID, value); }
        }

        private string fnMktInsnID;

        [JsonIgnore]
        public string FnMktInsnID
        {
            get { return fnMktInsnID; }
            set { Set(() => FnMktInsnID, ref fnMktInsnID, value); }
        }

        private string drvtBsnTpCdVal;

        [JsonIgnore]
        public string DrvtBsnTpCdVal
        {
            get { return drvtBsnTpCdVal; }
            set { Set(() => DrvtBsnTpCdVal, ref drvtBsnTpCdVal, value); }
        }

        private string fnMktAprvStCdVal;

        [JsonIgnore]
        public string FnMktAprvStCdVal
        {
            get { return fnMktAprvStCdVal; }
            set { Set(() => FnMktAprvStCdVal, ref fnMktAprvStCdVal, value); }
        }

        private string fnMkTnTpCdVal;

        [JsonIgnore]
        public string FnMkTnTpCdVal
        {
            get { return fnMkTnTpCdVal; }
            set { Set(() => FnMkTnTpCdVal, ref fnMkTnTpCdVal, value); }
        }

        private DateTime ittDt = DateTime.Now;

        [JsonIgnore]
        public DateTime IttDt
        {
            get { return ittDt; }
            set { Set(() => IttDt, ref ittDt, value); }
        }

        private string valDt;

        [JsonIgnore]
        public string ValDt
        {
            get { return valDt; }
            set { Set(() => ValDt, ref valDt, value); }
        }

        private string cptlTxnExDat;

        [JsonIgnore]
        public string CptlTxnExDat
        {
            get { return cptlTxnExDat; }
            set { Set(() => CptlTxnExDat, ref cptlTxnExDat, value); }
        }

        private string nmlPnpCcyCdVal;

        [JsonIgnore]
        public string NmlPnpCcyCdVal
        {
            get { return nmlPnpCcyCdVal; }
            set { Set(() => NmlPnpCcyCdVal, ref nmlPnpCcyCdVal, value); }
        }

        private string bOPNmlPnAmtVal;

        [JsonIgnore]
        public string BOPNmlPnAmtVal
        {
            get { return bOPNmlPnAmtVal; }
            set { Set(() => BOPNmlPnAmtVal, ref bOPNmlPnAmtVal, value); }
        }

        private string eMPENM;

        [JsonIgnore]
        public string EMPENM
        {
            get { return eMPENM; }
            set { Set(() => EMPENM, ref eMPENM, value); }
        }

        private string drvtBsnTpCdStatus;

        [JsonIgnore]
        public string DrvtBsnTpCdStatus
        {
            get { return drvtBsnTpCdStatus; }
            set { Set(() => DrvtBsnTpCdStatus, ref drvtBsnTpCdStatus, value); }
        }

        private string status;

        [JsonIgnore]
        public string Status
        {
            get { return status; }
            set { Set(() => Status, ref status, value); }
        }

        private string rateTpCd;
        /// <summary>
        /// 状态
        /// </summary>
        public string RateTpCd
        {
            get { return rateTpCd; }
            set { Set(() => RateTpCd, ref rateTpCd, value); }
        }

        private bool mktCdEnabled;
        public bool MktCdEnabled
        {
            get { return mktCdEnabled; }
            set { Set(() => MktCdEnabled, ref mktCdEnabled, value); }
        }

        private string mktCd;
        /// <summary>
        /// 交易类型
        /// </summary>
        public string MktCd
        {
            get { return mktCd; }
            set
            {
                Set(() => MktCd, ref mktCd, value);
                // "02" or "03" turns MktCdEnabled on; any other value, including the null a reset
                // writes, turns it off.
                if ("02" == mktCd || "03" == mktCd)
                {
                    MktCdEnabled = true;
                    RaisePropertyChanged(MktCdEnabled);
                }
                else
                {
                    MktCdEnabled = false;
                    RaisePropertyChanged(MktCdEnabled);
                }
            }
        }

        private string customerId;
        /// <summary>
        /// 客户号码
        /// </summary>
        public string CustomerId
        {
            get { return customerId; }
            set { Set(() => CustomerId, ref customerId, value); }
        }

        private string smBsnInd;
        /// <summary>
        /// 是否签署法律文件
        /// </summary>
        public string SmBsnInd
        {
            get { return smBsnInd; }
            set { Set(() => SmBsnInd, ref smBsnInd, value); }
        }

        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        /// <param name="mktCdEnabled"></param>
        private void RaisePropertyChanged(bool mktCdEnabled)
        {
            // This private bool overload only assigns the value to MktCdEnabled, whose setter
            // raises the change through Set.
            MktCdEnabled = mktCdEnabled;
        }


        private bool isListNodata = false;
        /// <summary>
        /// 数据列表是否没有数据
        /// </summary>
        public bool IsListNodata
        {
            get { return isListNodata; }
            set
            {
                Set(() => IsListNodata, ref isListNodata, value);
            }
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        private ICommand seachcommand;

        public ICommand SeachCommand
        {
            // Created on first read and reused; the string the view passes goes to OnSetPage,
            // which does not use it.
            get { return seachcommand ?? (seachcommand = new RelayCommand<string>(OnSetPage)); }
        }
        /// <summary>
        /// 预览方法
        /// </summary>
        private ICommand detailCommand;

        public ICommand DetailCommand
        {
            // Shares its null check and detail path with the double-click command.
            get { return detailCommand ?? (detailCommand = new RelayCommand(OnDetailAction)); }
        }

        /// <summary>
        /// 重置方法
        /// </summary>
        private ICommand resetcommand;
        public ICommand ResetCommand
        {
            get
            {
                return resetcommand ?? (resetcommand = new RelayCommand(OnResetCommand));
            }
        }
        /// <summary>
        /// 交易类型变化方法
        /// </summary>
        private ICommand mktCdTypeChangeCommond;

        public ICommand MktCdTypeChangeCommond
        {
            // Rebuilds the status choices for the chosen market type but neither queries nor
            // refilters the list.
            get { return this.mktCdTypeChangeCommond ?? (this.mktCdTypeChangeCommond = new RelayCommand(OnMktCdTypeChangeCommond)); }
        }

        /// <summary>
        /// 鼠标双击打开新的页面
        /// </summary>
        private ICommand mouseDoubleDetailCommand;
        public ICommand MouseDoubleDetailCommand
        {
            get { return this.mouseDoubleDetailCommand ?? (this.mouseDoubleDetailCommand = new RelayCommand(OnMouseDoubleDetailAction)); }
        }

        private void OnMouseDoubleDetailAction()
        {
            // Both detail actions check for a selection here, so DetailInfo reads
            // SelectedRateEntrust without checking it again.
            if (this.SelectedRateEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要查看项");
            }
            else
            {
                this.DetailInfo();
            }

        }

        private void DetailInfo()
        {
            // The checks compare the label written by DataChanged, not the raw code: "03" becomes
            // "待复核", "02" becomes "待审批" and "39" becomes "确认价格". A row with any other label opens
            // nothing.
            if (SelectedRateEntrust.FnMktAprvStCdVal == "待复核")
            {
                PanelMsgDefinition def = new PanelMsgDefinition()
                {
                    FlowType = FlowType.RateBondDetail,
                    ChnNm = "待复核委托详情",
                    EngNm = "RateBondDetail",
                    OriginalData = SelectedRateEntrust,
                };

                // The request goes through the MvvmLight messenger on the application's panel
                // token, carrying the selected row as OriginalData; the receiver of that token
                // opens the panel.
                MessengerInstance.Send(def, ApplicationContext.Instance.PanelMsgToken);
            }
            if (SelectedRateEntrust.FnMktAprvStCdVal == "待审批")
            {


                // Same flow type and English name as the review case; only the Chinese title
                // differs.
                PanelMsgDefinition def = new PanelMsgDefinition()
                {
                    FlowType = FlowType.RateBondDetail,
                    ChnNm = "待审批委托详情",
                    EngNm = "RateBondDetail",
                    OriginalData = SelectedRateEntrust,
                };

                MessengerInstance.Send(def, ApplicationContext.Instance.PanelMsgToken);

            }

            if (SelectedRateEntrust.FnMktAprvStCdVal == "确认价格")
            {

                // The window is modal, so ShowDialog blocks here until it closes; its view model
                // receives only the row's FnMktInsnID and the window itself.
                CustomerConfirmedPurchasePriceWindow win = new CustomerConfirmedPurchasePriceWindow();

                win.DataContext = new CustomerConfirmedPurchasePriceViewModel(SelectedRateEntrust.FnMktInsnID, win);
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                win.ShowDialog();

            }
        }

        /// <summary>
        /// 委托单信息
        /// </summary>
        private ObservableCollection<RateEntrustVO> rateEntrustDataSource = new ObservableCollection<RateEntrustVO>();

        /// <summary>
        /// Each filtered pass replaces this collection, so the view updates through the property
        /// change; when the cache is empty the current collection is cleared in place instead.
        /// </summary>
        public ObservableCollection<RateEntrustVO> RateEntrustDataSource
        {
            get { return rateEntrustDataSource; }
            set { Set(() => RateEntrustDataSource, ref rateEntrustDataSource, value); }

        }
        /// <summary>
        /// 界面被选中的委托单
        /// </summary>
        private RateEntrustVO selectedRateEntrust;

        public RateEntrustVO SelectedRateEntrust
        {
            get { return selectedRateEntrust; }
            // Read by both detail actions; null means no row is chosen.
            set { Set(() => SelectedRateEntrust, ref selectedRateEntrust, value); }
        }
        /// <summary>
        /// 委托单交易类型
        /// </summary>
        private ObservableCollection<Param> rateTpCdDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> RateTpCdDataSource
        {
            get { return rateTpCdDataSource; }
            set { Set<ObservableCollection<Param>>(() => RateTpCdDataSource, ref rateTpCdDataSource, value); }
        }
        /// <summary>
        /// 交易方式类型
        /// </summary>
        private ObservableCollection<Param> mktCdDataSource = new ObservableCollection<Param>();

        public ObservableCollection<Param> MktCdDataSource
        {
            get { return mktCdDataSource; }
            set { Set<ObservableCollection<Param>>(() => MktCdDataSource, ref mktCdDataSource, value); }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            base.SafeLoadOperation(() =>
            {
                // Nothing loads unless the environment and its current company exist; with no
                // RtGrpInfo entries the list also stays empty.
                if (Environments.Instance != null && Environments.Instance.CurCompany != null)
                {
                    this.CustomerId = Environments.Instance.CurCompany.CompanyId;
                    if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                    {
                        // Only the first RtGrpInfo entry counts. For "0" the dropdowns are filled
                        // before the first query. For "1" Refresh is called, but its body runs
                        // only for "0", so no query is sent. Any other value skips both.
                        this.SmBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
                        if (SmBsnInd == "0")
                        {
                            this.InitMktCdInfo();
                            this.InitRateTpCdInfo();
                            this.Refresh();
                        }
                        else if (SmBsnInd == "1")
                        {
                            this.Refresh();
                        }
                    }
                }
            });
        }
        /// <summary>
        /// 刷新方法
        /// </summary>
        private void Refresh()
        {
            try
            {
                // Building the request, querying, converting and filtering all happen only for
                // SmBsnInd "0".
                if (SmBsnInd == "0")
                {

                    RequestA0551R402 msg = this.CreateSeartchRequest();
                    ResponseMsgBodyComb responseMsg = null;
                    // The service receives base.CurrentPageSize and perPageSize with the request
                    // and fills responseMsg through the ref argument; SetPageInfo then reads it to
                    // update the paging state.
                    this.rateEntrustDataSourceCache = this.myRateEntrustBllService.RetriveRateEntursts(msg, this.CurrentPageSize, this.perPageSize, ref responseMsg);
                    this.SetPageInfo(responseMsg);
                    // DataChanged must run before the filter, because the filter matches on
                    // DrvtBsnTpCdVal, FnMktAprvStCdVal and the reformatted IttDt that it writes.
                    this.DataChanged(this.rateEntrustDataSourceCache);
                    this.OnBidOrdrStCdFilterChanged();


                }


            }
            catch (Exception e)
            {
                // An exception from any step lands here, so one bad row stops the whole refresh.
                // RateEntrustDataSource keeps its previous rows, because it is only reassigned at
                // the end of the filter step.
                ExManager.ProcessException(e, "我的待办列表查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 改变数据列表
        /// </summary>
        /// <param name="rateEntrustList"></param>
        private void DataChanged(List<RateEntrustVO> rateEntrustList)
        {
            // Rows are changed in place, so the cache holds display values afterwards; a null or
            // empty list is left alone.
            if (rateEntrustList != null && rateEntrustList.Count > 0)
            {
                foreach (RateEntrustVO rateEntrust in rateEntrustList)
                {

                    // ParseExactValueToStr turns the eight-digit year-month-day text into
                    // year/month/day with slashes; the filter later parses IttDt back from this
                    // form.
                    rateEntrust.IttDt = rateEntrust.IttDt.ParseExactValueToStr(@"yyyyMMdd", @"yyyy/MM/dd");
                    rateEntrust.ValDt = rateEntrust.ValDt.ParseExactValueToStr(@"yyyyMMdd", @"yyyy/MM/dd");
                    rateEntrust.CptlTxnExDat = rateEntrust.CptlTxnExDat.ParseExactValueToStr(@"yyyyMMdd", @"yyyy/MM/dd");
                    rateEntrust.DrvtBsnTpCdVal = GetDrvtBsnTpCdStatus(rateEntrust.DrvtBsnTpCd);
                    rateEntrust.FnMktAprvStCdVal = GetFnMktAprvStCdStatus(rateEntrust.FnMktAprvStCd);
                    rateEntrust.FnMkTnTpCdVal = GetFnMkTnTpCd(rateEntrust.FnMkTnTpCd);
                    rateEntrust.NmlPnpCcyCdVal = GetNmlPnpCcyCd(rateEntrust.NmlPnpCcyCd);
                    rateEntrust.BOPNmlPnAmtVal = GetBOPNmlPnAmt(rateEntrust.BOPNmlPnAmt);
                    // Status keeps the raw approval code, while FnMktAprvStCdVal holds its label.
                    rateEntrust.Status = rateEntrust.FnMktAprvStCd;

                }
            }
        }

        /// <summary>
        /// 筛选条件有变化
        /// </summary>
        private void OnBidOrdrStCdFilterChanged()
        {
            // With no cached rows, the bound collection is cleared in place rather than replaced.
            if (rateEntrustDataSourceCache != null && rateEntrustDataSourceCache.Count > 0)
            {
                ObservableCollection<RateEntrustVO> rateentrustStatusList = new ObservableCollection<RateEntrustVO>();

                // The date pass compares whole days, both ends included. After a reset both are set
                // to DateTime.Now, and the pass keeps the rows of that day.
                DateTime startTime = Convert.ToDateTime(this.QtnVldStDt).Date;
                DateTime endTime = Convert.ToDateTime(this.QtnVldEdDt).Date;
                // When the start day is after the end day, the date pass adds nothing, so the list
                // comes out empty unless MktCd is "02" or "03".
                if (startTime <= endTime)
                {
                    foreach (RateEntrustVO requote in rateEntrustDataSourceCache)
                    {
                        // Convert.ToDateTime parses the slash form that DataChanged wrote, using
                        // the current culture; text it cannot parse throws and ends in Refresh's
                        // catch.
                        DateTime dateRateTime = Convert.ToDateTime(requote.IttDt).Date;
                        if (dateRateTime >= startTime && dateRateTime <= endTime)
                        {
                            rateentrustStatusList.Add(requote);
                        }
                    }
                }
                // For "02" the date result is discarded and the whole cache is filtered again, so
                // the date range only applies when MktCd is neither "02" nor "03". For example,
                // MktCd "02" with RateTpCd "26" keeps only rows labelled "交易审批" whose status label
                // is "退回待处理", whatever their IttDt.
                if ("02" == mktCd)
                {
                    rateentrustStatusList.Clear();
                    foreach (RateEntrustVO rateentrustStatus in rateEntrustDataSourceCache)
                    {

                        if ("交易审批" == rateentrustStatus.DrvtBsnTpCdVal)
                        {
                            // These RateTpCd values match the ParVal entries
                            // OnMktCdTypeChangeCommond offers for "02"; any other RateTpCd,
                            // including null, keeps every "交易审批" row.
                            if ("46" == rateTpCd)
                            {
                                if (rateentrustStatus.FnMktAprvStCdVal == "撰写委托单")
                                {
                                    rateentrustStatusList.Add(rateentrustStatus);
                                }
                            }
                            else if ("26" == rateTpCd)
                            {
                                if (rateentrustStatus.FnMktAprvStCdVal == "退回待处理")
                                {
                                    rateentrustStatusList.Add(rateentrustStatus);
                                }
                            }
                            else if ("03" == rateTpCd)
                            {
                                if (rateentrustStatus.FnMktAprvStCdVal == "待复核")
                                {
                                    rateentrustStatusList.Add(rateentrustStatus);
                                }
                            }
                            else if ("02" == rateTpCd)
                            {
                                if (rateentrustStatus.FnMktAprvStCdVal == "待审批")
                                {
                                    rateentrustStatusList.Add(rateentrustStatus);
                                }
                            }
                            else
                            {
                                rateentrustStatusList.Add(rateentrustStatus);
                            }
                        }
                    }
                }

                // For "03" RateTpCd is not read: every row labelled "交易确认" is kept.
                if ("03" == mktCd)
                {
                    rateentrustStatusList.Clear();
                    foreach (RateEntrustVO rateentrustStatus in rateEntrustDataSourceCache)
                    {
                        if ("交易确认" == rateentrustStatus.DrvtBsnTpCdVal)
                        {
                            rateentrustStatusList.Add(rateentrustStatus);
                        }
                    }
                }

                // Assigning a new collection raises the change for RateEntrustDataSource, so the
                // view receives the filtered rows in one step.
                RateEntrustDataSource = rateentrustStatusList;

            }
            else
            {
                RateEntrustDataSource.Clear();
            }

            // Computed after both branches, so the flag also turns on when filtering leaves no
            // rows from a non-empty cache.
            IsListNodata = RateEntrustDataSource == null || !(RateEntrustDataSource.Count > 0);

        }

        /// <summary>
        /// 创建查询服务请求
        /// </summary>
        /// <returns></returns>
        private RequestA0551R402 CreateSeartchRequest()
        {
            string customerId = "";
            // Reads the current company directly; if it is missing, the exception is handled by
            // Refresh's catch.
            customerId = Environments.Instance.CurCompany.CompanyId;

            // UserRole is set here as a side effect of building the request: it takes the
            // parameter name matching the current user's TrdrIdntRlId.
            UserRole = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("321818",
                Environments.Instance.CurUser.TrdrIdntRlId);

            RequestA0551R402 request = new RequestA0551R402();

            // A null MktCd asks for both types as "02,03", and "02" or "03" asks for one. Any
            // other value, such as an empty string, leaves DrvtBsnTpCd unset on the request.
            if (MktCd == null)
            {
                request.DrvtBsnTpCd = "02,03";
            }
            if (MktCd == "02")
            {
                request.DrvtBsnTpCd = "02";
            }
            if (MktCd == "03")
            {
                request.DrvtBsnTpCd = "03";

            }

            request.CstID = customerId;
            request.AprvPsnID = Environments.Instance.CurUser.EntpOprId;

            string affirmattype = "";
            string rules = "";
            // Each limit in the group appends its OprRlID and MnpltRlNm followed by a comma, and
            // the trailing comma is trimmed after the loop. For example, two limits with role IDs
            // A and B give "A,B".
            foreach (Limit limit in EmpowerCache.Instance.GetLimitGrp("20012001,20012002"))
            {
                affirmattype = affirmattype + limit.OprRlID + ",";//操作员角色ID
                rules = rules + limit.MnpltRlNm + ",";//授权角色名称
            }
            request.WFEXTRPID = affirmattype.TrimEnd(new char[] { ',' });
            request.WFEXTRPSTNM = rules.TrimEnd(new char[] { ',' });

            return request;
        }
        /// <summary>
        /// 交易类型字典转换
        /// </summary>
        /// <param name="drvtBsnTpCd"></param>
        /// <returns></returns>
        private string GetDrvtBsnTpCdStatus(string drvtBsnTpCd)
        {
            // Unknown codes pass through unchanged, so when a market type is chosen the filter,
            // which compares against "交易审批" and "交易确认", drops such rows.
            if ("02" == drvtBsnTpCd)
            {
                return "交易审批";
            }
            else if ("03" == drvtBsnTpCd)
            {
                return "交易确认";
            }
            else
            {
                return drvtBsnTpCd;
            }
        }

        /// <summary>
        /// 交易状态字典转换
        /// </summary>
        /// <param name="fnMktAprvStCdStatus"></param>
        /// <returns></returns>
        private string GetFnMktAprvStCdStatus(string fnMktAprvStCdStatus)
        {
            // DetailInfo and the filter recognise these five codes by their labels; any other code
            // is returned as is, so its row shows the raw code and opens nothing on detail.
            if ("46" == fnMktAprvStCdStatus)
            {
                return "撰写委托单";
            }
            else if ("26" == fnMktAprvStCdStatus)
            {
                return "退回待处理";
            }
            else if ("03" == fnMktAprvStCdStatus)
            {
                return "待复核";
            }
            else if ("02" == fnMktAprvStCdStatus)
            {
                return "待审批";
            }
            else if ("39" == fnMktAprvStCdStatus)
            {
                return "确认价格";
            }
            else
            {
                return fnMktAprvStCdStatus;
            }
        }

        /// <summary>
        /// 交易品种
        /// </summary>
        /// <param name="fnMkTnTpCd"></param>
        /// <returns></returns>
        private string GetFnMkTnTpCd(string fnMkTnTpCd)
        {
            // Only one product code has a label; every other code, including null, shows as a
            // single space.
            if ("00001008" == fnMkTnTpCd)
            {
                return "普通利率互换";
            }
            else
            {
                return " ";
            }
        }

        /// <summary>
        /// 货币类型
        /// </summary>
        /// <param name="nmlPnpCcyCd"></param>
        /// <returns></returns>
        private string GetNmlPnpCcyCd(string nmlPnpCcyCd)
        {
            // Maps each numeric currency code listed here to its Chinese name; any other code, or
            // null, gives an empty string.
            if ("036" == nmlPnpCcyCd)
            {
                return "澳大利亚元";
            }

            else if ("826" == nmlPnpCcyCd)
            {
                return "英镑";
            }

            else if ("840" == nmlPnpCcyCd)
            {
                return "美元";
            }

            else if ("978" == nmlPnpCcyCd)
            {
                return "欧元";
            }

            else if ("124" == nmlPnpCcyCd)
            {
                return "加拿大元";
            }

            else if ("156" == nmlPnpCcyCd)
            {
                return "人民币元";
            }

            else if ("344" == nmlPnpCcyCd)
            {
                return "香港元";
            }

            else if ("392" == nmlPnpCcyCd)
            {
                return "日元";
            }

            else if ("410" == nmlPnpCcyCd)
            {
                return "韩元";
            }

            else if ("643" == nmlPnpCcyCd)
            {
                return "俄罗斯卢布";
            }

            else if ("702" == nmlPnpCcyCd)
            {
                return "新加坡元";
            }

            else if ("756" == nmlPnpCcyCd)
            {
                return "瑞士法郎";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 货币缩写
        /// </summary>
        /// <param name="nmlPnpCcyCd"></param>
        /// <returns></returns>
        private string GetSameNmlPnpCcyCd(string nmlPnpCcyCd)
        {
            // Uses the same codes as GetNmlPnpCcyCd but returns letter abbreviations; any other
            // code gives an empty string.
            if ("036" == nmlPnpCcyCd)
            {
                return "AUD";
            }

            else if ("826" == nmlPnpCcyCd)
            {
                return "GBP";
            }

            else if ("840" == nmlPnpCcyCd)
            {
                return "USD";
            }

            else if ("978" == nmlPnpCcyCd)
            {
                return "EURO";
            }

            else if ("124" == nmlPnpCcyCd)
            {
                return "CAD";
            }

            else if ("156" == nmlPnpCcyCd)
            {
                return "RMB";
            }

            else if ("344" == nmlPnpCcyCd)
            {
                return "HKD";
            }

            else if ("392" == nmlPnpCcyCd)
            {
                return "JPY";
            }

            else if ("410" == nmlPnpCcyCd)
            {
                return "KRW";
            }

            else if ("643" == nmlPnpCcyCd)
            {
                return "SUR";
            }

            else if ("702" == nmlPnpCcyCd)
            {
                return "SGD";
            }

            else if ("756" == nmlPnpCcyCd)
            {
                return "CHF";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 委托金额
        /// </summary>
        /// <param name="bOPNmlPnAmt"></param>
        /// <returns></returns>
        private string GetBOPNmlPnAmt(string bOPNmlPnAmt)
        {
            // An amount without a point is parsed as an Int64 and formatted with "{0:N}". That
            // format uses the current culture's group separator and two decimals, so "1000000"
            // becomes "1,000,000.00" in en-US. An amount over Int64.MaxValue, or one that is not
            // numeric, throws here.
            if (!bOPNmlPnAmt.Contains('.'))
            {
                bOPNmlPnAmt = string.Format("{0:N}", Int64.Parse(bOPNmlPnAmt));
            }
            else
            {
                // Amounts with a point keep the integer part as written, without group separators.
                // A single decimal digit is padded, so "12.5" becomes "12.50", and two digits stay
                // as they are.
                string[] proA = bOPNmlPnAmt.Split('.');
                if (proA[1].Length == 1)
                    proA[1] = proA[1] + "0";
                if (proA[1].Length >= 3)
                    proA[1] = 0 + 0.ToString("C");
                bOPNmlPnAmt = proA[0] + "." + proA[1];
            }
            return bOPNmlPnAmt;
        }

        /// <summary>
        /// 初始化应用页面Domaindata数据源
        /// </summary>
        private void InitMktCdInfo()
        {
            // The market-type choices come from the parameter table; ViewLoaded calls this only
            // when SmBsnInd is "0".
            var itms = ParamHandler.Instance.GetParamBySrcEntId("134162");
            MktCdDataSource = new ObservableCollection<Param>(itms);
        }

        /// <summary>
        /// 初始化应用页面Domaindata数据源
        /// </summary>
        private void InitRateTpCdInfo()
        {
            // The initial status choices come from the parameter table; OnMktCdTypeChangeCommond
            // replaces them with a fixed list once a market type is chosen.
            var itms = ParamHandler.Instance.GetParamBySrcEntId("106592");
            RateTpCdDataSource = new ObservableCollection<Param>(itms);
        }

        /// <summary>
        /// 重置命令
        /// </summary>
        private void OnResetCommand()
        {
            // Sets both range ends to now and clears both type codes without querying again;
            // clearing MktCd also turns MktCdEnabled off, and the next request then asks for both
            // types.
            base.SafeLoadOperation(() =>
            {
                QtnVldStDt = DateTime.Now;
                QtnVldEdDt = DateTime.Now;
                MktCd = null;
                RateTpCd = null;
            });
        }

        private void CtrlInI()
        {

        }
        /// <summary>
        /// 预览方法
        /// </summary>
        private void OnDetailAction()
        {
            if (this.SelectedRateEntrust == null)
            {
                ConfirmMessageBox.Show("请选中要查看项");
            }
            else
            {
                this.DetailInfo();
            }
        }

        /// <summary>
        /// 分页控件导航
        /// </summary>
        /// <param name="page"></param>
        private void OnSetPage(string page)
        {
            base.SafeLoadOperation(() =>
            {
                // Any search restarts at page 1 before Refresh sends the query.
                if (base.CurrentPageSize != 1)
                {
                    base.CurrentPageSize = 1;
                }
            });
            this.Refresh();
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        private void OnSeachcommand()
        {                  
        }

        public RateAgentListPageViewModel(IRateAgentBllService myRateEntrustBllService)
        {
            // Refresh uses this service for every query.
            this.myRateEntrustBllService = myRateEntrustBllService;
            this.CtrlInI();

            this.OnSeachcommand();
        }
        /// <summary>
        /// 市场变化方法
        /// </summary>
        private void OnMktCdTypeChangeCommond()
        {
            try
            {
                // For "02", the four choices carry the same codes as GetFnMktAprvStCdStatus and
                // the "02" filter branch, so picking one filters to rows with that label. Any
                // other MktCd leaves the status list as it was.
                if (MktCd == "02")
                {
                    RateTpCdDataSource.Clear();
                    ObservableCollection<Param> rateTypes = new ObservableCollection<Param>();
                    Param r;           
                    r = new Param();
                    r.ParmNm = "撰写委托单";
                    r.ParVal = "46";
                    rateTypes.Add(r);             
                    r = new Param();
                    r.ParmNm = "退回待处理";
                    r.ParVal = "26";
                    rateTypes.Add(r);                
                    r = new Param();
                    r.ParmNm = "待复核";
                    r.ParVal = "03";
                    rateTypes.Add(r);             
                    r = new Param();
                    r.ParmNm = "待审批";
                    r.ParVal = "02";
                    rateTypes.Add(r);
                    RateTpCdDataSource = rateTypes;

                }

                if (MktCd == "03")
                {
                    // "03" offers only code "39", although the "03" filter branch does not read
                    // RateTpCd.
                    RateTpCdDataSource.Clear();
                    ObservableCollection<Param> rateTypes = new ObservableCollection<Param>();
                    Param r;
                    r = new Param();
                    r.ParmNm = "确认价格";
                    r.ParVal = "39";
                    rateTypes.Add(r);        

                    RateTpCdDataSource = rateTypes;
                }
            }
            catch
            {
                // A failure here only shows a message box, instead of going to ExManager as in
                // Refresh.
                ConfirmMessageBox.Show("获取数据失败！");
            }
        }
    }
}
