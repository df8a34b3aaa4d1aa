/*
 * Holds one row of a foreign-exchange option combination for data binding and validates it, either
 * on its own or against its sibling rows. Each property setter goes through Set from
 * BaseObservableObject, and setting CcyPairEngShtNm also re-assigns the two display-format
 * properties. SetValidtionRule registers two rule sets. The default set checks only this row's own
 * numbers, while priceRuleSet adds cross-row checks on notional and strike order plus an
 * expiry-date check. ValidtionData is the entry for priceRuleSet: it first stores the sibling list
 * that the cross-row predicates read, then validates. Each When predicate returns true when its
 * message should be shown, and chkDecimalLength and Message share the same digit limits for each
 * check type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using System;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Foreign.Model
{
    public class PdWtPrtflTxnGrpModel : BaseObservableObject
    {
        private bool isTeltevanData;

        public bool IsTeltevanData
        {
            get { return isTeltevanData; }
            set { Set(() => IsTeltevanData, ref isTeltevanData, value); }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsBsnTpCd
        {
            get { return isBsnTpCd; }
            set { Set(() => IsBsnTpCd, ref isBsnTpCd, value); }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsFnMkTnDrcCd
        {
            get { return isFnMkTnDrcCd; }
            set { Set(() => IsFnMkTnDrcCd, ref isFnMkTnDrcCd, value); }
        }

        /// <summary>
        /// 是否是组合里面的子数据
        /// </summary>
        private bool isSubData = false;
        /// <summary>
        /// 是否是组合里面的子数据
        /// </summary>
        public bool IsSubData
        {
            get { return isSubData; }
            set { Set(() => IsSubData, ref isSubData, value); }
        }

        /// <summary>
        /// 是否是选中的
        /// </summary>
        private bool isChecked = false;

        /// <summary>
        /// 是否是选中的
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { Set(() => IsChecked, ref isChecked, value); }
        }
        /// <summary>
        /// Captured once, when the object is created, and read only by ValidEndTime, which uses
        /// just its date part.
        /// </summary>
        private DateTime businessDate = DateTime.Now;

        /// <summary>
        /// Both flags start true, so IsBsnTpCd and IsFnMkTnDrcCd read true until a caller sets them
        /// otherwise.
        /// </summary>
        private bool isBsnTpCd = true;
        private bool isFnMkTnDrcCd = true;

        /// <summary>
        /// The three drop-down lists start as empty, non-null collections, so bindings can
        /// enumerate them before any data is loaded.
        /// </summary>
        private ObservableCollection<Param> combinationTypeList = new ObservableCollection<Param>();
        /// <summary>
        /// 期权组合类型下拉列表
        /// </summary>
        public ObservableCollection<Param> CombinationTypeList
        {
            get { return combinationTypeList; }
            set { Set(() => CombinationTypeList, ref combinationTypeList, value); }
        }

        private ObservableCollection<Param> pdWtBsnTpCdList = new ObservableCollection<Param>();
        /// <summary>
        /// 期权买卖方向下拉列表
        /// </summary>
        public ObservableCollection<Param> PdWtBsnTpCdList
        {
            get { return pdWtBsnTpCdList; }
            set { Set(() => PdWtBsnTpCdList, ref pdWtBsnTpCdList, value); }
        }

        private ObservableCollection<Param> fnMkTnDrcCdList = new ObservableCollection<Param>();
        /// <summary>
        /// 期权看涨看跌下拉列表
        /// </summary>
        public ObservableCollection<Param> FnMkTnDrcCdList
        {
            get { return fnMkTnDrcCdList; }
            set
            {
                Set(() => FnMkTnDrcCdList, ref fnMkTnDrcCdList, value);
            }
        }

        /// <summary>
        /// 客户外汇订单主键RID
        /// </summary>
        public string OTCPrWgtARID { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 货币对交易对手的简称
        /// </summary>
        private string ccyPairEngShtNm;
        /// <summary>
        /// 货币对交易对手的简称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get
            {
                return ccyPairEngShtNm;
            }
            set
            {
                Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value);
                // The formats are re-assigned only for a non-empty name, and the check reads the
                // property after Set has stored the new value.
                if (!string.IsNullOrEmpty(CcyPairEngShtNm))
                {
                    // The match is a plain substring test. For example, "USDJPY" gives price
                    // format N8 and amount format N0, while "EURUSD" gives N6 and N2.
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
        /// 外汇期权组合类型：限期权组合为必输项
        /// </summary>
        private string pdWtPrtflCtCd;
        /// <summary>
        /// 外汇期权组合类型：限期权组合为必输项
        /// </summary>
        public string PdWtPrtflCtCd
        {
            get
            {
                return pdWtPrtflCtCd;
            }
            set
            {
                Set(() => PdWtPrtflCtCd, ref pdWtPrtflCtCd, value);
            }
        }

        /// <summary>
        /// 期权组合指标：Y/N
        /// </summary>
        public string PdWtPrtflInd { get; set; }

        /// <summary>
        /// 期权组合ID
        /// </summary>
        public string PdWtPrtflID { get; set; }

        /// <summary>
        /// 期权组合内部序号
        /// </summary>
        public string PdWtPrtflSubID { get; set; }

        /// <summary>
        /// 期权买卖方向代码
        /// </summary>
        private string pdWtBsnTpCd;
        /// <summary>
        /// 期权买卖方向代码
        /// </summary>
        public string PdWtBsnTpCd
        {
            get
            {
                return pdWtBsnTpCd;
            }
            set
            {
                Set(() => PdWtBsnTpCd, ref pdWtBsnTpCd, value);
            }
        }

        /// <summary>
        /// 期权看跌/看涨代码
        /// </summary>
        private string fnMkTnDrcCd;
        /// <summary>
        /// 期权看跌/看涨代码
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
        /// 交易日期
        /// </summary>
        private DateTime? tXNDT;
        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime? TXNDT
        {
            get
            {
                return tXNDT;
            }
            set
            {
                Set(() => TXNDT, ref tXNDT, value);
            }
        }

        /// <summary>
        /// 到期日
        /// </summary>
        private DateTime? prdWgtExpDt;
        /// <summary>
        /// 到期日
        /// </summary>
        public DateTime? PrdWgtExpDt
        {
            get
            {
                return prdWgtExpDt;
            }
            set
            {
                Set(() => PrdWgtExpDt, ref prdWgtExpDt, value);
            }
        }

        /// <summary>
        /// 行权期截至日期
        /// (多空远期时该字段为空)
        /// </summary>
        private DateTime? tXTEndStrtDate = DateTime.Now;
        /// <summary>
        /// 行权期截至日期
        /// (多空远期时该字段为空)
        /// </summary>
        public DateTime? TXTEndDate
        {
            get
            {
                return tXTEndStrtDate;
            }
            set
            {
                Set(() => TXTEndDate, ref tXTEndStrtDate, value);
            }
        }

        /// <summary>
        /// 期权开始日期
        /// </summary>
        private DateTime? prdWgtExpStrtDt = DateTime.Now.AddDays(1);
        /// <summary>
        /// 期权开始日期
        /// </summary>
        public DateTime? PrdWgtExpStrtDt
        {
            get
            {
                return prdWgtExpStrtDt;
            }
            set
            {
                Set(() => PrdWgtExpStrtDt, ref prdWgtExpStrtDt, value);
            }
        }

        /// <summary>
        /// 明折合约面值（外币）
        /// </summary>
        private string frCltFxTnCcy1Amt;
        /// <summary>
        /// 明折合约面值（外币）
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            get
            {
                return frCltFxTnCcy1Amt;
            }
            set
            {
                Set(() => FrCltFxTnCcy1Amt, ref frCltFxTnCcy1Amt, value);
            }
        }

        /// <summary>
        /// 名义金额（人民币）＝面值外币1*行权价
        /// </summary>
        private string frCltFxTnCcy2Amt;
        /// <summary>
        /// 名义金额（人民币）＝面值外币1*行权价
        /// </summary>
        public string FrCltFxTnCcy2Amt
        {
            get
            {
                return frCltFxTnCcy2Amt;
            }
            set
            {
                Set(() => FrCltFxTnCcy2Amt, ref frCltFxTnCcy2Amt, value);
            }
        }

        /// <summary>
        /// 即期价格
        /// </summary>
        private string spotPrc;
        /// <summary>
        /// 即期价格
        /// </summary>
        public string SpotPrc
        {
            get
            {
                return spotPrc;
            }
            set
            {
                Set(() => SpotPrc, ref spotPrc, value);
            }
        }

        /// <summary>
        /// 执行价格  ＝ 敲定价格
        /// </summary>
        private string execPrc;
        /// <summary>
        /// 执行价格  ＝ 敲定价格
        /// </summary>
        public string ExecPrc
        {
            get
            {
                return execPrc;
            }
            set
            {
                Set(() => ExecPrc, ref execPrc, value);
            }
        }

        /// <summary>
        /// 结构产品费点
        /// </summary>
        private string cstPdWtFeePnt;
        /// <summary>
        /// 结构产品费点
        /// </summary>
        public string CstPdWtFeePnt
        {
            get
            {
                return cstPdWtFeePnt;
            }
            set
            {
                Set(() => CstPdWtFeePnt, ref cstPdWtFeePnt, value);
            }
        }

        /// <summary>
        /// 结构产品费用
        /// </summary>
        private string pdWtFeeAmt;
        /// <summary>
        /// 结构产品费用
        /// </summary>
        public string PdWtFeeAmt
        {
            get
            {
                return pdWtFeeAmt;
            }
            set
            {
                Set(() => PdWtFeeAmt, ref pdWtFeeAmt, value);
            }
        }

        private string amtPoint = "N2";
        public string AmtPoint
        {
            get
            {
                // The getter derives the format from CcyPairEngShtNm instead of returning
                // amtPoint. An empty or JPY pair gives N0, and any other pair gives N2.
                if (string.IsNullOrEmpty(CcyPairEngShtNm) || CcyPairEngShtNm.Contains("JPY"))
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

        private string pricePoint = "N6";
        public string PricePoint
        {
            get
            {
                // Like AmtPoint, this value is computed on each read. An empty or JPY pair gives
                // N8, and any other pair gives N6; pricePoint itself is never returned.
                if (string.IsNullOrEmpty(CcyPairEngShtNm) || CcyPairEngShtNm.Contains("JPY"))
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
        /// The same string names the rule set both when it is registered in SetValidtionRule and
        /// when ValidtionData runs it.
        /// </summary>
        private string priceRuleSet = "priceRuleSet";
        /// <summary>
        /// The sibling rows of the same combination, matched to this row by PdWtPrtflSubID. Only
        /// ValidFrCltFxTnCcy1Amt and ValidExecPrc read it, and it stays null until ValidtionData is
        /// called.
        /// </summary>
        private List<PdWtPrtflTxnGrpModel> previewModelList;

        /// <summary>
        /// 期权组合数据验证
        /// </summary>
        /// <param name="previewModelList">预览期权子数据列表</param>
        /// <returns>成功true,失败false</returns>
        public bool ValidtionData(List<PdWtPrtflTxnGrpModel> previewModelList)
        {
            // The list has to be stored before Validate runs, because the cross-row predicates in
            // priceRuleSet read it during validation.
            this.previewModelList = previewModelList;
            return this.Validate(priceRuleSet);
        }

        public override void SetValidtionRule()
        {
            RuleSet(priceRuleSet, () =>
            {
                // These three rules report a missing required value. The format and length rules
                // that follow return no error of their own for blank input where they check for
                // it, so a blank field yields only this message.
                RuleFor(() => FrCltFxTnCcy1Amt).When(() => string.IsNullOrWhiteSpace(FrCltFxTnCcy1Amt)).WithMessge("外币名义本金不能为空！");
                RuleFor(() => FrCltFxTnCcy2Amt).When(() => string.IsNullOrWhiteSpace(FrCltFxTnCcy2Amt)).WithMessge("人民币名义本金不能为空！");
                RuleFor(() => ExecPrc).When(() => string.IsNullOrWhiteSpace(ExecPrc)).WithMessge("行权价不能为空！");

                // ValidForeignAmt is true for blank, non-numeric or over-long input. Message then
                // picks the format text or the type "0" digit limits (11 integer digits, and 0
                // decimals for JPY or 2 otherwise).
                RuleFor(() => FrCltFxTnCcy1Amt).When(() => ValidForeignAmt(FrCltFxTnCcy1Amt)).WithMessageAction(() => Message(FrCltFxTnCcy1Amt, "0"));
                // This is a cross-row check that applies only when the combination type is "07".
                // The message branches below mirror ValidFrCltFxTnCcy1Amt, so blank and
                // non-numeric input get their own texts before the ratio text.
                RuleFor(() => FrCltFxTnCcy1Amt).When(() => ValidFrCltFxTnCcy1Amt()).WithMessageAction(() =>
                {
                    string errormessgae = "";
                    if (string.IsNullOrWhiteSpace(FrCltFxTnCcy1Amt))
                    {
                        errormessgae = "外币名义本金不能为空";
                    }
                    else if (!FrCltFxTnCcy1Amt.ToNullableDecimal().HasValue)
                    {
                        errormessgae = "请输入正确格式的价格";
                    }
                    else if (PdWtPrtflCtCd == "07")
                    {
                        errormessgae = "比率远期,卖出方向的外币名义本金必须大于买入方向的外币名义本金!";
                    }
                    return errormessgae;
                });
                // ValidCnyFeeAmt returns false for empty input, so this rule stays silent when the
                // amount is empty and leaves emptiness to the rule above.
                RuleFor(() => FrCltFxTnCcy2Amt).When(() => ValidCnyFeeAmt(FrCltFxTnCcy2Amt)).WithMessageAction(() => Message(FrCltFxTnCcy2Amt, "3"));
                RuleFor(() => ExecPrc).When(() => ValidExecPrcSelf(ExecPrc)).WithMessageAction(() => Message(ExecPrc, "1"));
                // This is a cross-row strike-order check. Types "01" and "05" need row 1 below row
                // 2, type "09" needs strictly ascending rows 1 to 3, and type "07" is exempt.
                RuleFor(() => ExecPrc).When(() => ValidExecPrc()).WithMessageAction(() =>
                {
                    string errormessgae = "";
                    if (string.IsNullOrWhiteSpace(ExecPrc))
                    {
                        errormessgae = "执行价格不能为空";
                    }
                    else if (!ExecPrc.ToNullableDecimal().HasValue)
                    {
                        errormessgae = "请输入正确格式的价格";
                    }
                    else if (PdWtPrtflCtCd == "01" || PdWtPrtflCtCd == "05")
                    {
                        errormessgae = "看涨/看跌价差、风险逆转时，第一行行权价应小于第二行行权价";
                    }
                    else if (PdWtPrtflCtCd == "09")
                    {
                        errormessgae = "当选择海鸥期权时，执行价格:第一行<第二行<第三行";
                    }
                    return errormessgae;
                });
                // No emptiness rule exists for the fee amount or the fee point, so both are
                // optional and are checked only when filled.
                RuleFor(() => PdWtFeeAmt).When(() => ValidCnyFeeAmt(PdWtFeeAmt)).WithMessageAction(() => Message(PdWtFeeAmt, "3"));
                RuleFor(() => CstPdWtFeePnt).When(() => ValidCstPdWtFeePnt(CstPdWtFeePnt)).WithMessageAction(() => Message(CstPdWtFeePnt, "2"));
                // ValidSpotPrc ignores empty or non-numeric input, so only a numeric spot price
                // with too many digits produces a message.
                RuleFor(() => SpotPrc).When(() => ValidSpotPrc(SpotPrc)).WithMessageAction(() => Message(SpotPrc, "1"));
                // The message says "enter the expiry date" when no date is set; any other failure
                // from ValidEndTime gets the "after trade date and today" text.
                RuleFor(() => PrdWgtExpDt).When(() => ValidEndTime()).WithMessageAction(() =>
                {
                    string errormessgae = "";
                    if (PrdWgtExpDt == null)
                    {
                        errormessgae = "请输入到期日";
                    }
                    else
                    {
                        errormessgae = "到期日要大于交易日和当天时间";
                    }
                    return errormessgae;
                });
            });
            // The default rule set repeats the per-field rules but leaves out the cross-row
            // notional check, the strike-order check and the expiry check, so it never needs
            // previewModelList.
            RuleSet(defaultRuleSetName, () =>
            {
                RuleFor(() => FrCltFxTnCcy1Amt).When(() => string.IsNullOrWhiteSpace(FrCltFxTnCcy1Amt)).WithMessge("外币名义本金不能为空！");
                RuleFor(() => FrCltFxTnCcy2Amt).When(() => string.IsNullOrWhiteSpace(FrCltFxTnCcy2Amt)).WithMessge("人民币名义本金不能为空！");
                RuleFor(() => ExecPrc).When(() => string.IsNullOrWhiteSpace(ExecPrc)).WithMessge("行权价不能为空！");

                RuleFor(() => FrCltFxTnCcy1Amt).When(() => ValidForeignAmt(FrCltFxTnCcy1Amt)).WithMessageAction(() => Message(FrCltFxTnCcy1Amt, "0"));
                RuleFor(() => FrCltFxTnCcy2Amt).When(() => ValidCnyFeeAmt(FrCltFxTnCcy2Amt)).WithMessageAction(() => Message(FrCltFxTnCcy2Amt, "3"));
                RuleFor(() => ExecPrc).When(() => ValidExecPrcSelf(ExecPrc)).WithMessageAction(() => Message(ExecPrc, "1"));
                RuleFor(() => PdWtFeeAmt).When(() => ValidCnyFeeAmt(PdWtFeeAmt)).WithMessageAction(() => Message(PdWtFeeAmt, "3"));
                RuleFor(() => CstPdWtFeePnt).When(() => ValidCstPdWtFeePnt(CstPdWtFeePnt)).WithMessageAction(() => Message(CstPdWtFeePnt, "2"));
                RuleFor(() => SpotPrc).When(() => ValidSpotPrc(SpotPrc)).WithMessageAction(() => Message(SpotPrc, "1"));
            });
        }

        /// <summary>
        /// Returns true when the digits exceed the limits for chkType. Type "0" allows 11 integer
        /// digits and 0 or 2 decimals, "1" allows 5 integer digits and 8 or 6 decimals, "2" allows
        /// 8 and 2, and "3" allows 11 and 2. Any other type leaves both limits at 0.
        /// </summary>
        private bool chkDecimalLength(string numberData, string chkType = "0")
        {
            int pointLength = 0;
            int numberLength = 0;
            if (chkType == "0")
            {
                // Types "0" and "1" read CcyPairEngShtNm, so the pair name has to be set before
                // these checks run.
                pointLength = CcyPairEngShtNm.Contains("JPY") ? 0 : 2;   //JPY无小数点
                numberLength = 11;
            }
            else if (chkType == "1")
            {
                pointLength = CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                numberLength = 5;
            }
            else if (chkType == "2")
            {
                pointLength = 2;
                numberLength = 8;
            }
            else if (chkType == "3")
            {
                pointLength = 2;
                numberLength = 11;
            }

            if (numberData.Contains("."))
            {
                string[] aryTmp = numberData.Split(new char[] { '.' });
                // The integer length counts every character before the dot. For example,
                // "123.4567" with type "0" on a non-JPY pair has 4 decimals, which is more than 2,
                // so the result is true; "12345.123456" with type "1" fits 5 and 6, so the result
                // is false.
                return aryTmp[1].Length > pointLength || aryTmp[0].Length > numberLength;
            }
            else
            {
                return numberData.Length > numberLength;
            }
        }

        /// <summary>
        /// True for blank input, for input that does not parse as a decimal, or when the type "0"
        /// digit limits are exceeded.
        /// </summary>
        private bool ValidForeignAmt(string amt)
        {
            if (string.IsNullOrWhiteSpace(amt))
            {
                return true;
            }
            if (!amt.ToNullableDecimal().HasValue)
            {
                return true;
            }

            return chkDecimalLength(amt);
        }
        /// <summary>
        /// A blank amount returns true, and so does the empty-value message. Otherwise the result
        /// is true only for type "07" when the amounts are out of order, and it returns false
        /// whenever no sibling list is set.
        /// </summary>
        private bool ValidFrCltFxTnCcy1Amt()
        {
            if (string.IsNullOrWhiteSpace(FrCltFxTnCcy1Amt))
            {
                return true;
            }
            decimal? fy = FrCltFxTnCcy1Amt.ToNullableDecimal();
            if (previewModelList == null)
            {
                return false;
            }
            if (this.PdWtPrtflCtCd == "07")
            {
                foreach (PdWtPrtflTxnGrpModel item in previewModelList)
                {
                    // Only the first sibling whose sub-ID differs from this row is compared,
                    // because both branches return inside the loop.
                    if (item.PdWtPrtflSubID != this.PdWtPrtflSubID)//排除本身
                    {
                        decimal? dy = item.FrCltFxTnCcy1Amt.ToNullableDecimal();
                        // Row "1" must hold the strictly larger amount. For example, with row 1 at
                        // 200 and row 2 at 100, neither row fails, but equal amounts make both
                        // fail. If either amount is not numeric, the lifted comparison is false
                        // and nothing is reported.
                        if (this.PdWtPrtflSubID == "1")//当前行是买方不行
                        {
                            return fy <= dy;
                        }
                        else
                        {
                            return dy <= fy;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Empty input returns false, so no error is reported. Non-numeric input returns true, and
        /// numeric input is held to 11 integer digits and 2 decimals.
        /// </summary>
        private bool ValidCnyFeeAmt(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return false;
            }
            if (!price.ToNullableDecimal().HasValue)
            {
                return true;
            }
            return chkDecimalLength(price, "3");
        }

        /// <summary>
        /// Returns true when the strike order is broken. It reads previewModelList for types "01",
        /// "05" and "09", so ValidtionData must have supplied the list first.
        /// </summary>
        private bool ValidExecPrc()
        {
            if (string.IsNullOrWhiteSpace(ExecPrc))
            {
                return true;
            }
            if (PdWtPrtflCtCd == "07")//远期不管
            {
                return false;
            }

            decimal? dy = ExecPrc.ToNullableDecimal();
            if (this.PdWtPrtflCtCd == "01" || this.PdWtPrtflCtCd == "05")
            {
                foreach (PdWtPrtflTxnGrpModel item in previewModelList)
                {
                    // For types "01" and "05", the first sibling with a different sub-ID decides
                    // the result. Row 1 fails if its price is greater than or equal to that
                    // sibling's, and row 2 fails if the sibling's price is greater than or equal
                    // to its own. A row whose sub-ID is neither "1" nor "2" never fails.
                    if (this.PdWtPrtflSubID == "1" && item.PdWtPrtflSubID != "1")
                    {
                        decimal? fy = item.ExecPrc.ToNullableDecimal();
                        return dy >= fy;
                    }
                    else if (this.PdWtPrtflSubID == "2" && item.PdWtPrtflSubID != "2")
                    {
                        decimal? fy = item.ExecPrc.ToNullableDecimal();
                        return fy >= dy;
                    }
                }
            }
            else if (PdWtPrtflCtCd == "09")//海鸥
            {
                decimal? fy1 = null;
                decimal? fy2 = null;
                decimal? fy3 = null;
                string fy1Str = "";
                string fy2Str = "";
                string fy3Str = "";
                // This loop collects the strike of each sub-ID from the list, including this row's
                // own entry. If a sub-ID appears more than once, the last entry wins.
                foreach (var item in previewModelList)
                {
                    if (item.PdWtPrtflSubID == "1")
                    {
                        fy1Str = item.ExecPrc;
                        fy1 = DataConvert.ToNullableDecimal(item.ExecPrc);
                    }
                    else if (item.PdWtPrtflSubID == "2")
                    {
                        fy2Str = item.ExecPrc;
                        fy2 = fy2Str.ToNullableDecimal();
                    }
                    else if (item.PdWtPrtflSubID == "3")
                    {
                        fy3Str = item.ExecPrc;
                        fy3 = fy3Str.ToNullableDecimal();
                    }
                }

                // A row fails when its listed strike is non-empty and any comparison with another
                // present row breaks the strict order 1 < 2 < 3. For example, with 6.5, 6.8 and
                // 6.7, rows 2 and 3 fail because 6.8 >= 6.7, and row 1 passes.
                if (PdWtPrtflSubID == "1")
                {
                    if (!string.IsNullOrEmpty(fy1Str))
                    {
                        return (!string.IsNullOrEmpty(fy2Str) && fy1 >= fy2)
                            || (!string.IsNullOrEmpty(fy3Str) && fy1 >= fy3);
                    }
                }
                else if (PdWtPrtflSubID == "2")
                {
                    if (!string.IsNullOrEmpty(fy2Str))
                    {
                        return (!string.IsNullOrEmpty(fy1Str) && fy1 >= fy2)
                            || (!string.IsNullOrEmpty(fy3Str) && fy2 >= fy3);
                    }
                }
                else if (PdWtPrtflSubID == "3")
                {
                    if (!string.IsNullOrEmpty(fy3Str))
                    {
                        return (!string.IsNullOrEmpty(fy1Str) && fy1 >= fy3)
                            || (!string.IsNullOrEmpty(fy2Str) && fy2 >= fy3);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Blank or non-numeric input returns true. Otherwise the price is held to 5 integer digits
        /// and 8 decimals for JPY or 6 for other pairs.
        /// </summary>
        private bool ValidExecPrcSelf(string price)
        {
            if (string.IsNullOrWhiteSpace(price))
            {
                return true;
            }
            if (!price.ToNullableDecimal().HasValue)
            {
                return true;
            }

            return chkDecimalLength(price, "1");
        }

        /// <summary>
        /// Unlike the other checks, blank or non-numeric input returns false here, so only the
        /// digit-length limits of type "1" can report an error.
        /// </summary>
        private bool ValidSpotPrc(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return false;
            }
            if (!price.ToNullableDecimal().HasValue)
            {
                return false;
            }
            return chkDecimalLength(price, "1");
        }

        private bool ValidCstPdWtFeePnt(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return false;
            }
            if (!price.ToNullableDecimal().HasValue)
            {
                return true;
            }
            return chkDecimalLength(price, "2");
        }

        /// <summary>
        /// Returns true when the expiry date is missing, falls before the next midnight after
        /// businessDate, or is on or before TXNDT.
        /// </summary>
        private bool ValidEndTime()
        {
            if (PrdWgtExpDt == null)
            {
                return true;
            }
            // The threshold is midnight of the day after businessDate. For example, if the object
            // was created on day D at any hour, an expiry at any time on day D fails and D+1 00:00
            // passes.
            if (this.PrdWgtExpDt < new DateTime(businessDate.Year,businessDate.Month,businessDate.Day).AddDays(1))
            {
                return true;
            }
            // When TXNDT is null, the lifted comparison is false, so only the business-date check
            // applies.
            if (this.PrdWgtExpDt <= this.TXNDT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        private string Message(string value, string chkType = "0")
        {
            string message = "";

            // A value that does not parse as a decimal gets the format message, and the
            // digit-limit text below is skipped.
            if (!value.ToNullableDecimal().HasValue)
            {
                message = "请输入正确格式的价格";
                return message;
            }

            // These limits repeat the ones in chkDecimalLength for each chkType. Changing one
            // method without the other would make the message disagree with the check.
            int pointLength = 0;
            int numberLength = 0;
            if (chkType == "0")
            {
                pointLength = CcyPairEngShtNm.Contains("JPY") ? 0 : 2;   //JPY无小数点
                numberLength = 11;
            }
            else if (chkType == "1")
            {
                pointLength = CcyPairEngShtNm.Contains("JPY") ? 8 : 6;
                numberLength = 5;
            }
            else if (chkType == "2")
            {
                pointLength = 2;
                numberLength = 8;
            }
            else if (chkType == "3")
            {
                pointLength = 2;
                numberLength = 11;
            }

            // For example, type "2" produces a text saying at most 8 integer digits and 2 decimal
            // places are allowed.
            message = $"数据整数位不能超过{numberLength}位,小数点的位数不能超过{pointLength}位。";
            return message;
        }
    }
}
