/*
 * Loads the issue record for one bond code through the bond issue service and exposes it, plus
 * visibility and enable flags, for data binding. ViewLoaded reads Issu and Adlfid, so they must be
 * set before the view loads. If either is set, a one-second DispatcherTimer is started that
 * rewrites the countdown strings on BondInfo. The fold command toggles the arrow shape and the
 * additional-issue panel, and reloads the data when the panel opens. The remaining commands open
 * the first-tender, second-tender and half-purchase windows for the same Code.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using LogHelper = Allemex.Core.Logger.LogHelper;
using GalaSoft.MvvmLight.Threading;
using System.Diagnostics;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// 债券明细Model
    /// </summary>
    public class BondIssueDetailViewModel : BaseViewModel
    {
        private IBondIssueBllService bondIssueBllService;



        /// <summary>
        /// Static, so this field is shared by every instance, and each BuildTimeTick replaces the
        /// reference with a new timer. TimeCycle stops its timer through the sender argument, not
        /// through this field.
        /// </summary>
        private static DispatcherTimer readDataTimer = new DispatcherTimer();//计时器

        /// <summary>
        /// Culture passed to TryParseExact in TimeCycle when it parses the concatenated date and
        /// time strings.
        /// </summary>
        private IFormatProvider ifp = new CultureInfo("zh-CN", true);//日期转换

        /// <summary>
        /// Set by BuildTimeTick so that a repeated ViewLoaded does not start a second timer for
        /// this instance.
        /// </summary>
        private bool initTickIsWork;
        /// <summary>
        /// Created lazily by the PathData getter. OnFlodCommond compares its string form with the
        /// default path to decide which way to fold.
        /// </summary>
        private Geometry pathdata = null;
        private BondInfo bondinfo;
        private Visibility _intensive = Visibility.Collapsed;
        public Visibility _addtissuflag = Visibility.Collapsed;

        private bool _issu = false;
        private bool _adlfid = false;
        private bool halfEnabled = false;

        /// <summary>
        /// Code is the key sent to GetBondIssueInfo and to every window opened here. BondCode is
        /// stored but not read in this class.
        /// </summary>
        public BondIssueDetailViewModel(string code, string bondcode)
        {
            FlowType = FlowType.BondIssue;
            SubFlowType = PageSubFlowType.BondIssueDetail;
            bondIssueBllService = new BondIssueBllService();
            this.Code = code;
            this.BondCode = bondcode;
        }

        /// <summary>
        /// Reloads the data on every load. The timer starts only the first time, and only if Issu
        /// or Adlfid is already true; when both are false, no countdown runs.
        /// </summary>
        public override void ViewLoaded()
        {
            this.InitBondInfo();
            this.AddtIssuFlag = Adlfid ? Visibility.Visible : Visibility.Collapsed;
            if (!initTickIsWork)
            {
                if (Issu)
                {
                    BuildTimeTick();

                }
                else if (Adlfid)
                {
                    BuildTimeTick();
                }
            }
            
        }

        public Geometry PathData
        {
            get
            {
                if (pathdata == null)
                {
                    pathdata = Geometry.Parse("M0,8L4,0 8,8z");
                }
                return pathdata;
            }
            set
            {
                Set(() => this.PathData, ref pathdata, value);
            }
        }

        public String Code { get; private set; }

        public String BondCode { get; private set; }

        public BondInfo BondInfo
        {
            get
            {
                return bondinfo;
            }
            set
            {
                Set(() => this.BondInfo, ref bondinfo, value);
            }
        }

        /// <summary>
        /// 集约化发行
        /// </summary>
        public Visibility IntenSive
        {
            get { return _intensive; }
            set { Set(() => this.IntenSive, ref _intensive, value); }
        }


        public Visibility AddtIssuFlag
        {
            get { return _addtissuflag; }
            set { Set(() => this.AddtIssuFlag, ref _addtissuflag, value); }
        }
        public bool Issu
        {
            get { return _issu; }
            set { Set(() => this.Issu, ref _issu, value); }
        }
        public bool Adlfid
        {
            get { return _adlfid; }
            set { Set(() => this.Adlfid, ref _adlfid, value); }
        }
        public bool HalfEnabled
        {
            get { return halfEnabled; }
            set { Set(() => this.HalfEnabled, ref halfEnabled, value); }
        }

        private ICommand _flodcommond;
        public ICommand FlodCommond
        {
            get
            {
                return _flodcommond ?? (_flodcommond = new RelayCommand(OnFlodCommond));
            }
        }
        /// <summary>
        /// The default path means the panel is expanded, so the first branch collapses it and
        /// switches the arrow. Otherwise the arrow is restored, the panel is shown and the bond
        /// data is fetched again, which also replaces BondInfo and so clears its countdown text
        /// until the next tick.
        /// </summary>
        private void OnFlodCommond()
        {
            if (PathData.ToString() == "M0,8L4,0 8,8z")
            {
                PathData = Geometry.Parse("M0,4L8,0 8,8z");
                AddtIssuFlag = Visibility.Collapsed;
            }
            else
            {
                PathData = Geometry.Parse("M0,8L4,0 8,8z");
                AddtIssuFlag = Visibility.Visible;
                InitBondInfo();
                ReLoadBondIssueInfo();
            }
        }

        private ICommand issuCommand;
        public ICommand IssuCommand
        {
            get
            {
                return issuCommand ?? (issuCommand = new RelayCommand(OnIssuAction));
            }
        }

        private ICommand adlfidCommand;
        public ICommand AdlfidCommand
        {
            get
            {
                return adlfidCommand ?? (adlfidCommand = new RelayCommand(OnAdlfidAction));
            }
        }

        private ICommand halfCommand;
        public ICommand HalfCommand
        {
            get
            {
                return halfCommand ?? (halfCommand = new RelayCommand(OnHalfAction));
            }
        }

        /// <summary>
        /// Opens a non-modal window each time the command runs, so repeated clicks open several
        /// windows.
        /// </summary>
        private void OnIssuAction()
        {
            FirstTenderWindow first = new FirstTenderWindow();
            FirstTenderViewModel model = new FirstTenderViewModel(Code, null, null, From.Bond);
            first.DataContext = model;
            first.Show();
        }

        private void OnAdlfidAction()
        {
            SecondTenderWindow second = new SecondTenderWindow();
            SecondTenderViewModel model = new SecondTenderViewModel(Code, null, null, From.Bond);
            second.DataContext = model;
            second.Show();
        }

        /// <summary>
        /// The stopwatch measures only window construction and Show, and the elapsed time is
        /// written to the info log.
        /// </summary>
        private void OnHalfAction()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            OneHalfPurchaseWindow window = new OneHalfPurchaseWindow();
            // Every entry is null when BondInfo or its A0541H003 record has not loaded, because of
            // the null-conditional access.
            string[] bondinfo = new string[] {
                this.BondInfo?.A0541H003?.BondCd,
                this.BondInfo?.A0541H003?.BondShrtNm,
                this.BondInfo?.A0541H003?.BondFullNm,
                this.BondInfo?.A0541H003?.TxnNumUnCd,
                this.BondInfo?.A0541H003?.BidInvObjMtdCd
            };
            OneHalfPurchaseViewModel model = new OneHalfPurchaseViewModel(Code, bondinfo, false);
            window.DataContext = model;
            window.Show();
            stopWatch.Stop();
            LogHelper.Info("FirstHalfWindow Load Time:" + stopWatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        public void TimeCycle(object sender, EventArgs e)
        {
            TimeSpan result;
            DateTime time = DateTime.MinValue;
            // Ticks before InitBondInfo has loaded a record do nothing, and the timer keeps
            // running.
            if (BondInfo?.A0541H003 == null)
            {
                return;
            }
            // Joins the 8-digit date and the 6-digit start time to match the 14-character format.
            // If the parse fails, this branch is skipped and the timer is not stopped by it.
            if (this.Issu && DateTime.TryParseExact(BondInfo.A0541H003.BidInvDt + BondInfo.A0541H003.BidStTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out time))
            {
                if (time > TimeUtil.GetCurrentTime())
                {
                    result = time - TimeUtil.GetCurrentTime();
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Days are folded into the hours, and the parts are not zero-padded. For
                        // example, 1 day, 2 h, 3 min and 4 s shows as "26:3:4".
                        BondInfo.BidStTmDesc = result.Days * 24 + result.Hours + ":" + result.Minutes + ":" + result.Seconds;
                    });
                }
                else
                {
                    BondInfo.BidStTmDesc = "00:00:00";
                    // The timer stops here only when no additional-issue countdown is pending;
                    // otherwise the Adlfid branch below stops it later.
                    if (!this.Adlfid)
                    {
                        ((DispatcherTimer)sender).Stop();
                        ((DispatcherTimer)sender).Tick -= TimeCycle;
                    }
                }
            }

            // Counts down to the additional-issue end time, which is read as falling on the same
            // BidInvDt date.
            if (this.Adlfid && DateTime.TryParseExact(BondInfo.A0541H003.BidInvDt + BondInfo.A0541H003.AddtIssuBidInvEdTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out time))
            {         
                if (time > TimeUtil.GetCurrentTime())
                {
                    result = time - TimeUtil.GetCurrentTime();
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        BondInfo.BeforeAddtIssuBidInvStTmDesc = result.Days * 24 + result.Hours + ":" + result.Minutes + ":" + result.Seconds;
                    });
                }
                else
                {
                    BondInfo.BeforeAddtIssuBidInvStTmDesc = "00:00:00";
                    ((DispatcherTimer)sender).Stop();
                    ((DispatcherTimer)sender).Tick -= TimeCycle;
                    // Clearing Adlfid makes a later ViewLoaded collapse AddtIssuFlag. Because
                    // initTickIsWork stays true, no new timer is built.
                    this.Adlfid = false;                    
                }
            }
        }

        private void BuildTimeTick()
        {
            initTickIsWork = true;
            readDataTimer = new DispatcherTimer();
            readDataTimer.Tick += TimeCycle;
            readDataTimer.Interval = new TimeSpan(0, 0, 0, 1);
            readDataTimer.Start();
        }

        public void InitBondInfo()
        {
            try
            {
                ResponseA0541H003 varA0541H003 = bondIssueBllService.GetBondIssueInfo(Code);
                BondInfo = new BondInfo()
                {
                    A0541H003 = varA0541H003
                };
                // If the service returns null, the next line throws inside this try. BondInfo is
                // then left holding a null record, so TimeCycle returns early on every tick.
                Title = "详情";
                // Only the flag value "1" shows the intensive-issue marker or enables the half
                // command; any other value, including null, collapses or disables it.
                IntenSive = BondInfo.A0541H003.RcmmInd == "1" ? Visibility.Visible : Visibility.Collapsed;

                HalfEnabled = BondInfo.A0541H003.Lvl1HlfUwrtCanTxnInd == "1";
            }
            catch (Exception ex)
            {
                // Failures are passed to ExManager with the request id and Code. Properties
                // already set before the failure keep their new values.
                ExManager.ProcessException(ex, "A0541H003:"+ Code, new ExceptonMessageWindow());
            }
        }
        public void ReLoadBondIssueInfo()
        {
        }
    }
}
