/*
 * Shows the read-only detail of one forward or swap inquiry record, identified by the ID passed to
 * the constructor, and lets the user go on to price it. When the view loads, LoadData asks the
 * foreign-exchange service for the record, takes the first transaction detail and copies its raw
 * codes into properties. Each code setter also raises a change notification for a companion
 * display property, which turns the code into a name through ParamHandler on every read.
 * SetCurrencyAccountAmount decides which account and amount fill the currency 1 and currency 2
 * slots, using the business type and the two currency codes. InquiryCommand opens a delivery or
 * forward inquiry dialog, chosen by the trading purpose code, and closes this window with a true
 * result when that dialog is confirmed; CancelCommand closes it with false.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class FwdMarketPriceInquiryDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Returned by the can-execute delegate of InquiryCommand; no shown code assigns it again
        /// after this initializer.
        /// </summary>
        private bool CanExecute = true;

        /// <summary>
        /// One service instance per view model; LoadData uses it for the single detail request.
        /// </summary>
        private IForeignExChangeBllService service = new ForeignExChangeBllService();
        #region 属性
        /// <summary>
        /// Record ID taken from the constructor; it is sent in the detail request, handed to the
        /// inquiry dialog's view model and shown in the cancel reminder.
        /// </summary>
        private string FxTnARID;
        /// <summary>
        /// 交易方式 远期/掉期
        /// </summary>
        private string FnMkTnTpCd;
        /// <summary>
        /// Raw product type code. ProductType has no storage of its own, so this setter must notify
        /// it for the bound name to refresh.
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get
            {
                return this.frCltFxTnPDTpCd;
            }
            set
            {
                this.Set("FrCltFxTnPDTpCd", ref this.frCltFxTnPDTpCd, value);
                base.RaisePropertyChanged("ProductType");
            }
        }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType
        {
            get
            {
                // Maps the current code to a name through parameter table "129562"; the lookup
                // runs again on each read, so it always follows the stored code.
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129562", this.FrCltFxTnPDTpCd);
            }
        }
        /// <summary>
        /// Trading purpose code. Besides feeding TradingPurpose, InquiryCommand tests it against
        /// the constant lists to pick which dialog to open.
        /// </summary>
        public string TxnPpsCd
        {
            get
            {
                return this.txnPpsCd;
            }
            set
            {
                this.Set("TxnPpsCd", ref this.txnPpsCd, value);
                base.RaisePropertyChanged("TradingPurpose");
            }
        }
        /// <summary>
        /// 交易目的
        /// </summary>
        public string TradingPurpose
        {
            get
            {
                // A null, empty or whitespace code shows 新签交易 and skips the lookup. For example,
                // both null and "  " give that text.
                if (string.IsNullOrWhiteSpace(this.TxnPpsCd))
                {
                    return "新签交易";
                }
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxTnPpsCd, this.TxnPpsCd);
            }
        }
        /// <summary>
        /// Price determination mode code; its setter notifies UnitType, which holds the matching
        /// name.
        /// </summary>
        public string FXPrcDetrModCd
        {
            get
            {
                return this.fXPrcDetrModCd;
            }
            set
            {
                this.Set("FXPrcDetrModCd", ref this.fXPrcDetrModCd, value);
                base.RaisePropertyChanged("UnitType");
            }
        }
        /// <summary>
        /// 单位类型
        /// </summary>
        public string UnitType
        {
            get
            {
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, this.FXPrcDetrModCd);
            }
        }
        /// <summary>
        /// Business type code. All four label properties test it for "03" or "06", so the setter
        /// renotifies them together with BusinessType whenever it changes.
        /// </summary>
        public string FnMktBsnTpCd
        {
            get
            {
                return this.fnMktBsnTpCd;
            }
            set
            {
                this.Set("FnMktBsnTpCd", ref this.fnMktBsnTpCd, value);
                base.RaisePropertyChanged("BusinessType");
                base.RaisePropertyChanged("Currency1AccountLabel");
                base.RaisePropertyChanged("Currency2AccountLabel");
                base.RaisePropertyChanged("Currency1AmountLabel");
                base.RaisePropertyChanged("Currency2AmountLabel");
            }
        }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType
        {
            get
            {
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", this.FnMktBsnTpCd);
            }
        }
        /// <summary>
        /// Private and set only by LoadData, which falls back to a second field of the detail when
        /// the first is blank.
        /// </summary>
        private string FrCltFxTnDlFndsCharCd
        {
            get
            {
                return this.frCltFxTnDlFndsCharCd;
            }
            set
            {
                this.Set("FrCltFxTnDlFndsCharCd", ref this.frCltFxTnDlFndsCharCd, value);
                base.RaisePropertyChanged("ProjectType");
            }
        }
        /// <summary>
        /// 项目类型
        /// </summary>
        public string ProjectType
        {
            get
            {
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", this.FrCltFxTnDlFndsCharCd);
            }
        }
        /// <summary>
        /// 币种对
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return this.currencyPair;
            }
            set
            {
                this.Set("CurrencyPair", ref this.currencyPair, value);
            }
        }
        /// <summary>
        /// Direction code of currency 1; its setter notifies Currency1Direction so the looked-up
        /// name follows it.
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return this.fnMkTnDrcCd;
            }
            set
            {
                this.Set("FnMkTnDrcCd", ref this.fnMkTnDrcCd, value);
                base.RaisePropertyChanged("Currency1Direction");
            }
        }
        /// <summary>
        /// 币种1方向
        /// </summary>
        public string Currency1Direction
        {
            get
            {
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, this.FnMkTnDrcCd);
            }
        }
        /// <summary>
        /// 近端交割日期
        /// </summary>
        public string NearDeliveryDate
        {
            // The stored string stays exactly as the service sent it. The getter reformats it to
            // yyyy/MM/dd on each read through ParseExactValueToStr, with null as the source format
            // argument.
            get
            {
                return this.nearDeliveryDate.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                // Set compares the new value with the raw stored string, not with the formatted
                // text the getter returns.
                this.Set("NearDeliveryDate", ref this.nearDeliveryDate, value);
            }
        }
        /// <summary>
        /// 远端交割日期
        /// </summary>
        public string DistalDeliveryDate
        {
            get
            {
                return this.distalDeliveryDate.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                this.Set("DistalDeliveryDate", ref this.distalDeliveryDate, value);
            }
        }
        /// <summary>
        /// 币种1账号
        /// </summary>
        public string Currency1Account
        {
            get
            {
                return this.currency1Account;
            }
            set
            {
                this.Set("Currency1Account", ref this.currency1Account, value);
            }
        }
        /// <summary>
        /// 币种2账号
        /// </summary>
        public string Currency2Account
        {
            get
            {
                return this.currency2Account;
            }
            set
            {
                this.Set("Currency2Account", ref this.currency2Account, value);
            }
        }
        /// <summary>
        /// 币种1交易金额
        /// </summary>
        public string Currency1Amount
        {
            get
            {
                // The amount shows only when it parses to a decimal above zero. When
                // ToNullableDecimal gives null, GetValueOrDefault gives 0, so the getter returns
                // null and the field is blank. For example "0" gives null, while "1500" goes
                // through FormatMoney with two decimals.
                if (this.currency1Amount.ToNullableDecimal().GetValueOrDefault() > 0m)
                {
                    return this.currency1Amount.FormatMoney(2, "");
                }
                return null;
            }
            set
            {
                this.Set("Currency1Amount", ref this.currency1Amount, value);
            }
        }
        /// <summary>
        /// 币种2交易金额
        /// </summary>
        public string Currency2Amount
        {
            get
            {
                // Same rule as Currency1Amount: only a value parsing above zero is formatted, and
                // any other value gives null.
                if (this.currency2Amount.ToNullableDecimal().GetValueOrDefault() > 0m)
                {
                    return this.currency2Amount.FormatMoney(2, "");
                }
                return null;
            }
            set
            {
                this.Set("Currency2Amount", ref this.currency2Amount, value);
            }
        }
        /// <summary>
        /// 币种1账户
        /// </summary>
        public string Currency1AccountLabel
        {
            get
            {
                // Business types 03 and 06 label the slots as currency 1 and 2. Any other type,
                // null included, labels them as foreign and RMB, which matches the reordering in
                // SetCurrencyAccountAmount.
                if (this.FnMktBsnTpCd == "03" || this.FnMktBsnTpCd == "06")
                {
                    return "币种1账号：";
                }
                return "外币账号：";
            }
        }
        /// <summary>
        /// 币种2账户
        /// </summary>
        public string Currency2AccountLabel
        {
            get
            {
                // Same business-type test as Currency1AccountLabel; the four label getters must
                // agree so that each label matches the value placed in its slot.
                if (this.FnMktBsnTpCd == "03" || this.FnMktBsnTpCd == "06")
                {
                    return "币种2账号：";
                }
                return "人民币账号：";
            }
        }
        /// <summary>
        /// 币种1金额
        /// </summary>
        public string Currency1AmountLabel
        {
            get
            {
                if (this.FnMktBsnTpCd == "03" || this.FnMktBsnTpCd == "06")
                {
                    return "币种1金额：";
                }
                return "外币金额：";
            }
        }
        /// <summary>
        /// 币种2金额
        /// </summary>
        public string Currency2AmountLabel
        {
            get
            {
                if (this.FnMktBsnTpCd == "03" || this.FnMktBsnTpCd == "06")
                {
                    return "币种2金额：";
                }
                return "人民币金额：";
            }
        }
        /// <summary>
        /// 统计编码
        /// </summary>
        public string StatisticalCode
        {
            get
            {
                return this.statisticalCode;
            }
            set
            {
                // This overload takes the property name from the lambda expression rather than
                // from a string literal.
                base.Set<string>(() => this.StatisticalCode, ref this.statisticalCode, value);
            }
        }

        /// <summary>
        /// 国际交易编码
        /// </summary>
        public string InternationalTransactionCode
        {
            get
            {
                return this.internationalTransactionCode;
            }
            set
            {
                base.Set<string>(() => this.InternationalTransactionCode, ref this.internationalTransactionCode, value);
            }
        }
        /// <summary>
        /// Private settlement use code set only by LoadData; its setter notifies SettlementPurpose.
        /// </summary>
        private string SAFEExStUseCd
        {
            get
            {
                return this.sAFEExStUseCd;
            }
            set
            {
                this.Set("SAFEExStUseCd", ref this.sAFEExStUseCd, value);
                base.RaisePropertyChanged("SettlementPurpose");
            }
        }
        public string SettlementPurpose
        {
            get
            {
                // Maps the settlement use code to its name through parameter table "123243".
                return Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", this.SAFEExStUseCd);
            }
        }
        /// <summary>
        /// 结售汇用途详细描述
        /// </summary>
        public string DetailedUse
        {
            get
            {
                return this.detailedUse;
            }
            set
            {
                base.Set<string>(() => this.DetailedUse, ref this.detailedUse, value);
            }
        }
        public string InstructionsNo
        {
            get
            {
                return this.instructionsNo;
            }
            set
            {
                base.Set<string>(() => this.InstructionsNo, ref this.instructionsNo, value);
            }
        }
        /// <summary>
        /// 附言
        /// </summary>
        public string Digest
        {
            get
            {
                return this.digest;
            }
            set
            {
                base.Set(() => this.Digest, ref this.digest, value);
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                base.Set(() => this.Remarks, ref this.remarks, value);
            }
        }
        /// <summary>
        /// 录入柜员
        /// </summary>
        public string Trader
        {
            get
            {
                return this.trader;
            }
            set
            {
                this.Set("Trader", ref this.trader, value);
            }
        }
        /// <summary>
        /// 复核柜员
        /// </summary>
        public string Reviewer
        {
            get
            {
                return this.reviewer;
            }
            set
            {
                this.Set("Reviewer", ref this.reviewer, value);
            }
        }
        public string Authorizer
        {
            get
            {
                return this.authorizer;
            }
            set
            {
                this.Set("Authorizer", ref this.authorizer, value);
            }
        }
        private string frCltFxTnPDTpCd;
        private string txnPpsCd;
        private string fXPrcDetrModCd;
        private string fnMktBsnTpCd;
        private string frCltFxTnDlFndsCharCd;
        private string currencyPair;
        private string fnMkTnDrcCd;
        private string nearDeliveryDate;
        private string distalDeliveryDate;
        private string currency1Account;
        private string currency2Account;
        private string currency1Amount;
        private string currency2Amount;
        private string statisticalCode;
        private string internationalTransactionCode;
        private string sAFEExStUseCd;
        private string detailedUse;
        private string instructionsNo;
        private string digest;
        private string remarks;
        private string trader;
        private string reviewer;
        private string authorizer;
        private Visibility settlementVisibility;
        /// <summary>
        /// Set only at the end of LoadData, from the trade type code.
        /// </summary>
        public Visibility SettlementVisibility { get => settlementVisibility; set => Set("SettlementVisibility", ref settlementVisibility, value); }
        #endregion
        #region 构造方法
        /// <summary>
        /// Only stores the record ID. No data is fetched until ViewLoaded runs.
        /// </summary>
        public FwdMarketPriceInquiryDetailViewModel(string fxTnARID)
        {
            FxTnARID = fxTnARID;
        }
        #endregion
        #region Event

        /// <summary>
        /// Sets the window title, then runs LoadData inside SafeLoadOperation, so the fetch starts
        /// only after the view has loaded.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Title = "详细信息-待询价交易";
            this.SafeLoadOperation(delegate
            {
                LoadData();
            });
        }
        #endregion
        #region 加载数据
        /// <summary>
        /// Builds a request with the stored ID, calls the service, and copies the first transaction
        /// detail into the bound properties.
        /// </summary>
        private void LoadData()
        {
            RequestA0551E512 request = new RequestA0551E512();
            request.FxTnARID = FxTnARID;
            ResponseA0551E512 resonse = new ResponseA0551E512();
            try
            {
                resonse = service.GetInquirySheetDetail(request);
            }
            catch (Exception ex)
            {

                // When the service call throws, the exception goes to ExManager with the
                // transaction code and a message window. The method then returns, so every
                // property keeps its default value.
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551E512", new ExceptonMessageWindow());
                return;
            }
            // A null response, a null group or an empty group ends loading without any message,
            // and the view stays empty. When the group holds several details, only the first is
            // used.
            if (resonse == null || resonse.TransactionDetailGroup == null || resonse.TransactionDetailGroup.Count <= 0)
            {
                return;
            }
            TransactionDetail transactionDetail = resonse.TransactionDetailGroup.First();
            // Each assignment goes through a property setter, so the matching display name and
            // label properties are notified as the values arrive.
            FrCltFxTnPDTpCd = transactionDetail.FrCltFxTnPDTpCd;
            TxnPpsCd = transactionDetail.TxnPpsCd;
            FXPrcDetrModCd = transactionDetail.FXPrcDetrModCd;
            FnMktBsnTpCd = transactionDetail.FnMktBsnTpCd;
            // When the first funds-character code is null, empty or whitespace, the second one is
            // used instead.
            FrCltFxTnDlFndsCharCd = string.IsNullOrWhiteSpace(transactionDetail.FrCltFxTnDlFndsCharCd) ? transactionDetail.FrCltFxTnNEFndsCharCd : transactionDetail.FrCltFxTnDlFndsCharCd ;
            CurrencyPair = transactionDetail.CcyPairEngShtNm;
            FnMkTnDrcCd = transactionDetail.FnMkTnDrcCd;
            NearDeliveryDate = transactionDetail.NrEndDlvDt;
            DistalDeliveryDate = transactionDetail.DstlDlvDt;
            // SetCurrencyAccountAmount reads the business type and currency codes from the detail
            // itself, not from the properties set above.
            SetCurrencyAccountAmount(transactionDetail);
            // Stored in a plain field with no notification; its only use here is the visibility
            // test below.
            FnMkTnTpCd = transactionDetail.FnMkTnTpCd;
            // Joins two parts of the statistical code. String concatenation treats a null part as
            // empty, so "A" + null gives "A".
            StatisticalCode = transactionDetail.StatCdNmSbjCharCd + transactionDetail.StatCdNmSBdyCharCd;
            InternationalTransactionCode = transactionDetail.SAFETxnID;
            SAFEExStUseCd = transactionDetail.SAFEExStUseCd;
            DetailedUse = transactionDetail.ExStDtlUseDsc;
            InstructionsNo = transactionDetail.SAFEBtchPtsIDDsc;
            Remarks = transactionDetail.Rmrk;
            Digest = transactionDetail.SmyCd;
            Trader = transactionDetail.TxnTrID;
            Reviewer = transactionDetail.RvwTrID;
            Authorizer = transactionDetail.AhnTrID;
            // Only the exact code "00001000" makes the section visible. Any other value, null
            // included, collapses it.
            SettlementVisibility = FnMkTnTpCd == "00001000" ? Visibility.Visible : Visibility.Collapsed;

        }
        /// <summary>
        /// 获取人民币账户与外币账户以及金额
        /// </summary>
        /// <param name="transactiondetail"></param>
        public void SetAccountRMBandForeign(TransactionDetail transactiondetail)
        {
            if (transactiondetail.CmdtyCcyCd == "156" || transactiondetail.CmdtyCcyCd == "A04" || transactiondetail.ValCcyCd == "156" || transactiondetail.ValCcyCd == "A04")
            {

            }
        }
        /// <summary>
        /// 对客户业务将币种1和币种2换位置
        /// </summary>
        /// <param name="transactiondetail"></param>
        private void SetCurrencyAccountAmount(TransactionDetail transactiondetail)
        {

            #region 判断人民排与外汇账户的位置
            // Business types 03 and 06 keep the service order: currency 1 fields go to slot 1 and
            // currency 2 fields to slot 2.
            if (transactiondetail.FnMktBsnTpCd == "03" || transactiondetail.FnMktBsnTpCd == "06")
            {
                Currency1Account = transactiondetail.FrCltFxTnDslCcy1AccNo;
                Currency2Account = transactiondetail.FrCltFxTnDslCcy2AccNo;
                Currency1Amount = transactiondetail.FrCltFxTnCcy1DstlAmt;
                Currency2Amount = transactiondetail.FrCltFxTnCcy2DstlAmt;
            }
            else
            {
                // When the commodity currency code is 156 or A04, the two sides are swapped. For
                // example, Ccy1 account "X" and Ccy2 account "Y" give Currency1Account "Y" and
                // Currency2Account "X", and the amounts swap the same way.
                if (transactiondetail.CmdtyCcyCd == "156" || transactiondetail.CmdtyCcyCd == "A04")
                {
                    Currency1Account = transactiondetail.FrCltFxTnDslCcy2AccNo;
                    Currency2Account = transactiondetail.FrCltFxTnDslCcy1AccNo;
                    Currency1Amount = transactiondetail.FrCltFxTnCcy2DstlAmt;
                    Currency2Amount = transactiondetail.FrCltFxTnCcy1DstlAmt;
                }
                else
                {
                    // When only the value currency code is 156 or A04, the service order is kept.
                    // When neither code matches, none of the four properties is assigned and they
                    // keep their earlier values.
                    if (transactiondetail.ValCcyCd == "156" || transactiondetail.ValCcyCd == "A04")
                    {
                        Currency1Account = transactiondetail.FrCltFxTnDslCcy1AccNo;
                        Currency2Account = transactiondetail.FrCltFxTnDslCcy2AccNo;
                        Currency1Amount = transactiondetail.FrCltFxTnCcy1DstlAmt;
                        Currency2Amount = transactiondetail.FrCltFxTnCcy2DstlAmt;
                    }
                }
            }
            #endregion
            // Runs after every branch, including when no branch assigned the amounts; the stored
            // amounts are replaced with their two-decimal formatted form.
            Currency1Amount = Currency1Amount.FormatMoney(2, "");
            Currency2Amount = Currency2Amount.FormatMoney(2, "");
        }

        private ICommand inquiryCommand;

        /// <summary>
        /// The command is created on first read and cached in inquiryCommand, so every binding gets
        /// the same instance.
        /// </summary>
        public ICommand InquiryCommand
        {
            get
            {
                return this.inquiryCommand ?? (inquiryCommand = new RelayCommand(delegate ()
                {
                    BaseWindow baseWindow;
                    BaseViewModel baseViewModel;
                    // The Delivery list is tested first, so a code in both lists opens the
                    // delivery window in mode "03". The Exhibition list opens it in mode "07", and
                    // a code in neither list opens the forward inquiry window.
                    if (Constants.Delivery_TradingPurposeCdList.Contains(TxnPpsCd))
                    {
                        baseWindow = new PriceInquiryDeliverWindow();
                        baseViewModel = new PriceInquiryDeliverViewModel(FxTnARID, String.Empty, "03");
                        baseWindow.DataContext = baseViewModel;
                    }
                    else if (Constants.Exhibition_TradingPurposeCdList.Contains(TxnPpsCd))
                    {
                        baseWindow = new PriceInquiryDeliverWindow();
                        baseViewModel = new PriceInquiryDeliverViewModel(FxTnARID, String.Empty, "07");
                        baseWindow.DataContext = baseViewModel;
                    }
                    else
                    {
                        baseWindow = new PriceInquiryForwarWindow();
                        baseViewModel = new ForwarPriceInquiryViewModel(FxTnARID);
                        baseWindow.DataContext = baseViewModel;
                    }
                    // ShowDialog blocks until the dialog closes. Only an explicit true counts as
                    // confirmed; false or null leads to the cancel reminder, which shows the
                    // record ID.
                    bool? confirm = baseWindow.ShowDialog();
                    if (confirm.HasValue && confirm.Value)
                    {
                        // Setting DialogResult on a window opened with ShowDialog closes it, so
                        // the detail window closes with a true result after a confirmed inquiry.
                        Window.DialogResult = true;
                    }
                    else
                    {
                        Dictionary<string, string> parametres = new Dictionary<string, string>();
                        parametres.Add("业务编号：", FxTnARID);
                        // The reminder has only an OK button, and its result is not read; this
                        // window stays open after the inquiry dialog is cancelled.
                        ConfirmMessageBox.ShowAttach("询价取消", "为保证您的交易能在交割日顺利交割，请在当日完成询价！", parametres, null, MessageBoxButton.OK);
                    }
                }
                , () => CanExecute));
            }
        }

        private ICommand cancelCommand;

        public ICommand CancelCommand
        {
            get
            {
                // Created on first read and cached. With no can-execute predicate, RelayCommand
                // treats the command as always executable.
                return this.cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        private void OnCancelAction()
        {
            // Setting DialogResult to false closes a window shown with ShowDialog and tells the
            // caller that nothing was done.
            Window.DialogResult = false;
        }

        #endregion

    }
}
