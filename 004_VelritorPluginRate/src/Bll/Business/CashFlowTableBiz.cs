/*
 * Builds the list of cash-flow period rows for a rate trade. GetCashFlowLst copies the trade's
 * amounts, dates and frequency codes into instance fields and computes the per-period principal
 * reduction. CreateRowBase then picks a builder, and every builder reads those fields. The
 * builders produce a single row, step forward recursively from the value date, or step back
 * recursively from maturity. Both stepping builders move dates with CalculateDate. All state lives
 * in fields that each GetCashFlowLst call overwrites, so the other methods are only meaningful
 * after it has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.Rate.Model;
using Allemex.Core.Logger;
using Velritor.Plugin.Rate.Enums;
using Allemex.Core.Extension;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Rate.Bll.Business
{
    public class CashFlowTableBiz
    {
        /// <summary>
        /// Principal that every period's Amount is reduced from; with 250,000 amortized per period,
        /// a 1,000,000 principal gives 1,000,000, 750,000, 500,000, 250,000, then 0.
        /// </summary>
        private decimal amt;
        private DateTime valDt;
        private DateTime exDat;
        private string drwSdIntPyFrqCd;
        private string pySdIntPyFrqCd;
        /// <summary>
        /// Reset frequency as an enum member name; it sets each period's length and, when it names
        /// the one-time maturity reset, selects the single-row layout.
        /// </summary>
        private string intcd;
        private int rsetDlayDys;
        private string stubLoCd;
        private string amrzInd;
        private string amrzTpCd;
        private decimal amrzPnAmt;
        private decimal amrzPnpPctg;
        private int RsrvSnBit;
        private string CrBtModCd;
        /// <summary>
        /// Per-period principal reduction set by GetPnAmt; zero when amortization is off.
        /// </summary>
        private decimal PnAmt;
        private List<CashFlowModel> CashFlowList;
        private bool IsNewFloatRate;
        /// <summary>
        /// Running period number for the forward builder; RowBaseByExDate numbers rows with its own
        /// local counter.
        /// </summary>
        private int PrdNum;

        /// <summary>
        /// 生成现金流
        /// </summary>
        /// <param name="TradeInfo">交易信息</param>
        /// <param name="rsrvSnBit">保留位数</param>
        /// <param name="crBtModCd">进位方式代码</param>
        /// <returns></returns>
        public List<CashFlowModel> GetCashFlowLst(RateTradeInfoModel TradeInfo,int rsrvSnBit, string crBtModCd)
        {
            // Reset on each call so rows and period numbers from an earlier trade do not carry
            // over.
            CashFlowList = new List<CashFlowModel>();
            PrdNum = 0;
            try
            {
                amt = TradeInfo.BOPNmlPnAmt.Object2Decimal(0);
                // new DateTime() is DateTime.MinValue, passed as the fallback for an unreadable
                // date.
                valDt = TradeInfo.ValDt.Convert2DateTime(new DateTime());
                exDat = TradeInfo.CptlTxnExDat.Convert2DateTime(new DateTime());
                // With no draw-side reset frequency the draw and pay payment frequencies are used
                // as given, otherwise the two sides are swapped. The enum name becomes the string
                // matched in CalculateDate; an integer that is not an enum member turns into its
                // digits and falls to CalculateDate's default.
                if (string.IsNullOrEmpty(TradeInfo.DrwSdRsetFrqCd))
                {
                    drwSdIntPyFrqCd = ((DrwSdIntPyFrqCdEnum)TradeInfo.DrwSdIntPyFrqCd.Object2Int(0)).SafeToString();
                    pySdIntPyFrqCd = ((DrwSdIntPyFrqCdEnum)TradeInfo.PySdIntPyFrqCd.Object2Int(0)).ToString();
                }
                else
                {
                    drwSdIntPyFrqCd = ((DrwSdIntPyFrqCdEnum)TradeInfo.PySdIntPyFrqCd.Object2Int(0)).SafeToString();
                    pySdIntPyFrqCd = ((DrwSdIntPyFrqCdEnum)TradeInfo.DrwSdIntPyFrqCd.Object2Int(0)).ToString();
                }
                // The reset frequency comes from the draw side when present, else from the pay
                // side.
                intcd = string.IsNullOrEmpty(TradeInfo.DrwSdRsetFrqCd) ? ((DrwSdRsetFrqCdEnum)TradeInfo.PySdRsetFrqCd.Object2Int(0)).ToString() : ((DrwSdRsetFrqCdEnum)TradeInfo.DrwSdRsetFrqCd.Object2Int(0)).ToString();
                rsetDlayDys = (string.IsNullOrEmpty(TradeInfo.PySdRsetDlayDys) ? TradeInfo.DrwSdRsetDlayDys : TradeInfo.PySdRsetDlayDys).Object2Int(0);
                stubLoCd = TradeInfo.StubLoCd;
                amrzInd = TradeInfo.AmrzInd;
                amrzTpCd = TradeInfo.AmrzTpCd;
                amrzPnAmt = TradeInfo.AmrzPnAmt.Object2Decimal(0);
                amrzPnpPctg = TradeInfo.AmrzPnpPctg.Object2Decimal(0);
                RsrvSnBit = rsrvSnBit;
                CrBtModCd = crBtModCd;
                // The index name is taken from the draw side, falling back to the pay side; a
                // listed index leaves IntDate unset on every row.
                IsNewFloatRate = Constants.NewIndexRateList.Contains(string.IsNullOrEmpty(TradeInfo.DrwSdFtIRNm) ? TradeInfo.PySdFtIRNm : TradeInfo.DrwSdFtIRNm);
                // GetPnAmt must run before the rows are built, because each row's Amount subtracts
                // PnAmt.
                GetPnAmt();
                CreateRowBase();
            }
            catch (Exception ex)
            {
                // Rows already added are still returned after the error is logged.
                LogHelper.Error(string.Format("CashFlowTableBiz GetCashFlowLst, {0}", ex));
            }
            return CashFlowList;
        }

        /// <summary>
        /// 求本金摊销金额
        /// </summary>
        private void GetPnAmt()
        {
            if (amrzInd == "1")
            {
                if (amrzTpCd == "03")//等额摊销
                {
                    PnAmt = amrzPnAmt;
                }
                else//等比摊销
                {
                    // Percentage amortization is scaled to RsrvSnBit decimals, rounded by
                    // CrBtModCd, then scaled back. With amt 1,234,567, 3 percent and one decimal,
                    // pn is 37,037.01 and pn*b is 370,370.1. "01" floors this to 37,037.0 and "02"
                    // lifts it to 37,037.1. Every other code uses decimal Math.Round, which rounds
                    // midpoints to even, and also gives 37,037.0.
                    decimal b = (decimal)Math.Pow(10.0, (double)RsrvSnBit);
                    decimal pn = (amt * amrzPnpPctg) / 100;
                    switch (CrBtModCd)
                    {
                        case "01":
                            PnAmt = Math.Floor(pn * b) / b;
                            break;
                        case "02":
                            PnAmt = Math.Ceiling(pn * b) / b;
                            break;
                        case "03":
                            PnAmt = Math.Round(pn * b) / b;
                            break;
                        case "04":
                            PnAmt = Math.Round(pn * b) / b;
                            break;
                        default:
                            PnAmt = Math.Round(pn * b) / b;
                            break;
                    }
                }
            }
            else
            {
                PnAmt = 0;
            }
        }

        /// <summary>
        /// 根据情况构建第一层数据
        /// </summary>
        private void CreateRowBase()
        {
            if (intcd == DrwSdRsetFrqCdEnum.OneTimesExDate.ToString())
            {
                RowBaseOneRow();
            }
            else
            {
                try
                {
                    // Stub code "01" anchors periods on maturity and steps back, which leaves any
                    // short period first; otherwise periods step forward from the value date,
                    // leaving the short period last.
                    if (stubLoCd == "01")
                    {
                        RowBaseByExDate(exDat, exDat, exDat);
                    }
                    else
                    {
                        RowBaseByValDate(valDt, valDt, valDt);
                    }
                }
                catch (Exception ex)
                {
                    // A failure here discards every partial row, unlike the outer catch, which
                    // keeps them.
                    ConfirmMessageBox.Show(ex.Message);
                    CashFlowList = new List<CashFlowModel>();
                }
            }
        }

        /// <summary>
        /// 生成现金的每一行明细数据--按起息日递推
        /// </summary>
        /// <param name="ValDate">起息日</param>
        /// <param name="DwDate">定盘日期</param>
        /// <param name="PyDate">支盘日期</param>
        private void RowBaseByValDate(DateTime ValDate, DateTime DwDate, DateTime PyDate)
        {
            CashFlowModel row = new CashFlowModel();
            PrdNum++;
            row.PrdNum = PrdNum;
            row.ValDate = ValDate;
            // The period end is one reset step after the start, capped at maturity. With quarterly
            // resets and maturity seven months after the value date, the rows span V to V+3m, V+3m
            // to V+6m, and V+6m to maturity.
            row.ExDate = CalculateDate(ValDate, intcd, 1);
            row.ExDate = row.ExDate > exDat ? exDat : row.ExDate;
            if (!IsNewFloatRate)
            {
                row.IntDate = ValDate;
            }
            row.Amount = amt - PnAmt * (row.PrdNum - 1) >= 0 ? amt - PnAmt * (row.PrdNum - 1) : 0;
            // The fixing date carried from the previous row is advanced by the draw frequency
            // until it reaches the period end, then capped at maturity; the payment date below
            // follows the same rule.
            while (DwDate < row.ExDate)
            {
                DwDate = CalculateDate(DwDate, drwSdIntPyFrqCd, 1);
            }
            row.DwDate = DwDate > exDat ? exDat : DwDate;

            while (PyDate < row.ExDate)
            {
                PyDate = CalculateDate(PyDate, pySdIntPyFrqCd, 1);
            }
            row.PyDate = PyDate > exDat ? exDat : PyDate;

            this.CashFlowList.Add(row);
            // Recursion stops once a row ends at maturity or its end did not move past its start;
            // one-time and unknown frequencies return maturity, which ends it. Each period adds
            // one level of recursion.
            if (row.ExDate < exDat && row.ExDate > ValDate)
            {
                RowBaseByValDate(row.ExDate, row.DwDate, row.PyDate);
            }
        }

        /// <summary>
        /// 生成现金流明细的每一行数据 --按到期日递推
        /// </summary>
        /// <param name="ExDate">到期日</param>
        /// <param name="DwDate">定盘日期</param>
        /// <param name="PyDate">支盘日期</param>
        private void RowBaseByExDate(DateTime ExDate, DateTime DwDate, DateTime PyDate)
        {
            CashFlowModel row = new CashFlowModel();
            row.ExDate = ExDate;
            // Step back one period but never before the value date; a step that does not move back
            // (an unknown frequency falls to maturity) starts the period at the value date.
            row.ValDate = CalculateDate(ExDate, intcd, -1);
            row.ValDate = row.ValDate < valDt || row.ValDate >= ExDate ? valDt : row.ValDate;
            if (!IsNewFloatRate)
            {
                row.IntDate = row.ValDate;
            }
            if (CalculateDate(DwDate, drwSdIntPyFrqCd, -1) == exDat)
            {
                row.DwDate = exDat;
            }
            else
            {
                // The date is walked back while the previous step still lands on or after the
                // period end and actually moves. This leaves the earliest fixing date not before
                // ExDate, starting from the later row's date.
                while (CalculateDate(DwDate, drwSdIntPyFrqCd, -1) >= ExDate && CalculateDate(DwDate, drwSdIntPyFrqCd, -1) != DwDate)
                {
                    DwDate = CalculateDate(DwDate, drwSdIntPyFrqCd, -1);
                }
                row.DwDate = DwDate;
            }
            if (CalculateDate(PyDate, pySdIntPyFrqCd, -1) == exDat)
            {
                row.PyDate = exDat;
            }
            else
            {
                while (CalculateDate(PyDate, pySdIntPyFrqCd, -1) >= ExDate && CalculateDate(PyDate, pySdIntPyFrqCd, -1) != PyDate)
                {
                    PyDate = CalculateDate(PyDate, pySdIntPyFrqCd, -1);
                }
                row.PyDate = PyDate;
            }

            // Rows are built from maturity backwards, so inserting at the front keeps the list in
            // date order.
            this.CashFlowList.Insert(0, row);

            if (row.ValDate > valDt)
            {
                RowBaseByExDate(row.ValDate, row.DwDate, row.PyDate);
            }

            // Each recursion level renumbers the whole list, and the outermost call runs last, so
            // its pass sets the final numbers and amounts.
            int PrdNum = 1;
            foreach (CashFlowModel r in CashFlowList)
            {
                r.PrdNum = PrdNum;
                r.Amount = amt - PnAmt * (r.PrdNum - 1) >= 0 ? amt - PnAmt * (r.PrdNum - 1) : 0;
                PrdNum++;
            }
        }

        /// <summary>
        /// 只有1行数据的情况
        /// </summary>
        private void RowBaseOneRow()
        {
            // A single period from value date to maturity, with fixing and payment on maturity;
            // the full principal applies, with no amortization.
            CashFlowModel row = new CashFlowModel();
            row.PrdNum = 1;
            row.ExDate = exDat;
            row.ValDate = valDt;
            row.Amount = amt;
            row.DwDate = exDat;
            row.PyDate = exDat;
            if (!IsNewFloatRate)
            {
                row.IntDate = row.ValDate;
            }
            this.CashFlowList.Add(row);
        }

        /// <summary>
        /// 递推期间日期
        /// </summary>
        /// <param name="curDate">当前日期</param>
        /// <param name="Freq">递推间隔</param>
        /// <param name="Direct">递推方向</param>
        /// <returns>V_PAYMENT_DATE</returns>
        private DateTime CalculateDate(DateTime curDate, string Freq, int Direct)
        {
            DateTime calcDt = new DateTime();
            // Direct is +1 or -1. AddMonths clamps to month end, and each step starts from the
            // previous result, so monthly steps from the 31st of January give the 28th or 29th of
            // February and then the 28th or 29th of March. The one-time and unknown names ignore
            // curDate and Direct.
            switch (Freq)
            {
                case "Day":
                    calcDt = curDate.AddDays(Direct);
                    break;
                case "Week":
                    calcDt = curDate.AddDays(Direct * 7);
                    break;
                case "TwoWeek":
                    calcDt = curDate.AddDays(Direct * 14);
                    break;
                case "Month":
                    calcDt = curDate.AddMonths(Direct);
                    break;
                case "TwoMonth":
                    calcDt = curDate.AddMonths(Direct * 2);
                    break;
                case "Season":
                    calcDt = curDate.AddMonths(Direct * 3);
                    break;
                case "HalfYear":
                    calcDt = curDate.AddMonths(Direct * 6);
                    break;
                case "Year":
                    calcDt = curDate.AddYears(Direct);
                    break;
                case "OneTimesExDate":
                    calcDt = exDat;
                    break;
                case "OneTimesValDate":
                    calcDt = valDt;
                    break;
                default:
                    calcDt = exDat;
                    break;
            }
            return calcDt;
        }

        private int MaxRowLimit = 120;
    }
}
