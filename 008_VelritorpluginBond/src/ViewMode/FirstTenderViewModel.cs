/*
 * Drives the first-round tender form for a bond. On load it fetches the tender through
 * TrenderBllService, fills the option lists from ParamHandler, formats the header fields, and
 * starts a shared one-second timer that recomputes the remaining bid time. When an existing order
 * is found through MyBondEntrustBllService, its sale mode, custody, fee mode, cost and bid
 * positions are copied back into the form. Bid positions are edited in a separate BidDocWindow,
 * and saving or submitting packs the form into a RequestA0541H022 sent through TrenderBllService.
 * Setting SaleMode cascades into the cost field and the fee mode list, and PropertyChangedEx
 * blocks one combination of custody, sale mode and market.
 */
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Allemex.Communication.VO.P8.A0541H003;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Common.Env;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;
using Velritor.Plugin.Bond.View;
using Allemex.Communication.VO.P8.A0541H023;
using Velritor.Plugin.Bond.Model;
using Allemex.Communication.VO.P8.A0541H022;
using Allemex.Common.Utils;
using Velritor.Plugin.Bond.Helper;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A0541H017;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// Description:标书界面ViewModel
    /// </summary>
    public class FirstTenderViewModel : BaseViewModel
    {
        /// <summary>
        /// 参数处理类
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// 详情
        /// </summary>
        private MyBondEntrustBllService myBondEntrustBllService = new MyBondEntrustBllService();

        /// <summary>
        /// 招标招标ID
        /// </summary>
        private string bondBidInvIssuInfID = "";

        /// <summary>
        /// 招标时间
        /// </summary>
        private DateTime dTrenderTime;

        /// <summary>
        /// 招标服务接口
        /// </summary>
        private TrenderBllService trenderService = new TrenderBllService();

        /// <summary>
        ///  招标
        /// </summary>
        private ResponseA0541H003 responseA0541H003;

        /// <summary>
        /// 跟踪号
        /// </summary>
        private string ovrlsttnTrckNo;

        /// <summary>
        /// 委托记录ID
        /// </summary>
        private string cstEntrstOrdrRcrdId;

        /// <summary>
        /// 追加发行标志
        /// </summary>
        private string adlFldHpnInd;

        /// <summary>
        /// 机构ID
        /// </summary>
        private string cstId;

        /// <summary>
        /// 标书详情
        /// </summary>
        private ResponseA0541H023 responseA0541H023;

        /// <summary>
        /// 分销模式验证规则
        /// </summary>
        private readonly string FirstTrenderRule = "FirstTrenderRule";

        /// <summary>
        /// 来着哪,新增，修改，详情
        /// </summary>
        private From from;

        #region
        /// <summary>
        /// 投标类型(表格)
        /// </summary>
        public string BidTypes { get; private set; }

        /// <summary>
        /// 投标额类型
        /// </summary>
        public string AmountUnit { get; private set; }

        /// <summary>
        /// Order record ID read back from an existing order; null for a new order, and sent as
        /// CstEntrstOrdrRcrdID in the save request.
        /// </summary>
        public string CstEntrstOrdrRcrdId { get; private set; }
        #endregion

        #region 属性
        /// <summary>
        /// 标题
        /// </summary>
        private string titleContent;

        public string TitleContent
        {
            get { return titleContent; }
            set { Set(() => TitleContent, ref titleContent, value); }
        }

        /// <summary>
        /// 机构全名
        /// </summary>
        private string deptFullName;

        public string DeptFullName
        {
            get { return deptFullName; }
            set { Set(() => DeptFullName, ref deptFullName, value); }
        }

        /// <summary>
        /// 机构简称
        /// </summary>
        private string deptShortName;

        public string DeptShortName
        {
            get { return deptShortName; }
            set { Set(() => DeptShortName, ref deptShortName, value); }
        }

        /// <summary>
        /// 机构类型
        /// </summary>
        private string deptType;

        public string DeptType
        {
            get { return deptType; }
            set { Set(() => DeptType, ref deptType, value); }
        }

        /// <summary>
        /// 债券期限
        /// </summary>
        private string deptDeadline;

        public string DeptDeadline
        {
            get { return deptDeadline; }
            set { Set(() => DeptDeadline, ref deptDeadline, value); }
        }

        /// <summary>
        /// 总规模
        /// </summary>
        private string amount;

        public string Amount
        {
            get { return amount; }
            set { Set(() => Amount, ref amount, value); }
        }

        /// <summary>
        ///  标位上限
        /// </summary>
        public string bwsx;

        /// <summary>
        /// Display text for the upper limit, already formatted with its unit in ViewLoaded; BWXX
        /// below uses the same format.
        /// </summary>
        public string BWSX
        {
            get { return bwsx; }
            set { Set(() => BWSX, ref bwsx, value); }
        }

        /// <summary>
        ///   中标系数
        /// </summary>
        public string bwc;

        /// <summary>
        /// Holds BegInMrgVal from the tender as received, without formatting.
        /// </summary>
        public string BWC
        {
            get { return bwc; }
            set { Set(() => BWC, ref bwc, value); }
        }

        /// <summary>
        /// 标位下限
        /// </summary>
        public string bwxx;

        public string BWXX
        {
            get { return bwxx; }
            set { Set(() => BWXX, ref bwxx, value); }
        }

        /// <summary>
        /// 分销模式集合
        /// </summary>
        private ObservableCollection<Param> saleModes = new ObservableCollection<Param>();

        public ObservableCollection<Param> SaleModes
        {
            get { return saleModes; }
            set { Set(() => SaleModes, ref saleModes, value); }
        }

        /// <summary>
        /// 选择的分销模式
        /// </summary>
        private string saleMode;

        public string SaleMode
        {
            get { return saleMode; }
            // SetCombox runs after every assignment, even when Set finds an equal value and raises
            // no change. Re-setting the same mode therefore still resets Asset and rebuilds the
            // fee list.
            set { Set(() => SaleMode, ref saleMode, value); SetCombox(value); }
        }

        /// <summary>
        /// 托管机构集合
        /// </summary>
        private ObservableCollection<Param> mMarkets = new ObservableCollection<Param>();

        public ObservableCollection<Param> MMarkets
        {
            get { return mMarkets; }
            set { Set(() => MMarkets, ref mMarkets, value); }
        }

        /// <summary>
        /// 选择的托管机构
        /// </summary>
        private string mMarket;

        public string MMarket
        {
            get { return mMarket; }
            set { Set(() => MMarket, ref mMarket, value); }
        }

        /// <summary>
        /// 是否可以修改托管机构
        /// </summary>
        private bool mMarketEnable = true;

        public bool MMarketEnable
        {
            get { return mMarketEnable; }
            set { Set(() => MMarketEnable, ref mMarketEnable, value); }
        }

        /// <summary>
        /// 资金成本集合
        /// </summary>
        private ObservableCollection<Param> assets = new ObservableCollection<Param>();

        public ObservableCollection<Param> Assets
        {
            get { return assets; }
            set { Set(() => Assets, ref assets, value); }
        }

        /// <summary>
        /// 选择的资金成本
        /// </summary>
        private string asset;

        public string Asset
        {
            get { return asset; }
            set { Set(() => Asset, ref asset, value); }
        }

        /// <summary>
        /// 资金成本是否可修改
        /// </summary>
        private bool assetEnable = true;

        /// <summary>
        /// Cleared by SetCombox for sale mode "1"; while it is false, the validation rule skips the
        /// Asset check.
        /// </summary>
        public bool AssetEnable
        {
            get { return assetEnable; }
            set { Set(() => AssetEnable, ref assetEnable, value); }
        }

        /// <summary>
        /// 返费方式
        /// </summary>
        private ObservableCollection<Param> returnFeeModes = new ObservableCollection<Param>();

        public ObservableCollection<Param> ReturnFeeModes
        {
            get { return returnFeeModes; }
            set { Set(() => ReturnFeeModes, ref returnFeeModes, value); }
        }

        /// <summary>
        /// 选择的返费方式
        /// </summary>
        private string returnFeeMode;

        public string ReturnFeeMode
        {
            get { return returnFeeMode; }
            set
            {
                Set(() => ReturnFeeMode, ref returnFeeMode, value);
            }
        }

        /// <summary>
        /// 返费方式是否可修改
        /// </summary>
        private bool returnFeeModeEnable;

        public bool ReturnFeeModeEnable
        {
            get { return returnFeeModeEnable; }
            set { Set(() => ReturnFeeModeEnable, ref returnFeeModeEnable, value); }
        }

        /// <summary>
        /// 标位集合
        /// </summary>
        private ObservableCollection<BWInfo> bwscList = new ObservableCollection<BWInfo>();

        /// <summary>
        /// Bid positions shown in the grid. The list is replaced wholesale when an existing order
        /// is loaded and refilled in place after BidDocWindow returns true; Save reads the backing
        /// field.
        /// </summary>
        public ObservableCollection<BWInfo> BwscList
        {
            get { return bwscList; }
            set { Set(() => BwscList, ref bwscList, value); }
        }

        /// <summary>
        /// 投标点位与投标中标系数
        /// </summary>
        private string total = "";
        /// <summary>
        /// Shows the summed bid amount and its share of the issue size as "sum/percent";
        /// OnClearAction sets it to "0".
        /// </summary>
        public string Total
        {
            get { return total; }
            set { Set(() => Total, ref total, value); }
        }

        /// <summary>
        /// 投标人
        /// </summary>
        private string user;

        public string User
        {
            get { return user; }
            set { Set(() => User, ref user, value); }
        }

        /// <summary>
        /// 中标专用席位
        /// </summary>
        private string mainRspl = "";

        public string MainRspl
        {
            get { return mainRspl; }
            set { Set(() => MainRspl, ref mainRspl, value); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string pstcrptRmrk = "";

        public string PstcrptRmrk
        {
            get { return pstcrptRmrk; }
            set { Set(() => PstcrptRmrk, ref pstcrptRmrk, value); }
        }

        /// <summary>
        /// 招标时间
        /// </summary>
        private string trenderDate;

        public string TrenderDate
        {
            get { return trenderDate; }
            set { Set(() => TrenderDate, ref trenderDate, value); }
        }

        /// <summary>
        /// 剩余招标时间
        /// </summary>
        private string trenderTime;

        /// <summary>
        /// Countdown text rebuilt on each timer tick; the exact text "剩余" marks a window that has
        /// closed.
        /// </summary>
        public string TrenderTime
        {
            get { return trenderTime; }
            set { Set(() => TrenderTime, ref trenderTime, value); }
        }

        /// <summary>
        /// 表单可用性
        /// </summary>
        private bool isEnabled = true;

        /// <summary>
        /// Only SetTrenderTime changes it, clearing it when the time data is missing, cannot be
        /// parsed, or has run out; nothing in this class sets it back to true.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { Set(() => IsEnabled, ref isEnabled, value); }
        }

        /// <summary>
        /// 保存按钮可用性
        /// </summary>
        private bool isSavaEnable = true;

        /// <summary>
        /// Set on load from the existing order's state ("00" enables it) and cleared by
        /// SetTrenderTime whenever the window has closed or the time cannot be read.
        /// </summary>
        public bool IsSavaEnable
        {
            get { return isSavaEnable; }
            set { Set(() => IsSavaEnable, ref isSavaEnable, value); }
        }

        /// <summary>
        /// 投标类型(修改）
        /// </summary>
        private string tranderBwValue;

        /// <summary>
        /// Column header text for the bid amount, chosen in ViewLoaded from the amount unit code.
        /// </summary>
        public string TranderBwValue
        {
            get { return tranderBwValue; }
            set { Set(() => TranderBwValue, ref tranderBwValue, value); }
        }
        #endregion
        #region 命令
        /// <summary>
        /// 投标界面命令
        /// </summary>
        public ICommand bidDocCommand;

        public ICommand BidDocCommand
        {
            get
            {
                // Created on first read and then reused, so every binding shares one command
                // instance.
                return bidDocCommand ?? (bidDocCommand = new RelayCommand(OnBidDocAction));
            }
        }

        /// <summary>
        /// 保存、提交委托
        /// </summary>
        private ICommand saveCommand;

        public ICommand SaveCommand
        {
            get
            {
                // The command parameter selects the action: "1" submits after an extra
                // confirmation, and any other value saves.
                return saveCommand ?? (saveCommand = new RelayCommand<string>(OnSaveAction));
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        private ICommand clearCommand;

        public ICommand ClearCommand
        {
            get
            {
                return clearCommand ?? (clearCommand = new RelayCommand(OnClearAction));
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private ICommand closeCommand;

        public ICommand CloseCommand
        {
            get
            {
                // Receives the window from the binding as its parameter and closes it.
                return closeCommand ?? (closeCommand = new RelayCommand<Window>(OnCloseAction));
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 计时器
        /// </summary>
        private static DispatcherTimer readDataTimer = new DispatcherTimer();

        /// <summary>
        /// 构造函数
        /// </summary>
        public FirstTenderViewModel(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdId, string adlFldHpnInd, From from)
        {
            FlowType = FlowType.OrderBidDocWindow;
            SubFlowType = PageSubFlowType.FirstTender;
            // The constructor only stores its arguments; no data is fetched until ViewLoaded runs.
            this.bondBidInvIssuInfID = bondBidInvIssuInfID;
            this.cstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId;
            this.adlFldHpnInd = adlFldHpnInd;
            this.from = from;
        }

        /// <summary>
        /// 界面load方法
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Starts as the new-form heading; it is replaced with the edit heading below only when
            // an existing order with a source code is found.
            TitleContent = "填写标书";
            try
            {
                #region 查询招标信息
                // Errors are reported through ExManager and leave responseA0541H003 null. The rest
                // of the method still runs, with the header fields left empty.
                responseA0541H003 = trenderService.GetBoodTrender(bondBidInvIssuInfID, null, null);
                #endregion
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
            //加载需要的参数项
            LoadParam();
            // LoadParam has just run and reads responseA0541H003, so the tender query must come
            // first. This list maps the bond type code to its display name.
            var deptTypeList = handler.GetParamBySrcEntId(ParamKeys.Bond_TpCd);
            bool isSuccessLoadTrenderTime = false;
            if (responseA0541H003 != null)
            {
                //机构全名
                DeptFullName = responseA0541H003.BondFullNm;
                //机构简称
                DeptShortName = responseA0541H003.BondShrtNm;
                // The window title joins the bond short name with the round label; when the query
                // fails, only the label is shown.
                Title = responseA0541H003.BondShrtNm + "首场投标";
                //机构类型
                DeptType = string.IsNullOrWhiteSpace(responseA0541H003.BondTpCd) ? "" : deptTypeList.FirstOrDefault(p => p.ParVal == responseA0541H003.BondTpCd).ParmNm;
                //债券期限
                decimal? year = responseA0541H003.TrmYr.ToNullableDecimal();
                // A null year makes the modulo null and the comparison false, so it falls to the
                // else branch and yields empty text. Whole years are appended as is; others get
                // two decimals, so "2.5" shows as "2.50Y".
                if ((year % 1) == 0)
                {
                    DeptDeadline = year.HasValue ? year.Value + "Y" : "";
                }
                else
                {
                    DeptDeadline = year.HasValue ? year.Value.ToString("N2") + "Y" : "";
                }
                //投标系数
                BWC = responseA0541H003.BegInMrgVal;
                #region  根据投标类型处理金额、标位
                //投标额单位
                AmountUnit = responseA0541H003.TxnNumUnCd;
                //投标类型
                BidTypes = responseA0541H003.BidInvObjMtdCd;
                // Only the code "0806" selects the 万元 header; every other code, including null,
                // gets 亿元.
                if ("0806" == AmountUnit)
                {
                    TranderBwValue = "投标面值（万元）";
                }
                else
                {
                    TranderBwValue = "投标面值（亿元）";
                }
                //标位上限
                double? bdUpLmtVal = responseA0541H003.BdUpLmVal.ToNullableDouble();
                //标位下限
                double? bdLwrLmtValVal = responseA0541H003.BdLwrLmtVal.ToNullableDouble();
                //根据当前投标类型处理标位
                if ("1" == BidTypes)
                {
                    // Bid type "1" shows the limits as prices: 99.5 becomes "99.5000元/百元". Type
                    // "2" multiplies by 100 to show a percentage: 0.035 becomes "3.5000%". Any
                    // other type leaves both limits untouched.
                    BWSX = bdUpLmtVal != null ? bdUpLmtVal.Value.ToString("N4") + "元/百元" : "";
                    BWXX = bdLwrLmtValVal != null ? bdLwrLmtValVal.Value.ToString("N4") + "元/百元" : "";
                }
                else if ("2" == BidTypes)
                {
                    BWSX = bdUpLmtVal != null ? (bdUpLmtVal.Value*100).ToString("N4") + "%" : "";
                    BWXX = bdLwrLmtValVal != null ? (bdLwrLmtValVal.Value*100).ToString("N4") + "%" : "";
                }
                #endregion

                //招标总额(000000单位：元  放大了一万倍)
                double? issuNum = responseA0541H003.IssuNum.ToNullableDouble();
                // IssuNum is divided by 10000 to get the 亿元 figure, so 200000 shows as "20亿元".
                // Later code strips "亿元" from this text and parses the rest back into a number.
                Amount = issuNum == null ? "" : issuNum / 10000 + "亿元";
                BWC = responseA0541H003.BegInMrgVal;
                // The bidder is always the logged-in user, not a value from the tender.
                User = Environments.Instance.CurUser.EntpOprNm;
                // Joins the responsible trader's name and phone with one space.
                MainRspl = responseA0541H003.MainRsplTrdrNm + " " + responseA0541H003.CtcPsnTel;
                // Also fills TrenderDate and TrenderTime and may disable the form; a false result
                // keeps the countdown timer from starting.
                isSuccessLoadTrenderTime = SetTrenderTime(responseA0541H003.BidInvDt, responseA0541H003.BidStTm, responseA0541H003.BidEdTm);
                //加载托管机构
                LoadMMarket();
                //加载返费方式
                if ("10007" == responseA0541H003.BondTpCd)
                {
                    // For BondTpCd "10007", the fee list is narrowed to the single mode "0" right
                    // away. For other types, the full list from LoadParam stays until a sale mode
                    // is picked.
                    loadReturnFeeModes(null);
                }
            }
            else
            {
                // Without tender data LoadMMarket is not run, so the custody list from LoadParam
                // stays empty and no default custody is chosen.
                Title = "首场投标";
            }

            //如果解析招标时间与服务器当前时间都成功启动计时器刷新招标时间
            if (isSuccessLoadTrenderTime)
            {
                // The timer is static and shared by every instance of this view model. Each
                // instance keeps at most one Tick handler on it, removed when its window closes.
                readDataTimer.Tick -= TimeCycle;
                readDataTimer.Tick += new EventHandler(TimeCycle);
                if (Window != null)
                {
                    Window.Closed += (s, e) => readDataTimer.Tick -= TimeCycle;
                }
                // One-second interval, so the countdown text changes once per second.
                readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
                readDataTimer.Start();
            }

            //如果为修改则查询出投标详情并赋值
            try
            {
                // Looks up the order for this tender and company, with "0" passed as is. A null
                // result leaves the form as a new entry.
                responseA0541H023 = myBondEntrustBllService.RetriveBondEnturstDetail(cstEntrstOrdrRcrdId, "0", bondBidInvIssuInfID, Environments.Instance.CurCompany.CompanyId);
                if (responseA0541H023 != null)
                {
                    // A missing source code is treated as no saved order: the method returns here
                    // and none of the order fields are copied.
                    if (responseA0541H023.CstBidOrdrSrcCd != null)
                    {
                        this.TitleContent = "修改标书";
                    }
                    else
                    {
                        return;
                    }
                    // Only state "00" keeps saving allowed. Any other state disables the save
                    // button, though the fields stay editable.
                    if ("00" == responseA0541H023.CstBidOrdrStCd)
                    {
                        this.IsSavaEnable = true;
                    }
                    else
                    {
                        this.IsSavaEnable = false;
                    }
                    this.PstcrptRmrk = responseA0541H023.PstcrptRmrk;
                    this.CstEntrstOrdrRcrdId = responseA0541H023.CstEntrstOrdrRcrdId;
                    this.ovrlsttnTrckNo = responseA0541H023.OvrlsttnTrckNo;
                    if (responseA0541H023.FxGroup != null && responseA0541H023.FxGroup.Count > 0)
                    {
                        // Setting SaleMode first runs SetCombox, which rebuilds the fee list and
                        // resets Asset. The custody, fee mode and Asset values from the order are
                        // assigned after it, so they are not overwritten.
                        this.SaleMode = responseA0541H023.FxGroup[0].DstrMtdCd;
                        // Only non-empty saved values replace the current ones, so an empty saved
                        // custody keeps the default set by LoadMMarket.
                        if (!string.IsNullOrEmpty(responseA0541H023.FxGroup[0].TsInstCd))
                        {
                            this.MMarket = responseA0541H023.FxGroup[0].TsInstCd;
                        }
                        if (!string.IsNullOrEmpty(responseA0541H023.FxGroup[0].DstrEpsRetMtdCd))
                        {
                            this.ReturnFeeMode = responseA0541H023.FxGroup[0].DstrEpsRetMtdCd;
                        }
                        this.cstId = responseA0541H023.FxGroup[0].CstEntrstDstrDlRcrdId;
                    }
                    if (responseA0541H023.BwGroup != null && responseA0541H023.BwGroup.Count > 0)
                    {
                        #region 替换标位信息
                        // The saved positions are combined with the tender's current bid positions
                        // from the H017 query before they are shown.
                        RequestAO541H017 reqA0541H017 = new RequestAO541H017();
                        //招标的bondBidInvIssuInfID
                        reqA0541H017.BondBidInvIssuInfID = this.bondBidInvIssuInfID;
                        reqA0541H017.TrlInd = "0";
                        reqA0541H017.CstID = Environments.Instance.CurCompany.CompanyId;
                        reqA0541H017.CstNm = Environments.Instance.CurCompany.CompanyNm;
                        reqA0541H017.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                        ResponseA0541H017 result = trenderService.GetBodInfo(reqA0541H017);
                        // If that query returns no positions, the saved positions are not shown
                        // and Total stays empty.
                        if (result != null && result.BwscGrp != null && result.BwscGrp.Count > 0)
                        {
                            // The total amount is parsed from the Amount text after removing "亿元".
                            // If Amount is empty, decimal.Parse throws and the catch below reports
                            // it.
                            this.BwscList = BWInfoHelper.SetBwInfo(result.BwscGrp, responseA0541H023.BwGroup, this.AmountUnit, this.BidTypes, false, decimal.Parse(this.Amount.Replace("亿元", "")));
                            this.Total = BWInfoHelper.SetTotal(this.BwscList,decimal.Parse(this.Amount.Replace("亿元", "")), this.AmountUnit);
                        }
                        #endregion
                    }
                    #region 替换资金成本信息
                    // Assigned last, after SaleMode has triggered SetCombox, so the saved cost
                    // replaces the default set there.
                    this.Asset = responseA0541H023.FnMkTnVrtyCd;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 属性改变通知时同步操作
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Blocks one combination: custody "0003" or "0004", with sale mode "0", on market
            // "110110" or "110120". Whichever of MMarket or SaleMode was just changed into that
            // combination is reset to empty after a message.
            switch (propertyName)
            {
                case "MMarket":
                    if ((MMarket == "0003" || MMarket == "0004") && SaleMode == "0" && (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120"))
                    {
                        ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                        SafeLoadOperation(() =>
                        {
                            // Even if this reset raises the change again, an empty custody fails
                            // the first test, so the check does not repeat.
                            MMarket = "";
                        });
                        return;
                    }
                    break;
                case "SaleMode":
                    // The same test as for MMarket, checked in a different order; here the sale
                    // mode is cleared instead of the custody.
                    if (MMarket == "0003" || MMarket == "0004")
                    {
                        if (SaleMode == "0")
                        {
                            if (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120")
                            {
                                ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                                SafeLoadOperation(() =>
                                {
                                    SaleMode = "";
                                });
                                return;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 加载需要的参数项
        /// </summary>
        private void LoadParam()
        {
            //其他托管机构
            var others = handler.GetParamBySrcEntId(ParamKeys.TsInstCd);
            // Keeps only the custody parameters whose value appears in the tender's TsInstCdGrp,
            // in parameter-list order. A value listed twice in the group adds the parameter twice,
            // and without tender data the list stays empty.
            var mkts = new List<Param>();
            if (others != null && others.Count > 0)
            {
                if (responseA0541H003 != null && responseA0541H003.TsInstCdGrp?.Count >= 0)
                {
                    foreach (var param in others)
                    {
                        foreach (var mkt in responseA0541H003.TsInstCdGrp)
                        {
                            if (param.ParVal == mkt.TsInstCd)
                            {
                                mkts.Add(param);
                            }
                        }
                    }
                }
            }
            //返费方式
            var returnfeemodes = handler.GetParamBySrcEntId(ParamKeys.DstrEpsRetMtdCd);
            //资金成本
            var assets = handler.GetParamBySrcEntId(ParamKeys.FnMkTnVrtyCd);
            //分销模式
            var saleModes = handler.GetParamBySrcEntId(ParamKeys.DstrMtdCd);

            // The bound collections are cleared and refilled in place rather than replaced, so the
            // controls keep the same collection instances.
            SaleModes.Clear();
            foreach (var s in saleModes)
            {
                SaleModes.Add(s);
            }

            MMarkets.Clear();
            foreach (var o in mkts)
            {
                MMarkets.Add(o);
            }
            Assets.Clear();
            foreach (var o in assets)
            {
                Assets.Add(o);
            }
            ReturnFeeModes.Clear();
            foreach (var o in returnfeemodes)
            {
                ReturnFeeModes.Add(o);
            }
        }

        /// <summary>
        /// 设置招标时间
        /// </summary>
        /// <param name="BidInvDt">招标日期</param>
        /// <param name="BidStTm">招标开始时间</param>
        /// <param name="BidEdTm">招标结束时间</param>
        /// <returns></returns>
        private bool SetTrenderTime(string BidInvDt, string BidStTm, string BidEdTm)
        {
            // All three strings are needed; if any is null, a message is shown and the form is
            // disabled. The date is read as yyyyMMdd and both times as HHmmss by fixed Substring
            // positions, so shorter strings throw and are reported as a conversion error.
            if ((BidInvDt != null && BidStTm != null && BidEdTm != null))
            {
                try
                {
                    string date = BidInvDt.Substring(0, 4) + "/" + BidInvDt.Substring(4, 2) + "/" + BidInvDt.Substring(6, 2);
                    string stTile = BidStTm.Substring(0, 2) + ":" + BidStTm.Substring(2, 2) + ":" + BidStTm.Substring(4, 2);
                    string edTile = BidEdTm.Substring(0, 2) + ":" + BidEdTm.Substring(2, 2) + ":" + BidEdTm.Substring(4, 2);
                    // Shows start and end in the text; for example "093000" and "113000" become
                    // "09:30:00-11:30:00".
                    TrenderDate = string.Format("招标时间{0} {1}-{2}，距离停止接受投标委托：", date, stTile, edTile);
                    System.Globalization.DateTimeFormatInfo datetimeFormat = new System.Globalization.DateTimeFormatInfo();
                    datetimeFormat.ShortDatePattern = "yyyy/MM/dd HH:mm:ss";
                    // Only the end time feeds the countdown; the start time is used only in the
                    // displayed text.
                    dTrenderTime = Convert.ToDateTime(date + " " + edTile, datetimeFormat);
                    double? waitTime = null;
                    //将添加等待时间到服务器时间上，重新计算时间差，不然剩余时间一直不变
                    if (!string.IsNullOrEmpty(responseA0541H003.BidInvCtOfWaitTm))
                    {
                        waitTime = responseA0541H003.BidInvCtOfWaitTm.ToNullableDouble();
                    }
                    // BidInvCtOfWaitTm is added in minutes to the current time from TimeUtil, so
                    // the countdown reaches zero that many minutes before the end time. An empty
                    // value adds nothing.
                    TimeSpan ts = dTrenderTime - TimeUtil.GetCurrentTime().AddMinutes(waitTime == null ? 0 : waitTime.Value);
                    //计算剩余时间
                    TrenderTime = string.Format("剩余{0}{1}{2}{3}", ts.Days > 0 ? ts.Days + "天" : "",
                    ts.Hours > 0 ? ts.Hours + "小时" : "",
                    ts.Minutes > 0 ? ts.Minutes + "分" : "",
                    ts.Seconds > 0 ? ts.Seconds + "秒" : "");
                    // Each unit appears only when positive, so 1 hour, 0 minutes and 5 seconds
                    // reads "剩余1小时5秒". Once the end is reached, all parts are zero or negative,
                    // the text is just "剩余", and the form and save button are disabled.
                    if ("剩余" == TrenderTime)
                    {
                        IsEnabled = false;
                        IsSavaEnable = false;
                    }
                    // Returns true even after the window has closed, so the timer keeps ticking
                    // and the form stays disabled.
                    return true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "招标时间转化异常", new ExceptonMessageWindow());
                }
            }
            else
            {
                ConfirmMessageBox.Show("未获取到招标时间信息");
            }
            // Reached when the strings are missing or parsing throws; both paths disable the form
            // and return false.
            IsEnabled = false;
            IsSavaEnable = false;
            return false;
        }

        /// <summary>
        /// 选择分销模式
        /// </summary>
        private void SetCombox(string value)
        {
            // Sale mode "0" defaults the cost to "27" and keeps it editable. "1" clears and locks
            // the cost, which also removes it from validation. Any other value, including empty,
            // unlocks the cost without changing it. Every branch rebuilds the fee list.
            if ("0" == value)
            {
                this.Asset = "27";
                this.AssetEnable = true;
                this.loadReturnFeeModes(value);
            }
            else if ("1" == value)
            {
                this.Asset = "";
                this.AssetEnable = false;
                this.loadReturnFeeModes(value);
            }
            else
            {
                this.AssetEnable = true;
                this.loadReturnFeeModes(null);
            }

        }

        /// <summary>
        /// 加载托管机构
        /// </summary>
        private void LoadMMarket()
        {
            // Repeats the custody filtering of LoadParam once the tender data is known, then sets
            // the editable flag and the default from the tender.
            var others = new List<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd));
            var mkts = new List<Param>();
            if (others != null && others.Count > 0)
            {
                if (responseA0541H003 != null && responseA0541H003.TsInstCdGrp?.Count >= 0)
                {
                    foreach (var param in others)
                    {
                        foreach (var mkt in responseA0541H003.TsInstCdGrp)
                        {
                            if (param.ParVal == mkt.TsInstCd)
                            {
                                mkts.Add(param);
                            }
                        }
                    }
                }
            }
            MMarkets.Clear();
            foreach (var o in mkts)
            {
                MMarkets.Add(o);
            }
            // The custody choice is editable only when CrsMktInd is "1".
            MMarketEnable = responseA0541H003?.CrsMktInd=="1"?true:false;
            // ParmDfaltVal becomes the preselected custody; OnSaveAction later asks for
            // confirmation when a different one is chosen.
            MMarket = responseA0541H003.ParmDfaltVal;
        }

        /// <summary>
        /// 加载返费方式
        /// </summary>
        private void loadReturnFeeModes(string saleMode)
        {
            // The full list is fetched on every call and the bound list is cleared first, so each
            // call replaces the earlier choices.
            var returnfeemodes = handler.GetParamBySrcEntId(ParamKeys.DstrEpsRetMtdCd);
            ReturnFeeModes.Clear();

            //判断需要加载哪些返费类型
            //当为记账类时，选择全部返费方式
            //当为直接付款时，只显示散量返费
            //详情及记账类的返费方式
            if (responseA0541H003!=null&&"10007"==responseA0541H003.BondTpCd)
            {
                //银行间金融债的返费方式只有散量返
                foreach (Param p in returnfeemodes)
                {
                    // Bond type "10007" gets only fee mode "0", whatever the sale mode.
                    // ReturnFeeMode is cleared and then set, so a change is raised even when it
                    // already held "0".
                    if (p.ParVal== "0")
                    {
                        this.ReturnFeeModes.Add(p);
                        ReturnFeeMode = "";
                        ReturnFeeMode = "0";
                    }
                }
            }
            else {
                //记账类时选择全部返费方式
                if ("0" == saleMode)
                {
                    // For other bond types, sale mode "0" offers fee modes "0" and "1", while sale
                    // mode "1" and any other value offer the full list.
                    foreach (Param p in returnfeemodes)
                    {
                        if (p.ParVal == "0" || p.ParVal == "1")
                        {
                            this.ReturnFeeModes.Add(p);
                        }
                    }
                }
                else if ("1" == saleMode)
                {
                    returnfeemodes.ForEach(po => this.ReturnFeeModes.Add(po));
                }
                //银行间金融债直接返费时返费方式只有散量返
                else if (responseA0541H003 != null && "10007" == responseA0541H003.BondTpCd)
                {
                    foreach (Param p in returnfeemodes)
                    {
                        if (p.ParVal == "0")
                        {
                            this.ReturnFeeModes.Add(p);
                            ReturnFeeMode = "";
                            ReturnFeeMode = "0";
                        }
                    }
                }
                else
                {
                    returnfeemodes.ForEach(po => this.ReturnFeeModes.Add(po));
                }
            }
        }

        /// <summary>
        /// 时间变动执行方法
        /// </summary>
        public void TimeCycle(object sender, EventArgs e)
        {
            // Runs on each tick of the shared timer and repeats the whole time calculation,
            // including the end-of-window check.
            SetTrenderTime(responseA0541H003.BidInvDt, responseA0541H003.BidStTm, responseA0541H003.BidEdTm);
        }

        /// <summary>
        /// 投标界面命令Action
        /// </summary>
        private void OnBidDocAction()
        {
            // The current positions are copied into a new list handed to the dialog's view model;
            // the grid itself is only touched if the dialog returns true.
            BidDocWindow bidDocWindow = new BidDocWindow();
            List<BWInfo> RecoverBIds = new List<BWInfo>();
            if (this.BwscList != null && this.BwscList.Count > 0)
            {
                foreach (var bid in BwscList)
                {
                    RecoverBIds.Add(bid);
                }
            }
            BidDocViewModel bidDocViewModel = new BidDocViewModel(this.responseA0541H003, RecoverBIds);
            bidDocWindow.DataContext = bidDocViewModel;
            if (bidDocWindow.ShowDialog() == true)
            {
                // After a true result, the grid is rebuilt from the list as it then stands and
                // each BwValue is summed. A cancelled dialog leaves the grid and Total as they
                // were.
                BwscList.Clear();
                this.Total = "";
                decimal all = 0;
                if (RecoverBIds != null && RecoverBIds.Count > 0)
                {
                    foreach (BWInfo bid in RecoverBIds)
                    {
                        BwscList.Add(bid);
                        all += decimal.Parse(bid.BwValue);
                    }
                }
                if (!string.IsNullOrWhiteSpace(this.Amount))
                {
                    // For unit "0806", the sum is divided by 10000 before it is compared with the
                    // 亿元 amount. A sum of 500 against "10亿元" gives 0.05 / 10 × 100 = "0.50%", so
                    // Total reads "500/0.50%".
                    string rate = ((("0806" == AmountUnit) ? all / 10000 : all) / decimal.Parse(this.Amount.Replace("亿元", "")) * 100).ToString("N2") + "%";
                    this.Total = all + "/" + rate;
                }
            }
        }

        /// <summary>
        /// 保存操作Action
        /// </summary>
        private void OnSaveAction(string str)
        {
            //手动验证
            if (Validate(FirstTrenderRule))
            {
                //选择的不是托管机构时
                   if (!string.IsNullOrEmpty(MMarket))
                {
                    // A custody other than the tender's default needs an extra confirmation naming
                    // the chosen custody; anything but OK stops the save.
                    if (MMarket!= responseA0541H003?.ParmDfaltVal)
                    {
                        if (ConfirmMessageBox.ShowConfirm("", "您是否选择将中标债券托管在" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, this.MMarket)) != MessageBoxResult.OK)
                        {
                            return;
                        }
                    }
                }
                //如果点击提交委托，二次确认
                if (str== "1")
                {
                    // Submitting asks once more before sending; saving goes straight to Save.
                    if (ConfirmMessageBox.ShowConfirm("提交委托", "投标委托信息一经确认则发送至受托方，请复核填写信息无误") == MessageBoxResult.OK)
                    {
                        Save(str);
                    }
                }
                else
                {
                    Save(str);
                }
            }
        }

        /// <summary>
        /// 保存受托委托，接受受托委托
        /// </summary>
        /// <param name="str">0保存;1.提交</param>
        private void Save(string str)
        {
            
            // Reads the field behind BwscList; an empty grid stops here with a message.
            if (bwscList == null || bwscList.Count <1)
            {
                ConfirmMessageBox.Show("未填写标书信息");
                return;
            }
            RequestA0541H022 reqA0541H022 = new RequestA0541H022();
            reqA0541H022.CstID = Environments.Instance.CurCompany.CompanyId;
            reqA0541H022.CstNm = Environments.Instance.CurCompany.CompanyNm;
            reqA0541H022.AdlFldHpnInd = "0";
            reqA0541H022.AdlFldOrdrStCd = "";
            reqA0541H022.BondBidInvIssuInfID = this.bondBidInvIssuInfID;
            reqA0541H022.BWGROUP = new List<BW>();
            //标位

            foreach (BWInfo bw in bwscList)
            {
                BW t = new BW();
                // With unit "0808", each amount is multiplied by 10000 before sending, so 1.5 is
                // sent as 15000.0. Other units send BwValue unchanged.
                if ("0808" == AmountUnit)
                {
                    t.BdBidNum = (decimal.Parse(bw.BwValue) * 10000).ToString();//投标额
                }
                else
                {
                    t.BdBidNum = bw.BwValue;//投标额
                }
                t.BdInMrg = bw.BdInmrg;//久期
                t.BidBdVal = bw.BidBdVal;//标位
                t.RcrdValSN = bw.Sn;
                // Only positions that carry an Sn value are sent; if none does, the method stops
                // with "无有效投标".
                if (!string.IsNullOrEmpty(bw.Sn))
                {
                    reqA0541H022.BWGROUP.Add(t);
                }
            }
            if(reqA0541H022.BWGROUP==null||reqA0541H022.BWGROUP.Count < 1)
            {
                ConfirmMessageBox.Show("无有效投标");
                return;
            }
            reqA0541H022.CstBidOrdrSrcCd = "0";
            reqA0541H022.CstBidOrdrStCd = "";
            reqA0541H022.CstCtcTel = "";
            // The sale mode is sent both on the request and in its single FX entry, together with
            // the custody and fee mode selected in the form.
            reqA0541H022.DstrMtdCd = SaleMode;
            reqA0541H022.EmpeCtcPsnIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            reqA0541H022.EmpeCtcPsnNm = Environments.Instance.CurUser.EntpOprNm;
            reqA0541H022.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            reqA0541H022.EMPENM = Environments.Instance.CurUser.EntpOprNm;
            reqA0541H022.FnMkTnOpntID = "";
            reqA0541H022.FnMkTnOpntNm = "";
            reqA0541H022.FnMkTnVrtyCd = Asset;
            reqA0541H022.TrdrID = responseA0541H003.MainRsplTrdrID;
            reqA0541H022.TrdrNm = responseA0541H003.MainRsplTrdrNm;
            reqA0541H022.CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId;
            reqA0541H022.OvrlsttnTrckNo = ovrlsttnTrckNo;
            reqA0541H022.FXGROUP = new List<FX>();
            FX f = new FX();
            f.BlngInsNo = "";
            f.TELTEVANInsChnFullNm = "";
            f.TELTEVANInsChnShrtNm = "";
            f.CostRetPct = "";
            f.CstEntrstDstrDlRcrdId = cstId;
            f.DstrEpsRetMtdCd = ReturnFeeMode;
            f.DstrMtdCd = SaleMode;
            f.OrgInstRgonCd = "";
            f.RcrdValSN = "";
            f.TsInstCd = MMarket;
            reqA0541H022.FXGROUP.Add(f);
            reqA0541H022.IssuHpnInd = "";
            reqA0541H022.MoveTelNo = Environments.Instance.CurUser.MoveTelNo;
            reqA0541H022.PstcrptRmrk = PstcrptRmrk;
            // A str of "0" marks the request as "01"; any other value, including "1", marks it
            // "02".
            reqA0541H022.RcrdMgTpCd = str == "0" ? "01" : "02";
            reqA0541H022.TxnNumUnCd = this.responseA0541H003.TxnNumUnCd;
            try
            {
                // On success a message confirms the action. A save leaves the window open, while a
                // submit closes it.
                trenderService.SubmitOrSaveOrder(reqA0541H022);
                ConfirmMessageBox.Show(str == "0" ? "保存成功" : "提交委托成功");
                //如果为点击提交委托则关闭界面
                if (str != "0")
                {
                    // The MyDelegate and Detail paths were opened as modal dialogs and expect a
                    // DialogResult. Other paths just close the window.
                    if (from== From.MyDelegate|| from== From.Detail)
                    {
                        this.Window.DialogResult = true;
                    }
                    else
                    {
                        Window.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed request shows the matching error and leaves the window open.
                ExManager.ProcessException(ex, str == "0" ? "保存失败" : "提交委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 清空操作
        /// </summary>
        private void OnClearAction()
        {
            // Clearing SaleMode runs the fallback branch of SetCombox, which re-enables the cost
            // and reloads the fee list before the fields below are cleared.
            SaleMode = "";
            //不是托管机构时可以修改
            if (responseA0541H003?.CrsMktInd != "0")
            {
                // Custody is cleared for any CrsMktInd except "0", including when no tender data
                // was loaded.
                MMarket = "";
            }
            Asset = "";
            ReturnFeeMode = "";
            BwscList.Clear();
            // Total becomes "0" rather than empty.
            this.Total = "0";
            PstcrptRmrk = "";
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="window"></param>
        private void OnCloseAction(Window window)
        {
            // A null window is ignored.
            if (window != null)
            {
                window.Close();
            }
        }
        #endregion

        /// <summary>
        /// Registers the checks that OnSaveAction runs by name. Each rule fires when its When
        /// condition is true, so the condition describes the failing case.
        /// </summary>
        protected override void SetValidtionRule()
        {
            // The Asset check is skipped while AssetEnable is false. The remark may hold at most
            // 20 characters, with a null remark counted as empty.
            RuleSet(this.FirstTrenderRule, () =>
            {
                //分销模式为必填项
                RuleFor(() => this.SaleMode).When(() => string.IsNullOrWhiteSpace(SaleMode)).WithMessge("分销模式不能为空");
                //托管机构为必填项
                RuleFor(() => this.MMarket).When(() => string.IsNullOrWhiteSpace(MMarket)).WithMessge("托管市场不能为空");
                //资金成本为必填项
                RuleFor(() => this.Asset).When(() => AssetEnable ? string.IsNullOrWhiteSpace(Asset) : false).WithMessge("资金成本不能为空");
                //返费方式为必填项
                RuleFor(() => this.ReturnFeeMode).When(() => string.IsNullOrWhiteSpace(ReturnFeeMode)).WithMessge("返费方式不能为空");
                //备注长度限制
                RuleFor(() => this.PstcrptRmrk).When(() => (PstcrptRmrk ?? "").Length > 20).WithMessge("超过20个字符");
            });
        }
    }
}
