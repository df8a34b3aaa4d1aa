/*
 * Backs the page for entering and submitting a foreign-exchange trade; the input fields and helper
 * checks come from the base class. UnitType selects one of three validation rule sets:
 * UnitTypeChange maps it to Rulemessage, and SetValidtionRule registers the sets under those
 * names. OnPageSubmitCmd re-selects the rule set, validates, and runs the base-class account,
 * cutoff, freeze and quota checks. It then builds the service request with CreateA0551EA10 and a
 * display copy with CreateDocumentInfo, and shows both in a confirmation window. After the user
 * confirms, the page is reset. ViewLoaded can prefill the direction, pair and accounts from an
 * existing record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A0551E653;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA21;
using Velritor.Plugin.Foreign.Model;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.Utils;
using System.Data;
using Allemex.Communication.VO.P8.A0551E656;
using System.Linq.Expressions;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    ///外汇交易视图模型
    /// </summary>
    public class ForeignExchangTransactionCtrViewModel : BaseExChangeCtrViewModel
    {
        /// <summary>
        /// 客户类型交易
        /// </summary>
        private readonly string AuthRuleSet01 = "newAuthRuleSet01";
        /// <summary>
        /// 订单类型交易
        /// </summary>
        private readonly string AuthRuleSet10 = "newAuthRuleSet10";
        /// <summary>
        /// 锁价交易
        /// </summary>
        private readonly string AuthRuleSet06 = "newAuthRuleSet06";
        /// <summary>
        /// 当前交易方式规则
        /// </summary>
        private string Rulemessage = "newAuthRuleSet01";
        /// <summary>
        /// 报单信息
        /// </summary>
        private string SubmissionInfo = "";
        /// <summary>
        /// Backing field for Width1. It starts out null.
        /// </summary>
        private int? width1;

        /// <summary>
        /// 控件宽度
        /// </summary>
        public int? Width1
        {
            get { return width1; }
            // The stored width only ever grows. With width1 at 100, setting 80 is ignored and
            // setting 120 stores 120. A null value is ignored.
            set
            {
                if (value != null)
                    if (width1 != value)
                    {
                        int test = 0;
                        if (int.TryParse(value.ToString(), out test))
                        {
                            if (test > width1)
                            {
                                width1 = test;

                            }
                        }
                    }
            }
        }
        
        /// <summary>
        /// 交易方向描述
        /// </summary>
        public string FnMkTnDrcCdDesc
        {
            // Codes other than "01" and "02", and an empty code, give an empty label.
            // FnMkTnDrcCdChange raises the change notification for this computed property.
            get
            {
                string s = string.Empty;
                if (!string.IsNullOrEmpty(FnMkTnDrcCd))
                {
                    if (FnMkTnDrcCd == "01")
                        s = "买入";
                    if (FnMkTnDrcCd == "02")
                        s = "卖出";
                }
                return s;
            }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public ForeignExchangTransactionCtrViewModel()
            : base()
        {

        }
        ICommand pageSubmitCmd;
        /// <summary>
        /// 交易提交事件
        /// </summary>
        public ICommand PageSubmitCmd
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return pageSubmitCmd ?? (pageSubmitCmd = new RelayCommand(OnPageSubmitCmd));
            }
        }
        /// <summary>
        /// 视图加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The prefill runs only when the isload flag is not set.
            if (!isload)
            {
                try
                {
                    // Only when an arrangement ID is supplied: UnitType is forced to "01", and
                    // direction, pair and both accounts are copied from the single-record query. A
                    // failed query is reported and the page stays empty.
                    if (!string.IsNullOrEmpty(FrCltFnMkTnARID))
                    {
                        UnitType = "01";
                        RequestA0551E653 request = new RequestA0551E653();
                        request.FrCltFnMkTnARID = FrCltFnMkTnARID;
                        var response = largerSerive.SelectSingle(request);
                        FnMkTnDrcCd = response.FnMkTnDrcCd;
                        CurrencyPair = response.CcyPairEngShtNm;
                        CurrencyAccount1 = response.FrCltFxTnDslCcy1AccNo;
                        CurrencyAccount2 = response.FrCltFxTnDslCcy2AccNo;
                    }

                }
                catch (Exception ex)
                {

                    ExManager.ProcessException(ex, "A0551E653大额额度明细查询失败", new ExceptonMessageWindow());

                }
            }
        }

        /// <summary>
        /// 设置交易信息规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Registers three rule sets under the names held in AuthRuleSet01, AuthRuleSet10 and
            // AuthRuleSet06. OnPageSubmitCmd validates only the set named by Rulemessage. Each
            // When lambda gives the condition under which its message applies, for example a blank
            // currency pair.
            base.SetValidtionRule();
            //客户类型规则
            RuleSet(AuthRuleSet01, () =>
            {
                RuleFor(() => CurrencyPair).When(() => String.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                RuleFor(() => FnMkTnDrcCd).When(() => String.IsNullOrWhiteSpace(FnMkTnDrcCd)).WithMessge("交易方向不能为空");
                RuleFor(() => DstlTxnDdlnCd).When(() => String.IsNullOrWhiteSpace(DstlTxnDdlnCd)).WithMessge("交易期限不能为空");
                RuleFor(() => CurrencyAccount1).When(() => String.IsNullOrWhiteSpace(CurrencyAccount1)).WithMessge("账号1不能为空");
                RuleFor(() => CurrencyAccount2).When(() => String.IsNullOrWhiteSpace(CurrencyAccount2)).WithMessge("账号2不能为空");
            });
            //订单类型规则
            RuleSet(AuthRuleSet10, () =>
            {
                RuleFor(() => CurrencyPair).When(() => String.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                RuleFor(() => FnMkTnDrcCd).When(() => String.IsNullOrWhiteSpace(FnMkTnDrcCd)).WithMessge("交易方向不能为空");
                RuleFor(() => DstlTxnDdlnCd).When(() => String.IsNullOrWhiteSpace(DstlTxnDdlnCd)).WithMessge("交易期限不能为空");
                RuleFor(() => CurrencyAccount1).When(() => String.IsNullOrWhiteSpace(CurrencyAccount1)).WithMessge("账号1不能为空");
                RuleFor(() => CurrencyAccount2).When(() => String.IsNullOrWhiteSpace(CurrencyAccount2)).WithMessge("账号2不能为空");
                // How to handle an insufficient balance is required only when the trade term code
                // is "39".
                RuleFor(() => InsufficientBalance).When(() => DstlTxnDdlnCd == "39" && String.IsNullOrWhiteSpace(InsufficientBalance)).WithMessge("余额不足不能为空");
                RuleFor(() => CutoffTime).When(() => CutoffTime == null).WithMessge("截止时间不能为空");
                RuleFor(() => PdOrdTpCd).When(() => String.IsNullOrWhiteSpace(PdOrdTpCd)).WithMessge("订单类型不能为空");
                // A take-profit price is required for order types "05" and "02", and a stop-loss
                // price for "06" and "02". CheckPdOrdTpCd applies the same pairing with its own
                // messages.
                RuleFor(() => StopEarningsPice).When(() => (PdOrdTpCd == "05" || PdOrdTpCd == "02") && StopEarningsPice == null).WithMessge("订单类型为止盈时,止盈价格不能为空");
                RuleFor(() => StopLossPice).When(() => (PdOrdTpCd == "06" || PdOrdTpCd == "02") && StopLossPice == null).WithMessge("订单类型为止损时,止损价格不能为空");
            });
            //锁价交易规则
            RuleSet(AuthRuleSet06, () =>
            {
                RuleFor(() => CurrencyPair).When(() => String.IsNullOrWhiteSpace(CurrencyPair)).WithMessge("货币对不能为空");
                RuleFor(() => FnMkTnDrcCd).When(() => String.IsNullOrWhiteSpace(FnMkTnDrcCd)).WithMessge("交易方向不能为空");
                RuleFor(() => DstlTxnDdlnCd).When(() => String.IsNullOrWhiteSpace(DstlTxnDdlnCd)).WithMessge("交易期限不能为空");
                RuleFor(() => CurrencyAccount1).When(() => String.IsNullOrWhiteSpace(CurrencyAccount1)).WithMessge("账号1不能为空");
                RuleFor(() => CurrencyAccount2).When(() => String.IsNullOrWhiteSpace(CurrencyAccount2)).WithMessge("账号2不能为空");
                RuleFor(() => IntentionalPrice).When(() => IntentionalPrice == null).WithMessge("意向价格不能为空");
            });
        }
        /// <summary>
        /// 构建提交请求数据
        /// </summary>
        /// <returns></returns>
        private RequestA0551EA10 CreateA0551EA10()
        {
            RequestA0551EA10 request = new RequestA0551EA10();
            request.CstID = CstID;
            request.IPNm = Environments.Instance.CurCompany.CompanyNm;
            request.FrCltFxTnPDTpCd = "02";
            request.FnMktBsnTpCd = "03";
            request.FnMkTnDrcCd = FnMkTnDrcCd; //交易方向
            request.FrCltFxTnPDTpCd = FrCltFxTnPDTpCd; //交易类型
            request.CcyPairEngShtNm = CurrencyPair; //交易货币对
            // Looks up the chosen pair in CurrencyPairList to fill the commodity and valuation
            // currency codes. This is skipped when no pair is chosen or the list is null or empty.
            if (!string.IsNullOrEmpty(CurrencyPair) && CurrencyPairList != null && CurrencyPairList.Count > 0)
            {
                var pair = CurrencyPairList.Where(a => a.CcyPairEngShtNm == CurrencyPair).First();
                if (pair != null)
                {
                    request.CmdtyCcyCd = pair.CmdtyCcyCd;
                    request.ValCcyCd = pair.ValCcyCd;
                }
            }
            request.Ccy1CshExStCd = AccGroup1.CshExCd; //金融账户1现转汇标识
            request.Ccy2CshExStCd = AccGroup2.CshExCd; //金融账户2现转汇标识
            request.FXPrcDetrModCd = UnitType; //交易方式
            request.TxnTrID = Environments.Instance.CurUser.EntpOprId;
            request.AplyEmpeNm = UserName;
            request.DstlTxnDdlnCd = DstlTxnDdlnCd;//交易期限
            // Both account amounts come from base-class helpers as strings. They are read again
            // below for the large-trade check.
            request.FrCltFxTnCcy1DstlAmt = GetAccountBalance1(); //交易金额
            //账号1
            request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
            request.FrCltFxTnCcy2DstlAmt = GetAccountBalance2();//金融账户2交易金额
            //账号2
            request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
            // The intentional, take-profit and stop-loss prices all go through GetDoubletoString
            // with the same arguments, -1 and 1.
            request.FrCltFxTnCstDstlPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(IntentionalPrice, -1, 1);//客户意向价格
            request.PdOrdTpCd = PdOrdTpCd;
            string EBnkgBigAmtTxnInd = "0";
            request.EBnkgBigAmtTxnInd = EBnkgBigAmtTxnInd; //是否大额交易
            request.MblPhNo = MoveTelNo; //手机号
            request.EntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(StopEarningsPice, -1, 1);//委托价格
            request.StplsEntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(StopLossPice, -1, 1);//止损委托价格
            request.LtstMDlPrc = ""; //最新市场行情价格
            request.BalshrtPcsgTpCd = InsufficientBalance; //余额不足处理方式
            // The cutoff is the date formatted yyyyMMdd followed by Hour, Minute and "00". For
            // example, Hour "15" and Minute "30" append "153000". The field is empty when no
            // cutoff is set.
            request.EdDtTm = CutoffTime == null ? "" : Convert.ToDateTime(CutoffTime).ToString("yyyyMMdd") + Hour + Minute + "00";
            request.ExecTpInd = QualifiedPledge;
            //期权内在风险敞口金额，最大损失=权利金*数量
            request.DrvtInlRskEsrAmt = GetRiskExposure(false);
            request.FnMktOcpLmt = GetRiskExposure(false);
            request.AccID = MarginAccount;
            request.CcyCd = AccGroupMargin.CcyCd;
            request.MrgnCshExStCd = AccGroupMargin.CshExCd;
            request.AvlBal = GetMarginBalance();
            request.FnMktFrzAmt = GetFrozen(false); //冻结保证金 

            // Order-type trades ("10") send no settlement date. For the other types, the chosen
            // SetlDt is formatted yyyyMMdd, and FnMkTnDt is used unchanged when SetlDt is null.
            if (UnitType != "10")
            {
                //这里交易日期
                if (SetlDt != null)
                {
                    request.SetlDt = Convert.ToDateTime(SetlDt).ToString("yyyyMMdd");
                }
                else
                    request.SetlDt = FnMkTnDt;
            }
            // The large-trade check uses account 1's amount and currency, or account 2's when
            // account 1's amount is empty.
            string amt = GetAccountBalance1();
            string ccy = AccGroup1.CcyCd;
            if (amt == string.Empty)
            {
                amt = GetAccountBalance2();
                ccy = AccGroup2.CcyCd;
            }
            // For "01" and "10", the amount is converted by GetDollarAmt with the "840" argument
            // and compared strictly with SingleQuota. A converted 60,000 against "50000" gives
            // "1", and exactly 50,000 gives "0". If the conversion returns double.MinValue or
            // SingleQuota is empty, the method returns null, and OnPageSubmitCmd then shows no
            // confirmation window.
            if (UnitType == "01" || UnitType == "10")
            {
                request.EBnkgBigAmtTxnInd = "0";
                double Value = ForeignHelper.ForeignHelper.Instance.GetDollarAmt(ccy, amt, "840");
                if (Value != double.MinValue && SingleQuota != "")
                {
                    request.EBnkgBigAmtTxnInd = Value > double.Parse(SingleQuota) ? "1" : "0";  //判断是否大额交易
                }
                else
                    return null;
            }
            else if (UnitType == "06")
            {
                // For lock-price trades, the intentional price is set again. The quick lock-price
                // ID is attached only when NotQuickSkip is false and the ID is not empty.
                request.FrCltFxTnCstDstlPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(IntentionalPrice, -1, 1);//客户意向价格
                if (!NotQuickSkip)
                {
                    if (!string.IsNullOrEmpty(QuickLockPriceShrctTnArID))
                    {
                        request.ShrctTnArID = QuickLockPriceShrctTnArID;
                    }
                }
            }
            return request;
        }
        /// <summary>
        /// 构建提交页面数据
        /// </summary>
        /// <returns></returns>
        private DocumentationInfo CreateDocumentInfo()
        {
            // This is a display copy for the confirmation window. It pairs each code with its
            // description, and IsQuickSkip is the inverse of NotQuickSkip.
            DocumentationInfo doc = new DocumentationInfo
            {
                FnMkTnTpCd = FnMkTnTpCd, //交易品种
                UnitType = UnitType,//交易方式
                UnitTypeDesc = UnitTypeDesc,
                PdOrdTpCd = PdOrdTpCd,//订单类型
                PdOrdTpCdDesc = PdOrdTpCdDesc,
                CurrencyPair = CurrencyPair, //交易货币对
                FnMkTnDrcCd = FnMkTnDrcCd,//交易方向
                FnMkTnDrcCdDesc = FnMkTnDrcCdDesc,
                CurrencyAccount1 = CurrencyAccount1,
                CurrencyAccount2 = CurrencyAccount2,
                AccountBalance1 = AccountBalance1,
                AccountBalance2 = AccountBalance2,
                FnMktSplLmt = FnMktSplLmt,
                AplyAmt=AplyAmt,
                StopLossPice = StopLossPice.ToNullableDecimal(),
                StopEarningsPice = StopEarningsPice.ToNullableDecimal(),
                DstlTxnDdlnCd = DstlTxnDdlnCd,
                DstlTxnDdlnCdDesc = DstlTxnDdlnCdDesc,
                InsufficientBalance = InsufficientBalance,
                InsufficientBalanceDesc = InsufficientBalanceDesc,
                CutoffTime = CutoffTime,
                CutoffTimeDesc = CutoffTimeDesc,
                IsQuickSkip = !NotQuickSkip,
                IntentionalPrice = IntentionalPrice.ToNullableDecimal(),
            };
            return doc;
        }
        /// <summary>
        /// 检查订单类型
        /// </summary>
        /// <returns>true--通过验证  false--未通过验证</returns>
        private bool CheckPdOrdTpCd()
        {
            // Returns false after showing a message for the first missing price that the order
            // type requires. Order types other than "05", "06" and "02" always pass.
            bool isFlag = true;
            if (PdOrdTpCd == "05")
            {
                if (!StopEarningsPice.HasValue)
                {
                    isFlag = false;
                    ConfirmMessageBox.Show("订单类型为止盈时,止盈价格不能为空");
                }
            }
            else if (PdOrdTpCd == "06")
            {
                if (!StopLossPice.HasValue)
                {
                    isFlag = false;
                    ConfirmMessageBox.Show("订单类型为止损时,止损价格不能为空");
                }
            }
            else if (PdOrdTpCd == "02")
            {
                if (!StopEarningsPice.HasValue || (!StopLossPice.HasValue))
                {
                    isFlag = false;
                    ConfirmMessageBox.Show("订单类型为双向时,止盈、止损价格都不能为空");
                }
            }
            return isFlag;
        }
        /// <summary>
        /// 交易方向变更
        /// </summary>
        protected override void FnMkTnDrcCdChange()
        {
            // Lets bindings re-read the computed direction label after the direction code changes.
            RaisePropertyChanged("FnMkTnDrcCdDesc");
        }
        /// <summary>
        /// 交易方式变更，切换校验规则
        /// </summary>
        protected override void UnitTypeChange()
        {
            // Codes other than "01", "10" and "06" leave Rulemessage as it was; it starts as the
            // AuthRuleSet01 name.
            if (UnitType == "01")
            {
                Rulemessage = AuthRuleSet01;
            }
            else if (UnitType == "10")
            {
                Rulemessage = AuthRuleSet10;
            }
            else if (UnitType == "06")
            {
                Rulemessage = AuthRuleSet06;
            }
        }
        /// <summary>
        /// 交易提交操作
        /// </summary>
        public void OnPageSubmitCmd()
        {
            // Re-derives Rulemessage from the current UnitType immediately before validation, so
            // the checked rule set always matches it.
            UnitTypeChange();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The three validations short-circuit in order. Only the first fills dict with
            // messages, and the else branch shows just the first message in dict.
            if (Validate(Rulemessage, ref dict) && Validate(newRiskRuleSet) && Validate(PriceValidationRule))
            {
                //客户类型检查账户（客户类型要校验两个账户，其他的校验一个账户）
                if (!CheckCurrencyAccount()) return;
                //检查截止日期
                if (!CheckCutoffTime()) return;
                //检查是否符合旗下产品冻结
                if (!CheckFronze()) return;
                //大额实时提交交易额度检查
                if (!CheckCapitalTradingQuota()) return;
                // For "01", RequestA0551E656 is called with "03" before the request is built. For
                // "06" outside quick mode, the current hour must be 9 through 18: 8:59 and 19:00
                // are rejected, 18:59 is allowed.
                if (UnitType == "01")
                {
                    RequestA0551E656("03", "");
                }
                else if (UnitType == "06")
                {
                    if (NotQuickSkip)
                    {
                        DateTime start = TimeUtil.GetCurrentTime();
                        int hour = start.Hour;
                        if (hour < 9 || hour >= 19)
                        {
                            ConfirmMessageBox.Show("锁价交易时间为工作日9：00至19：00，请在该时间段内发起交易！");
                            return;
                        }
                    }
                }
                // A null request skips the confirmation silently; see the large-trade branch of
                // CreateA0551EA10.
                RequestA0551EA10 request = CreateA0551EA10();
                var doc = CreateDocumentInfo();
                if (request != null && doc != null)
                {
                    TradingConfirmWindow cwindow = new TradingConfirmWindow();
                    BasDocumentConfrimViewModel cviewModel = new BasDocumentConfrimViewModel(request, doc);
                    cwindow.DataContext = cviewModel;
                    // Only a confirmed window resets the page. The pair returns to EUR/USD,
                    // CurrencyPairChange runs whether or not the pair changed, NotQuickSkip is
                    // restored to true, and the base submission event is raised. Cancelling keeps
                    // every input.
                    if (cwindow.ShowDialog() == true)
                    {
                        ClearPage();
                        if (CurrencyPair != "EUR/USD")
                        {
                            CurrencyPair = "EUR/USD";
                        }
                        CurrencyPairChange();
                        NotQuickSkip = true;
                        BaseQuickTradeSubmissonEvnet();
                    }
                }
            }
            else
            {
                // Only messages that the selected rule set wrote into dict reach the user, and
                // only the first one.
                var message = dict.Values;
                if (message != null && message.Count > 0)
                {
                    ConfirmMessageBox.Show(message.FirstOrDefault());
                }
            }
        }
    }
}
