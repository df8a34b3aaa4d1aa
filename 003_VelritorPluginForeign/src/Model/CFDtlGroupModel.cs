/*
 * Holds one editable cash-flow detail row and validates it. Each field is a change-notifying
 * property backed by a private field through the base class's Set, and the currency code also
 * decides the amount display format. SetValidtionRule registers the same AddRules under two
 * rule-set names. ValidtionData stores the currency list and then runs the named set, so the digit
 * check in ValidEachCFAmt runs only once a list has been handed in. The start-date check compares
 * against a business date taken from the clock when the row is created.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 现金流明细行
    /// </summary>
    public class CFDtlGroupModel : BaseObservableObject
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// 原币种代码
        /// </summary>
        private string origCcyCd;
        /// <summary>
        /// 交易方向代码
        /// </summary>
        private string fnMkTnDrcCd;
        /// <summary>
        /// 现金流金额
        /// </summary>
        private string eachCFAmt;
        /// <summary>
        /// 交易起始日期
        /// </summary>
        private DateTime? txnSrtDt;
        /// <summary>
        /// 备注
        /// </summary>
        private string rmrk;
        /// <summary>
        /// 校验时使用的币种列表
        /// </summary>
        private List<CcyVo> currencyList;
        /// <summary>
        /// 营业日期
        /// </summary>
        private DateTime businessDate = DateTime.Now;
        /// <summary>
        /// Both bounds are computed once from the clock when the row is constructed, time of day
        /// included: the earliest date is one day ahead and the latest is five years ahead.
        /// </summary>
        private DateTime? cashFlowStrtDate = DateTime.Now.AddDays(1);
        private DateTime? cashFlowEndDate = DateTime.Now.AddYears(5);
        private ObservableCollection<object> selectRmrkList = new ObservableCollection<object>();
        /// <summary>
        /// 金额显示格式
        /// </summary>
        private string amtPoint = "N2";
        /// <summary>
        /// Name of the rule set that ValidtionData runs.
        /// </summary>
        private string defaultRuler = "defaultRuler";

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                Set(() => IsChecked, ref isChecked, value);
            }
        }

        /// <summary>
        /// 原币种代码
        /// </summary>
        public string OrigCcyCd
        {
            get
            {
                return origCcyCd;
            }
            set
            {
                Set(() => OrigCcyCd, ref origCcyCd, value);
                if (!string.IsNullOrEmpty(OrigCcyCd))
                {
                    //日元金额不带小数
                    AmtPoint = OrigCcyCd.Contains("392") ? "N0" : "N2";
                }
            }
        }

        /// <summary>
        /// 交易方向代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return fnMkTnDrcCd;
            }
            set
            {
                Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value);
            }
        }

        /// <summary>
        /// 现金流金额
        /// </summary>
        public string EachCFAmt
        {
            get
            {
                return eachCFAmt;
            }
            set
            {
                Set(() => EachCFAmt, ref eachCFAmt, value);
            }
        }

        /// <summary>
        /// 交易起始日期
        /// </summary>
        public DateTime? TxnSrtDt
        {
            get
            {
                return txnSrtDt;
            }
            set
            {
                Set(() => TxnSrtDt, ref txnSrtDt, value);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk
        {
            get
            {
                return rmrk;
            }
            set
            {
                Set(() => Rmrk, ref rmrk, value);
            }
        }

        /// <summary>
        /// 可选的最早日期
        /// </summary>
        public DateTime? CashFlowStrtDate
        {
            get
            {
                return cashFlowStrtDate;
            }
            set
            {
                Set(() => CashFlowStrtDate, ref cashFlowStrtDate, value);
            }
        }

        /// <summary>
        /// 可选的最晚日期
        /// </summary>
        public DateTime? CashFlowEndDate
        {
            get
            {
                return cashFlowEndDate;
            }
            set
            {
                Set(() => CashFlowEndDate, ref cashFlowEndDate, value);
            }
        }

        /// <summary>
        /// 备注下拉框数据源
        /// </summary>
        public ObservableCollection<object> SelectRmrkList
        {
            get
            {
                return selectRmrkList;
            }
            set
            {
                Set(() => SelectRmrkList, ref selectRmrkList, value);
            }
        }

        /// <summary>
        /// 金额显示格式
        /// </summary>
        public string AmtPoint
        {
            get
            {
                // The format is worked out from OrigCcyCd on every read. A null or empty code, or
                // one containing 392, gives N0; any other code gives N2. For example, 1234.56
                // shows as 1,235 under N0 and as 1,234.56 under N2 in a culture that groups with
                // commas.
                if (string.IsNullOrEmpty(OrigCcyCd) || OrigCcyCd.Contains("392"))
                {
                    return "N0";
                }
                return "N2";
            }
            set
            {
                Set(() => AmtPoint, ref amtPoint, value);
            }
        }

        public string OrigCcyCdDes { get; set; }

        public string FnMkTnDrcCdDes { get; set; }

        public string TxnSrtDtDes { get; set; }

        public string RmrkDes { get; set; }

        /// <summary>
        /// 校验数据
        /// </summary>
        public bool ValidtionData(List<CcyVo> currencyList)
        {
            // The list must be stored before Validate runs, because ValidEachCFAmt skips the digit
            // check while it is null.
            this.currencyList = currencyList;
            return Validate(defaultRuler);
        }

        public override void SetValidtionRule()
        {
            RuleSet(defaultRuler, AddRules);
            // Registering under the base default set name as well lets a plain validation of the
            // row apply the same three rules. On that path the digit check stays off unless
            // ValidtionData has already stored a currency list.
            RuleSet(defaultRuleSetName, AddRules);
        }

        /// <summary>
        /// 现金流金额及起始日期的校验规则
        /// </summary>
        private void AddRules()
        {
            // A rule reports its message when its When condition is true, so each condition below
            // describes the failing case.
            RuleFor(() => EachCFAmt).When(() => string.IsNullOrWhiteSpace(EachCFAmt)).WithMessge("现金流不能为空！");
            // When a currency list is present, an empty amount fails both this rule and the one
            // above.
            RuleFor(() => EachCFAmt).When(() => ValidEachCFAmt()).WithMessageAction(() => GetEachCFAmtMessage());
            // The message tells a missing start date apart from one that is not after the business
            // day.
            RuleFor(() => TxnSrtDt).When(() => ValidTime()).WithMessageAction(() => TxnSrtDt.HasValue ? "起始日期要大于当天日期" : "请输入交易起始日期");
        }

        private string GetEachCFAmtMessage()
        {
            if (string.IsNullOrWhiteSpace(EachCFAmt))
            {
                return "现金流不能为空";
            }
            // This is an exact comparison, so the decimal count quoted in the message is 0 only
            // when the code is exactly 392.
            int decimalDigits = OrigCcyCd == "392" ? 0 : 2;
            if (!EachCFAmt.ToNullableDecimal().HasValue)
            {
                return "请输入正确格式的价格";
            }
            return string.Format("现金流整数位不能超过{0}位,小数点的位数不能超过{1}位。", 11, decimalDigits);
        }

        /// <summary>
        /// 金额位数不合规时返回true
        /// </summary>
        private bool ValidEachCFAmt()
        {
            if (currencyList == null)
            {
                // Without a currency list this rule passes.
                return false;
            }
            if (string.IsNullOrEmpty(EachCFAmt))
            {
                return true;
            }
            int decimalDigits = OrigCcyCd == "392" ? 0 : 2;
            if (!EachCFAmt.ToNullableDecimal().HasValue)
            {
                return true;
            }
            // Splits on the dot only; a value with two dots is not numeric and has already
            // returned true above.
            string[] parts = EachCFAmt.Split('.');
            if (parts.Length == 2)
            {
                // Example with decimalDigits 2: "123.456" splits into "123" and "456", and 3 > 2
                // flags it. "12345678901.5" passes with 11 integer characters. A leading minus
                // sign counts toward the integer part.
                return parts[0].Length > 11 || parts[1].Length > decimalDigits;
            }
            // With no dot only the integer length is checked, so "123456789012" (12 characters) is
            // flagged.
            return parts[0].Length > 11;
        }

        /// <summary>
        /// 起始日期为空或不晚于营业日期时返回true
        /// </summary>
        private bool ValidTime()
        {
            if (!TxnSrtDt.HasValue)
            {
                return true;
            }
            // The boundary is midnight after the business date. A start at any time on the
            // business day itself is flagged, while midnight of the next day passes.
            return TxnSrtDt.Value < businessDate.Date.AddDays(1);
        }
    }
}
