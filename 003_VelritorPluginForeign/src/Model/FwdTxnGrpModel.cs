/*
 * Editable, validated model for one trade row whose amounts and prices are typed as text and whose
 * dates are nullable DateTime values. The currency-pair name drives the rest. A name containing
 * "JPY", or an empty one, gives amount format N0 and price format N8; any other name gives N2 and
 * N6. A similar JPY test picks the digit limits used in validation. SetValidtionRule registers two
 * rule sets with the base class, and ValidtionData runs the one that adds a far-end maturity-date
 * check. All digit checks go through chkDecimalLength, and Message rebuilds the same limits for
 * the error text.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using System;
using System.Linq;


namespace Velritor.Plugin.Foreign.Model
{
    public class FwdTxnGrpModel : BaseObservableObject
    {
        private bool isTeltevanData;
        /// <summary>
        /// 是否有装行数据
        /// </summary>
        public bool IsTeltevanData
        {
            get { return this.isTeltevanData; }
            set { this.Set(() => IsTeltevanData, ref this.isTeltevanData, value); }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                this.Set(() => this.IsChecked, ref this.isChecked, value);
            }
        }

        public string CstID { get; set; }

        public string FrCltFnMkTnARID { get; set; }

        private string ccyPairEngShtNm;
        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            // Besides storing the name, the setter pushes the matching formats into AmtPoint and
            // PricePoint. An empty name leaves them untouched, though their getters already fall
            // back to N0 and N8 in that case.
            set
            {
                this.Set(() => this.CcyPairEngShtNm, ref this.ccyPairEngShtNm, value);
                //判断日元 
                if (!string.IsNullOrEmpty(CcyPairEngShtNm))
                {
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

        private string fnMktBsnTpCd;
        public string FnMktBsnTpCd
        {
            get { return fnMktBsnTpCd; }
            set { this.Set(() => this.FnMktBsnTpCd, ref this.fnMktBsnTpCd, value); }
        }

        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { this.Set(() => this.FnMkTnDrcCd, ref this.fnMkTnDrcCd, value); }
        }

        private DateTime? tXNDT;
        public DateTime? TXNDT
        {
            get { return tXNDT; }
            set { this.Set(() => this.TXNDT, ref this.tXNDT, value); }
        }
        /// <summary>
        /// Defaults are taken once, at construction, with time of day included. TXTEndDate starts
        /// at the current time and NrEndDlvStrDt one day later.
        /// </summary>
        private DateTime? tXTEndDate = DateTime.Now;
        public DateTime? TXTEndDate
        {
            get { return tXTEndDate; }
            set { this.Set(() => this.TXTEndDate, ref this.tXTEndDate, value); }
        }
        private DateTime? nrEndDlvStrDt = DateTime.Now.AddDays(1);
        public DateTime? NrEndDlvStrDt
        {
            get { return nrEndDlvStrDt; }
            set { this.Set(() => this.NrEndDlvStrDt, ref this.nrEndDlvStrDt, value); }
        }

        private DateTime? nrEndDlvDt;
        public DateTime? NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { this.Set(() => this.NrEndDlvDt, ref this.nrEndDlvDt, value); }
        }

        private DateTime? dstlDlvDt;
        public DateTime? DstlDlvDt
        {
            get { return dstlDlvDt; }
            set { this.Set(() => this.DstlDlvDt, ref this.dstlDlvDt, value); }
        }

        private string exgSetlFrnCyAmt;
        public string ExgSetlFrnCyAmt
        {
            get { return exgSetlFrnCyAmt; }
            set { this.Set(() => this.ExgSetlFrnCyAmt, ref this.exgSetlFrnCyAmt, value); }
        }

        private string spotPrc;
        public string SpotPrc
        {
            get { return spotPrc; }
            set { this.Set(() => this.SpotPrc, ref this.spotPrc, value); }
        }

        private string frCltFxTnCstSwpPtNum;
        public string FrCltFxTnCstSwpPtNum
        {
            get { return frCltFxTnCstSwpPtNum; }
            set { this.Set(() => this.FrCltFxTnCstSwpPtNum, ref this.frCltFxTnCstSwpPtNum, value); }
        }

        private string fwdPrc;
        public string FwdPrc
        {
            get { return fwdPrc; }
            set { this.Set(() => this.FwdPrc, ref this.fwdPrc, value); }
        }

        /// <summary>
        /// The getter ignores the stored field and recomputes from CcyPairEngShtNm, so assigning
        /// another value changes only what Set stores, never what is read back. For example,
        /// "USDJPY" gives N0, "EURUSD" gives N2 and null gives N0.
        /// </summary>
        private string amtPoint = "N2";
        public string AmtPoint
        {
            get
            {
                if (string.IsNullOrEmpty(this.CcyPairEngShtNm) || this.CcyPairEngShtNm.Contains("JPY"))
                {
                    return "N0";
                }
                return "N2";
            }
            set
            {
                this.Set(() => this.AmtPoint, ref this.amtPoint, value);
            }
        }
        /// <summary>
        /// Mirrors AmtPoint for prices: a JPY pair or an empty name gives N8 (eight decimals), and
        /// any other pair gives N6. The stored field is likewise never read.
        /// </summary>
        private string pricePoint = "N6";
        public string PricePoint
        {
            get
            {
                if (string.IsNullOrEmpty(this.CcyPairEngShtNm) || this.CcyPairEngShtNm.Contains("JPY"))
                {
                    return "N8";
                }
                return "N6";
            }
            set
            {
                this.Set(() => this.PricePoint, ref this.pricePoint, value);
            }
        }

        /// <summary>
        /// Name under which the stricter rule set is both registered and validated, so the two uses
        /// must stay the same string.
        /// </summary>
        string priceRuleSet = "priceRuleSet";
        
        /// <summary>
        /// Runs only priceRuleSet, the set that also checks DstlDlvDt. The set registered under
        /// defaultRuleSetName is not run here.
        /// </summary>
        public bool ValidtionData()
        {
            return Validate(priceRuleSet);
        }

        public override void SetValidtionRule()
        {
            // Each When predicate returns true for a bad value, and the paired message is then
            // reported. Required-value rules and digit rules are separate, so the amount and the
            // forward price each carry both kinds.
            RuleSet(priceRuleSet, () =>
            {
                RuleFor(() => this.ExgSetlFrnCyAmt).When(() => { return string.IsNullOrWhiteSpace(this.ExgSetlFrnCyAmt); }).WithMessge("远端外币金额不能为空！");
                RuleFor(() => this.ExgSetlFrnCyAmt).When(() => { return this.ValidAmt(this.ExgSetlFrnCyAmt); }).WithMessageAction(() => { return this.Message(this.ExgSetlFrnCyAmt); });
                RuleFor(() => this.FwdPrc).When(() => { return string.IsNullOrWhiteSpace(this.FwdPrc); }).WithMessge("远期价格不能为空！");
                RuleFor(() => this.FwdPrc).When(() => { return this.ValidPrice(this.FwdPrc); }).WithMessageAction(() => { return this.Message(this.FwdPrc, "1"); });

                // Swap points are optional. ValidPrice2 lets an empty value pass but flags
                // non-numeric text, and more than 8 integer or 2 decimal digits.
                RuleFor(() => this.FrCltFxTnCstSwpPtNum).When(() => { return this.ValidPrice2(this.FrCltFxTnCstSwpPtNum); }).WithMessageAction(() => { return this.Message(this.FrCltFxTnCstSwpPtNum, "2"); });
                // The spot price uses the price limits (type "1"), yet empty and non-numeric text
                // both pass, because ValidSpotPrc returns false for them.
                RuleFor(() => this.SpotPrc).When(() => { return this.ValidSpotPrc(this.SpotPrc); }).WithMessageAction(() => { return this.Message(this.SpotPrc, "1"); });
                // The message separates a missing date ("please enter the far-end maturity date")
                // from one that is too early or not after TXNDT. These match the two ways
                // ValidEndTime returns true.
                RuleFor(() => this.DstlDlvDt).When(() => { return this.ValidEndTime(); }).WithMessageAction(() => {
                    string msg = "";
                    msg = this.DstlDlvDt == null ? "请输入到期日(远端)" : "到期日(远端)要大于当天日期和交易日";
                    return msg;
                });

            });

            // The default set repeats the amount and price checks without the DstlDlvDt rule, so a
            // row can pass it with no maturity date.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => this.ExgSetlFrnCyAmt).When(() => { return string.IsNullOrWhiteSpace(this.ExgSetlFrnCyAmt); }).WithMessge("远端外币金额不能为空！");
                RuleFor(() => this.ExgSetlFrnCyAmt).When(() => { return this.ValidAmt(this.ExgSetlFrnCyAmt); }).WithMessageAction(() => { return this.Message(this.ExgSetlFrnCyAmt, "0"); });
                RuleFor(() => this.FwdPrc).When(() => { return string.IsNullOrWhiteSpace(this.FwdPrc); }).WithMessge("远期价格不能为空！");
                RuleFor(() => this.FwdPrc).When(() => { return this.ValidPrice(this.FwdPrc); }).WithMessageAction(() => { return Message(this.FwdPrc, "1"); });


                RuleFor(() => this.FrCltFxTnCstSwpPtNum).When(() => { return this.ValidPrice2(this.FrCltFxTnCstSwpPtNum); }).WithMessageAction(() => { return this.Message(this.FrCltFxTnCstSwpPtNum, "2"); });
                RuleFor(() => this.SpotPrc).When(() => { return this.ValidSpotPrc(this.SpotPrc); }).WithMessageAction(() => { return Message(this.SpotPrc, "1"); });
            });
        }
        /// <summary>
        /// 验证金额
        /// </summary>
        /// <param name="amt"></param>
        /// <returns></returns>
        private bool ValidAmt(string amt)
        {
            // Non-numeric text counts as invalid. Numeric text is then held to the amount limits,
            // for example 11 integer digits and 2 decimals for a non-JPY pair.
            if (amt.ToNullableDecimal() == null)
            {
                return true;
            }
            return this.chkDecimalLength(amt);
        }

        /// <summary>
        /// 验证价格格式
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidPrice(string price)
        {
            if (price.ToNullableDecimal() == null)
            {
                return true;
            }
            return this.chkDecimalLength(price, "1");
        }

        /// <summary>
        /// 验证price格式 价格点
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool ValidSpotPrc(string price)
        {
            // Empty and non-numeric input both report as valid; only a number that parses is
            // checked against the price limits.
            if (string.IsNullOrEmpty(price))
            {
                return false;
            }

            if (price.ToNullableDecimal() == null)
            {
                return false;
            }
            return this.chkDecimalLength(price, "1");
        }

        private bool ValidPrice2(string price)
        {

            if (string.IsNullOrEmpty(price))
            {
                return false;
            }
            if (price.ToNullableDecimal() == null)
            {
                return true;
            }
            return this.chkDecimalLength(price, "2");
        }

        /// <summary>
        /// Returns true when the text exceeds its limits. Type "0" (amounts) allows 11 integer
        /// digits and 2 decimals, or 0 decimals for a JPY pair. Type "1" (prices) allows 5 integer
        /// digits and 6 decimals, or 8 for JPY. Type "2" allows 8 and 2, and any other type allows
        /// none. Types "0" and "1" need CcyPairEngShtNm to be non-null.
        /// </summary>
        private bool chkDecimalLength(string numberData, string chkType = "0")
        {
            var d_dec = 0;
            var d_int = 0;
            if (chkType == "0")
            {
                d_dec = this.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                d_int = 11;
            }
            else if (chkType == "1")
            {
                d_dec = this.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                d_int = 5;
            }
            else if (chkType == "2")
            {
                d_dec = 2;
                d_int = 8;
            }
            // Counts characters before the first dot and after it. For example, "12345.1234567" as
            // a non-JPY price has 5 integer characters (allowed) but 7 decimals (over 6), so it
            // returns true. "123456" with no dot is 6 characters, which is over 5.
            if (numberData.Contains('.'))
            {
                var rt_arr = numberData.Split('.');
                return rt_arr[1].Length > d_dec || rt_arr[0].Length > d_int;
            }
            else
            {
                return numberData.Length > d_int;
            }
        }

        /// <summary>
        /// Builds the error text for a failed digit rule. Non-numeric input gets "please enter a
        /// correctly formatted price", amounts included; otherwise the text states the limits for
        /// chkType. Its table repeats the one in chkDecimalLength, so the two must change together
        /// for the messages to stay accurate.
        /// </summary>
        private string Message(string value, string chkType = "0")
        {
            string msgDec = "";
            if (value.ToNullableDecimal() == null)
            {
                msgDec = "请输入正确格式的价格";
                return msgDec;
            }
            else
            {
                var d_dec = 0;
                var d_int = 0;
                if (chkType == "0")
                {
                    d_dec = this.CcyPairEngShtNm.Contains("JPY") ? 0 : 2;
                    d_int = 11;
                }
                else if (chkType == "1")
                {
                    d_dec = this.CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                    d_int = 5;
                }
                else if (chkType == "2")
                {
                    d_dec = 2;
                    d_int = 8;
                }
                msgDec = string.Format("数据整数位不能超过{0}位,小数点的位数不能超过{1}位。", d_int, d_dec);
                return msgDec;
            }
        }
        /// <summary>
        /// Set once at construction, so "tomorrow" is measured from the day the model was created,
        /// even if it is kept past midnight.
        /// </summary>
        DateTime businessDate = DateTime.Now;
        private bool ValidEndTime()
        {
            if (this.DstlDlvDt == null)
            {
                return true;
            }

            // Rejects anything before midnight at the start of the day after businessDate. For
            // example, with a model created on the 10th, a date of the 10th at 23:00 fails and the
            // 11th at 00:00 passes this step.
            if (this.DstlDlvDt.Value < new DateTime(this.businessDate.Year, this.businessDate.Month, this.businessDate.Day).AddDays(1))
            {
                return true;
            }


            if (this.DstlDlvDt != null && this.TXNDT != null)
            {
                // Both values carry a time of day, so equal timestamps fail, while a date later
                // than TXNDT on the same calendar day passes.
                if (this.DstlDlvDt <= this.TXNDT)
                    return true;
            }
            return false;
        }
    }
}
