/*
 * A bindable order row that also validates and formats its declared amount. It derives from
 * BaseViewModel, whose Set, RuleSet, RuleFor and Validate it uses. The selection and edit flags
 * and every property ending in Status notify bound views; the other strings are plain and don't.
 * SetValidtionRule registers three rules under one rule-set name, and LostFocusCommand and
 * SubmitValidtion both validate against that name. TextChangedCommand reformats
 * FndsTxnDcAmtDisplay with thousands separators. CheckedChangeCommand hands selection changes to
 * the HasCheckedChanged delegate, which the owner must assign first.
 */
using System.Windows.Input;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Allemex.Core.Extension;
using Allemex.Communication.Common;
using System;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public class OrderListModel: BaseViewModel
    {
        /// <summary>
        /// This one rule-set name is used both to register the rules and to run them. All three
        /// places read this field, so they can't point at different sets.
        /// </summary>
        private readonly string submitRuleControl = "submitRule_VidataAmount";

        /// <summary>
        /// IsCheck and CheckedStatus are separate flags with separate fields: setting one leaves
        /// the other unchanged, and only CheckedStatus is marked JsonIgnore.
        /// </summary>
        private bool _ischeck;
        /// <summary>
        ///是否被选中
        /// </summary>
        public bool IsCheck
        {
            get
            {
                return _ischeck;
            }
            set
            {
                // Set raises PropertyChanged only when the value actually changes, so assigning
                // the same value again notifies nothing.
                Set(() => IsCheck, ref _ischeck, value);
            }
        }

        /// <summary>
        /// Defaults to true, so a newly created row is editable until the owner turns it off.
        /// </summary>
        private bool isEnableEdit = true;
        /// <summary>
        /// 是否修改过可编辑项
        /// </summary>
        public bool IsEnableEdit
        {
            get
            {
                return isEnableEdit;
            }
            set
            {
                Set(() => IsEnableEdit, ref isEnableEdit, value);
            }
        }

        private bool checkedStatus;

        /// <summary>
        /// 是否被选中
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            get
            {
                return checkedStatus;
            }
            set
            {
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }
        /// <summary>
        /// LIST的KEY
        /// </summary>
        public string OrderKey { get; set; }
        /// <summary>
        /// 头寸编号
        /// </summary>
        public string RECORDSEQNO { get; set; }

        #region 后台

        /// <summary>
        /// 资金成交订单记录编号
        /// </summary>
        public string FndsTxnOrdrRcrdID { get; set; }
        /// <summary>
        /// 询价来源
        /// </summary>
        public string EnqySrcCd { get; set; }

        /// <summary>
        /// 询价来源显示
        /// </summary>
        public string EnqySrcCdDisplay { get; set; }
        /// <summary>
        /// 询价时间戳
        /// </summary>
        public string EntrstCtOfTm { get; set; }

        /// <summary>
        /// 询价时间戳显示
        /// </summary>
        public string EntrstCtOfTmDisplay { get; set; }
        /// <summary>
        /// 资金成交订单状态
        /// </summary>
        public string FndsTxnOrdrStCd { get; set; }

        /// <summary>
        /// 资金成交订单状态显示
        /// </summary>
        public string FndsTxnOrdrStCdDisplay { get; set; }
        /// <summary>
        /// 报价机构编号
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 报价机构名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }

        /// <summary>
        /// 资金市场交易方向
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 资金市场交易方向显示值
        /// </summary>
        public string FnMkTnDrcCdDisplay { get; set; }

        /// <summary>
        /// 资金市场交易品种
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// 资金市场交易品种显示值
        /// </summary>
        public string FnMkTnVrtyCdDisplay { get; set; }

        /// <summary>
        /// Each Status property pairs with a plain property of the same stem, such as FnMkTnVrtyCd
        /// and FnMkTnVrtyCdStatus. Only the Status side raises change notifications, so a view
        /// bound to the plain value won't refresh when that value is reassigned.
        /// </summary>
        private string fnMkTnVrtyCdStatus;
        /// <summary>
        /// 资金市场交易品种编号
        /// </summary>
        public string FnMkTnVrtyCdStatus
        {
            get
            {
                return fnMkTnVrtyCdStatus;
            }
            set
            {
                Set(() => FnMkTnVrtyCdStatus, ref fnMkTnVrtyCdStatus, value);
            }
        }

        /// <summary>
        /// 实际天数
        /// </summary>
        public string ActPrchDys { get; set; }

        private string actPrchDysStatus;
        /// <summary>
        /// 实际天数
        /// </summary>
        public string ActPrchDysStatus
        {
            get
            {
                return actPrchDysStatus;
            }
            set
            {
                Set(() => ActPrchDysStatus, ref actPrchDysStatus, value);
            }
        }
        /// <summary>
        /// 清算速度
        /// </summary>
        public string ClSpCd { get; set; }

        /// <summary>
        /// 清算速度显示值
        /// </summary>
        public string ClSpCdDisplay { get; set; }

        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 起息日显示
        /// </summary>
        public string ValDtDisplay { get; set; }

        private string valDtStatus;
        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDtStatus
        {
            get
            {
                return valDtStatus;
            }
            set
            {
                Set(() => ValDtStatus, ref valDtStatus, value);
            }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// 到期日显示
        /// </summary>
        public string ExDatDisplay { get; set; }

        private string exDatStatus;
        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDatStatus
        {
            get
            {
                return exDatStatus;
            }
            set
            {
                Set(() => ExDatStatus, ref exDatStatus, value);
            }
        }

        /// <summary>
        /// 资金成交报价方式
        /// </summary>
        public string FndsTxnOfrModCd { get; set; }

        /// <summary>
        /// 申报报价(显示)
        /// </summary>
        public string FndsTxnDclPrcDsc { get; set; }
        /// <summary>
        /// 申报报价(显示)
        /// </summary>
        public string FndsTxnDclPrcDscDisplay { get; set; }

        /// <summary>
        /// 申报金额
        /// </summary>
        public string FndsTxnDcAmt { get; set; }

        /// <summary>
        /// 申报金额显示
        /// </summary>
        public string FndsTxnDcAmtDisplay { get; set; }

        /// <summary>
        /// 成交报价(显示)
        /// </summary>
        public string FndsTxnCfmPrcDsc { get; set; }
        /// <summary>
        /// 成交报价(显示)
        /// </summary>
        public string FndsTxnCfmPrcDscDisplay { get; set; }
        /// <summary>
        /// 成交报价
        /// </summary>
        public string FndsTxnCfmPrcDscStatus
        {
            get
            {
                return fndsTxnCfmPrcDscStatus;
            }
            set
            {
                Set(() => FndsTxnCfmPrcDscStatus, ref fndsTxnCfmPrcDscStatus, value);
            }
        }

        /// <summary>
        /// This is the backing field for FndsTxnCfmPrcDscStatus, declared after its property;
        /// member order makes no difference in C#.
        /// </summary>
        private string fndsTxnCfmPrcDscStatus;

        /// <summary>
        /// 成交金额
        /// </summary>
        public string FndsTxnCfmAmt { get; set; }

        /// <summary>
        /// 成交金额显示
        /// </summary>
        public string FndsTxnCfmAmtDisplay { get; set; }

        private string fndsTxnCfmAmtStatus;

        /// <summary>
        /// 成交金额
        /// </summary>
        public string FndsTxnCfmAmtStatus
        {
            get
            {
                return fndsTxnCfmAmtStatus;
            }
            set
            {
                Set(() => FndsTxnCfmAmtStatus, ref fndsTxnCfmAmtStatus, value);
            }
        }

        /// <summary>
        /// 交易币种
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 交易币种
        /// </summary>
        public string CcyCdDisPlay { get; set; }

        /// <summary>
        /// 成交报价方式
        /// </summary>
        public string FndsTxnCfmOfrModCd { get; set; }
        /// <summary>
        /// 交易员代码
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称2
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 客户经理名称
        /// </summary>
        public string EMPENM { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string CpCtTpCd { get; set; }
        /// <summary>
        /// 机构代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// 消息发布控制码
        /// </summary>
        public string MsgRpInfDsc { get; set; }

        /// <summary>
        /// These two IDs, like FneName below, are plain strings that raise no change notification.
        /// </summary>
        public string FndsTxnOfrDtlID { get; set; }

        public string FndsTxnOfrRcrdID { get; set; }

        #endregion

        public string FneName { get; set; }

        /// <summary>
        /// 总账跟踪号
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }

        #region 功能方法
        /// <summary>
        /// The command is built once on first read. It calls HasCheckedChanged and changes neither
        /// IsCheck nor CheckedStatus itself.
        /// </summary>
        public ICommand CheckedChangeCommand => this.checkedChangeCommand ?? (this.checkedChangeCommand = new RelayCommand(CheckedChangeAction));

        private ICommand checkedChangeCommand;
        /// <summary>
        /// This is a public delegate field: assigning it replaces any earlier handler, and
        /// CheckedChangeAction calls it with no arguments.
        /// </summary>
        public HasCheckedChanged HasCheckedChanged;

        private void CheckedChangeAction()
        {
            this.HasCheckedChanged();
        }

        /// <summary>
        /// Runs the submit rule set when focus is lost. The result of Validate is dropped on this
        /// path, whereas SubmitValidtion hands the result back to its caller.
        /// </summary>
        public ICommand LostFocusCommand => this.lostFocusCommand ?? (this.lostFocusCommand = new RelayCommand(SubmitValidtionRule));

        private ICommand lostFocusCommand;

        /// <summary>
        /// 输入
        /// </summary>
        public ICommand TextChangedCommand => this.textChangedCommand ?? (this.textChangedCommand = new RelayCommand(FormatFndsTxnDcAmtDisplay));

        /// <summary>
        /// Backing field for TextChangedCommand, which runs FormatFndsTxnDcAmtDisplay and, like the
        /// other commands, is built once on first read.
        /// </summary>
        private ICommand textChangedCommand;
        #endregion

        /// <summary>
        /// 数据验证
        /// </summary>
        protected override void SetValidtionRule()
        {
            //数据验证
            this.RuleSet(submitRuleControl, () =>
            {
                //申报金额：为空校验
                this.RuleFor(() => FndsTxnDcAmtDisplay)
                .When(() =>
                {
                    // Each When predicate returns true in the failing case its message names; here
                    // that case is a null, empty or whitespace-only amount.
                    return string.IsNullOrWhiteSpace(FndsTxnDcAmtDisplay);
                })
                .WithMessge("申报金额不能为空!");
                //申报金额：格式校验
                this.RuleFor(() => FndsTxnDcAmtDisplay)
                .When(() =>
                {
                    // This rule is checked only when the amount isn't blank, so an empty field
                    // reports just the empty message. Both ASCII and full-width commas are removed
                    // first, so text that formatting gave separators, such as 1,000.00, is judged
                    // as 1000.00.
                    return !string.IsNullOrWhiteSpace(FndsTxnDcAmtDisplay) && !VerificationUtils.IsFndsTxnDcAmt(FndsTxnDcAmtDisplay.Replace(",","").Replace("，",""));
                })
                .WithMessge("申报金额格式错误!");
                //本方名称：为空校验
                this.RuleFor(() => FnMkTnOpntID)
                .When(() =>
                {
                    // The rule checks FnMkTnOpntID, the code, not FnMkTnOpntNm, so a name without
                    // a code still fails.
                    return string.IsNullOrWhiteSpace(FnMkTnOpntID);
                })
                .WithMessge("本方名称不能为空!");
            });
        }

        /// <summary>
        /// 数据提交验证
        /// </summary>
        public void SubmitValidtionRule()
        {
            // Runs the same check as SubmitValidtion but drops the result, since RelayCommand
            // needs a method that returns nothing.
            this.Validate(submitRuleControl);
        }

        public bool SubmitValidtion()
        {
            // Returns whatever Validate reports for the submit rule set.
            return this.Validate(submitRuleControl);
        }

        /// <summary>
        /// 申报金额输入格式化
        /// </summary>
        private void FormatFndsTxnDcAmtDisplay()
        {
            // Null is turned into an empty string first so Replace is never called on null; both
            // the ASCII comma and the full-width comma are stripped.
            string fndsTxnDcAmt = (FndsTxnDcAmtDisplay ?? string.Empty).Replace(",","").Replace("，","");
            
            // The && short-circuits, so the Replace calls on the right only run for a non-blank
            // value. When the amount is blank or fails IsFndsTxnDcAmt, nothing changes and the
            // text stays as typed.
            if (!string.IsNullOrWhiteSpace(FndsTxnDcAmtDisplay) && VerificationUtils.IsFndsTxnDcAmt(FndsTxnDcAmtDisplay.Replace(",", "").Replace("，", "")))
            {
                // Example: a typed 1234567.5 is parsed to a decimal and written back as
                // 1,234,567.50 under a culture that groups with commas, since N2 adds group
                // separators and two decimals.
                FndsTxnDcAmtDisplay = string.Format("{0:N2}",fndsTxnDcAmt.ToNullableDecimal());
            }
        }
    }
}
