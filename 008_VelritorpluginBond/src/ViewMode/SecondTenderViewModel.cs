/*
 * Drives a WPF window for entering bids in a bond's additional-round tender, then saving them as a
 * draft or submitting them. ViewLoaded reads the bond's tender data into responseA0541H003, which
 * most later methods depend on. It then fills the dropdowns, derives the per-bid limits and the
 * unit scaling, starts a one-second countdown timer, and loads the bid rows either fresh or merged
 * with a previously saved order. Editing a row's value recalculates that row's share of the issue
 * size. OnSaveAction validates and confirms, then Save builds a RequestA0541H022 from the form and
 * rows and sends it through trenderService.
 */
using Velritor.Plugin.Bond.Model;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H017;
using Allemex.Communication.VO.P8.A0541H022;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;
using GalaSoft.MvvmLight.Command;
using System.Linq;
using Allemex.Core.Extension;
using Velritor.Plugin.Bond.Helper;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// 招标模块的ViewModel 【追加场】
    /// （招标业务申请企业提交招标标位进行合规性校验）
    /// </summary>
    public class SecondTenderViewModel : BaseViewModel
    {
        /// <summary>
        /// 组件内使用timer，查询数据
        /// </summary>
        DispatcherTimer readDataTimer = new DispatcherTimer();
        /// <summary>
        /// Bid deadline computed by SetTrenderTime: the tender date plus the end time, before the
        /// wait offset is subtracted.
        /// </summary>
        DateTime dTrenderTime;
        TrenderBllService trenderService = new TrenderBllService();
        /// <summary>
        /// 报价委托业务服务
        /// </summary>
        MyBondEntrustBllService myBondEntrustBllService = new MyBondEntrustBllService();
        //预发行债券招标（GetBoodTrender）投标 bondBidInvIssuInfID=债券投资人投标发行信息ID
        private Allemex.Communication.VO.P8.A0541H003.ResponseA0541H003 responseA0541H003;
        /// <summary>
        /// Identifies the tender being bid on; it is passed to every service query and to the saved
        /// request.
        /// </summary>
        private string bondBidInvIssuInfID = "";

        /// <summary>
        /// Bid-method code from the tender response, handed to each BWInfo row when rows are built.
        /// </summary>
        public string BidTypes { get; private set; }
        /// <summary>
        /// Quantity unit code from the tender response. "0806" keeps amounts as they are, and any
        /// other code divides the limits by 10000; Save and the occupancy calculation branch on it
        /// as well.
        /// </summary>
        public string AmountUnit { get; private set; }
        private string ovrlsttnTrckNo;
        private string cstEntrstOrdrRcrdId;
        private string adlFldHpnInd;
        /// <summary>
        /// Per-bid lower limit after unit scaling, copied into every BWInfo row so each row can
        /// check its own value.
        /// </summary>
        private decimal? min;
        private decimal? max;
        /// <summary>
        /// Input step for bid values, copied into each row with min and max.
        /// </summary>
        private decimal units;
        /// <summary>
        /// Raw total cap for the round, kept unscaled; Save compares each row's value against it.
        /// </summary>
        public string TotalMaxValue { get; private set; }
        /// <summary>
        /// Order record id taken from the existing order detail and sent with the request. The
        /// constructor's cstEntrstOrdrRcrdId field is a separate value used for the detail query
        /// and in OnClearAction.
        /// </summary>
        public string CstEntrstOrdrRcrdId { get; private set; }
        /// <summary>
        /// Holds the existing order's distribution record id (CstEntrstDstrDlRcrdId) and goes into
        /// the FX entry in Save.
        /// </summary>
        private string cstId;
        /// <summary>
        /// Where the window was opened from; after a successful submit it decides between setting
        /// DialogResult and closing the window.
        /// </summary>
        private From from;

        /// <summary>
        /// 保存按钮可否使用
        /// </summary>
        private bool isSavaEnable = true;
        /// <summary>
        /// Set false by SetTrenderTime when the deadline has passed or the times cannot be read,
        /// and by ViewLoaded when a saved order is not in state "00".
        /// </summary>
        public bool IsSavaEnable
        {
            get { return isSavaEnable; }
            set { Set(() => IsSavaEnable, ref isSavaEnable, value); }
        }

        private string minValue;
        /// <summary>
        /// 下限
        /// </summary>
        public string MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                Set(() => MinValue, ref minValue, value);
            }
        }

        private string maxValue;
        /// <summary>
        /// 上限
        /// </summary>
        public string MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                Set(() => MaxValue, ref maxValue, value);
            }
        }

        private string unit;
        /// <summary>
        /// 投标单位
        /// </summary>
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                Set(() => Unit, ref unit, value);
            }
        }

        private string trenderDate;
        /// <summary>
        /// 招标时间
        /// </summary>
        public string TrenderDate
        {
            get
            {
                return trenderDate;
            }
            set
            {
                Set(() => TrenderDate, ref trenderDate, value);
            }
        }
        private string trenderTime;
        /// <summary>
        /// 距离投标截止时间
        /// </summary>
        public string TrenderTime
        {
            get
            {
                return trenderTime;
            }
            set
            {
                Set(() => TrenderTime, ref trenderTime, value);
            }
        }
        private bool isEnabled = true;
        /// <summary>
        /// 投标按钮可用
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                Set(() => IsEnabled, ref isEnabled, value);
            }
        }
        private string deptFullName;
        /// <summary>
        /// 债券全名
        /// </summary>
        public string DeptFullName
        {
            get
            {
                return deptFullName;
            }
            set
            {
                Set(() => DeptFullName, ref deptFullName, value);
            }
        }

        private string deptShortName;
        /// <summary>
        /// 债券简称
        /// </summary>
        public string DeptShortName
        {
            get
            {
                return deptShortName;
            }
            set
            {
                Set(() => DeptShortName, ref deptShortName, value);
            }
        }

        private string deptType;
        /// <summary>
        /// 债券品种
        /// </summary>
        public string DeptType
        {
            get
            {
                return deptType;
            }
            set
            {
                Set(() => DeptType, ref deptType, value);
            }
        }

        private string deptDeadline;
        /// <summary>
        /// 债券期限
        /// </summary>
        public string DeptDeadline
        {
            get
            {
                return deptDeadline;
            }
            set
            {
                Set(() => DeptDeadline, ref deptDeadline, value);
            }
        }

        private string amount;
        /// <summary>
        /// 发行量
        /// </summary>
        public string Amount
        {
            get
            {
                return amount;
            }
            set
            {
                Set(() => Amount, ref amount, value);
            }
        }


        private ObservableCollection<Param> saleModes = new ObservableCollection<Param>();
        /// <summary>
        /// 分销模式
        /// </summary>
        public ObservableCollection<Param> SaleModes
        {
            get
            {
                return saleModes;
            }
            set
            {
                Set(() => SaleModes, ref saleModes, value);
            }
        }

        private string saleMode;
        /// <summary>
        /// 分销模式
        /// </summary>
        public string SaleMode
        {
            get
            {
                return saleMode;
            }
            set
            {
                Set(() => SaleMode, ref saleMode, value);
                // Runs on every assignment, so setting the sale mode also resets Asset and its
                // enabled state and rebuilds the return-fee options; callers that restore saved
                // values must set SaleMode before Asset and ReturnFeeMode.
                SetCombox(value);
            }
        }


        private ObservableCollection<Param> mMarkets = new ObservableCollection<Param>();
        /// <summary>
        /// 托管市场
        /// </summary>
        public ObservableCollection<Param> MMarkets
        {
            get
            {
                return mMarkets;
            }
            set
            {
                Set(() => MMarkets, ref mMarkets, value);
            }
        }

        private string mMarket;
        /// <summary>
        /// 托管市场
        /// </summary>
        public string MMarket
        {
            get
            {
                return mMarket;
            }
            set
            {
                Set(() => MMarket, ref mMarket, value);
            }
        }
        /// <summary>
        /// Set only by loadMMarket: true when the tender's CrsMktInd is "1", false otherwise.
        /// </summary>
        private bool mMarketEnable = true;
        /// <summary>
        /// 是否可以更改托管市场  CrsMktInd（可跨场选择托管标志）  1:可以更改其他为不可以修改
        /// </summary>
        public bool MMarketEnable
        {
            get { return mMarketEnable; }
            set { Set(() => MMarketEnable, ref mMarketEnable, value); }
        }

        private ObservableCollection<Param> assets = new ObservableCollection<Param>();
        /// <summary>
        /// 资金成本
        /// </summary>
        public ObservableCollection<Param> Assets
        {
            get
            {
                return assets;
            }
            set
            {
                Set(() => Assets, ref assets, value);
            }
        }


        private string asset;
        /// <summary>
        /// 资金成本
        /// </summary>
        public string Asset
        {
            get
            {
                return asset;
            }
            set
            {
                Set(() => Asset, ref asset, value);
            }
        }
        private bool assetEnable = true;
        /// <summary>
        /// 资金成本是否可用
        /// </summary>
        public bool AssetEnable
        {
            get { return assetEnable; }
            set { Set(() => AssetEnable, ref assetEnable, value); }
        }

        private ObservableCollection<Param> returnFeeModes = new ObservableCollection<Param>();
        /// <summary>
        /// 返费方式
        /// </summary>
        public ObservableCollection<Param> ReturnFeeModes
        {
            get
            {
                return returnFeeModes;
            }
            set
            {
                Set(() => ReturnFeeModes, ref returnFeeModes, value);
            }
        }


        private string returnFeeMode;
        /// <summary>
        /// 返费方式
        /// </summary>
        public string ReturnFeeMode
        {
            get
            {
                return returnFeeMode;
            }
            set
            {
                Set(() => ReturnFeeMode, ref returnFeeMode, value);
            }
        }


        private string user;
        /// <summary>
        /// 经办人
        /// </summary>
        public string User
        {
            get
            {
                return user;
            }
            set
            {
                Set(() => User, ref user, value);
            }
        }

        private string mainRspl;
        /// <summary>
        /// 主申购分销员
        /// </summary>
        public string MainRspl
        {
            get
            {
                return mainRspl;
            }
            set
            {
                Set(() => MainRspl, ref mainRspl, value);
            }
        }

        private string pstcrptRmrk;
        /// <summary>
        /// 备注
        /// </summary>
        public string PstcrptRmrk
        {
            get
            {
                return pstcrptRmrk;
            }
            set
            {
                Set(() => PstcrptRmrk, ref pstcrptRmrk, value);
            }
        }

        private string tranderBwValue;
        /// <summary>
        /// 投标面值（万元）
        /// </summary>
        public string TranderBwValue
        {
            get
            {
                return tranderBwValue;
            }

            set
            {
                Set(() => TranderBwValue, ref tranderBwValue, value);
            }
        }

        private ObservableCollection<BWInfo> bwscList = new ObservableCollection<BWInfo>();
        /// <summary>
        /// 标位列表
        /// </summary>
        public ObservableCollection<BWInfo> BwscList
        {
            get
            {
                return bwscList;
            }
            set
            {
                Set(() => BwscList, ref bwscList, value);
            }
        }

        private ICommand saveCommand = null;
        /// <summary>
        /// 保存并提交
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // The command parameter is passed through to Save: "0" saves a draft, and "1"
                // submits after an extra confirmation.
                return saveCommand ?? (saveCommand = new RelayCommand<string>(OnSaveAction));
            }
        }
        private ICommand closeCommand = null;
        /// <summary>
        /// 关闭
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }
        private ICommand clearCommand = null;
        /// <summary>
        /// 清空退出
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return clearCommand ?? (clearCommand = new RelayCommand(OnClearAction));
            }
        }
        /// <summary>
        /// Shared parameter lookup used to fill the dropdowns and to find display names for codes.
        /// </summary>
        Allemex.Common.StaticData.ParamHandler handler = Allemex.Common.StaticData.ParamHandler.Instance;
        /// <summary>
        /// 增加校验与渠道
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        /// <param name="cstEntrstOrdrRcrdId"></param>
        /// <param name="adlFldHpnInd"></param>
        /// <param name="from"></param>
        public SecondTenderViewModel(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdId, string adlFldHpnInd, From from)
        {
            // Flow identifiers for the base view model; the ids stored next drive the queries in
            // ViewLoaded.
            FlowType = FlowType.Bond_SecondTender;
            SubFlowType = PageSubFlowType.SecondTender;
            // When both this id and adlFldHpnInd are non-null, OnClearAction clears only the bid
            // values and leaves the other form fields alone.
            this.cstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId;
            this.adlFldHpnInd = adlFldHpnInd;
            this.bondBidInvIssuInfID = bondBidInvIssuInfID;
            this.from = from;
        }
        /// <summary>
        /// Name of the rule set registered in SetValidtionRule and checked by OnSaveAction before
        /// saving.
        /// </summary>
        private readonly String AddTrenderRule = "AddTrenderRule";

        /// <summary>
        /// 界面加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Runs before responseA0541H003 is assigned, so on the first load its custody filter
            // finds no group and MMarkets stays empty until loadMMarket refills it below.
            LoadParam();
            // Bond type parameters, used to turn the response's BondTpCd into the display name
            // shown in DeptType.
            var bondTpCdParam = handler.GetParamBySrcEntId(ParamKeys.Bond_TpCd);

            try
            {
                // The tender response is kept in a field because the timer, the change checks,
                // Save, OnClearAction and the list loaders all read it later.
                responseA0541H003 = trenderService.GetBoodTrender(bondBidInvIssuInfID, null, null);
                bool isSuccessLoadTrenderTime = false;
                if (responseA0541H003 != null)
                {
                    BidTypes = responseA0541H003.BidInvObjMtdCd;
                    DeptFullName = responseA0541H003.BondFullNm;
                    DeptShortName = responseA0541H003.BondShrtNm;
                    Title = responseA0541H003.BondShrtNm + "追加场投标";
                    // The outer catch handles any exception from this lookup or the later parses
                    // and reports it as a data-loading failure.
                    DeptType = responseA0541H003.BondTpCd != null ? bondTpCdParam.FirstOrDefault(p => p.ParVal == responseA0541H003.BondTpCd).ParmNm : "";
                    var bondTrmYr = responseA0541H003.TrmYr.ToNullableDecimal();
                    // Whole years print without decimals, so 5 becomes "5Y", and 2.5 becomes
                    // "2.50Y". A null term fails the lifted "% 1 == 0" test, has no value, and
                    // leaves the field empty.
                    DeptDeadline = bondTrmYr % 1 == 0 ? bondTrmYr + "Y" : (bondTrmYr.HasValue ? bondTrmYr.Value.ToString("N2") + "Y" : "");

                    var ntsIssuSize = responseA0541H003.AdlFldHgstVldBidNum.ToNullableMillion();
                    // Amount keeps the "亿元" suffix; SetBWDataSource2 and Info_PropertyChanged
                    // strip it and parse the number back.
                    Amount = ntsIssuSize.HasValue ? ntsIssuSize + "亿元" : "";
                    User = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
                    MainRspl = responseA0541H003.MainRsplTrdrNm + " " + responseA0541H003.CtcPsnTel;
                    TotalMaxValue = responseA0541H003.AdlFldHgstVldBidNum;
                    var NtBidMinNum = responseA0541H003.AdlFldPerLwstBidNum.ToNullableDecimal();
                    var NtBidMaxNum = responseA0541H003.AdlFldPerHgstBidNum.ToNullableDecimal();
                    AmountUnit = responseA0541H003.TxnNumUnCd;
                    // Limits stay as they are for "0806". Under any other unit they are divided by
                    // 10000, so a raw limit of 20000 becomes 2, which matches the 亿元 column label
                    // set below.
                    min = "0806" == AmountUnit ? NtBidMinNum : NtBidMinNum / 10000;
                    max = "0806" == AmountUnit ? NtBidMaxNum : NtBidMaxNum / 10000;
                    MinValue = min.ToString();
                    MaxValue = max.ToString();
                    Unit = responseA0541H003.BidUnCd;
                    // The input step follows the same unit split: 1000 for "0806", otherwise 0.1.
                    units = "0806" == AmountUnit ? 1000m : 0.1m;

                    // The column header names the unit the user types in, and it follows the same
                    // "0806" split as the limits.
                    if ("0806" == AmountUnit)
                    {
                        TranderBwValue = "投标面值（万元）";
                    }
                    else
                    {
                        TranderBwValue = "投标面值（亿元）";
                    }

                    // Returns true only when the date and times parse. The timer below is started
                    // only in that case, so a tender without readable times shows no countdown.
                    isSuccessLoadTrenderTime = SetTrenderTime(responseA0541H003.BidInvDt, responseA0541H003.AddtIssuBidInvStTm, responseA0541H003.AddtIssuBidInvEdTm);
                    // Rebuilds the custody list now that the response is available and selects the
                    // tender's default custody market.
                    loadMMarket();
                    // For bond type "10007" the return-fee choice is restricted to the single
                    // option "0".
                    if ("10007" == responseA0541H003.BondTpCd)
                    {
                        loadReturnFeeModes(null);
                    }
                }
                else
                {
                    // No tender response: the window keeps a generic title, and no countdown timer
                    // is started.
                    Title = "追加场投标";
                }

                if (isSuccessLoadTrenderTime)
                {
                    // Each tick recomputes the countdown through TimeCycle, so the remaining time
                    // and the enabled buttons update once a second.
                    readDataTimer.Tick += new EventHandler(TimeCycle);
                    if (Window != null)
                    {
                        // Stops the timer when the window closes.
                        Window.Closed += (s, e) => readDataTimer.Stop();
                    }
                    readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
                    readDataTimer.Start();
                }
                //标的询价信息
                ResponseA0541H017 biddingInfo = trenderService.GetBodInfo(new Allemex.Communication.VO.P8.A0541H017.RequestAO541H017()
                {
                    BondBidInvIssuInfID = bondBidInvIssuInfID,
                    TrlInd = "0",
                    CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId,
                    CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm,
                    EmpeIdLandNm = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm
                });

                //实盘
                var response023 = myBondEntrustBllService.RetriveBondEnturstDetail(cstEntrstOrdrRcrdId, "0", bondBidInvIssuInfID, Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId);
                // The bid rows are loaded only when the first order-detail query returns FX rows;
                // otherwise BwscList stays empty and Save reports that there is no valid bid.
                if (response023 != null && response023.FxGroup?.Count > 0)
                {
                    //投标业务查询
                    Allemex.Communication.VO.P8.A0541H023.ResponseA0541H023 response023Ceshi = myBondEntrustBllService.RetriveBondEnturstDetail(cstEntrstOrdrRcrdId, "1", bondBidInvIssuInfID, Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId);
                    // The result of the "1" query replaces the "0" result only when it has FX rows
                    // of its own.
                    if (response023Ceshi != null && response023Ceshi.FxGroup?.Count > 0)
                    {
                        response023 = response023Ceshi;
                    }
                    if (response023 != null && response023.FxGroup?.Count > 0)
                    {
                        // SaleMode is set first because its setter overwrites Asset and the fee
                        // options. The saved Asset below then replaces that default, while custody
                        // and return fee are replaced only when the saved value is non-empty, so
                        // the defaults from loadMMarket and loadReturnFeeModes otherwise stay.
                        SaleMode = response023.FxGroup[0].DstrMtdCd;
                        if(!string.IsNullOrEmpty(response023.FxGroup[0].TsInstCd))
                        {
                            MMarket = response023.FxGroup[0].TsInstCd;
                        }
                        if(!string.IsNullOrEmpty(response023.FxGroup[0].DstrEpsRetMtdCd))
                        {
                            ReturnFeeMode = response023.FxGroup[0].DstrEpsRetMtdCd;
                        }
                        Asset = response023.FnMkTnVrtyCd;
                        PstcrptRmrk = response023.PstcrptRmrk;
                        ovrlsttnTrckNo = response023.OvrlsttnTrckNo;
                        CstEntrstOrdrRcrdId = response023.CstEntrstOrdrRcrdId;
                        cstId = response023.FxGroup[0].CstEntrstDstrDlRcrdId;
                    }
                    // No additional-round bid has been recorded yet, so the rows are built fresh
                    // from the tender's bid positions.
                    if (string.IsNullOrEmpty(response023.AdlFldHpnInd) || "0" == response023.AdlFldHpnInd)
                    {
                        SetBWDataSource(biddingInfo);
                    }
                    else
                    {
                        //保存后可修改追加信息
                        if (response023.AdlFldOrdrStCd == "00" )
                        {
                            IsSavaEnable = true;
                        }
                        else
                        {
                            IsSavaEnable = false;
                        }
                        // The saved bid group is merged into the rows so the previous values
                        // reappear.
                        SetBWDataSource2(biddingInfo, response023.BwGroup);
                    }

                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Receives the name of a changed property and enforces a single cross-field rule. Sale
        /// mode "0" is not allowed together with custody "0003" or "0004" when the tender's market
        /// code is "110110" or "110120". Whichever field was changed last is blanked.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            switch (propertyName)
            {
                case "MMarket":
                    if ((MMarket == "0003" || MMarket == "0004") && SaleMode == "0" && (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120"))
                    {
                        ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                        // Blanking MMarket afterwards keeps the other selection and forces the
                        // user to pick a different custody market.
                        SafeLoadOperation(() => { MMarket = ""; });
                        return;
                    }
                    break;
                //上市分销
                case "SaleMode":
                    if (MMarket == "0003" || MMarket == "0004")
                    {
                        if (SaleMode == "0")
                        {
                            if (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120")
                            {
                                ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                                // Here the sale mode is blanked instead, because it is the field
                                // that was just changed.
                                SafeLoadOperation(() => { SaleMode = ""; });
                                return;
                            }

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 根据传入的投标
        /// </summary>
        /// <param name="response"></param>
        /// <param name="bwGroup"></param>
        private void SetBWDataSource2(ResponseA0541H017 response, List<Allemex.Communication.VO.P8.A0541H022.BW> bwGroup)
        {
            // Builds rows from the tender's bid positions combined with a saved bid group. The
            // helper receives the unit code, the bid method, a true flag and the issue size parsed
            // from Amount. A parse or helper failure is reported as missing tender information.
            try
            {
                BwscList.Clear();
                if (response != null && response.BwzjGrp != null && response.BwzjGrp.Count > 0)
                {
                    //标位组合
                    BwscList = BWInfoHelper.SetBwInfo(response.BwzjGrp, bwGroup, AmountUnit, BidTypes, true, decimal.Parse(Amount.Replace("亿元", "")));

                    // Each row receives the current limits, step and change handler, in the same
                    // way as in SetBWDataSource.
                    foreach (var info in BwscList)
                    {
                        info.max = max;
                        info.min = min;
                        info.unit = units;
                        info.PropertyChanged += Info_PropertyChanged;
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("没有追加场标位");
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "标书信息缺失", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// Timer tick handler; it re-reads the stored tender times so the countdown and the button
        /// states follow the clock.
        /// </summary>
        public void TimeCycle(object sender, EventArgs e)
        {
            SetTrenderTime(responseA0541H003.BidInvDt, responseA0541H003.AddtIssuBidInvStTm, responseA0541H003.AddtIssuBidInvEdTm); //距离投标截止时间
        }

        /// <summary>
        /// 计算剩余时间
        /// </summary>
        /// <param name="BidInvDt"></param>
        /// <param name="BidStTm"></param>
        /// <param name="BidEdTm"></param>
        /// <returns></returns>
        private bool SetTrenderTime(string BidInvDt, string BidStTm, string BidEdTm)
        {
            // Expects BidInvDt to begin with an eight-digit yyyyMMdd value and the start and end
            // times to be in HHmmss form. For example, "093000" is shown as "09:30:00". A value
            // that is too short throws inside the try and ends up in the failure path below.
            if (BidInvDt != null && BidStTm != null && BidEdTm != null)
            {
                try
                {
                    string BidDte = BidInvDt.Substring(0, 4) + "/" + BidInvDt.Substring(4, 2) + "/" + BidInvDt.Substring(6, 2);//招标时间
                    string BidStarTm = BidStTm.Substring(0, 2) + ":" + BidStTm.Substring(2, 2) + ":" + BidStTm.Substring(4, 2);//招标时间
                    string BidEndTm = BidEdTm.Substring(0, 2) + ":" + BidEdTm.Substring(2, 2) + ":" + BidEdTm.Substring(4, 2);
                    TrenderDate = string.Format("招标时间{0} {1}-{2}，距离停止接受投标委托：", BidDte, BidStarTm, BidEndTm);
                    System.Globalization.DateTimeFormatInfo dateTimeFormat = new System.Globalization.DateTimeFormatInfo();
                    dateTimeFormat.ShortDatePattern = "yyyy/MM/dd HH:mm:ss";//设置时间格式
                    // The deadline is the tender date combined with the end time.
                    dTrenderTime = Convert.ToDateTime(BidDte + " " + BidEndTm, dateTimeFormat);//投标截止时间
                    double? waitTime = null;
                    // An optional wait time in minutes, read from the response, moves the
                    // effective deadline earlier.
                    if (!string.IsNullOrEmpty(responseA0541H003.BidInvCtOfWaitTm))
                    {
                        waitTime = responseA0541H003.BidInvCtOfWaitTm.ToNullableDouble();
                    }
                    // For example, with an end time of 15:00, a 10-minute wait and a current time
                    // of 14:40, ts is 15:00 − 14:50 = 10 minutes, shown as "剩余10分".
                    TimeSpan ts = dTrenderTime - TimeUtil.GetCurrentTime().AddMinutes(waitTime.HasValue ? waitTime.Value : 0);//投标截至时间-现在时间
                    // Only positive components are printed. At zero time, or once the deadline has
                    // passed, every component is empty and the text is just "剩余", which the check
                    // below treats as closed.
                    TrenderTime = string.Format("剩余{0}{1}{2}{3}",
                        ts.Days > 0 ? ts.Days + "天" : "",
                        ts.Hours > 0 ? ts.Hours + "小时" : "",
                        ts.Minutes > 0 ? ts.Minutes + "分" : "",
                        ts.Seconds > 0 ? ts.Seconds + "秒" : "");
                    //拿到时间 为空  招标结束
                    if ("剩余" == this.TrenderTime)
                    {
                        IsEnabled = false;
                        IsSavaEnable = false;
                    }
                    // Returns true even when the tender has closed, so the timer keeps running and
                    // keeps both buttons disabled.
                    return true;
                }
                catch (Exception dex)
                {
                    ExManager.ProcessException(dex, "招标时间转化异常", new ExceptonMessageWindow());
                }
            }
            else
            {
                ConfirmMessageBox.Show("未获取到招标时间信息");
            }

            // Reached only on missing times or a parse failure: both buttons are disabled, and
            // returning false keeps the countdown timer from starting.
            IsEnabled = false;
            IsSavaEnable = false;
            return false;
        }
        /// <summary>
        /// 处理标位列表投标值为空的不显示在界面上
        /// </summary>
        /// <param name="response"></param>
        private void SetBWDataSource(ResponseA0541H017 response)
        {
            // Creates one row for each bid position in the response and attaches the limits, the
            // step and the occupancy handler. A null response or a null group shows the "no
            // positions" message, while an empty group silently leaves the list empty.
            BwscList.Clear();
            //标位列表
            if (response != null && response.BwzjGrp != null)
            {
                foreach (var zj in response.BwzjGrp)
                {
                    BWInfo info = new BWInfo(zj.Sn, zj.BidBdVal, zj.BdInmrg, zj.BdEpcptRate, BidTypes);
                    info.max = max;
                    info.min = min;
                    info.unit = units;

                    info.PropertyChanged += Info_PropertyChanged;
                    BwscList.Add(info);
                }
            }
            else
            {
                ConfirmMessageBox.Show("没有追加场标位");
            }
        }

        /// <summary>
        /// 重新计算占用情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Info_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to a row's entered value triggers a recalculation; the row's other
            // properties are ignored.
            if (e.PropertyName == "BwValue")
            {
                BWInfo info = sender as BWInfo;

                string hour = "0";

                // A blank or unparsable entry counts as 0, so the row shows "0/0.00%" instead of
                // an error.
                decimal wantBuy = 0;
                if (!string.IsNullOrWhiteSpace(info.BwValue))
                {
                    if (decimal.TryParse(info.BwValue, out decimal result))
                    {
                        wantBuy = result;
                    }
                }

                if (!string.IsNullOrWhiteSpace(Amount)) //发行量
                {
                    decimal occ = 0;
                    // "0806" values are divided by 10000 before being compared with the issue size
                    // in 亿. For example, an entry of 10000 against "5亿元" gives 10000/10000/5*100 =
                    // 20, shown as "10000/20.00%".
                    if ("0806" == AmountUnit)   //万份
                    {
                        occ = wantBuy / 10000 / decimal.Parse(Amount.Replace("亿元", "")) * 100;
                    }
                    else
                    {
                        // Other units are already in 亿, so an entry of 0.5 against "5亿元" gives 10,
                        // shown as "0.5/10.00%".
                        occ = wantBuy / decimal.Parse(Amount.Replace("亿元", "")) * 100;
                    }

                    string rate = occ.ToString("N2") + "%";
                    hour = wantBuy + "/" + rate;
                    info.OccupyRate = hour;
                }
            }
        }


        /// <summary>
        /// 加载下拉框列表的信息。
        /// </summary>
        private void LoadParam()
        {
            // Fills all four dropdowns from the parameter tables. Custody markets are limited to
            // codes that appear in the tender's TsInstCdGrp, and a code listed twice there is
            // added twice.
            List<Param> MMarketList = handler.GetParamBySrcEntId(ParamKeys.TsInstCd);

            List<Param> MMarketResultlist = new List<Param>();
            if (MMarketList != null && MMarketList.Count > 0)
            {
                // Passes whenever the group list exists, even an empty one, and fails when the
                // response or the group is null.
                if (responseA0541H003?.TsInstCdGrp?.Count >= 0)
                {
                    foreach (Param p in MMarketList)
                    {
                        foreach (var item in responseA0541H003.TsInstCdGrp)
                        {
                            if (p.ParVal == item.TsInstCd)
                            {
                                MMarketResultlist.Add(p);
                            }
                        }
                    }
                }
            }

            List<Param> returnFeeModeList = handler.GetParamBySrcEntId(ParamKeys.DstrEpsRetMtdCd);
            List<Param> assetList = handler.GetParamBySrcEntId(ParamKeys.FnMkTnVrtyCd);

            // Sale modes, capital costs and return-fee modes are copied unfiltered;
            // loadReturnFeeModes later narrows the return-fee list according to the sale mode.
            List<Param> dillingModeList = handler.GetParamBySrcEntId(ParamKeys.DstrMtdCd);
            SaleModes.Clear();
            foreach (Param item in dillingModeList)
            {
                SaleModes.Add(item);
            }
            MMarkets.Clear();
            foreach (Param item in MMarketResultlist)
            {
                MMarkets.Add(item);
            }
            Assets.Clear();
            foreach (Param item in assetList)
            {
                Assets.Add(item);
            }
            ReturnFeeModes.Clear();
            foreach (Param item in returnFeeModeList)
            {
                ReturnFeeModes.Add(item);
            }
        }


        /// <summary>
        /// Save Action
        /// </summary>
        /// <param name="str"></param>
        private void OnSaveAction(string str)
        {
            // Nothing happens when the validation rules fail.
            if (Validate(AddTrenderRule))
            {
                if (!string.IsNullOrEmpty(MMarket))
                {
                    // Choosing a custody market other than the tender's default requires an
                    // explicit confirmation that names the chosen market.
                    if (MMarket != responseA0541H003?.ParmDfaltVal)
                    {
                        if (MessageBoxResult.OK != ConfirmMessageBox.ShowConfirm("", "您是否选择将中标债券托管在" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, MMarket)))
                        {
                            return;
                        }
                    }
                }
                // A submit ("1") asks for a final confirmation first, while a draft save goes
                // straight to Save.
                if (str == "1")
                {
                    if (MessageBoxResult.OK == ConfirmMessageBox.ShowConfirm("投标委托信息一经确认则发送至受托方，请复核填写信息无误"))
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
        /// 保存数据
        /// </summary>
        /// <param name="str">0是暂存1是提交</param>
        private void Save(string str)
        {
            // Builds the full additional-round request from the current form state. It stops
            // without sending at the first row that fails validation or has an unusable value, or
            // when no row with a serial number remains.
            RequestA0541H022 request = new RequestA0541H022();
            request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            request.AdlFldHpnInd = "1";
            request.AdlFldOrdrStCd = "";
            request.BondBidInvIssuInfID = bondBidInvIssuInfID;
            request.BWGROUP = new List<Allemex.Communication.VO.P8.A0541H022.BW>();
            decimal bwValue = 0;
            foreach (BWInfo item in bwscList)
            {
                // When a row's Valid() returns true, the whole save stops without sending
                // anything.
                if (item.Valid())
                {
                    return;
                }
                else
                {
                    Allemex.Communication.VO.P8.A0541H022.BW bw = new Allemex.Communication.VO.P8.A0541H022.BW();
                    if (decimal.TryParse(item.BwValue, out bwValue))
                    {
                        // Only unit "0808" scales the entered value up by 10000 before sending. In
                        // that case bwValue keeps the entered number, and the cap check compares
                        // it directly.
                        if ("0808" == AmountUnit)
                        {
                            bw.BdBidNum = (decimal.Parse(item.BwValue) * 10000) + "";
                        }
                        else
                        {
                            bw.BdBidNum = item.BwValue;
                            // For other units the value is sent as entered, but the comparison
                            // value is divided by 10000. For example, 30000 is compared as 3.
                            bwValue = bwValue / 10000;
                        }
                        if (!string.IsNullOrEmpty(TotalMaxValue))
                        {
                            // If the cap cannot be converted, the nullable comparison is false and
                            // the row passes.
                            if (bwValue > TotalMaxValue.ToNullableMillion())
                            {
                                ConfirmMessageBox.Show("招标量过大");
                                return;
                            }
                        }
                    }
                    else
                    {
                        ConfirmMessageBox.Show("未输入有效招标量");
                        return;
                    }
                    //投标债券面额
                    bw.BdInMrg = item.BdInmrg;
                    bw.BidBdVal = item.BidBdVal;
                    //组合ID
                    bw.RcrdValSN = item.Sn;

                    // Rows without a serial number are still validated but are left out of the
                    // request.
                    if (!string.IsNullOrEmpty(item.Sn))
                    {
                        request.BWGROUP.Add(bw);
                    }

                }
            }
            // Rejects a request in which every row was skipped.
            if (request.BWGROUP == null || request.BWGROUP.Count < 1)
            {
                ConfirmMessageBox.Show("无有效投标");
                return;
            }
            request.CstBidOrdrSrcCd = "0";
            request.CstBidOrdrStCd = "";
            request.CstCtcTel = "";
            request.DstrMtdCd = SaleMode;// 分销模式
            request.EmpeCtcPsnIdLandNm = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
            request.EmpeCtcPsnNm = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
            request.EMPEIDLANDNM = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
            request.EMPENM = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
            request.FnMkTnOpntID = "";
            request.FnMkTnOpntNm = "";
            request.FnMkTnVrtyCd = Asset;
            request.TrdrID = responseA0541H003.MainRsplTrdrID;
            request.TrdrNm = responseA0541H003.MainRsplTrdrNm;
            request.FXGROUP = new List<Allemex.Communication.VO.P8.A0541H022.FX>();
            Allemex.Communication.VO.P8.A0541H022.FX fx = new Allemex.Communication.VO.P8.A0541H022.FX();
            fx.BlngInsNo = "";
            fx.TELTEVANInsChnFullNm = "";
            fx.TELTEVANInsChnShrtNm = "";
            fx.CostRetPct = "";
            fx.CstEntrstDstrDlRcrdId = cstId;
            fx.DstrEpsRetMtdCd = ReturnFeeMode;
            fx.DstrMtdCd = SaleMode;
            fx.OrgInstRgonCd = "";
            fx.RcrdValSN = "";
            fx.TsInstCd = MMarket;
            request.FXGROUP.Add(fx);
            request.IssuHpnInd = "";
            request.MoveTelNo = Allemex.Common.Env.Environments.Instance.CurUser.MoveTelNo;
            request.CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId;
            request.OvrlsttnTrckNo = ovrlsttnTrckNo;
            request.PstcrptRmrk = PstcrptRmrk;
            // "0" marks the record as a draft ("01"), and anything else marks it as a submission
            // ("02").
            request.RcrdMgTpCd = str == "0" ? "01" : "02";
            request.TxnNumUnCd = responseA0541H003.TxnNumUnCd;
            try
            {
                // Any service failure lands in the catch block below, which reports a save failure
                // or a submit failure according to str.
                trenderService.SubmitOrSaveOrder(request);
                ConfirmMessageBox.Show(str == "0" ? "保存成功" : "提交委托成功");
                // Only a submit closes the window. When it was opened from the my-delegate or detail
                // view, DialogResult is set so the caller can tell it succeeded.
                if (str != "0")
                {
                    if (from == From.MyDelegate || from == From.Detail)
                    {
                        Window.DialogResult = true;
                    }
                    else
                    {
                        Window.Close();
                    }
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, str == "0" ? "保存失败" : "提交委托失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Clear Action
        /// </summary>
        private void OnClearAction()
        {
            // When the window was opened with both an order id and an additional-round indicator,
            // only the bid values are cleared, and each row's occupancy then recalculates to
            // "0/0.00%".
            if (cstEntrstOrdrRcrdId != null && adlFldHpnInd != null)
            {
                foreach (var item in BwscList)
                {
                    item.BwValue = "";
                }
            }
            else
            {
                // Clearing SaleMode runs SetCombox, which re-enables Asset and rebuilds the fee
                // list. That can set ReturnFeeMode to "0", so ReturnFeeMode is cleared afterwards.
                SaleMode = "";
                // The custody market is kept only when CrsMktInd is "0"; a null response or
                // indicator clears it as well.
                if (responseA0541H003?.CrsMktInd != "0")
                {
                    MMarket = "";
                }
                Asset = "";
                ReturnFeeMode = "";
                PstcrptRmrk = "";

                foreach (BWInfo item in BwscList)
                {
                    item.BwValue = "";
                    // Occupancy is blanked after BwValue because the value change has just
                    // recalculated it to "0/0.00%".
                    item.OccupyRate = "";
                }
            }


        }

        /// <summary>
        /// Close Action
        /// </summary>
        private void OnCloseAction()
        {
            if (Window != null)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// 托管市场
        /// </summary>
        private void loadMMarket()
        {
            // Copies the parameter list, keeps only the tender's custody codes, decides whether
            // the user may change the selection, and preselects the tender's default value.
            List<Param> MMarketList = new List<Param>(Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd));

            List<Param> MMarketResultlist = new List<Param>();
            if (MMarketList != null && MMarketList.Count > 0)
            {
                if (responseA0541H003?.TsInstCdGrp?.Count >= 0)
                {
                    foreach (Param p in MMarketList)
                    {
                        foreach (var item in responseA0541H003.TsInstCdGrp)
                        {
                            if (p.ParVal == item.TsInstCd)
                            {
                                MMarketResultlist.Add(p);
                            }
                        }
                    }
                }
            }

            MMarkets.Clear();
            foreach (Param item in MMarketResultlist)
            {
                MMarkets.Add(item);
            }
            //是否可以修改托管市场  CrsMktInd（可跨场选择托管标志）  1:可以更改其他为不可以修改
            MMarketEnable = responseA0541H003?.CrsMktInd == "1" ? true : false;
            // The default custody value is also what OnSaveAction compares against before asking
            // for confirmation.
            MMarket = responseA0541H003.ParmDfaltVal;
        }

        /// <summary>
        /// 返费方式
        /// </summary>
        private void loadReturnFeeModes(string saleMode1)
        {
            // Rebuilds the return-fee options from the bond type and the given sale mode. Type
            // "10007" always gets only option "0", and that option is also selected.
            List<Param> returnFeeModeList = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.DstrEpsRetMtdCd);

            ReturnFeeModes.Clear();
            if (responseA0541H003 != null && "10007" == responseA0541H003.BondTpCd)
            {
                foreach (Param item in returnFeeModeList)
                {
                    if (item.ParVal == "0")
                    {
                        ReturnFeeModes.Add(item);
                        // Assigning an empty value first makes the "0" assignment a real change,
                        // so the binding is notified even if the value was already "0".
                        ReturnFeeMode = "";
                        ReturnFeeMode = "0";
                    }
                }
            }
            else
            {//是否为分销
                // Sale mode "0" offers options "0" and "1"; mode "1", or any other value including
                // null, lists every option.
                if ("0" == saleMode1)
                {
                    foreach (Param item in returnFeeModeList)
                    {
                        if (item.ParVal == "0" || item.ParVal == "1")
                        {
                            ReturnFeeModes.Add(item);
                        }
                    }
                }
                else
                {
                    if ("1" == saleMode1)
                    {
                        returnFeeModeList.ForEach(po => { ReturnFeeModes.Add(po); });
                    }
                    else
                    {
                        if (responseA0541H003 != null && "10007" == responseA0541H003.BondTpCd)
                        {
                            foreach (Param item in returnFeeModeList)
                            {
                                if (item.ParVal == "0")
                                {
                                    ReturnFeeModes.Add(item);
                                    ReturnFeeMode = "";
                                    ReturnFeeMode = "0";
                                }
                            }
                        }
                        else
                        {
                            returnFeeModeList.ForEach(po => { ReturnFeeModes.Add(po); });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 切换分销模式
        /// </summary>
        /// <param name="value"></param>
        private void SetCombox(string value)
        {
            // Sale mode "0" presets capital cost "27" and keeps it editable. Mode "1" clears and
            // disables it, which also turns off its required-field rule. Any other value
            // re-enables it and keeps the current value.
            if ("0" == value)
            {
                Asset = "27";
                AssetEnable = true;
                loadReturnFeeModes(value);
            }
            else if ("1" == value)
            {
                Asset = "";
                AssetEnable = false;
                loadReturnFeeModes(value);
            }
            else
            {
                AssetEnable = true;
                loadReturnFeeModes(null);

            }
        }

        #region 校验

        protected override void SetValidtionRule()
        {
            // These rules are checked only when OnSaveAction validates the AddTrenderRule set.
            RuleSet(AddTrenderRule, () =>
            {
                RuleFor(() => SaleMode).When(() => string.IsNullOrWhiteSpace(SaleMode)).WithMessge("分销模式不能为空");
                RuleFor(() => MMarket).When(() => string.IsNullOrWhiteSpace(MMarket)).WithMessge("托管市场不能为空");
                // Capital cost is required only while it is enabled, that is, unless sale mode "1"
                // is selected.
                RuleFor(() => Asset).When(() => AssetEnable && string.IsNullOrWhiteSpace(Asset)).WithMessge("资金成本不能为空");
                RuleFor(() => ReturnFeeMode).When(() => string.IsNullOrWhiteSpace(ReturnFeeMode)).WithMessge("返费方式不能为空");
                // A null remark counts as empty, so only text longer than 20 characters fails.
                RuleFor(() => PstcrptRmrk).When(() => (PstcrptRmrk ?? "").Length > 20).WithMessge("超过20个字符");
            });

        }
        #endregion
    }
}
