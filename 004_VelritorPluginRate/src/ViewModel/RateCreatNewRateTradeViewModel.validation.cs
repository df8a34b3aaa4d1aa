/*
 * Declares the validation rules for the rate trade creation view model, grouped into four named
 * rule sets that callers pick by name: a default set and an amount-only set that check number
 * formats, plus a trade-creation set and a risk-exposure set that add sign, date,
 * required-selection and enquiry-dependent checks. Each rule pairs a bound property with a
 * predicate, mostly a helper below, and a message; every helper returns true when the value breaks
 * the rule its message states and false otherwise. Format helpers ignore empty input, so blank
 * fields are reported only by the separate required-value helpers. Several of those read the
 * enquiry method, amortisation and IsAutoCFGenMtd settings held on the view model, so their
 * outcome changes with those selections.
 */
using System.Text.RegularExpressions;
using System;
using Allemex.Core.Extension;
using System.Collections.ObjectModel;
using Velritor.Plugin.Rate.ViewModel;
using Velritor.Plugin.Rate.Model;

namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {
        /// <summary>
        /// 验证
        /// </summary>
        protected override void SetValidtionRule()
        {
            // The default set holds only format checks for numeric text fields, so empty fields
            // pass it; ExDatX is checked with the same helper and pattern as ValDtX.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => BOPNmlPnAmt).When(() => LFValidateAmt(BOPNmlPnAmt)).WithMessge("期初名义本金 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnAmt).When(() => LFValidateAmt(AmrzPnAmt)).WithMessge("摊销金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnpPctg).When(() => LFValidateAmrzPnpPctg(AmrzPnpPctg)).WithMessge("摊销比例 整数位最多只可输入3位，小数位最多只可输入3位");
                RuleFor(() => FixIR).When(() => LFValidateFixIR(FixIR)).WithMessge("固定利率 整数位最多只可输入6位，小数位最多只可输入8位");
                RuleFor(() => AcMns).When(() => LFValidateAcMns(AcMns)).WithMessge("息差 整数位最多只可输入6位，小数位最多只可输入6位");
                RuleFor(() => ValDtX).When(() => LFValidateValDtX(ValDtX)).WithMessge("最多只可输入2位整数");
                RuleFor(() => ExDatX).When(() => LFValidateValDtX(ExDatX)).WithMessge("最多只可输入2位整数");
            });
            // Amount-only set: just the three money fields, each checked against the current
            // currency's decimal places as worked out in LFValidateAmt.
            RuleSet(ValidationAmtRule, () =>
            {
                RuleFor(() => BOPNmlPnAmt).When(() => LFValidateAmt(BOPNmlPnAmt)).WithMessge("期初名义本金 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnAmt).When(() => LFValidateAmt(AmrzPnAmt)).WithMessge("摊销金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
            });
            // Trade-creation set: repeats every default format check, then adds sign, date-order,
            // required-selection and enquiry-dependent rules; its enquiry rules read both
            // FnMkTnEnqyMtdCd and FnMktClntEndTxnModCd, and only this set requires a settlement
            // account.
            RuleSet(ValidationRateCreateNewTradeRule, () =>
            {
                RuleFor(() => BOPNmlPnAmt).When(() => LFValidateAmt(BOPNmlPnAmt)).WithMessge("期初名义本金 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnAmt).When(() => LFValidateAmt(AmrzPnAmt)).WithMessge("摊销金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnpPctg).When(() => LFValidateAmrzPnpPctg(AmrzPnpPctg)).WithMessge("摊销比例 整数位最多只可输入3位，小数位最多只可输入3位");
                RuleFor(() => FixIR).When(() => LFValidateFixIR(FixIR)).WithMessge("固定利率 整数位最多只可输入6位，小数位最多只可输入8位");
                RuleFor(() => AcMns).When(() => LFValidateAcMns(AcMns)).WithMessge("息差 整数位最多只可输入6位，小数位最多只可输入6位");
                RuleFor(() => ValDtX).When(() => LFValidateValDtX(ValDtX)).WithMessge("最多只可输入2位整数");
                RuleFor(() => ExDatX).When(() => LFValidateValDtX(ExDatX)).WithMessge("最多只可输入2位整数");
                // BOPNmlPnAmt carries two rules here, the format rule above and this sign rule,
                // which lets empty text through.
                RuleFor(() => BOPNmlPnAmt).When(() => ValidateBOPNmlPnAmt(BOPNmlPnAmt)).WithMessge("期初名义本金必须大于0");
                RuleFor(() => ExDat).When(() => ValidateExDat(ExDat)).WithMessge("到期日必须大于等于当前营业日，且到期日大于等于起息日");
                // No helper is used for the floating rate type; a null selection fires the rule
                // directly.
                RuleFor(() => FtIRNm).When(() => FtIRNm == null).WithMessge("请选择浮动利率类型");
                RuleFor(() => FixIR).When(() => ValidateFixIRNull(FixIR)).WithMessge("非固定利率询价委托，固定利率不能为空");
                RuleFor(() => AcMns).When(() => ValidateAcMns(AcMns)).WithMessge("非浮动利率询价委托，息差不能为空");
                RuleFor(() => EpnsAmt).When(() => ValidateEpnsAmt(EpnsAmt)).WithMessge("非费用询价委托，前端费金额必须大于0");
                RuleFor(() => DlayDys).When(() => ValidateDlayDys(DlayDys)).WithMessge("前端费金额非空时，必须是大于等于0的整数");
                RuleFor(() => AmrzPnAmt).When(() => ValidateAmrzPnAmt(AmrzPnAmt)).WithMessge("摊销金额必须大于等于0");
                RuleFor(() => AmrzPnpPctg).When(() => ValidateAmrzPnpPctg(AmrzPnpPctg)).WithMessge("摊销比例必须大于等于0");
                // Reset delay days are checked only once a floating rate is chosen and its ParmNm
                // is not in NewIndexRateList, and then must match RsetDlayDysRegex; testing FtIRNm
                // for null first means ParmNm is never read on a null selection.
                RuleFor(() => RsetDlayDys).When(() => FtIRNm != null && !Model.Constants.NewIndexRateList.Contains(FtIRNm.ParmNm) && !RsetDlayDysRegex.IsMatch(RsetDlayDys)).WithMessge("必须是0到99整数");
                // Fires unless one to three floating-rate working-day regions are selected.
                RuleFor(() => SelFtIRDrvtWkCldIDLst).When(() => ValidateSelFtIRDrvtWkCldIDLst(SelFtIRDrvtWkCldIDLst)).WithMessge("请选择浮动利率工作日地区(1至3个)");
                RuleFor(() => IntArRlCdLeft).When(() => ValidateIntArRlCd(IntArRlCdLeft)).WithMessge("请选择计息惯例");
                RuleFor(() => IntArRlCdRight).When(() => ValidateIntArRlCd(IntArRlCdRight)).WithMessge("请选择计息惯例");
                RuleFor(() => IntArDyExDyAdjInLeft).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInLeft)).WithMessge("请选择计息期调整");
                RuleFor(() => IntArDyExDyAdjInRight).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInRight)).WithMessge("请选择计息期调整");
                RuleFor(() => IntClMtdCdLeft).When(() => ValidateIntClMtdCd(IntClMtdCdLeft)).WithMessge("请选择计息方式");
                RuleFor(() => IntClMtdCdRight).When(() => ValidateIntClMtdCd(IntClMtdCdRight)).WithMessge("请选择计息方式");
                RuleFor(() => RsetFrqCd).When(() => ValidateRsetFrqCd(RsetFrqCd)).WithMessge("请选择重置频率");
                RuleFor(() => PyFrqCdLeft).When(() => ValidatePyFrqCd(PyFrqCdLeft)).WithMessge("请选择固定利率支付频率");
                RuleFor(() => PyFrqCdRight).When(() => ValidatePyFrqCd(PyFrqCdRight)).WithMessge("请选择浮动利率支付频率");
                RuleFor(() => SelectedDrvtWkCldIDLst).When(() => ValidateSelectedDrvtWkCldIDLst(SelectedDrvtWkCldIDLst)).WithMessge("请选择节假日");
                RuleFor(() => PyHolRlCd).When(() => ValidatePyHolRlCd(PyHolRlCd)).WithMessge("请选择调整规则");
                RuleFor(() => SelectedAccInfInsn).When(() => ValidateAccInfInsn(SelectedAccInfInsn)).WithMessge("请选择结算账号");
            });

            // Risk-exposure set: the same rules as the trade-creation set, except that the fixed
            // rate, spread and front fee use the Risk helpers, which read FnMkTnEnqyMtdCd alone,
            // and there is no settlement account rule.
            RuleSet(ValidationRateRiskExposureRule, () =>
            {
                RuleFor(() => BOPNmlPnAmt).When(() => LFValidateAmt(BOPNmlPnAmt)).WithMessge("期初名义本金 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnAmt).When(() => LFValidateAmt(AmrzPnAmt)).WithMessge("摊销金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => EpnsAmt).When(() => LFValidateAmt(EpnsAmt)).WithMessge("前端费金额 整数位最多只可输入13位，小数位最多只可输入两位(日元不可输入小数位)");
                RuleFor(() => AmrzPnpPctg).When(() => LFValidateAmrzPnpPctg(AmrzPnpPctg)).WithMessge("摊销比例 整数位最多只可输入3位，小数位最多只可输入3位");
                RuleFor(() => FixIR).When(() => LFValidateFixIR(FixIR)).WithMessge("固定利率 整数位最多只可输入6位，小数位最多只可输入8位");
                RuleFor(() => AcMns).When(() => LFValidateAcMns(AcMns)).WithMessge("息差 整数位最多只可输入6位，小数位最多只可输入6位");
                RuleFor(() => ValDtX).When(() => LFValidateValDtX(ValDtX)).WithMessge("最多只可输入2位整数");
                RuleFor(() => ExDatX).When(() => LFValidateValDtX(ExDatX)).WithMessge("最多只可输入2位整数");
                RuleFor(() => BOPNmlPnAmt).When(() => ValidateBOPNmlPnAmt(BOPNmlPnAmt)).WithMessge("期初名义本金必须大于0");
                RuleFor(() => ExDat).When(() => ValidateExDat(ExDat)).WithMessge("到期日必须大于等于当前营业日，且到期日大于等于起息日");
                RuleFor(() => FtIRNm).When(() => FtIRNm == null).WithMessge("请选择浮动利率类型");
                RuleFor(() => FixIR).When(() => ValidateFixIRRisk(FixIR)).WithMessge("价格试算，询价方式不是固定利率，固定利率不能为空");
                RuleFor(() => AcMns).When(() => ValidateAcMnsRisk(AcMns)).WithMessge("非浮动利率询价委托，息差不能为空");
                RuleFor(() => EpnsAmt).When(() => ValidateEpnsAmtRisk(EpnsAmt)).WithMessge("非费用询价委托，前端费金额必须大于0");
                RuleFor(() => DlayDys).When(() => ValidateDlayDys(DlayDys)).WithMessge("前端费金额非空时，必须是大于等于0的整数");
                RuleFor(() => AmrzPnAmt).When(() => ValidateAmrzPnAmt(AmrzPnAmt)).WithMessge("摊销金额必须大于等于0");
                RuleFor(() => AmrzPnpPctg).When(() => ValidateAmrzPnpPctg(AmrzPnpPctg)).WithMessge("摊销比例必须大于等于0");
                RuleFor(() => RsetDlayDys).When(() => FtIRNm != null && !Model.Constants.NewIndexRateList.Contains(FtIRNm.ParmNm) && !RsetDlayDysRegex.IsMatch(RsetDlayDys)).WithMessge("必须是0到99整数");
                RuleFor(() => SelFtIRDrvtWkCldIDLst).When(() => ValidateSelFtIRDrvtWkCldIDLst(SelFtIRDrvtWkCldIDLst)).WithMessge("请选择浮动利率工作日地区(1至3个)");
                RuleFor(() => IntArRlCdLeft).When(() => ValidateIntArRlCd(IntArRlCdLeft)).WithMessge("请选择计息惯例");
                RuleFor(() => IntArRlCdRight).When(() => ValidateIntArRlCd(IntArRlCdRight)).WithMessge("请选择计息惯例");
                RuleFor(() => IntArDyExDyAdjInLeft).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInLeft)).WithMessge("请选择计息期调整");
                RuleFor(() => IntArDyExDyAdjInRight).When(() => ValidateIntArDyExDyAdjIn(IntArDyExDyAdjInRight)).WithMessge("请选择计息期调整");
                RuleFor(() => IntClMtdCdLeft).When(() => ValidateIntClMtdCd(IntClMtdCdLeft)).WithMessge("请选择计息方式");
                RuleFor(() => IntClMtdCdRight).When(() => ValidateIntClMtdCd(IntClMtdCdRight)).WithMessge("请选择计息方式");
                RuleFor(() => RsetFrqCd).When(() => ValidateRsetFrqCd(RsetFrqCd)).WithMessge("请选择重置频率");
                RuleFor(() => PyFrqCdLeft).When(() => ValidatePyFrqCd(PyFrqCdLeft)).WithMessge("请选择固定利率支付频率");
                RuleFor(() => PyFrqCdRight).When(() => ValidatePyFrqCd(PyFrqCdRight)).WithMessge("请选择浮动利率支付频率");
                RuleFor(() => SelectedDrvtWkCldIDLst).When(() => ValidateSelectedDrvtWkCldIDLst(SelectedDrvtWkCldIDLst)).WithMessge("请选择节假日");
                RuleFor(() => PyHolRlCd).When(() => ValidatePyHolRlCd(PyHolRlCd)).WithMessge("请选择调整规则");
            });
        }

        #region Validate(验证是否符合规则)

        /// <summary>
        /// 名义本金
        /// 摊销金额
        /// 前端费金额
        /// Validate
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool LFValidateAmt(string amt)
        {
            // Empty input counts as valid here; whether an amount must be filled in is decided by
            // other rules.
            if (!string.IsNullOrEmpty(amt))
            {
                // Thousands separators are stripped first, so "1,234.56" is tested as "1234.56".
                var str = amt.Replace(",","");
                string rex = "";
                int RsrvSnBit;
                // Decimal places come from the current currency's RsrvSnBit; when that or the
                // currency info is missing, two places are used.
                if (CurCurrencyInfo?.RsrvSnBit!=null)
                    RsrvSnBit = CurCurrencyInfo?.RsrvSnBit.Object2Int(0) ?? 2;
                else
                    RsrvSnBit = 2;

                // With a positive count the placeholder text "RsrvSnBit" inside AmtRegex is
                // replaced by that number, so a count of 2 puts "2" into the pattern; a count of
                // zero or less uses AmtBit0Regex instead.
                if (RsrvSnBit > 0)
                {
                    //根据小数位数设置金额有效性规则
                    rex = AmtRegex.Replace("RsrvSnBit", RsrvSnBit.ToString());
                }
                else
                {
                    rex = AmtBit0Regex;
                }
                // Returns true, meaning invalid, when the cleaned text does not match the chosen
                // pattern.
                return !Regex.IsMatch(str, rex);
            }
            return false;
        }

        /// <summary>
        /// 摊销比例
        /// Validate
        /// </summary>
        /// <param name="amrzPnpPctg"></param>
        /// <returns></returns>
        private bool LFValidateAmrzPnpPctg(string amrzPnpPctg)
        {
            // Flags non-empty text that does not match AmrzPnpPctgRegex; the sign is checked
            // separately by ValidateAmrzPnpPctg.
            return !string.IsNullOrEmpty(amrzPnpPctg) && !Regex.IsMatch(amrzPnpPctg, AmrzPnpPctgRegex);
        }

        /// <summary>
        /// 固定利率
        /// Validate
        /// </summary>
        /// <param name="fixIR"></param>
        /// <returns></returns>
        private bool LFValidateFixIR(string fixIR)
        {
            // Flags non-empty text not matching FixIRRegex; whether a fixed rate is required at
            // all is decided by ValidateFixIRNull or ValidateFixIRRisk.
            return !string.IsNullOrEmpty(fixIR) && !Regex.IsMatch(fixIR, FixIRRegex);
        }

        /// <summary>
        /// 息差
        /// Validate
        /// </summary>
        /// <param name="acMns"></param>
        /// <returns></returns>
        private bool LFValidateAcMns(string acMns)
        {
            // Flags non-empty text not matching AcMnsRegex; whether a spread is required is
            // decided by ValidateAcMns or ValidateAcMnsRisk.
            return !string.IsNullOrEmpty(acMns) && !Regex.IsMatch(acMns, AcMnsRegex);
        }

        /// <summary>
        /// 生效日期X个营业日
        /// </summary>
        /// <param name="valDtX"></param>
        /// <returns></returns>
        private bool LFValidateValDtX(string valDtX)
        {
            // Flags non-empty text not matching ValDtXRegex; the rule sets apply it to both ValDtX
            // and ExDatX.
            return !string.IsNullOrEmpty(valDtX) && !Regex.IsMatch(valDtX, ValDtXRegex);
        }

        /// <summary>
        /// 到期日期X个营业日
        /// </summary>
        /// <param name="exDatX"></param>
        /// <returns></returns>
        private bool LFValidateExDatX(string exDatX)
        {
            // Same shape as LFValidateValDtX but tested against ExDatXRegex.
            return !string.IsNullOrEmpty(exDatX) && !Regex.IsMatch(exDatX, ExDatXRegex);
        }

        /// <summary>
        /// 期初名义本金
        /// ValidateBOPNmlPnAmt
        /// </summary>
        /// <param name="bOPNmlPnAmt"></param>
        /// <returns></returns>
        private bool ValidateBOPNmlPnAmt(string bOPNmlPnAmt)
        {
            // Empty principal is not flagged by this rule.
            if (string.IsNullOrEmpty(bOPNmlPnAmt))
            {
                return false;
            }
            // Any value that Object2Decimal(0) turns into zero or less fires the rule, so "0" and
            // "-5" fail while "100" passes.
            return bOPNmlPnAmt.Object2Decimal(0) <= 0;
        }

        /// <summary>
        /// 到期日
        /// ValidateExDat
        /// </summary>
        /// <param name="exDat"></param>
        /// <returns></returns>
        private bool ValidateExDat(DateTime exDat)
        {
            // True when maturity is before the current business date or before the value date;
            // with business date the 10th, value date the 12th and maturity the 11th, the first
            // test passes but the second fails, so the rule fires, while equal dates pass.
            return !(exDat >= CurBusinessDate) || !(exDat >= ValDt);
        }

        /// <summary>
        /// 固定利率
        /// ValidateFixIRNull
        /// </summary>
        /// <param name="fixIR"></param>
        /// <returns></returns>
        private bool ValidateFixIRNull(string fixIR)
        {
            // When both enquiry codes are "01" the fixed rate is not required; any other
            // combination requires non-empty text.
            if (FnMkTnEnqyMtdCd.ParVal == "01" && FnMktClntEndTxnModCd.ParVal == "01")
            {
                return false;
            }

            return string.IsNullOrEmpty(fixIR);
        }

        /// <summary>
        /// 息差
        /// ValidateAcMns
        /// </summary>
        /// <param name="acMns"></param>
        /// <returns></returns>
        private bool ValidateAcMns(string acMns)
        {
            // A filled-in spread is only checked for parsing as a decimal; the enquiry codes
            // matter only when it is empty.
            if (!string.IsNullOrEmpty(acMns))
            {
                decimal d1;
                if (decimal.TryParse(acMns, out d1))
                {
                    return false;
                }
                return true;
            }
            // An empty spread is accepted only for enquiry code "02" together with mode "01".
            if (FnMkTnEnqyMtdCd.ParVal == "02" && FnMktClntEndTxnModCd.ParVal == "01")
            { 
                return false;
            }

            // acMns is known to be empty at this point, so this always returns true.
            return string.IsNullOrEmpty(acMns);
        }

        /// <summary>
        /// 前端费用支付金额
        /// ValidateEpnsAmt
        /// </summary>
        /// <param name="epnsAmt"></param>
        /// <returns></returns>
        private bool ValidateEpnsAmt(string epnsAmt)
        {
            decimal d1;
            // Text that parses as a decimal passes when zero or more and fails when negative,
            // whatever the enquiry codes.
            if (decimal.TryParse(epnsAmt, out d1))
            {
                if (d1 >= 0)
                {
                    return false;
                }
                return true;
            }
            // Unparsable or empty input is accepted for enquiry code "03" together with mode "01".
            if (FnMkTnEnqyMtdCd.ParVal == "03" && FnMktClntEndTxnModCd.ParVal == "01")
            {
                return false;
            }

            // Otherwise only empty input fires; non-empty text that is not a number returns false
            // here and is left to the LFValidateAmt format rule.
            return string.IsNullOrEmpty(epnsAmt);
        }

        /// <summary>
        /// 固定利率
        /// ValidateFixIRRisk
        /// </summary>
        /// <param name="fixIR"></param>
        /// <returns></returns>
        private bool ValidateFixIRRisk(string fixIR)
        {
            // Unlike ValidateFixIRNull, only the enquiry code is read: "01" exempts the fixed rate
            // whatever the mode code.
            if (FnMkTnEnqyMtdCd.ParVal == "01")
            {
                return false;
            }

            return string.IsNullOrEmpty(fixIR);
        }

        /// <summary>
        /// 息差
        /// ValidateAcMnsRisk
        /// </summary>
        /// <param name="acMns"></param>
        /// <returns></returns>
        private bool ValidateAcMnsRisk(string acMns)
        {
            // As in ValidateAcMns, a filled-in spread fails only when it does not parse as a
            // decimal.
            if (!string.IsNullOrEmpty(acMns))
            {
                decimal d1;
                if (decimal.TryParse(acMns, out d1))
                {
                    return false;
                }
                return true;
            }
            // An empty spread is accepted for enquiry code "02" regardless of the mode code;
            // otherwise the final line returns true because acMns is empty.
            if (FnMkTnEnqyMtdCd.ParVal == "02")
            {
                return false;
            }

            return string.IsNullOrEmpty(acMns);
        }

        /// <summary>
        /// 前端费用支付金额
        /// ValidateEpnsAmtRisk
        /// </summary>
        /// <param name="epnsAmt"></param>
        /// <returns></returns>
        private bool ValidateEpnsAmtRisk(string epnsAmt)
        {
            decimal d1;
            // Same as ValidateEpnsAmt, except that enquiry code "03" alone exempts unparsable or
            // empty input.
            if (decimal.TryParse(epnsAmt, out d1))
            {
                if (d1 >= 0)
                {
                    return false;
                }
                return true;
            }
            if (FnMkTnEnqyMtdCd.ParVal == "03")
            {
                return false;
            }

            return string.IsNullOrEmpty(epnsAmt);
        }

        /// <summary>
        /// ValidateDlayDys
        /// </summary>
        /// <param name="dlayDys"></param>
        /// <returns></returns>
        private bool ValidateDlayDys(string dlayDys)
        {
            // Reads the EpnsAmt property rather than its argument: delay days are checked only
            // when a front fee has been entered and the enquiry code is not "03", and then must
            // match DlayDysRegex.
            return !string.IsNullOrEmpty(EpnsAmt) &&
                FnMkTnEnqyMtdCd.ParVal != "03" &&
                !DlayDysRegex.IsMatch(dlayDys);
        }

        /// <summary>
        /// ValidateAmrzPnAmt
        /// </summary>
        /// <param name="amrzPnAmt"></param>
        /// <returns></returns>
        private bool ValidateAmrzPnAmt(string amrzPnAmt)
        {
            // The amortised amount is checked only when IsAutoCFGenMtd is set.
            if (!IsAutoCFGenMtd)
            {
                return false;
            }
            // Applies only when AmrzInd is "1" and AmrzTpCd is "03"; then text that is not a
            // decimal, or is negative, fires, so "-1" and "abc" fail and "0" passes.
            if (AmrzInd.ParVal == "1" && AmrzTpCd.ParVal == "03")
            {
                decimal d1;
                if (decimal.TryParse(amrzPnAmt, out d1))
                {
                    if (d1 >= 0)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// ValidateAmrzPnpPctg
        /// </summary>
        /// <param name="amrzPnpPctg"></param>
        /// <returns></returns>
        private bool ValidateAmrzPnpPctg(string amrzPnpPctg)
        {
            // Same pattern keyed to AmrzTpCd "02", but with no IsAutoCFGenMtd check, so it applies
            // whatever that flag holds.
            if (AmrzInd.ParVal == "1" && AmrzTpCd.ParVal == "02")
            {
                decimal d1;
                if (decimal.TryParse(amrzPnpPctg, out d1))
                {
                    if (d1 >= 0)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// ValidateSelFtIRDrvtWkCldIDLst
        /// </summary>
        /// <param name="SelFtIRDrvtWkCldIDLst"></param>
        /// <returns></returns>
        private bool ValidateSelFtIRDrvtWkCldIDLst(ObservableCollection<object> SelFtIRDrvtWkCldIDLst)
        {
            // Passes for one to three selected regions; null, an empty list or four or more items
            // fire the rule.
            if (SelFtIRDrvtWkCldIDLst != null && SelFtIRDrvtWkCldIDLst.Count > 0 && SelFtIRDrvtWkCldIDLst.Count <= 3)
                return false;
            return true;
        }

        /// <summary>
        /// ValidatePyFrqCd
        /// </summary>
        /// <param name="PyFrqCd"></param>
        /// <returns></returns>
        private bool ValidatePyFrqCd(Allemex.Communication.VO.P1.P1030C005.Param PyFrqCd)
        {
            // Payment frequency is required only when IsAutoCFGenMtd is set; then a null selection
            // fires.
            if (!IsAutoCFGenMtd)
            {
                return false;
            }
            if (PyFrqCd != null)
                return false;
            return true;
        }

        /// <summary>
        /// ValidateIntArRlCd
        /// </summary>
        /// <param name="IntArRlCd"></param>
        /// <returns></returns>
        private bool ValidateIntArRlCd(Allemex.Communication.VO.P1.P1030C005.Param IntArRlCd)
        {
            // Required regardless of other settings; a null selection fires for either leg.
            if (IntArRlCd != null)
                return false;
            return true;
        }

        /// <summary>
        /// ValidateIntArDyExDyAdjIn
        /// </summary>
        /// <param name="IntArDyExDyAdjIn"></param>
        /// <returns></returns>
        private bool ValidateIntArDyExDyAdjIn(Allemex.Communication.VO.P1.P1030C005.Param IntArDyExDyAdjIn)
        {
            // Required regardless of other settings; a null selection fires for either leg.
            if (IntArDyExDyAdjIn != null)
                return false;
            return true;
        }

        /// <summary>
        /// ValidateIntClMtdCd
        /// </summary>
        /// <param name="IntClMtdCd"></param>
        /// <returns></returns>
        private bool ValidateIntClMtdCd(Allemex.Communication.VO.P1.P1030C005.Param IntClMtdCd)
        {
            // Required regardless of other settings; a null selection fires for either leg.
            if (IntClMtdCd != null)
                return false;
            return true;
        }

        /// <summary>
        /// ValidateRsetFrqCd
        /// </summary>
        /// <param name="RsetFrqCd"></param>
        /// <returns></returns>
        private bool ValidateRsetFrqCd(Allemex.Communication.VO.P1.P1030C005.Param RsetFrqCd)
        {
            // Like ValidatePyFrqCd, the reset frequency is required only when IsAutoCFGenMtd is
            // set.
            if (!IsAutoCFGenMtd)
            {
                return false;
            }
            if (RsetFrqCd != null)
                return false;
            return true;
        }
        #endregion Validate(验证是否符合规则)
    }
}
