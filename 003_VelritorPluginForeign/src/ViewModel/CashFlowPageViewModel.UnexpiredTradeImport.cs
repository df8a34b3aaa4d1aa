/*
 * Imports unexpired forward and option trades from a spreadsheet the user picks in a modal dialog,
 * and adds them to the page's two trade lists. Rows are read from the "远期" and "期权" sheets. Each
 * row must pass required-field, code-lookup and date checks, or it is dropped without notice.
 * Numeric fields that are too long are blanked, not rejected, with chkDecimalLength judging length
 * by currency pair and field kind. Both sheets are processed before either page list changes, and
 * a closing message reports whether any sheet lost rows or had fields adjusted. The export command
 * property at the end lazily wraps the export handler in a RelayCommand.
 */
using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.ViewModel;
using Velritor.Plugin.Foreign.Model;

using Velritor.Plugin.Foreign.View;

using Allemex.Common.Utils;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.UIFrame.TabPanel;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        //导入未到期交易
        private void OnImportUnExTransAction()
        {
            // The dialog returns only a file name; nothing is read until the user confirms.
            ImportFileWindow dialog = new ImportFileWindow();
            ImportFileWindowViewModel viewModel = new ImportFileWindowViewModel("2");
            dialog.DataContext = viewModel;
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so a closed or cancelled dialog (null or false)
            // ends the method without reading anything or showing a message.
            if (result.HasValue && result.Value)
            {
                // The same path feeds both sheet reads below, so one workbook must hold both the
                // forward and the option sheet.
                var orgValue = viewModel.FileName;
                try
                {
                    // Validated rows collect here first and reach the page lists only after both
                    // sheets are processed, so an exception on either sheet leaves the page
                    // unchanged.
                    var fwdmodelList = new List<FwdTxnGrpModel>();
                    var pwdmodelList = new List<PdWtTxnGrpModel>();
                    //数据校验是否通过
                    var chkFlag = true;
                    // Like chkFlag, this holds only the latest chkDecimalLength result for option
                    // rows, and true means the value was too long; each numeric check overwrites
                    // it.
                    var chkFlagPdWt = true;
                    //导出未到期交易远期数据是否错误
                    var expFwdErr = false;
                    //导入未到期交易期权数据是否错误
                    var expPdWtErr = false;
                    //从Excel读取远期数据
                    var fwdHelper = new ExcelHelper<FwdTxnExportModel>();
                    // The column definitions map sheet columns to FwdTxnExportModel properties;
                    // every field arrives as a string and is parsed below.
                    var fwdCols = CreateFwdTxnPortColumn();
                    var fwdTxnList = fwdHelper.ImportSheetDateFormat(orgValue, "远期", fwdCols);
                    // A null or empty result skips the forward loop, and the row-count comparison
                    // near the end then treats the sheet as having zero rows.
                    if (fwdTxnList != null && fwdTxnList.Count > 0)
                    {
                        // Only non-blank rows are processed. Of those, currency pair, forward
                        // price and sell amount are required, and a row missing any of them is
                        // dropped without an error flag. The count check at the end still notices
                        // it, because fwdmodelList then has fewer entries than the sheet.
                        foreach (var item in fwdTxnList)
                        {
                            //如果有一潜远期数据，才进行导入
                            if (!string.IsNullOrEmpty(item.CcyPairEngShtNm)
                                || !string.IsNullOrEmpty(item.FnMkTnDrc)
                                || !string.IsNullOrEmpty(item.TXNDT)
                                || !string.IsNullOrEmpty(item.NrEndDlvDt)
                                || !string.IsNullOrEmpty(item.ExgSetlFrnCyAmt)
                                || !string.IsNullOrEmpty(item.SpotPrc)
                                || !string.IsNullOrEmpty(item.FrCltFxTnCstSwpPtNum)
                                || !string.IsNullOrEmpty(item.FwdPrc)
                                )
                            {
                                //明细里的3个栏位都是字串都有取得内容---取得结果Ok
                                if (!string.IsNullOrEmpty(item.CcyPairEngShtNm)
                                    && !string.IsNullOrEmpty(item.FwdPrc)
                                    && !string.IsNullOrEmpty(item.ExgSetlFrnCyAmt)
                                    )
                                {
                                    // The model is created before the checks, but it is only added
                                    // if every check up to the date window passes; otherwise it is
                                    // discarded and the row counts as dropped.
                                    FwdTxnGrpModel fwdTxnGrpModel = new FwdTxnGrpModel();
                                    fwdTxnGrpModel.CcyPairEngShtNm = item.CcyPairEngShtNm;
                                    //1.检查货币对是否错误
                                    if (CurrencyPairList.Any(n => n.CcyPairEngShtNm == item.CcyPairEngShtNm))
                                    {
                                        //2.检查交易方向是否正确
                                        var bsnTp = FnMktBsnTpCdList.FirstOrDefault(n => n.ParmNm == item.FnMkTnDrc);
                                        // The direction text must equal a ParmNm entry exactly
                                        // (string ==), so a spelling, case or whitespace
                                        // difference drops the row. The matching ParVal code is
                                        // what gets stored.
                                        if (bsnTp != null)
                                        {
                                            fwdTxnGrpModel.FnMktBsnTpCd = bsnTp.ParVal;
                                            // Two date rules follow, and null or DateTime.MinValue
                                            // counts as missing for both. The trade date must not
                                            // be after fnMkTnDateDt, and the delivery date must be
                                            // at least fnMkTnDateDt plus one day. With a system
                                            // date of the 10th, a trade dated the 10th passes and
                                            // one dated the 11th is dropped; delivery on the 11th
                                            // passes and delivery on the 10th is dropped.
                                            fwdTxnGrpModel.TXNDT = (item.TXNDT).ParseDateNullValue();
                                            //3.交易日期-起息日的检长
                                            //3.1)指填日期未填
                                            if (fwdTxnGrpModel.TXNDT != null && fwdTxnGrpModel.TXNDT != DateTime.MinValue)
                                            {
                                                //交易日不可为递到期日后
                                                if (!(fwdTxnGrpModel.TXNDT > this.fnMkTnDateDt))
                                                {
                                                    //	3.2)日期格式若有误
                                                    fwdTxnGrpModel.DstlDlvDt = (item.NrEndDlvDt).ParseDateNullValue();
                                                    //起息日为必填日期，起息日不可早于系统日+1天
                                                    if (fwdTxnGrpModel.DstlDlvDt != null && fwdTxnGrpModel.DstlDlvDt != DateTime.MinValue
                                                        && !(fwdTxnGrpModel.DstlDlvDt < this.fnMkTnDateDt.AddDays(1)))
                                                    {
                                                        //  4.卖出外币金额长度
                                                        var selAmountVal = item.ExgSetlFrnCyAmt.ToNullableDecimal();
                                                        // From here on a bad numeric field never drops the
                                                        // row. It only blanks the field or leaves it unset
                                                        // and raises expFwdErr, so the row is still added at
                                                        // the end of this block.
                                                        if (selAmountVal != null)
                                                        {
                                                            string selAmount = selAmountVal.Value.ToString();
                                                            // chkDecimalLength returns true when the value is
                                                            // too long. With the default kind "0", a non-JPY
                                                            // pair allows 11 integer and 2 decimal digits, so
                                                            // "123.456" fails and the amount is stored as "".
                                                            chkFlag = chkDecimalLength(selAmount, fwdTxnGrpModel.CcyPairEngShtNm);
                                                            fwdTxnGrpModel.ExgSetlFrnCyAmt = chkFlag ? "" : selAmount;
                                                            // Because & is not short-circuit, both sides are
                                                            // evaluated, but the condition is true only when the
                                                            // flag is unset and the check failed. The net effect
                                                            // is that any failure sets expFwdErr, and it never
                                                            // resets.
                                                            if (!expFwdErr & chkFlag)
                                                            {
                                                                expFwdErr = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The sell amount was required above, so text that
                                                            // does not parse as a decimal is an error; the field
                                                            // stays at its model default.
                                                            expFwdErr = true;
                                                        }

                                                        //5.交易即期价
                                                        var truChkPriceVal = item.SpotPrc.ToNullableDecimal();
                                                        // The spot price is optional. A blank cell gives
                                                        // null with no error, while non-blank text that
                                                        // fails to parse is flagged by the else-if below.
                                                        if (truChkPriceVal != null)
                                                        {
                                                            string truChkPrice = truChkPriceVal.Value.ToString();
                                                            chkFlag = chkDecimalLength(truChkPrice, fwdTxnGrpModel.CcyPairEngShtNm, "1");
                                                            fwdTxnGrpModel.SpotPrc = chkFlag ? "" : truChkPrice;
                                                            if (!expFwdErr & chkFlag)
                                                            {
                                                                expFwdErr = true;
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(item.SpotPrc))
                                                        {
                                                            expFwdErr = true;
                                                        }
                                                        //6.汇率掉期点
                                                        var swapPointVal = item.FrCltFxTnCstSwpPtNum.ToNullableDecimal();
                                                        // Swap points use kind "2" (8 integer, 2 decimal
                                                        // digits whatever the pair) and, like the spot
                                                        // price, are optional but flagged when non-blank and
                                                        // unparsable.
                                                        if (swapPointVal != null)
                                                        {
                                                            string swapPoint = swapPointVal.Value.ToString();
                                                            chkFlag = chkDecimalLength(swapPoint, fwdTxnGrpModel.CcyPairEngShtNm, "2");
                                                            fwdTxnGrpModel.FrCltFxTnCstSwpPtNum = chkFlag ? "" : swapPoint;
                                                            if (!expFwdErr & chkFlag)
                                                            {
                                                                expFwdErr = true;
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(item.FrCltFxTnCstSwpPtNum))
                                                        {
                                                            expFwdErr = true;
                                                        }
                                                        //7.远期价
                                                        var buyPriceVal = item.FwdPrc.ToNullableDecimal();
                                                        // The forward price is required like the sell
                                                        // amount, so a parse failure is always an error
                                                        // here.
                                                        if (buyPriceVal != null)
                                                        {
                                                            string buyPrice = buyPriceVal.Value.ToString();
                                                            chkFlag = chkDecimalLength(buyPrice, fwdTxnGrpModel.CcyPairEngShtNm, "1");
                                                            fwdTxnGrpModel.FwdPrc = chkFlag ? "" : buyPrice;
                                                            if (!expFwdErr & chkFlag)
                                                            {
                                                                expFwdErr = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            expFwdErr = true;
                                                        }

                                                        // Every row that reaches this point is added, even
                                                        // with blanked or unset numeric fields. Those rows
                                                        // show up only through expFwdErr.
                                                        fwdmodelList.Add(fwdTxnGrpModel);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //从Excel读取期权数据
                    var pdWtHelper = new ExcelHelper<PdWtTxnExportModel>();
                    //列栏位
                    var pdWtCols = CreatePdWtTxnPortColumn();
                    // The option sheet goes through the same pipeline with its own column map. A
                    // missing sheet or empty result counts as zero rows in the final comparison.
                    var pdWtlist = pdWtHelper.ImportSheetDateFormat(orgValue, "期权", pdWtCols);
                    if (pdWtlist != null && pdWtlist.Count > 0)
                    {
                        foreach (var item in pdWtlist)
                        {
                            //如果有一潜期权数据，才进行导入
                            if (!string.IsNullOrEmpty(item.CcyPairEngShtNm)
                                || !string.IsNullOrEmpty(item.PdWtBsnTp)
                                || !string.IsNullOrEmpty(item.FnMkTnDrc)
                                || !string.IsNullOrEmpty(item.TXNDT)
                                || !string.IsNullOrEmpty(item.PrdWgtExpDt)
                                || !string.IsNullOrEmpty(item.FrCltFxTnCcy1Amt)
                                || !string.IsNullOrEmpty(item.FrCltFxTnCcys2Amt)
                                || !string.IsNullOrEmpty(item.ExecPrc)
                                || !string.IsNullOrEmpty(item.SpotPrc)
                                || !string.IsNullOrEmpty(item.PdWtFeeAmt)
                                || !string.IsNullOrEmpty(item.CstPdWtFeePnt)
                                )
                            {

                                //检查明细的5个栏位是否有空------start
                                if (!string.IsNullOrEmpty(item.CcyPairEngShtNm)
                                    && !string.IsNullOrEmpty(item.PdWtBsnTp)
                                    && !string.IsNullOrEmpty(item.FnMkTnDrc)
                                    && !string.IsNullOrEmpty(item.TXNDT)
                                    && !string.IsNullOrEmpty(item.PrdWgtExpDt)
                                    )
                                {
                                    // Reached only when the five fields checked just above are all
                                    // non-blank; any other non-blank row is dropped and affects
                                    // only the final row count.
                                    PdWtTxnGrpModel pdWtTxnGrpModel = new PdWtTxnGrpModel();
                                    pdWtTxnGrpModel.CcyPairEngShtNm = item.CcyPairEngShtNm;

                                    //1.检查货币对是否错误
                                    if (CurrencyPairList.Any(n => n.CcyPairEngShtNm == item.CcyPairEngShtNm))
                                    {
                                        //2.检查期权类型是否正确
                                        var bsnTp = PdWtBsnTpCdList.FirstOrDefault(p => p.ParmNm == item.PdWtBsnTp);
                                        // The option type and the direction each need an exact
                                        // ParmNm match in their own lookup lists, and either miss
                                        // drops the row. Direction comes from FnMkTnDrcCdList
                                        // here, while the forward sheet used FnMktBsnTpCdList.
                                        if (bsnTp != null)
                                        {
                                            pdWtTxnGrpModel.PdWtBsnTpCd = bsnTp.ParVal;
                                            //3.检查交易方向是否正确
                                            Param param = FnMkTnDrcCdList.FirstOrDefault(n => n.ParmNm == item.FnMkTnDrc);
                                            if (param != null)
                                            {
                                                pdWtTxnGrpModel.FnMkTnDrcCd = param.ParVal;
                                                // Unlike the forward check, the trade date is tested
                                                // only for null before the not-after-system-date
                                                // rule. The expiry date must be null-free and no
                                                // earlier than fnMkTnDateDt plus one day.
                                                pdWtTxnGrpModel.TXNDT = (item.TXNDT).ParseDateNullValue();
                                                //交易日不可晚于系统日
                                                if (pdWtTxnGrpModel.TXNDT != null && !(pdWtTxnGrpModel.TXNDT > this.fnMkTnDateDt))
                                                {
                                                    pdWtTxnGrpModel.PrdWgtExpDt = (item.PrdWgtExpDt).ParseDateNullValue();
                                                    //到期日不可早于系统日+1天
                                                    if (pdWtTxnGrpModel.PrdWgtExpDt != null
                                                        && !(pdWtTxnGrpModel.PrdWgtExpDt < this.fnMkTnDateDt.AddDays(1)))
                                                    {
                                                        //3.检查交易方向外币 买入、卖出名义金额检长
                                                        var buyNoticeAmountVal = item.FrCltFxTnCcy1Amt.ToNullableDecimal();
                                                        // The foreign notional is required (kind "0": JPY
                                                        // pairs allow no decimals, others 2, and 11 integer
                                                        // digits), so a parse failure raises expPdWtErr.
                                                        if (buyNoticeAmountVal != null)
                                                        {
                                                            string buyNoticeAmount = buyNoticeAmountVal.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(buyNoticeAmount, pdWtTxnGrpModel.CcyPairEngShtNm, "0");
                                                            pdWtTxnGrpModel.FrCltFxTnCcy1Amt = chkFlagPdWt ? "" : buyNoticeAmount;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            expPdWtErr = true;
                                                        }

                                                        // The second notional is checked as kind "3" (11
                                                        // integer, 2 decimal digits), but the value stored
                                                        // here can be replaced by the computed product
                                                        // further down.
                                                        var sellNoticeAmountVal = item.FrCltFxTnCcys2Amt.ToNullableDecimal();
                                                        if (sellNoticeAmountVal != null)
                                                        {
                                                            string sellNoticeAmount = sellNoticeAmountVal.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(sellNoticeAmount, pdWtTxnGrpModel.CcyPairEngShtNm, "3");
                                                            pdWtTxnGrpModel.FrCltFxTnCcy2Amt = chkFlagPdWt ? "" : sellNoticeAmount;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            expPdWtErr = true;
                                                        }


                                                        // Spot price is optional, as on the forward sheet;
                                                        // only non-blank text that fails to parse is an
                                                        // error.
                                                        var truChkPriceVal = item.SpotPrc.ToNullableDecimal();
                                                        if (truChkPriceVal != null)
                                                        {
                                                            string truChkPrice = truChkPriceVal.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(truChkPrice, pdWtTxnGrpModel.CcyPairEngShtNm, "1");
                                                            pdWtTxnGrpModel.SpotPrc = chkFlagPdWt ? "" : truChkPrice;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(item.SpotPrc))
                                                        {
                                                            expPdWtErr = true;
                                                        }

                                                        // The exercise price is required and uses the price
                                                        // limits of kind "1" (5 integer digits; 8 decimals
                                                        // for JPY pairs, otherwise 6).
                                                        var execPriceVal = item.ExecPrc.ToNullableDecimal();
                                                        if (execPriceVal != null)
                                                        {
                                                            string execPrice = execPriceVal.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(execPrice, pdWtTxnGrpModel.CcyPairEngShtNm, "1");
                                                            pdWtTxnGrpModel.ExecPrc = chkFlagPdWt ? "" : execPrice;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            expPdWtErr = true;
                                                        }
                                                        //　FrCltFxTnCcy2Amt=FrCltFxTnCcy1Amt
                                                        //*ExecPrc  无小数点2位小数
                                                        //人民币名义本金=外币名义本金*交易行权价
                                                        if (!string.IsNullOrEmpty(pdWtTxnGrpModel.FrCltFxTnCcy1Amt)
                                                            && !string.IsNullOrEmpty(pdWtTxnGrpModel.ExecPrc)
                                                            )
                                                        {
                                                            //外币名义本金
                                                            var buyAmount = pdWtTxnGrpModel.FrCltFxTnCcy1Amt.ToNullableDecimal();
                                                            //交易即期价
                                                            var truChkPrice = pdWtTxnGrpModel.SpotPrc.ToNullableDecimal();
                                                            //执行价
                                                            var execPrice = execPriceVal;
                                                            // The product is computed only when the notional and
                                                            // the exercise price both survived their checks. For
                                                            // example, 1234.56 × 6.123456 = 7559.77383936, which
                                                            // is stored as "7559.77". If the notional was
                                                            // blanked for length, this step is skipped and the
                                                            // sheet's own second notional (or "") remains.
                                                            decimal? calAmount;
                                                            //外币名义本金 *执行价
                                                            calAmount = (buyAmount * execPrice);
                                                            //计算值Ok
                                                            if (calAmount != null)
                                                            {
                                                                // decimal.Round with no mode uses banker's rounding,
                                                                // so a midpoint such as 0.125 becomes 0.12. The
                                                                // result replaces whatever the second-notional check
                                                                // stored and is not itself length-checked.
                                                                decimal calAmount2Fixed2 = decimal.Round(calAmount.Value, 2);
                                                                pdWtTxnGrpModel.FrCltFxTnCcy2Amt = calAmount2Fixed2.ToString();
                                                            }
                                                        }


                                                        // Both fee fields are optional. A blank cell is
                                                        // accepted, non-blank unparsable text is flagged,
                                                        // and too-long values are blanked: the amount uses
                                                        // kind "3" and the points use kind "2".
                                                        var pdWtFee1Val = item.PdWtFeeAmt.ToNullableDecimal();
                                                        if (pdWtFee1Val != null)
                                                        {
                                                            string pdWtFee1 = pdWtFee1Val.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(pdWtFee1, pdWtTxnGrpModel.CcyPairEngShtNm, "3");
                                                            pdWtTxnGrpModel.PdWtFeeAmt = chkFlagPdWt ? "" : pdWtFee1;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(item.PdWtFeeAmt))
                                                        {
                                                            expPdWtErr = true;
                                                        }

                                                        var pdWtFee2Val = item.CstPdWtFeePnt.ToNullableDecimal();
                                                        if (pdWtFee2Val != null)
                                                        {
                                                            string pdWtFee2 = pdWtFee2Val.Value.ToString();
                                                            chkFlagPdWt = chkDecimalLength(pdWtFee2, pdWtTxnGrpModel.CcyPairEngShtNm, "2");
                                                            pdWtTxnGrpModel.CstPdWtFeePnt = chkFlagPdWt ? "" : pdWtFee2;
                                                            if (!expPdWtErr & chkFlagPdWt)
                                                            {
                                                                expPdWtErr = true;
                                                            }
                                                        }
                                                        else if (!string.IsNullOrEmpty(item.CstPdWtFeePnt))
                                                        {
                                                            expPdWtErr = true;
                                                        }

                                                        // As with forwards, an option row that passed the
                                                        // date checks is always added, whatever happened to
                                                        // its numeric fields.
                                                        pwdmodelList.Add(pdWtTxnGrpModel);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // Imported rows are appended after any rows already on the page. No duplicate
                    // check is made, so importing the same file twice lists each trade twice.
                    if (fwdmodelList.Count() > 0)
                    {
                        foreach (var item in fwdmodelList)
                        {
                            //导入时，全部导入到页面中
                            FwdTxnGrpList.Add(item);
                        }
                    }
                    if (pwdmodelList.Count() > 0)
                    {
                        foreach (var item in pwdmodelList)
                        {
                            //导入时，全部导入到页面中
                            PdWtTxnGrpList.Add(item);
                        }
                    }

                    var tips = "";
                    var bln = true;
                    // Any row dropped, including a fully blank row skipped by the "any field
                    // filled" test, makes the count differ and triggers the adjusted-fields
                    // message. A missing forward sheet counts as 0 rows, as with pdWtlist below.
                    if ((fwdTxnList == null ? 0 : fwdTxnList.Count) != fwdmodelList.Count || expFwdErr)
                    {
                        // A sheet is named in the message if it lost any row or had any field
                        // blanked or left unset. If both qualify, the text becomes "远期、期权".
                        tips = "远期";
                        bln = false;
                    }
                    if ((pdWtlist == null ? 0 : pdWtlist.Count) != pwdmodelList.Count || expPdWtErr)
                    {
                        // The separator is added only when the forward sheet was already named, so
                        // a single sheet appears without a leading "、".
                        if (string.IsNullOrEmpty(tips))
                        {
                            tips = "期权";
                        }
                        else
                        {
                            tips += "、" + "期权";
                        }
                        bln = false;
                    }
                    if (bln)
                    {
                        // Both branches report success, because partial imports still add rows;
                        // the second message only names the sheets whose data was adjusted or
                        // dropped.
                        ConfirmMessageBox.Show("提示", "导入交易数据成功!");
                    }
                    else
                    {
                        ConfirmMessageBox.Show("提示", "导入交易数据成功,系统已自动调整" + tips + "错误栏位！");
                    }
                    //设置"远期"全部导出按钮开启
                    ChkAllFwdTxnIsEnable = FwdTxnGrpList.Count > 0;
                    //设置"期权"全部导出按钮开启
                    ChkAllPdWtIsEnable = PdWtTxnGrpList.Count > 0;


                }
                catch (Exception e)
                {
                    // Errors from reading either sheet or from building the models end up here.
                    // Because the page lists are filled only after both loops finish, no partial
                    // import is left behind, and the export-enable flags keep their previous
                    // values.
                    ExManager.ProcessException(e, "导入未到期交易失败", true);
                }
            }
        }


        /// <summary>
        /// 检查交易金额、交易即期价或价格的小数点前后长度
        /// </summary>
        /// <param name="numberData">交易金额、交易即期价或价格</param>
        /// <param name="ccyPairEngShtNm">货币对</param>
        /// <param name="chkType">0:交易金额 1:交易即期价或价格 2:汇率掉期点或掉期点  3：期权费人民币金额</param>
        /// <returns></returns>
        private bool chkDecimalLength(string numberData, string ccyPairEngShtNm, string chkType = "0")
        {
            // Returns true when the number is too long, so true means the check failed. The number
            // is split at '.', and each side's length is compared with limits chosen by chkType
            // and by whether the pair name contains "JPY". An unrecognised chkType leaves both
            // limits at 0, so any non-empty string fails.
            var floatLength = 0;//小数点后位数
            var wholeLength = 0;//整数位数
            //交易金额
            if (chkType == "0")
            {
                //JPY无小数，其他小数点后2位，整数位最长11位
                floatLength = ccyPairEngShtNm.Contains("JPY") ? 0 : 2;
                // The "JPY" test is a substring match on the pair name, so it applies whether JPY
                // is the first or second currency.
                wholeLength = 11;
            }//交易即期价或价格
            else if (chkType == "1")
            {
                //JPY小数点后8位，其他小数点后6位，整数位最长5位
                floatLength = ccyPairEngShtNm.Contains("JPY") ? 8 : 6;
                // For a non-JPY pair, "6.1234567" has 7 decimals against a limit of 6 and fails,
                // while "12345.123456" passes. For a JPY pair the same 7-decimal value passes
                // under the limit of 8.
                wholeLength = 5;
            }//汇率掉期点或掉期点
            else if (chkType == "2")
            {

                // The swap-point limits ignore the currency pair.
                floatLength = 2;
                wholeLength = 8;
            }
            else if (chkType == "3")
            {

                // Kind "3" matches the non-JPY amount limits of kind "0", except that JPY pairs
                // still get 2 decimals.
                floatLength = 2;
                wholeLength = 11;
            }
            // Digits are counted from the text as given, so a leading minus sign counts toward the
            // integer part and trailing zeros count as decimals.
            if (numberData.Contains('.'))
            {
                var dataValue = numberData.Split('.');
                // For kind "3", "-1234.5" gives "-1234" (length 5, limit 11) and "5" (length 1,
                // limit 2), so it passes.
                return dataValue[1].Length > floatLength || dataValue[0].Length > wholeLength;
            }
            else
            {
                // Without a '.', only the integer limit applies. For kind "1", "123456" is 6
                // characters against a limit of 5 and fails.
                return numberData.Length > wholeLength;
            }
        }




        #region 逻辑方法-交易未到期明细数据导出
        /// <summary>
        /// Bound by the view to trigger the unexpired-trade export handler.
        /// </summary>
        public ICommand ExportUnExTransCommand
        {
            get
            {
                // The RelayCommand is created on first access and cached in
                // exportUnExTransCommand, so every later read returns the same instance. It has no
                // can-execute predicate, so it is always enabled.
                return exportUnExTransCommand ?? (exportUnExTransCommand = new RelayCommand(OnExportUnExTransAction));
            }
        }
        #endregion
    }
}
