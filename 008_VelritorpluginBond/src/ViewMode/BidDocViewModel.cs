/*
 * Builds the state of a bid-document dialog for one bond issue. The constructor formats the
 * issue's fields from a ResponseA0541H003, then requests the issue's bid rows through
 * TrenderBllService. Each row becomes a BWInfo, prefilled from the caller's list by matching Sn.
 * Each row's PropertyChanged feeds SetTotal, which sums the entered values, builds the Total text
 * with its share of the issue amount, sets isOverMaxAmount and reruns the BidDocRule validation.
 * The confirm command reads that flag, checks each row and, when required, that the filled rows'
 * Sn values step down by one, then refills the shared list and sets DialogResult.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H017;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class BidDocViewModel : BaseViewModel
    {
        private string deptFullName;
        public string DeptFullName
        {
            get { return deptFullName; }
            set { Set(() => DeptFullName, ref deptFullName, value); }
        }
        private string deptShortName;

        public string DeptShortName
        {
            get { return deptShortName; }
            set { Set(() => DeptShortName, ref deptShortName, value); }
        }
        private string deptType;

        public string DeptType
        {
            get { return deptType; }
            set { Set(() => DeptType, ref deptType, value); }
        }
        private string deptDeadline;

        public string DeptDeadline
        {
            get { return deptDeadline; }
            set { Set(() => DeptDeadline, ref deptDeadline, value); }
        }
        private string amount;

        public string Amount
        {
            get { return amount; }
            set { Set(() => Amount, ref amount, value); }
        }

        public string AmountUnit { get; private set; }
        public string MaxAmount { get; private set; }
        public string BidTypes { get; private set; }

        /// <summary>
        /// Per-bid lowest and highest amounts from the response, divided by 10000 unless AmountUnit
        /// is "0806"; the constructor sets them and SetBWDataSource copies them into every row.
        /// </summary>
        private Nullable<decimal> min
        {
            get;
            set;
        }

        private Nullable<decimal> max
        {
            get;
            set;
        }
        public string bwsx;

        public string BWSX
        {
            get { return bwsx; }
            set { Set(() => BWSX, ref bwsx, value); }
        }
        public string bwc;

        public string BWC
        {
            get { return bwc; }
            set { Set(() => BWC, ref bwc, value); }
        }
        public string bwxx;

        public string BWXX
        {
            get { return bwxx; }
            set { Set(() => BWXX, ref bwxx, value); }
        }
        private string trenderTime;

        public string TrenderTime
        {
            get { return trenderTime; }
            set { Set(() => TrenderTime, ref trenderTime, value); }
        }
        private List<SaleMode> saleModes;

        public List<SaleMode> SaleModes
        {
            get { return saleModes; }
            set { Set(() => SaleModes, ref saleModes, value); }
        }
        private List<MMarket> mMarkets;

        public List<MMarket> MMarkets
        {
            get { return mMarkets; }
            set { Set(() => MMarkets, ref mMarkets, value); }
        }
        private List<ComboxBing> assets;

        public List<ComboxBing> Assets
        {
            get { return assets; }
            set { Set(() => Assets, ref assets, value); }
        }
        private List<ComboxBing> returnFeeModes;

        public List<ComboxBing> ReturnFeeModes
        {
            get { return returnFeeModes; }
            set { Set(() => ReturnFeeModes, ref returnFeeModes, value); }
        }

        private string total = "0";

        public string Total
        {
            get { return total; }
            set { Set(() => Total, ref total, value); }
        }
        private string minValue;

        public string MinValue
        {
            get { return minValue; }
            set { Set(() => MinValue, ref minValue, value); }
        }
        private string maxValue;

        public string MaxValue
        {
            get { return maxValue; }
            set { Set(() => MaxValue, ref maxValue, value); }
        }
        private string unit;

        public string Unit
        {
            get { return unit; }
            set { Set(() => Unit, ref unit, value); }
        }
        private string traderUnit;

        public string TraderUnit
        {
            get { return traderUnit; }
            set { Set(() => TraderUnit, ref traderUnit, value); }
        }
        private TrenderBllService trenderService = new TrenderBllService();
        private string tranderBwValue;

        public string TranderBwValue
        {
            get { return tranderBwValue; }
            set { Set(() => TranderBwValue, ref tranderBwValue, value); }
        }
        ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// Copied from the response; when it is "1", OnSureAction requires the filled rows to have
        /// consecutive Sn values.
        /// </summary>
        private string BidCNTRstInd { get; set; }

        /// <summary>
        /// Fills the display fields from the issue response, then loads the bid rows. The list
        /// argument supplies earlier entries by Sn and, once the load succeeds, is kept as lis, so
        /// the same list object is what OnSureAction later clears and refills for the caller.
        /// </summary>
        public BidDocViewModel(ResponseA0541H003 responseA0541H003, List<BWInfo> list)
        {
            var index = 1;
            var margin = 10000;
            List<Param> ps = handler.GetParamBySrcEntId(ParamKeys.Bond_TpCd);
            DeptFullName = responseA0541H003.BondFullNm;
            DeptShortName = responseA0541H003.BondShrtNm;
            // A blank type code gives an empty text; otherwise the name comes from the Bond_TpCd
            // parameter whose ParVal equals the code.
            DeptType = string.IsNullOrWhiteSpace(responseA0541H003.BondTpCd) ? "" : ps.FirstOrDefault(p => p.ParVal == responseA0541H003.BondTpCd).ParmNm;
            BidCNTRstInd = responseA0541H003.BidCNTRstInd;

            Nullable<decimal> trmYr = responseA0541H003.TrmYr.ToNullableDecimal();
            // With index 1 this tests for a whole number: 5 gives "5Y" while 2.5 gives "2.50Y"; a
            // null term makes the lifted comparison false and falls to the else branch, which
            // yields an empty string.
            if (trmYr % (decimal)index == 0)
            {
                DeptDeadline = trmYr == null ? "" : trmYr + "Y";
            }
            else
            {
                DeptDeadline = trmYr == null ? "" : trmYr.Value.ToString("N2") + "Y";
            }
            Nullable<double> issuNum = responseA0541H003.IssuNum.ToNullableDouble();
            // The issue number is divided by 10000 before the suffix is added, so 50000 shows as
            // "5亿元"; SetTotal later strips the suffix and parses this text back.
            Amount = issuNum == null ? "" : (issuNum / 10000) + "亿元";
            BWC = responseA0541H003.BegInMrgVal;
            // These locals hide the min and max properties, which is why they are written back
            // through this below.
            Nullable<decimal> min = responseA0541H003.IssuLwstPerBidNum.ToNullableDecimal();
            Nullable<decimal> max = responseA0541H003.IssuPerHgstBidNum.ToNullableDecimal();
            AmountUnit = responseA0541H003.TxnNumUnCd;

            // Under AmountUnit "0806" the limits stay as received; otherwise they are divided by
            // 10000, so 50000 becomes 5.
            min = "0806" == AmountUnit ? min : min / margin;
            max = "0806" == AmountUnit ? max : max / margin;


            this.min = min;
            this.max = max;
            MinValue = min.ToString();
            MaxValue = max.ToString();
            // Step value handed to every row as unit: 1000 under "0806", 0.1 otherwise.
            units = "0806" == AmountUnit ? 1000 : 0.1m;
            Unit = responseA0541H003.BidUnCd;
            MaxAmount = responseA0541H003.IssuHgstVldBidNum;
            BidTypes = responseA0541H003.BidInvObjMtdCd;

            if ("0806" == AmountUnit) { TranderBwValue = "投标面值（万元）"; }
            else { TranderBwValue = "投标面值（亿元）"; }

            Nullable<double> bdUpLmVal = responseA0541H003.BdUpLmVal.ToNullableDouble();
            Nullable<double> bdLwrLmtVal = responseA0541H003.BdLwrLmtVal.ToNullableDouble();

            // BidTypes "1" shows the bounds as prices to four places; "2" multiplies by 100 and
            // shows a percentage, so 0.035 becomes "3.5000%"; any other code leaves both bounds
            // unset.
            if ("1" == BidTypes)
            {
                BWSX = bdUpLmVal == null ? "" : bdUpLmVal.Value.ToString("N4") + "元/百元";
                BWXX = bdLwrLmtVal == null ? "" : bdLwrLmtVal.Value.ToString("N4") + "元/百元";
            }
            else if ("2" == BidTypes)
            {
                BWSX = bdUpLmVal == null ? "" : (bdUpLmVal.Value * 100).ToString("N4") + "%";
                BWXX= bdLwrLmtVal == null ? "" : (bdLwrLmtVal.Value * 100).ToString("N4") + "%";
            }
            RequestAO541H017 request = new RequestAO541H017();
            request.BondBidInvIssuInfID = responseA0541H003.BondBidInvIssuInfID;
            request.TrlInd = "0";
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            TrenderBllService service = new TrenderBllService();
            // If the call throws, the error is reported, BwscList stays empty and lis stays the
            // private empty list, so confirming does not touch the caller's list.
            try
            {
                ResponseA0541H017 response = service.GetBodInfo(request);
                this.lis = list;
                SetBWDataSource(response, list);
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "标书详情获取失败", new ExceptonMessageWindow());
            }
        }
        private decimal units { get; set; }

        private readonly string BidDocRule = "BidDocRule";

        private ObservableCollection<BWInfo> bwscList = new ObservableCollection<BWInfo>();

        public ObservableCollection<BWInfo> BwscList
        {
            get { return bwscList; }
            set { Set(() => BwscList, ref bwscList, value); }
        }
        /// <summary>
        /// Rebuilds the rows from response.BwscGrp; a null response or group leaves the list empty
        /// and Total recomputed as "0". Each row gets the shared limits, step and bid type, takes
        /// its BwValue from the first entry in list with the same Sn (or empty), and is subscribed
        /// so that edits to BwValue recompute the total.
        /// </summary>
        private void SetBWDataSource(ResponseA0541H017 response, List<BWInfo> list)
        {
            BwscList.Clear();

            if (response != null && response.BwscGrp != null)
            {
                foreach (var po in response.BwscGrp)
                {
                    var info = new BWInfo();
                    info.min = min;
                    info.max = max;
                    info.unit = units;
                    info.Sn = po.Sn;
                    info.BidBdVal = po.BidBdVal;
                    info.BdInmrg = po.BdInmrg;
                    info.BdEpcptRate = po.BdEpcptRate;
                    info.Type = BidTypes;
                    var match = list.Where(obj => po.Sn == obj.Sn).FirstOrDefault();
                    info.BwValue = match != null ? match.BwValue : "";
                    info.PropertyChanged += Info_PropertyChanged;
                    BwscList.Add(info);
                }
            }
            SetTotal();
        }
        /// <summary>
        /// Target of the confirmed rows; after a successful load it is the caller's list object
        /// itself.
        /// </summary>
        List<BWInfo> lis = new List<BWInfo>();

        /// <summary>
        /// Only BwValue changes matter; other property changes on a row leave Total as it is.
        /// </summary>
        private void Info_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BwValue")
            {
                SetTotal();
            }
        }

        /// <summary>
        /// Result of the last SetTotal comparison with MaxAmount; when MaxAmount is empty it keeps
        /// its previous value.
        /// </summary>
        private bool isOverMaxAmount = false;

        /// <summary>
        /// Total is reset first so that, when Amount is blank, it stays "0" while validation still
        /// runs.
        /// </summary>
        private void SetTotal()
        {
            try
            {
                Total = "0";
                decimal val = 0;
                foreach (var it in BwscList)
                {
                    // Blank or non-numeric entries are skipped, so they add nothing to the sum.
                    if (string.IsNullOrWhiteSpace(it.BwValue))
                        continue;
                    decimal cur = 0;
                    if (!decimal.TryParse(it.BwValue, out cur))
                        continue;
                    val += cur;
                }
                if (!string.IsNullOrWhiteSpace(Amount))
                {
                    decimal ratio = 0;
                    // Under "0806" the sum is divided by 10000 first: entries 3000 and 2000 give
                    // 5000, and with Amount "5亿元" the ratio is 5000 / 10000 / 5 * 100 = 10, so
                    // Total reads "5000/10.00%". Otherwise a sum of 1 against 5 gives 20.00%. A
                    // zero Amount throws DivideByZeroException, which the catch reports.
                    if ("0806" == AmountUnit)
                    {
                        ratio = val / 10000 / decimal.Parse(Amount.Replace("亿元", "")) * 100;
                    }
                    else
                    {
                        ratio = val / decimal.Parse(Amount.Replace("亿元", "")) * 100;
                    }
                    string rratio = ratio.ToString("N2") + "%";
                    if (!string.IsNullOrEmpty(MaxAmount))
                    {
                        // The same scaling applies to the limit check: under "0806" the sum is
                        // divided by 10000 before it is compared with the ToNullableMillion value
                        // of MaxAmount.
                        if ("0806" == AmountUnit)
                        {
                            if (val / 10000 > MaxAmount.ToNullableMillion())
                            {
                                isOverMaxAmount = true;
                            }
                            else
                            {
                                isOverMaxAmount = false;
                            }
                        }
                        else
                        {
                            if (val > MaxAmount.ToNullableMillion())
                            {
                                isOverMaxAmount = true;
                            }
                            else
                            {
                                isOverMaxAmount = false;
                            }
                        }

                    }
                    Total = val + "/" + rratio;
                }
                // This must run after isOverMaxAmount is updated, since the BidDocRule rule reads it to
                // decide whether Total shows the over-limit message.
                Validate(BidDocRule);
            }
            catch (Exception e)
            {
                // Parsing or division errors are reported here; a failure before the final
                // assignment leaves Total at "0".
                ExManager.ProcessException(e, "转换异常", new ExceptonMessageWindow());
            }
        }

        private ICommand returnCommand;

        public ICommand ReturnCommand
        {
            // Commands are created on first read and take the dialog window as their parameter.
            get { return returnCommand ?? (returnCommand = new RelayCommand<Window>(OnReturnAction)); }
        }
        private ICommand sureCommand;

        public ICommand SureCommand
        {
            get { return sureCommand ?? (sureCommand = new RelayCommand<Window>(OnSureAction)); }
        }
        private ICommand clearCommand;

        public ICommand ClearCommand
        {
            get { return clearCommand ?? (clearCommand = new RelayCommand<Window>(OnClearAction)); }
        }

        /// <summary>
        /// Clears every row's entry; the total is recomputed through Info_PropertyChanged for each
        /// row whose BwValue change is raised.
        /// </summary>
        private void OnClearAction(Window window)
        {
            foreach (BWInfo it in BwscList)
            {
                it.BwValue = "";
            }
        }
        private void OnSureAction(Window window)
        {
            // isOverMaxAmount holds the outcome of the last SetTotal run, so the confirm is blocked while the
            // summed amount exceeds MaxAmount.
            if (isOverMaxAmount)
            {
                return;
            }
            // Clearing first means an early return below leaves lis holding only the rows accepted
            // so far.
            lis.Clear();
            int last = 0;
            foreach (BWInfo it in BwscList)
            {
                // A row whose Valid() returns true stops the confirm without closing the dialog.
                if (it.Valid())
                {
                    return;
                }
                if (it.BwValue != null && it.BwValue.Length > 0)
                {
                    // Rows are checked in list order, and each filled Sn must be one less than the
                    // previous: 5 then 4 passes, while 5 then 3 shows the message. A last of 0
                    // means no filled row has been seen yet.
                    if ("1" == BidCNTRstInd)
                    {
                        if (last == 0)
                        {
                            last = it.Sn.ToInit();
                        }
                        else if (last == it.Sn.ToInit() + 1)
                        {
                            last = it.Sn.ToInit();
                        }
                        else
                        {
                            ConfirmMessageBox.Show("标位不连续");
                            return;
                        }
                    }
                    lis.Add(it);
                }
            }
            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true.
            window.DialogResult = true;
        }

        private void OnReturnAction(Window window)
        {
            // Closing without setting DialogResult makes ShowDialog return false, and lis is left
            // as it was.
            window.Close();
        }

        protected override void SetValidtionRule()
        {
            // The rule fails only while isOverMaxAmount is set, that is, while the summed amount exceeds
            // MaxAmount.
            RuleSet(BidDocRule, () =>
            {
                // The message is tied to Total, so it is reported against the total rather than
                // against a single row.
                RuleFor(() => Total)
                .When(() => isOverMaxAmount)
                .WithMessge("投标面值超限，请重新输入");
            });
        }
    }
}
