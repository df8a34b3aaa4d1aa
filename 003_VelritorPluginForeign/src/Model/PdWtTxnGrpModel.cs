/*
 * Holds one editable option-trade row for data binding, together with its validation rules.
 * Setting the currency pair switches the numeric display formats between the JPY and non-JPY
 * variants. SetValidtionRule registers two rule sets over the same amount, price and fee fields.
 * The price rule set also checks the expiry date, and ValidtionData runs that set. The Valid*
 * helpers return true for a value that should raise its message. They hand the digit-length checks
 * to chkDecimalLength, and Message builds the matching text from the same limits table.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using System;
using System.Linq;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 普通期权指定交易Model
    /// </summary>
    public class PdWtTxnGrpModel : BaseObservableObject
    {
        /// <summary>
        /// Captured once when the object is created; ValidEndTime uses only its date part as
        /// "today", so an instance kept past midnight still compares against its creation day.
        /// </summary>
        private DateTime businessDate = DateTime.Now;

        private DateTime? tXTEndStrtDate = DateTime.Now;

        /// <summary>
        /// The PrdWgtExpStrtDt getter does not return this field; the setter only writes it.
        /// </summary>
        private DateTime? prdWgtExpStrtDt = DateTime.Now.AddDays(1);

        /// <summary>
        /// The AmtPoint and PricePoint getters derive their format from CcyPairEngShtNm, so these
        /// stored values are not what reads return.
        /// </summary>
        private string amtPoint = "N2";

        private string pricePoint = "N6";

        /// <summary>
        /// Name of the extra rule set that adds the expiry-date check; ValidtionData validates
        /// against it.
        /// </summary>
        private string priceRuleSet = "priceRuleSet";
        private bool isTeltevanData;
        private bool isChecked;
        private string ccyPairEngShtNm;
        private string pdWtBsnTpCd;
        private string fnMkTnDrcCd;
        private DateTime? tXNDT;
        private DateTime? prdWgtExpDt;
        private string frCltFxTnCcy1Amt;
        private string frCltFxTnCcy2Amt;
        private string spotPrc;
        private string execPrc;
        private string cstPdWtFeePnt;
        private string pdWtFeeAmt;

        /// <summary>
        /// 是否双方行
        /// </summary>
        public bool IsTeltevanData
        {
            get { return isTeltevanData; }
            set { Set(() => IsTeltevanData, ref isTeltevanData, value); }
        }

        /// <summary>
        /// 是否打钩
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { Set(() => IsChecked, ref isChecked, value); }
        }

        /// <summary>
        /// 场外期权ARID
        /// </summary>
        public string OTCPrWgtARID
        {
            get;
            set;
        }

        /// <summary>
        /// 场外期权投资组合状态编码
        /// </summary>
        public string PdWtPrtflCtCd
        {
            get;
            set;
        }

        /// <summary>
        /// 场外期权投资组合ID
        /// </summary>
        public string PdWtPrtflID
        {
            get;
            set;
        }

        /// <summary>
        /// 场外期权投资组合标识
        /// </summary>
        public string PdWtPrtflInd
        {
            get;
            set;
        }

        /// <summary>
        /// 场外期权投资组合子ID
        /// </summary>
        public string PdWtPrtflSubID
        {
            get;
            set;
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            get;
            set;
        }

        /// <summary>
        /// 货币对
        /// </summary>
        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set
            {
                // The value is stored first so the format properties below see the new pair. A
                // null or empty pair skips the format update entirely.
                Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value);
                if (!string.IsNullOrEmpty(CcyPairEngShtNm))
                {
                    // Contains is case-sensitive, so only an uppercase JPY in the pair name
                    // selects the JPY formats.
                    if (CcyPairEngShtNm.Contains("JPY"))
                    {
                        PricePoint = "N8";
                        AmtPoint = "N0";
                    }
                    else
                    {
                        PricePoint = "N6";
                        AmtPoint = "N2";
                    }
                }
            }
        }

        /// <summary>
        /// 场外期权交易业务类型编码
        /// </summary>
        public string PdWtBsnTpCd
        {
            get { return pdWtBsnTpCd; }
            set { Set(() => PdWtBsnTpCd, ref pdWtBsnTpCd, value); }
        }

        /// <summary>
        /// 外汇交易交易方向代码 
        /// 114006:买入期权 
        /// 114007:卖出期权 
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime? TXNDT
        {
            get { return tXNDT; }
            set { Set(() => TXNDT, ref tXNDT, value); }
        }

        /// <summary>
        /// 产品期限届满日
        /// </summary>
        public DateTime? PrdWgtExpDt
        {
            get { return prdWgtExpDt; }
            set { Set(() => PrdWgtExpDt, ref prdWgtExpDt, value); }
        }

        /// <summary>
        /// 交易结束日期
        /// </summary>
        public DateTime? TXTEndDate
        {
            get { return tXTEndStrtDate; }
            set { Set(() => TXTEndDate, ref tXTEndStrtDate, value); }
        }

        /// <summary>
        /// 产品期限届满日起始日
        /// 默认当前日期+1天
        /// </summary>
        public DateTime? PrdWgtExpStrtDt
        {
            // Recomputed from the clock on every read, giving the current time plus one day rather
            // than midnight of the next day.
            get { return DateTime.Now.AddDays(1); }
            set { Set(() => PrdWgtExpStrtDt, ref prdWgtExpStrtDt, value); }
        }

        /// <summary>
        /// 外币名义金额 
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            get { return frCltFxTnCcy1Amt; }
            set { Set(() => FrCltFxTnCcy1Amt, ref frCltFxTnCcy1Amt, value); }
        }
        /// <summary>
        /// 人民币名义金额 
        /// </summary>
        public string FrCltFxTnCcy2Amt
        {
            get { return frCltFxTnCcy2Amt; }
            set { Set(() => FrCltFxTnCcy2Amt, ref frCltFxTnCcy2Amt, value); }
        }

        /// <summary>
        /// 签订日即期价
        /// </summary>
        public string SpotPrc
        {
            get { return spotPrc; }
            set { Set(() => SpotPrc, ref spotPrc, value); }
        }

        /// <summary>
        /// 行权价格
        /// </summary>
        public string ExecPrc
        {
            get { return execPrc; }
            set { Set(() => ExecPrc, ref execPrc, value); }
        }

        /// <summary>
        /// 客户产品费率点数
        /// </summary>
        public string CstPdWtFeePnt
        {
            get { return cstPdWtFeePnt; }
            set { Set(() => CstPdWtFeePnt, ref cstPdWtFeePnt, value); }
        }

        /// <summary>
        /// 产品费总额
        /// </summary>
        public string PdWtFeeAmt
        {
            get { return pdWtFeeAmt; }
            set { Set(() => PdWtFeeAmt, ref pdWtFeeAmt, value); }
        }

        /// <summary>
        /// 金额显示格式
        /// </summary>
        public string AmtPoint
        {
            get
            {
                // An empty pair falls into the JPY branch here, whereas the CcyPairEngShtNm setter
                // leaves formats alone for an empty pair; for example, a blank pair reads back N0.
                if (string.IsNullOrEmpty(this.CcyPairEngShtNm) || this.CcyPairEngShtNm.Contains("JPY"))
                {
                    return "N0";
                }
                else
                {
                    return "N2";
                }
            }
            set
            {
                Set(() => AmtPoint, ref amtPoint, value);
            }
        }

        public string PricePoint
        {
            get
            {
                // Same rule as AmtPoint: a blank pair or one containing JPY gives eight decimals,
                // and any other pair gives six.
                if (string.IsNullOrEmpty(this.CcyPairEngShtNm) || this.CcyPairEngShtNm.Contains("JPY"))
                {
                    return "N8";
                }
                else
                {
                    return "N6";
                }
            }
            set
            {
                Set(() => PricePoint, ref pricePoint, value);
            }
        }
        /// <summary>
        /// 数据验证方法
        /// </summary>
        public bool ValidtionData()
        {
            // Runs the price rule set, which is the only one that includes the expiry-date rule.
            return Validate(priceRuleSet);
        }

        public override void SetValidtionRule()
        {
            // In each RuleFor, When holds the failure condition, and the message attached after it
            // is reported when that condition is true. That is why the helper methods return true
            // for invalid input.
            RuleSet(priceRuleSet, () =>
            {
                RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => string.IsNullOrWhiteSpace(this.FrCltFxTnCcy1Amt))
                        .WithMessge("外币名义本金不能为空！");
                RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => string.IsNullOrWhiteSpace(this.FrCltFxTnCcy2Amt))
                        .WithMessge("人民币名义本金不能为空！");
                RuleFor(() => ExecPrc)
                     .When(() => string.IsNullOrWhiteSpace(this.ExecPrc))
                         .WithMessge("行权价不能为空！");
                RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => this.ValidForeignAmt(this.FrCltFxTnCcy1Amt))
                        .WithMessageAction(() => this.Message(this.FrCltFxTnCcy1Amt, "0"));
                RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => this.ValidCnyFeeAmt(this.FrCltFxTnCcy2Amt))
                        .WithMessageAction(() => this.Message(this.FrCltFxTnCcy2Amt, "3"));
                RuleFor(() => ExecPrc)
                    .When(() => ValidExecPrc(this.ExecPrc))
                        .WithMessageAction(() => this.Message(this.ExecPrc, "1"));
                RuleFor(() => PdWtFeeAmt)
                    .When(() => this.ValidCnyFeeAmt(this.PdWtFeeAmt))
                        .WithMessageAction(() => this.Message(this.PdWtFeeAmt, "3"));
                RuleFor(() => CstPdWtFeePnt)
                    .When(() => ValidCstPdWtFeePnt(this.CstPdWtFeePnt))
                        .WithMessageAction(() => this.Message(this.CstPdWtFeePnt, "2"));
                RuleFor(() => SpotPrc)
                    .When(() => this.ValidSpotPrc(this.SpotPrc))
                        .WithMessageAction(() => this.Message(this.SpotPrc, "1"));
                // The message action checks PrdWgtExpDt again to pick its text: a missing date
                // asks for input, and any other failure reports that the date is too early.
                RuleFor(() => PrdWgtExpDt)
                    .When(() => this.ValidEndTime())
                        .WithMessageAction(() =>
                        {
                            string resMsg = "";
                            if (!PrdWgtExpDt.HasValue)
                                resMsg = "请输入到期日";
                            else
                                resMsg = "到期日要大于当天交易日和当天时间";
                            return resMsg;
                        });
            });

            // The default set repeats the price set's field rules but leaves out the expiry check,
            // so these rules must be edited in both places.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => string.IsNullOrWhiteSpace(this.FrCltFxTnCcy1Amt))
                        .WithMessge("外币名义本金不能为空！");
                RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => string.IsNullOrWhiteSpace(this.FrCltFxTnCcy2Amt))
                        .WithMessge("人民币名义本金不能为空！");
                RuleFor(() => ExecPrc)
                     .When(() => string.IsNullOrWhiteSpace(this.ExecPrc))
                         .WithMessge("行权价不能为空！");
                RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => this.ValidForeignAmt(this.FrCltFxTnCcy1Amt))
                        .WithMessageAction(() => this.Message(this.FrCltFxTnCcy1Amt, "0"));
                RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => this.ValidCnyFeeAmt(this.FrCltFxTnCcy2Amt))
                        .WithMessageAction(() => this.Message(this.FrCltFxTnCcy2Amt, "3"));
                RuleFor(() => ExecPrc)
                    .When(() => ValidExecPrc(this.ExecPrc))
                        .WithMessageAction(() => this.Message(this.ExecPrc, "1"));
                RuleFor(() => PdWtFeeAmt)
                    .When(() => this.ValidCnyFeeAmt(this.PdWtFeeAmt))
                        .WithMessageAction(() => this.Message(this.PdWtFeeAmt, "3"));
                RuleFor(() => CstPdWtFeePnt)
                    .When(() => ValidCstPdWtFeePnt(this.CstPdWtFeePnt))
                        .WithMessageAction(() => this.Message(this.CstPdWtFeePnt, "2"));
                RuleFor(() => SpotPrc)
                    .When(() => this.ValidSpotPrc(this.SpotPrc))
                        .WithMessageAction(() => this.Message(this.SpotPrc, "1"));
            });
        }

        /// <summary>
        /// 外币的金额
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool ValidForeignAmt(string amt)
        {
            // Blank or non-numeric foreign amounts are flagged, so a blank value also triggers
            // this rule alongside the emptiness rule.
            if (string.IsNullOrWhiteSpace(amt))
                return true;
            if (amt.ToNullableDecimal() == null)
                return true;
            return this.chkDecimalLength(amt);
        }

        /// <summary>
        /// 签约的金额，费用
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidCnyFeeAmt(string price)
        {
            // An empty string passes here, so a missing fee amount or RMB amount is not flagged by
            // this helper. The RMB notional is still caught by its own emptiness rule.
            if (string.IsNullOrEmpty(price))
                return false;
            if (price.ToNullableDecimal() == null)
                return true;
            return this.chkDecimalLength(price, "3");
        }

        /// <summary>
        /// 行权价
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidExecPrc(string price)
        {
            // Blank exercise prices are flagged, unlike spot price and fee points, which pass when
            // empty.
            if (string.IsNullOrWhiteSpace(price))
                return true;
            if (price.ToNullableDecimal() == null)
                return true;
            return this.chkDecimalLength(price, "1");
        }

        /// <summary>
        /// 签约的汇率
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidSpotPrc(string price)
        {
            // Empty spot price passes, so the spot price is optional; a non-numeric one fails.
            if (string.IsNullOrEmpty(price))
                return false;
            if (price.ToNullableDecimal() == null)
                return true;
            return this.chkDecimalLength(price, "1");
        }

        /// <summary>
        /// 期权产品费用基准点
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidCstPdWtFeePnt(string price)
        {
            // An empty fee-point value is accepted; a non-numeric one is rejected before the
            // length check runs.
            if (string.IsNullOrEmpty(price))
                return false;
            if (price.ToNullableDecimal() == null)
                return true;
            return this.chkDecimalLength(price, "2");
        }

        /// <summary>
        /// 小数位校验
        /// 按校验类型判断整数部分位数和小数部分位数是否超长。
        /// </summary>
        /// <param name="numberData"></param>
        /// <param name="chkType"></param>
        /// <returns></returns>
        private bool chkDecimalLength(string numberData, string chkType = "0")
        {
            int integerDataLength = 0;
            int decimalDataLength = 0;
            // integerDataLength is the limit for digits after the point, and decimalDataLength is
            // the limit for digits before it. Type 0 is the foreign amount, type 1 a rate, type 2
            // fee points and type 3 an RMB amount. Any other type leaves both limits at 0, so any
            // value with digits fails.
            if (chkType == "0")
            {
                integerDataLength = (this.CcyPairEngShtNm ?? string.Empty).Contains("JPY") ? 0 : 2;
                decimalDataLength = 11;
            }
            else if (chkType == "1")
            {
                integerDataLength = (this.CcyPairEngShtNm ?? string.Empty).Contains("JPY") ? 8 : 6;
                decimalDataLength = 5;
            }
            else if (chkType == "2")
            {
                integerDataLength = 2;
                decimalDataLength = 8;
            }
            else if (chkType == "3")
            {
                integerDataLength = 2;
                decimalDataLength = 11;
            }
            // Example, type 0 with a non-JPY pair: "123.456" has three digits after the point,
            // which is more than 2, so it returns true. "12345678901.5" stays within 11 and 2, so
            // it returns false. For a JPY pair, "100.5" fails because no fraction is allowed.
            if (numberData.Contains('.'))
            {
                string[] amtAndRatio = numberData.Split('.');
                // Only the first two segments are inspected. A trailing point such as "100."
                // yields an empty fraction and passes.
                if (amtAndRatio[1].Length > integerDataLength || amtAndRatio[0].Length > decimalDataLength)
                {
                    return true;
                }
            }
            else
            {
                // Without a point, the whole string is measured, so a leading minus sign counts as
                // a digit: "-12345678901" has length 12, which exceeds 11.
                if (numberData.Length > decimalDataLength)
                {
                    return true;
                }
            }
            return false;
        }

        private string Message(string value, string chkType = "0")
        {
            string message = "";
            // Text that does not parse as a decimal gets the generic format message instead of the
            // length limits.
            if (value.ToNullableDecimal() == null)
            {
                message = "请输入正确格式的价格";
            }
            else
            {
                // This limits table must match chkDecimalLength's table, or the message will
                // report limits different from the ones actually enforced.
                int integerDataLength = 0;
                int decimalDataLength = 0;
                if (chkType == "0")//币种金额
                {
                    integerDataLength = (this.CcyPairEngShtNm ?? string.Empty).Contains("JPY") ? 0 : 2;
                    decimalDataLength = 11;
                }
                else if (chkType == "1")//汇率
                {
                    integerDataLength = (this.CcyPairEngShtNm ?? string.Empty).Contains("JPY") ? 8 : 6;
                    decimalDataLength = 5;
                }
                else if (chkType == "2")//费率点数
                {
                    integerDataLength = 2;
                    decimalDataLength = 8;
                }
                else if (chkType == "3")//人民币金额
                {
                    integerDataLength = 2;
                    decimalDataLength = 11;
                }
                // The first number in the text is the limit before the point (decimalDataLength),
                // and the second is the limit after it (integerDataLength).
                message = "数据整数位不能超过" + decimalDataLength + "位,小数点的位数不能超过" + integerDataLength + "位。";
            }
            return message;
        }

        /// <summary>
        /// 验证有效日期是否小于当天日期
        /// </summary>
        /// <returns></returns>
        private bool ValidEndTime()
        {
            // A missing expiry date counts as a failure and produces the "please enter" message.
            if (!this.PrdWgtExpDt.HasValue)
                return true;
            // Truncating to midnight of the business day means any expiry earlier than the start
            // of the next day fails. For example, an expiry at 15:00 on business day D fails,
            // while midnight of D+1 passes this step.
            DateTime dtnow = new DateTime(businessDate.Year, businessDate.Month, businessDate.Day);
            if (this.PrdWgtExpDt.Value < dtnow.AddDays(1))
                return true;
            // With no trade date, the expiry is accepted once it is past the business day. With a
            // trade date, the expiry must be strictly later, so an expiry equal to the trade date
            // fails.
            if (!this.PrdWgtExpDt.HasValue || !this.TXNDT.HasValue)
                return false;
            return this.PrdWgtExpDt.Value <= this.TXNDT.Value;
        }
    }
}
