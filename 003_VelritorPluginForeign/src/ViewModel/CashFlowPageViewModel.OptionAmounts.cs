/*
 * Keeps the amount, price and fee fields of a selected transaction consistent when the user leaves
 * one of them. It covers two records: SelectWtPrtflTxn in the combination section and
 * SelectPdWtTxn in the single-option section. A lost-focus handler receives a change code from
 * "01" to "05" naming the edited field: first amount, second amount, execution price, fee amount
 * or fee points. It recomputes dependent fields using second amount = first amount × price and fee
 * amount = first amount × fee points ÷ pointValue. A filled first amount is kept and the other
 * side derived from it; otherwise the first amount is solved from what is filled in. Fields are
 * strings, so each step parses with DataConvert.ToNullableDecimal and writes back text rounded
 * away from zero, with precision depending on whether the pair name contains "JPY".
 */
#region

using System;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;

#endregion

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region 合约组合

        /// <summary>
        /// Brings the fee pair on the passed record in line with a given first amount. A filled fee
        /// amount wins: points = fee ÷ amount × pointValue. Only when the fee amount is empty are
        /// points turned back into a fee, as amount × points ÷ pointValue. Both results are rounded
        /// to 2 places. A zero amount in the first branch throws DivideByZeroException, and a null
        /// operand makes .Value throw InvalidOperationException.
        /// </summary>
        private void CalByCombineFrCltFxTnCcy1Amt_2(decimal? FrCltFxTnCcy1Amt,
            PdWtPrtflTxnGrpModel updateWtPrtflTxn)
        {
            if (!String.IsNullOrEmpty(updateWtPrtflTxn.PdWtFeeAmt))
            {
                decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(updateWtPrtflTxn.PdWtFeeAmt);
                decimal? PdWtFeeAmtValue = PdWtFeeAmt / FrCltFxTnCcy1Amt;
                decimal? CstPdWtFeePnt = PdWtFeeAmtValue * pointValue;
                updateWtPrtflTxn.CstPdWtFeePnt = Math.Round(CstPdWtFeePnt.Value, 2, MidpointRounding.AwayFromZero)
                    .ToString();
            }
            else if (!String.IsNullOrEmpty(updateWtPrtflTxn.CstPdWtFeePnt))
            {
                decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(updateWtPrtflTxn.CstPdWtFeePnt);
                decimal? PdWtFeeAmtValue = FrCltFxTnCcy1Amt * CstPdWtFeePnt;
                decimal? PdWtFeeAmt = PdWtFeeAmtValue / pointValue;
                updateWtPrtflTxn.PdWtFeeAmt = Math.Round(PdWtFeeAmt.Value, 2, MidpointRounding.AwayFromZero).ToString();
            }
        }

        /// <summary>
        /// Handles an edited second amount in the combination section. If the first amount is
        /// filled in, it stays fixed and the price becomes second ÷ first; for example 7100 ÷ 1000
        /// gives 7.100000 for a non-JPY pair (6 places, 8 for JPY), and price-dependent data is
        /// refreshed. Otherwise, if a price exists, the first amount becomes second ÷ price,
        /// rounded to whole units for JPY pairs and 2 places for others, and the fee pair follows
        /// it. If both are empty, nothing changes. A null pair name makes Contains throw.
        /// </summary>
        private void CalByCombineFrCltFxTnCcy2Amt(decimal? FrCltFxTnCcy2Amt)
        {
            if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
            {
                decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy1Amt);
                decimal? execPrcValue = FrCltFxTnCcy2Amt / FrCltFxTnCcy1Amt;
                int decimalCount = SelectWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                SelectWtPrtflTxn.ExecPrc = Math.Round(execPrcValue.Value, decimalCount, MidpointRounding.AwayFromZero)
                    .ToString();
                UpdateOtherDataByExecPrc();
            }
            else if (!String.IsNullOrEmpty(SelectWtPrtflTxn.ExecPrc))
            {
                decimal? execPrcValue = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.ExecPrc);
                decimal? FrCltFxTnCcy1Amt = FrCltFxTnCcy2Amt / execPrcValue;
                int decimalCount = SelectWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                SelectWtPrtflTxn.FrCltFxTnCcy1Amt =
                    Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount, MidpointRounding.AwayFromZero).ToString();
                // Both follow-up calls receive the unrounded quotient, while the field holds the
                // rounded text.
                UpdateOtherDataByFrCltFxTnCcy1Amt(FrCltFxTnCcy1Amt);
                CalByCombineFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
            }
        }

        /// <summary>
        /// Unknown codes match no branch and do nothing. Each branch also does nothing when the
        /// edited field itself is empty, and the whole handler returns early without a selected
        /// record.
        /// </summary>
        private void OnCombineLostFocusAction(String changeType)
        {
            if (SelectWtPrtflTxn == null) return;
            if (changeType == "01")
            {
                if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
                {
                    decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy1Amt);
                    // .Value is taken directly here, so text that converts to null throws
                    // InvalidOperationException before anything is written.
                    UpdateOtherDataByFrCltFxTnCcy1Amt(FrCltFxTnCcy1Amt.Value);
                    // The field is checked again after the update call, but both derivations use
                    // the local value parsed before it.
                    if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
                    {
                        CalByCombineFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
                        CalByCombineFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
                    }
                }
            }
            else if (changeType == "02")
            {
                if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy2Amt))
                {
                    decimal? FrCltFxTnCcy2Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy2Amt);
                    CalByCombineFrCltFxTnCcy2Amt(FrCltFxTnCcy2Amt);
                }
            }
            else if (changeType == "03")
            {
                if (!String.IsNullOrEmpty(SelectWtPrtflTxn.ExecPrc))
                {
                    decimal? ExecPrc = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.ExecPrc);
                    // Price-dependent data is refreshed before the amounts, so it sees the new
                    // price even when neither amount is filled in.
                    UpdateOtherDataByExecPrc();
                    if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy1Amt);
                        // With a first amount present it stays, and second = first × price,
                        // rounded to 2 places; for example 1000 × 7.1 = 7100.00. Fees are left
                        // alone because they depend only on the first amount.
                        decimal? FrCltFxTnCcy2Amt = FrCltFxTnCcy1Amt * ExecPrc;
                        SelectWtPrtflTxn.FrCltFxTnCcy2Amt =
                            Math.Round(FrCltFxTnCcy2Amt.Value, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy2Amt))
                    {
                        decimal? FrCltFxTnCcy2Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy2Amt);
                        // With only the second amount present, first = second ÷ price, and a zero
                        // price throws DivideByZeroException. Here the local value is rounded
                        // before the follow-up calls, so they see the same number as the field.
                        decimal? FrCltFxTnCcy1Amt = FrCltFxTnCcy2Amt / ExecPrc;
                        int decimalCount = SelectWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectWtPrtflTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        UpdateOtherDataByFrCltFxTnCcy1Amt(FrCltFxTnCcy1Amt);
                        CalByCombineFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
                    }
                }
            }
            else if (changeType == "04")
            {
                // Fee amount edited. With a first amount, points are recomputed as fee ÷ amount ×
                // pointValue. Otherwise the first amount is solved as fee ÷ points × pointValue,
                // which inverts fee = amount × points ÷ pointValue.
                if (!String.IsNullOrEmpty(SelectWtPrtflTxn.PdWtFeeAmt))
                {
                    decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.PdWtFeeAmt);
                    if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy1Amt);
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / FrCltFxTnCcy1Amt;
                        decimal? CstPdWtFeePnt = PdWtFeeAmtValue * pointValue;
                        SelectWtPrtflTxn.CstPdWtFeePnt =
                            Math.Round(CstPdWtFeePnt.Value, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectWtPrtflTxn.CstPdWtFeePnt))
                    {
                        decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.CstPdWtFeePnt);
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / CstPdWtFeePnt;
                        decimal? FrCltFxTnCcy1Amt = PdWtFeeAmtValue * pointValue;
                        int decimalCount = SelectWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectWtPrtflTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        UpdateOtherDataByFrCltFxTnCcy1Amt(FrCltFxTnCcy1Amt);
                        // CalByCombineFrCltFxTnCcy1Amt_2 is not called in this branch, because fee
                        // amount and points are the inputs that produced the new first amount.
                        CalByCombineFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
                    }
                }
            }
            else if (changeType == "05")
            {
                // Fee points edited; this mirrors case 04. With a first amount, the fee amount is
                // derived as amount × points ÷ pointValue, to 2 places. Otherwise the first amount
                // is solved from the fee amount and the points, and zero points throw
                // DivideByZeroException.
                if (!String.IsNullOrEmpty(SelectWtPrtflTxn.CstPdWtFeePnt))
                {
                    decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.CstPdWtFeePnt);
                    if (!String.IsNullOrEmpty(SelectWtPrtflTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.FrCltFxTnCcy1Amt);
                        decimal? PdWtFeeAmtValue = FrCltFxTnCcy1Amt * CstPdWtFeePnt;
                        decimal? PdWtFeeAmt = PdWtFeeAmtValue / pointValue;
                        SelectWtPrtflTxn.PdWtFeeAmt =
                            Math.Round(PdWtFeeAmt.Value, 2, MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectWtPrtflTxn.PdWtFeeAmt))
                    {
                        decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(SelectWtPrtflTxn.PdWtFeeAmt);
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / CstPdWtFeePnt;

                        decimal? FrCltFxTnCcy1Amt = PdWtFeeAmtValue * pointValue;
                        int decimalCount = SelectWtPrtflTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectWtPrtflTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        UpdateOtherDataByFrCltFxTnCcy1Amt(FrCltFxTnCcy1Amt);
                        CalByCombineFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt, SelectWtPrtflTxn);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Created on first read and cached in optionLostFocusCommand, so the view binds to a
        /// single instance. Its string parameter is the change code passed to
        /// OnOptionLostFocusAction.
        /// </summary>
        public ICommand OptionLostFocusCommand
        {
            get
            {
                return optionLostFocusCommand ?? (optionLostFocusCommand = new RelayCommand<String>(OnOptionLostFocusAction));
            }
        }

        #region 单边期权

        /// <summary>
        /// Aligns price and second amount with a given first amount in the option section. An
        /// existing second amount wins, and the price is solved from it as second ÷ first (6
        /// places, 8 for JPY pairs). Only without one is the second amount computed as first ×
        /// price, to 2 places. The null check skips the write when the product is null, for example
        /// when the first amount is null.
        /// </summary>
        private void CalByOptionFrCltFxTnCcy1Amt_1(decimal? FrCltFxTnCcy1Amt)
        {
            if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy2Amt))
            {
                decimal? FrCltFxTnCcy2Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy2Amt);
                decimal? execPrcValue = FrCltFxTnCcy2Amt / FrCltFxTnCcy1Amt;
                int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                SelectPdWtTxn.ExecPrc = Math.Round(execPrcValue.Value, decimalCount, MidpointRounding.AwayFromZero).ToString();
            }
            else if (!String.IsNullOrEmpty(SelectPdWtTxn.ExecPrc))
            {
                decimal? execPrcValue = DataConvert.ToNullableDecimal(SelectPdWtTxn.ExecPrc);
                decimal? FrCltFxTnCcy2Amt = FrCltFxTnCcy1Amt * execPrcValue;
                if (FrCltFxTnCcy2Amt != null)
                    SelectPdWtTxn.FrCltFxTnCcy2Amt =
                        Math.Round(FrCltFxTnCcy2Amt.Value, 2, MidpointRounding.AwayFromZero).ToString();
            }
        }

        /// <summary>
        /// Aligns the fee pair with a given first amount. Unlike CalByCombineFrCltFxTnCcy1Amt_2,
        /// filled fee points win here: the fee amount becomes amount × points ÷ pointValue. Only
        /// without points is the fee amount turned into points. Results are rounded to 2 places.
        /// </summary>
        private void CalByOptionFrCltFxTnCcy1Amt_2(Decimal? FrCltFxTnCcy1Amt)
        {
            if (!String.IsNullOrEmpty(SelectPdWtTxn.CstPdWtFeePnt))
            {
                decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(SelectPdWtTxn.CstPdWtFeePnt);
                decimal? PdWtFeeAmtValue = FrCltFxTnCcy1Amt * CstPdWtFeePnt;
                decimal? PdWtFeeAmt = PdWtFeeAmtValue / pointValue;
                SelectPdWtTxn.PdWtFeeAmt = Math.Round(PdWtFeeAmt.Value, 2, 
                    MidpointRounding.AwayFromZero).ToString();
            }
            else if (!String.IsNullOrEmpty(SelectPdWtTxn.PdWtFeeAmt))
            {
                decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(SelectPdWtTxn.PdWtFeeAmt);
                decimal? PdWtFeeAmtValue = PdWtFeeAmt / FrCltFxTnCcy1Amt;
                decimal? CstPdWtFeePnt = PdWtFeeAmtValue * pointValue;
                SelectPdWtTxn.CstPdWtFeePnt = Math.Round(CstPdWtFeePnt.Value, 2, MidpointRounding.AwayFromZero).ToString();
            }
        }

        /// <summary>
        /// Option-section counterpart of OnCombineLostFocusAction, with the same change codes and
        /// branch order. It works on SelectPdWtTxn through the CalByOption helpers and makes no
        /// UpdateOtherData calls.
        /// </summary>
        private void OnOptionLostFocusAction(String changeType)
        {
            if (SelectPdWtTxn == null) return;
            if (changeType == "01") //FrCltFxTnCcy1Amt
            {
                if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy1Amt))
                {
                    decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy1Amt);
                    // The two steps are independent: the first touches only price and second
                    // amount, the second touches only the fees, and both only read the first
                    // amount.
                    CalByOptionFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt);
                    CalByOptionFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt);
                }
            }
            else if (changeType == "02") //FrCltFxTnCcy2Amt
            {
                if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy2Amt))
                {
                    decimal? FrCltFxTnCcy2Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy2Amt);
                    if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy1Amt);
                        // With the first amount fixed, only the price moves, as second ÷ first;
                        // for example 150000 ÷ 1000 gives 150.00000000 for a JPY pair.
                        decimal? execPrcValue = FrCltFxTnCcy2Amt / FrCltFxTnCcy1Amt;
                        int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                        SelectPdWtTxn.ExecPrc = Math.Round(execPrcValue.Value, decimalCount,
                            MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectPdWtTxn.ExecPrc))
                    {
                        decimal? execPrcValue = DataConvert.ToNullableDecimal(SelectPdWtTxn.ExecPrc);
                        // Without a first amount, it is solved as second ÷ price and rounded to 0
                        // places for JPY pairs or 2 otherwise; for example 7100 ÷ 7.1 gives
                        // 1000.00.
                        decimal? FrCltFxTnCcy1Amt = FrCltFxTnCcy2Amt / execPrcValue;
                        int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectPdWtTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        // The price and second amount are fixed, so only the fees follow the new
                        // first amount, as in case 03.
                        CalByOptionFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt);
                    }
                }
            }
            else if (changeType == "03") //执行均价
            {
                if (!String.IsNullOrEmpty(SelectPdWtTxn.ExecPrc))
                {
                    decimal? ExecPrc = DataConvert.ToNullableDecimal(SelectPdWtTxn.ExecPrc);
                    if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy1Amt);
                        // With the first amount fixed, second = first × price, to 2 places. The
                        // fees need no update because they depend only on the first amount.
                        decimal? FrCltFxTnCcy2Amt = FrCltFxTnCcy1Amt * ExecPrc;
                        SelectPdWtTxn.FrCltFxTnCcy2Amt = Math.Round(FrCltFxTnCcy2Amt.Value, 2,
                            MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy2Amt))
                    {
                        decimal? FrCltFxTnCcy2Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy2Amt);
                        decimal? FrCltFxTnCcy1Amt = FrCltFxTnCcy2Amt / ExecPrc;
                        int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount, 
                            MidpointRounding.AwayFromZero);
                        SelectPdWtTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        // The new first amount drives the fee pair, while the price and second
                        // amount it came from stay untouched.
                        CalByOptionFrCltFxTnCcy1Amt_2(FrCltFxTnCcy1Amt);
                    }
                }
            }
            else if (changeType == "04") //合约费用
            {
                if (!String.IsNullOrEmpty(SelectPdWtTxn.PdWtFeeAmt))
                {
                    decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(SelectPdWtTxn.PdWtFeeAmt);
                    if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy1Amt);
                        // With a first amount present, points = fee ÷ amount × pointValue, to 2
                        // places; a zero amount throws DivideByZeroException.
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / FrCltFxTnCcy1Amt;
                        decimal? CstPdWtFeePnt = PdWtFeeAmtValue * pointValue;
                        SelectPdWtTxn.CstPdWtFeePnt = Math.Round(CstPdWtFeePnt.Value, 2, 
                            MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectPdWtTxn.CstPdWtFeePnt))
                    {
                        decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(SelectPdWtTxn.CstPdWtFeePnt);
                        // Without a first amount, it is solved from fee and points, and
                        // CalByOptionFrCltFxTnCcy1Amt_1 then derives the second amount or price
                        // from it. The fee pair is not recomputed because it was the input. Zero
                        // points throw DivideByZeroException.
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / CstPdWtFeePnt;
                        decimal? FrCltFxTnCcy1Amt = PdWtFeeAmtValue * pointValue;
                        int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectPdWtTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        CalByOptionFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt);
                    }
                }
            }
            else if (changeType == "05") //客户合约费率点数
            {
                if (!String.IsNullOrEmpty(SelectPdWtTxn.CstPdWtFeePnt))
                {
                    decimal? CstPdWtFeePnt = DataConvert.ToNullableDecimal(SelectPdWtTxn.CstPdWtFeePnt);
                    if (!String.IsNullOrEmpty(SelectPdWtTxn.FrCltFxTnCcy1Amt))
                    {
                        decimal? FrCltFxTnCcy1Amt = DataConvert.ToNullableDecimal(SelectPdWtTxn.FrCltFxTnCcy1Amt);
                        // With a first amount present, fee = amount × points ÷ pointValue, rounded
                        // to 2 places.
                        decimal? PdWtFeeAmtValue = FrCltFxTnCcy1Amt * CstPdWtFeePnt;
                        decimal? PdWtFeeAmt = PdWtFeeAmtValue / pointValue;
                        SelectPdWtTxn.PdWtFeeAmt = Math.Round(PdWtFeeAmt.Value, 2, 
                            MidpointRounding.AwayFromZero).ToString();
                    }
                    else if (!String.IsNullOrEmpty(SelectPdWtTxn.PdWtFeeAmt))
                    {
                        decimal? PdWtFeeAmt = DataConvert.ToNullableDecimal(SelectPdWtTxn.PdWtFeeAmt);
                        // Otherwise amount = fee ÷ points × pointValue, the inverse of the branch
                        // above. For example, fee 5 with points 2 gives 2.5 × pointValue before
                        // rounding.
                        decimal? PdWtFeeAmtValue = PdWtFeeAmt / CstPdWtFeePnt;

                        decimal? FrCltFxTnCcy1Amt = PdWtFeeAmtValue * pointValue;
                        int decimalCount = SelectPdWtTxn.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                        FrCltFxTnCcy1Amt = Math.Round(FrCltFxTnCcy1Amt.Value, decimalCount,
                            MidpointRounding.AwayFromZero);
                        SelectPdWtTxn.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt.ToString();
                        CalByOptionFrCltFxTnCcy1Amt_1(FrCltFxTnCcy1Amt);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Built lazily like OptionLostFocusCommand, caching the RelayCommand&lt;String&gt; in
        /// forwardLostFocusCommand. The code string is handed to OnForwardLostFocusAction.
        /// </summary>
        public ICommand ForwardLostFocusCommand
        {
            get
            {
                return forwardLostFocusCommand ?? (forwardLostFocusCommand = new RelayCommand<String>(OnForwardLostFocusAction));
            }
        }
    }
}
