/*
 * Shows the detail of one transaction that is waiting for a price inquiry, looked up by its
 * business number. ViewLoaded sets the title and runs LoadData inside SafeLoadOperation. LoadData
 * asks the service for the detail and copies the first transaction detail into the properties.
 * Code-valued setters also raise a change for a paired display property, which resolves the code
 * to a name through ParamHandler on every read. The inquiry command opens one of two windows
 * depending on the trading purpose; its result either closes this dialog with true or shows a
 * reminder. The cancel command closes with false.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SwapMarketPriceInquiryDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// 业务编号
        /// </summary>
        private string FxTnARID;

        /// <summary>
        /// 交易市场类型
        /// </summary>
        private string FnMkTnTpCd;

        /// <summary>
        /// 产品类型
        /// </summary>
        private string frCltFxTnPDTpCd;
        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            // ProductType is computed from this code on each read rather than stored, so the
            // setter must announce it too or the bound display text would stay stale.
            set { Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value); RaisePropertyChanged(() => ProductType); }
        }
        /// <summary>
        /// Resolves the name under source entity id "129562"; the lookup runs again on every
        /// binding read.
        /// </summary>
        public string ProductType { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129562", FrCltFxTnPDTpCd); } }

        /// <summary>
        /// 交易目的
        /// </summary>
        private string txnPpsCd;
        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set { Set(() => TxnPpsCd, ref txnPpsCd, value); RaisePropertyChanged(() => TradingPurpose); }
        }
        //null值界面显示为新签交易
        public string TradingPurpose { get { return !string.IsNullOrWhiteSpace(TxnPpsCd) ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxTnPpsCd, TxnPpsCd) : "新签交易"; } }

        /// <summary>
        /// 单价类型
        /// </summary>
        private string fXPrcDetrModCd;
        public string FXPrcDetrModCd
        {
            get { return fXPrcDetrModCd; }
            set { Set(() => FXPrcDetrModCd, ref fXPrcDetrModCd, value); RaisePropertyChanged(() => UnitType); }
        }
        public string UnitType { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, FXPrcDetrModCd); } }

        /// <summary>
        /// 交易类型
        /// </summary>
        private string fnMktBsnTpCd;
        public string FnMktBsnTpCd
        {
            get { return fnMktBsnTpCd; }
            set { Set(() => FnMktBsnTpCd, ref fnMktBsnTpCd, value); RaisePropertyChanged(() => BusinessType); }
        }
        public string BusinessType { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd); } }

        /// <summary>
        /// 项目类型
        /// </summary>
        private string frCltFxTnDlFndsCharCd;
        /// <summary>
        /// Private, unlike its siblings: only LoadData assigns it, and views see only ProjectType.
        /// </summary>
        private string FrCltFxTnDlFndsCharCd
        {
            get { return frCltFxTnDlFndsCharCd; }
            set { Set(() => FrCltFxTnDlFndsCharCd, ref frCltFxTnDlFndsCharCd, value); RaisePropertyChanged(() => ProjectType); }
        }
        public string ProjectType { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", FrCltFxTnDlFndsCharCd); } }

        /// <summary>
        /// 币种对
        /// </summary>
        private string currencyPair;
        public string CurrencyPair
        {
            get { return currencyPair; }
            set { Set(() => CurrencyPair, ref currencyPair, value); }
        }

        /// <summary>
        /// 本币方向
        /// </summary>
        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); RaisePropertyChanged(() => Currency1NearDirection); }
        }
        public string Currency1NearDirection { get { return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd); } }

        /// <summary>
        /// 近端交割日
        /// </summary>
        private string nearDeliveryDate;
        public string NearDeliveryDate
        {
            // The field keeps the raw response string; the getter reformats it to yyyy/MM/dd on
            // every read, and OnInquiryAction parses that formatted text back with the same
            // pattern.
            get { return nearDeliveryDate.ParseExactValueToStr(null, "yyyy/MM/dd"); }
            set { Set(() => NearDeliveryDate, ref nearDeliveryDate, value); }
        }

        /// <summary>
        /// 远端交割日
        /// </summary>
        private string distalDeliveryDate;
        public string DistalDeliveryDate
        {
            get { return distalDeliveryDate.ParseExactValueToStr(null, "yyyy/MM/dd"); }
            set { Set(() => DistalDeliveryDate, ref distalDeliveryDate, value); }
        }

        /// <summary>
        /// 近端交易货币1帐号
        /// </summary>
        private string currency1Account;
        public string Currency1Account
        {
            get { return currency1Account; }
            set { Set(() => Currency1Account, ref currency1Account, value); }
        }

        /// <summary>
        /// 近端交易货币2帐号
        /// </summary>
        private string currency2Account;
        public string Currency2Account
        {
            get { return currency2Account; }
            set { Set(() => Currency2Account, ref currency2Account, value); }
        }

        /// <summary>
        /// 近端交易货币1金额
        /// </summary>
        private string currency1Amount;
        public string Currency1Amount
        {
            // Yields null unless the stored text converts to a decimal greater than zero; a null
            // nullable compares false, so missing, zero, negative or unparsable amounts all show
            // blank. Positive values are formatted to two decimals.
            get { return currency1Amount.ToNullableDecimal() > 0 ? currency1Amount.FormatMoney(2) : null; }
            set { Set(() => Currency1Amount, ref currency1Amount, value); }
        }

        /// <summary>
        /// 近端交易货币2金额
        /// </summary>
        private string currency2Amount;
        public string Currency2Amount
        {
            get { return currency2Amount.ToNullableDecimal() > 0 ? currency2Amount.FormatMoney(2) : null; }
            set { Set(() => Currency2Amount, ref currency2Amount, value); }
        }

        /// <summary>
        /// 交易员
        /// </summary>
        private string trader;
        public string Trader
        {
            get { return trader; }
            set { Set(() => Trader, ref trader, value); }
        }

        /// <summary>
        /// 复核员
        /// </summary>
        private string reviewer;
        public string Reviewer
        {
            get { return reviewer; }
            set { Set(() => Reviewer, ref reviewer, value); }
        }

        /// <summary>
        /// 授权人
        /// </summary>
        private string authorizer;
        public string Authorizer
        {
            get { return authorizer; }
            set { Set(() => Authorizer, ref authorizer, value); }
        }

        /// <summary>
        /// 结算币种是否可见
        /// </summary>
        private Visibility settlementVisibility;
        /// <summary>
        /// Visibility.Visible is the enum's default, so the settlement area stays visible until
        /// LoadData sets this, including when the response has no detail.
        /// </summary>
        public Visibility SettlementVisibility
        {
            get { return settlementVisibility; }
            set { Set(() => SettlementVisibility, ref settlementVisibility, value); }
        }
        
        private ICommand inquiryCommand;
        public ICommand InquiryCommand
        {
            get
            {
                // Built lazily on first access and then reused; the can-execute predicate reads
                // the CanExecute field each time WPF re-queries it.
                return this.inquiryCommand ?? (this.inquiryCommand = new RelayCommand(this.OnInquiryAction, () => { return this.CanExecute; }));
            }
        }

        private bool CanExecute = true;

        private void OnInquiryAction()
        {
            BaseWindow inquiryWindow;
            BaseViewModel viewModel;
            // The delivery list is checked before the extension list, so a purpose code in both
            // goes to the "06" branch. A null TxnPpsCd goes to whichever branch its list
            // membership decides. Both list branches open the same window and view model type,
            // differing only in the third argument.
            if (Velritor.Plugin.Foreign.Model.Constants.Delivery_TradingPurposeCdList.Contains(TxnPpsCd))
            {
                //交割类产品的交易目的
                inquiryWindow = new Velritor.Plugin.Foreign.View.PriceInquiryDeliverWindow();
                viewModel = new PriceInquiryDeliverViewModel(FxTnARID, string.Empty, "06");
                inquiryWindow.DataContext = viewModel;
            }
            else if (Velritor.Plugin.Foreign.Model.Constants.Exhibition_TradingPurposeCdList.Contains(TxnPpsCd))
            {
                //展期产品的交易目的
                inquiryWindow = new Velritor.Plugin.Foreign.View.PriceInquiryDeliverWindow();
                viewModel = new PriceInquiryDeliverViewModel(FxTnARID, string.Empty, "08");
                inquiryWindow.DataContext = viewModel;
            }
            else
            {
                //询价单 
                inquiryWindow = new Velritor.Plugin.Foreign.View.SwapTradingDocumentPriceConfirmWindow();
                // A purpose found in neither list builds the swap confirmation view model from the
                // values currently shown.
                var swapTradingDocumentPriceConfirmWindowViewModel = new SwapTradingDocumentPriceConfirmWindowViewModel();
                swapTradingDocumentPriceConfirmWindowViewModel.FxTnARID = FxTnARID;
                // This passes the raw direction code, not the display name from the parameter
                // lookup.
                swapTradingDocumentPriceConfirmWindowViewModel.FnMkTnDrcCd = FnMkTnDrcCd;
                // These read the display getters, so conversion works on the two-decimal formatted
                // text, and a non-positive or unparsable amount arrives as null from the getter.
                swapTradingDocumentPriceConfirmWindowViewModel.FrCltFxTnCcy1Amt = Currency1Amount.ToNullableDecimal();
                swapTradingDocumentPriceConfirmWindowViewModel.FrCltFxTnCcy2Amt = Currency2Amount.ToNullableDecimal();
                // Parsed with the same yyyy/MM/dd pattern the date getters emit, so the round trip
                // matches.
                swapTradingDocumentPriceConfirmWindowViewModel.NrEndDlvDt = NearDeliveryDate.ParseDateNullValue("yyyy/MM/dd");
                swapTradingDocumentPriceConfirmWindowViewModel.DstlDlvDt = DistalDeliveryDate.ParseDateNullValue("yyyy/MM/dd");
                swapTradingDocumentPriceConfirmWindowViewModel.ButtonEnable = true;
                inquiryWindow.DataContext = swapTradingDocumentPriceConfirmWindowViewModel;
            }

            // ShowDialog returns a nullable bool; only an explicit true counts as success, while
            // false or null fall through to the reminder.
            if (inquiryWindow.ShowDialog() == true)
            {
                // Marks the dialog hosting this view model as succeeded and returns before the
                // reminder is built.
                Window.DialogResult = true;
                return;
            }
            // Any unsuccessful inquiry shows an OK-only message carrying the business number as an
            // attached label and value pair.
            var messages = new Dictionary<string, string>();
            messages.Add("业务编号：", FxTnARID);
            ConfirmMessageBox.ShowAttach("询价取消", "为保证您的交易能在交割日顺利交割，请在当日完成询价！", messages, null, MessageBoxButton.OK);
        }

        /// <summary>
        /// Each view model creates its own service instance at construction.
        /// </summary>
        private Velritor.Plugin.Foreign.Bll.Service.IForeignExChangeBllService service = new Velritor.Plugin.Foreign.Bll.Service.ForeignExChangeBllService();

        public SwapMarketPriceInquiryDetailViewModel(string fxTnARID)
        {
            // Only stores the key; nothing is fetched until ViewLoaded runs.
            this.FxTnARID = fxTnARID;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            this.Title = "详细信息-待询价交易";
            this.SafeLoadOperation(() =>
            {
                this.LoadData();
            });
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            //获取询价单信息
            var requestVo = new RequestA0551E512();
            requestVo.FxTnARID = FxTnARID;
            ResponseA0551E512 responseVo = new ResponseA0551E512();
            try
            {
                // The request carries only the business number. The pre-built response is replaced
                // by the service result, which may be null, so it is checked below.
                responseVo = service.GetInquirySheetDetail(requestVo);
            }
            catch (Exception ex)
            {
                // The failure is handed to ExManager with the transaction code, and return leaves
                // every property at its previous value.
                ExManager.ProcessException(ex, "A0551E512", new ExceptonMessageWindow());
                return;
            }
            // A null response, a null group or an empty group leaves the screen unchanged. When
            // several details come back, only the first is shown.
            if (responseVo != null && responseVo.TransactionDetailGroup != null && responseVo.TransactionDetailGroup.Count > 0)
            {
                var transactiondetail = responseVo.TransactionDetailGroup.First();

                this.FrCltFxTnPDTpCd = transactiondetail.FrCltFxTnPDTpCd;
                this.TxnPpsCd = transactiondetail.TxnPpsCd;
                this.FXPrcDetrModCd = transactiondetail.FXPrcDetrModCd;
                this.FnMktBsnTpCd = transactiondetail.FnMktBsnTpCd;
                // Falls back to FrCltFxTnNEFndsCharCd when the primary field is null, empty or
                // whitespace.
                this.FrCltFxTnDlFndsCharCd = !string.IsNullOrWhiteSpace(transactiondetail.FrCltFxTnDlFndsCharCd) ? transactiondetail.FrCltFxTnDlFndsCharCd : transactiondetail.FrCltFxTnNEFndsCharCd;
                this.CurrencyPair = transactiondetail.CcyPairEngShtNm;
                this.FnMkTnDrcCd = transactiondetail.FnMkTnDrcCd;
                this.NearDeliveryDate = transactiondetail.NrEndDlvDt;
                this.DistalDeliveryDate = transactiondetail.DstlDlvDt;
                SetCurrencyAccountAmount(transactiondetail);
                this.Trader = transactiondetail.TxnTrID;
                this.Reviewer = transactiondetail.RvwTrID;
                this.Authorizer = transactiondetail.AhnTrID;
                this.FnMkTnTpCd = transactiondetail.FnMkTnTpCd;
                // Only an exact match on "00001003" shows the settlement area; any other value,
                // including null, collapses it.
                this.SettlementVisibility = (FnMkTnTpCd == "00001003") ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 设置近端交易币种账号及金额
        /// </summary>
        /// <param name="transactiondetail"></param>
        private void SetCurrencyAccountAmount(TransactionDetail transactiondetail)
        {
            // The first matching branch wins. Business type "06" uses the near-end accounts and
            // amounts in their own order. Otherwise, a commodity currency of "156" or "A04" fills
            // slot 1 from the currency-2 distal fields and slot 2 from the currency-1 distal
            // fields. Failing that, the same codes on the valuation currency fill both slots in
            // order. If nothing matches, accounts and amounts keep their old values, null on a
            // first load.
            if (transactiondetail.FnMktBsnTpCd == "06")
            {
                this.Currency1Account = transactiondetail.FrCltFxTnCcy1AccNo;
                this.Currency2Account = transactiondetail.FrCltFxTnCcy2AccNo;
                this.Currency1Amount = transactiondetail.FrCltFxTnCcy1Amt;
                this.Currency2Amount = transactiondetail.FrCltFxTnCcy2Amt;
            }
            else if (transactiondetail.CmdtyCcyCd == "156" || transactiondetail.CmdtyCcyCd == "A04")
            {
                this.Currency1Account = transactiondetail.FrCltFxTnDslCcy2AccNo;
                this.Currency2Account = transactiondetail.FrCltFxTnDslCcy1AccNo;
                this.Currency1Amount = transactiondetail.FrCltFxTnCcy2DstlAmt;
                this.Currency2Amount = transactiondetail.FrCltFxTnCcy1DstlAmt;
            }
            else if (transactiondetail.ValCcyCd == "156" || transactiondetail.ValCcyCd == "A04")
            {
                this.Currency1Account = transactiondetail.FrCltFxTnDslCcy1AccNo;
                this.Currency2Account = transactiondetail.FrCltFxTnDslCcy2AccNo;
                this.Currency1Amount = transactiondetail.FrCltFxTnCcy1DstlAmt;
                this.Currency2Amount = transactiondetail.FrCltFxTnCcy2DstlAmt;
            }
            // Reads through the getter, which already formats positive amounts and returns null
            // otherwise, then stores that result back, so from here on the field holds the
            // formatted text instead of the raw response value.
            Currency1Amount = Currency1Amount.FormatMoney(2);
            Currency2Amount = Currency2Amount.FormatMoney(2);
        }

        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // No can-execute predicate is supplied, so cancel stays enabled at all times.
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        private void OnCancelAction()
        {
            // Closes with false, so the caller sees a declined result.
            this.Window.DialogResult = false;
        }
    }
}
