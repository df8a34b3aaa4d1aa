/*
 * Backs a read-only foreign-exchange delivery detail dialog. ViewLoaded makes sure a service
 * exists; PageLoad sends FxTnARID in an A0551E512 inquiry, and LoadPropertie copies the first
 * returned TransactionDetail row into the bindable properties. Each code property stores the raw
 * code, and where it has a paired Desc property it raises that name too, so the bound text is
 * looked up again through ParamHandler or PairCache. Date and amount getters reformat the stored
 * raw text on every read. When the trade type code equals "00000998", SetAccountRMBandForeign
 * sorts the two settlement legs into RMB and foreign properties and the statistics fields are
 * filled.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.View.SpotExchangeTrading;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel.SpotExchangeTrading
{
    /// <summary>
    /// Base for the delivery entry and confirm dialogs; both set FxTnARID in their constructors and
    /// rely on ViewLoaded here to load the trade.
    /// </summary>
    public class SpotDeliveryBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Public so a caller can supply its own service before ViewLoaded; if it is left null,
        /// ViewLoaded creates a ForeignExChangeBllService. PageLoad uses it, so PageLoad must run
        /// after ViewLoaded or after a caller assigns it.
        /// </summary>
        public IForeignExChangeBllService service;
        /// <summary>
        /// Holds the first row from the latest inquiry that returned rows and stays null until one
        /// does; SpotDeliveryViewModel uses it to decide whether submission is allowed.
        /// </summary>
        public TransactionDetail TransactionDetail;

        /// <summary>
        /// Key of the transaction to inquire on; the constructors set it and PageLoad sends it
        /// unchanged.
        /// </summary>
        public string FxTnARID { get; set; }

        private string fxPrcDetrModCd;

        public string FXPrcDetrModCd
        {
            get { return fxPrcDetrModCd; }
            set
            {
                // Setting the code also raises FXPrcDetrModCdDesc, because that text is computed
                // from the code and has no backing field that could notify on its own.
                Set(() => FXPrcDetrModCd, ref fxPrcDetrModCd, value);
                RaisePropertyChanged("FXPrcDetrModCdDesc");
            }
        }

        public string FXPrcDetrModCdDesc
        {
            get
            {
                // Looked up on every read from ParamHandler by the parameter key and the current
                // code, so it always matches the latest code.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, FXPrcDetrModCd);
            }
        }

        private string frCltFxTnPcsgStCd;

        public string FrCltFxTnPcsgStCd
        {
            get { return frCltFxTnPcsgStCd; }
            set
            {
                Set(() => FrCltFxTnPcsgStCd, ref frCltFxTnPcsgStCd, value);
                RaisePropertyChanged("FrCltFxTnPcsgStCdDesc");
            }
        }

        public string FrCltFxTnPcsgStCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnPcsgStCd, FrCltFxTnPcsgStCd);
            }
        }

        public string entrstPrc;

        public string EntrstPrc
        {
            get { return entrstPrc; }
            set
            {
                Set(() => EntrstPrc, ref entrstPrc, value);
            }
        }

        private string txnPpsCd;

        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set
            {
                Set(() => TxnPpsCd, ref txnPpsCd, value);
                RaisePropertyChanged("TxnPpsCdDesc");
            }
        }

        public string TxnPpsCdDesc
        {
            get
            {
                // A null, empty or whitespace code shows a fixed fallback text instead of a
                // parameter lookup; any other code is resolved through the transaction-purpose
                // key.
                if (!string.IsNullOrWhiteSpace(TxnPpsCd))
                {
                    return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxTnPpsCd, TxnPpsCd);
                }
                return "新签交易";
            }
        }

        private string chnlLrgClssCd;

        public string ChnlLrgClssCd
        {
            get { return chnlLrgClssCd; }
            set
            {
                Set(() => ChnlLrgClssCd, ref chnlLrgClssCd, value);
                RaisePropertyChanged("ChnlLrgClssCdDesc");
            }
        }

        public string ChnlLrgClssCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyChnlLrgClssCd, ChnlLrgClssCd);
            }
        }

        private string chnlTpCd;

        public string ChnlTpCd
        {
            get { return chnlTpCd; }
            set
            {
                Set(() => ChnlTpCd, ref chnlTpCd, value);
            }
        }
        /// <summary>
        /// Plain auto-property: LoadPropertie fills it from ForeignHelper using both the channel
        /// type and the large-class code, not from ChnlTpCd's setter.
        /// </summary>
        public string ChnlTpCdDesc { get; set; }

        private string frCltFxTnCstDstlPrc;

        public string FrCltFxTnCstDstlPrc
        {
            get { return frCltFxTnCstDstlPrc; }
            set
            {
                Set(() => FrCltFxTnCstDstlPrc, ref frCltFxTnCstDstlPrc, value);
            }
        }

        private string frCltFxTnDlFndsCharCd;

        public string FrCltFxTnDlFndsCharCd
        {
            get { return frCltFxTnDlFndsCharCd; }
            set
            {
                Set(() => FrCltFxTnDlFndsCharCd, ref frCltFxTnDlFndsCharCd, value);
                RaisePropertyChanged("FrCltFxTnDlFndsCharCdDesc");
            }
        }

        public string FrCltFxTnDlFndsCharCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnDlFndsCharCd, FrCltFxTnDlFndsCharCd);
            }
        }

        private string frCltFxTnFndsCharCd;

        public string FrCltFxTnFndsCharCd
        {
            get { return frCltFxTnFndsCharCd; }
            set
            {
                Set(() => FrCltFxTnFndsCharCd, ref frCltFxTnFndsCharCd, value);
                RaisePropertyChanged("FrCltFxTnFndsCharCdDesc");
            }
        }

        public string FrCltFxTnFndsCharCdDesc
        {
            get
            {
                // Uses a literal parameter id instead of a ParamKeys constant; otherwise the
                // lookup works like the other Desc properties.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", FrCltFxTnFndsCharCd);
            }
        }

        private string ccyPairEngShtNm;

        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set
            {
                Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value);
            }
        }

        private string fnMktBsnTpCd;

        public string FnMktBsnTpCd
        {
            get { return fnMktBsnTpCd; }
            set
            {
                Set(() => FnMktBsnTpCd, ref fnMktBsnTpCd, value);
                RaisePropertyChanged("FnMktBsnTpCdDesc");
            }
        }

        public string FnMktBsnTpCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
            }
        }

        private string dstlTxnDdlnCd;

        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set
            {
                Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
                RaisePropertyChanged("DstlTxnDdlnCdDesc");
            }
        }

        public string DstlTxnDdlnCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, DstlTxnDdlnCd);
            }
        }

        private string setlDt;

        public string SetlDt
        {
            get
            {
                // The field keeps whatever raw text was assigned; each read parses it as yyyyMMdd
                // and returns it as yyyy/MM/dd, so the value read back differs from the value
                // stored.
                return DateTimeExtension.ParseExactValueToStr(setlDt, "yyyyMMdd", "yyyy/MM/dd");
            }
            set { Set(() => SetlDt, ref setlDt, value); }
        }

        private string txnDt;

        public string TxnDt
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(txnDt, "yyyyMMdd", "yyyy/MM/dd");
            }
            set { Set(() => TxnDt, ref txnDt, value); }
        }

        /// <summary>
        /// Starts as "00000999", so before a row is loaded the check against "00000998" in
        /// LoadPropertie cannot match; LoadPropertie overwrites it with the row's value.
        /// </summary>
        private string fnMkTnTpCd = "00000999";

        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value); }
        }

        private string rmbAccount;

        public string RMBAccount
        {
            get { return rmbAccount; }
            set { Set(() => RMBAccount, ref rmbAccount, value); }
        }

        private string foreignAccount;

        public string ForeignAccount
        {
            get { return foreignAccount; }
            set { Set(() => ForeignAccount, ref foreignAccount, value); }
        }

        private string rmbAmt;

        public string RMBAmt
        {
            // Stores the raw amount and passes it through FormatMoney with 2 as the precision
            // argument on each read.
            get { return MoneyFormatting.FormatMoney(rmbAmt, 2); }
            set { Set(() => RMBAmt, ref rmbAmt, value); }
        }

        private string foreignAmt;

        public string ForeignAmt
        {
            get { return MoneyFormatting.FormatMoney(foreignAmt, 2); }
            set { Set(() => ForeignAmt, ref foreignAmt, value); }
        }

        private string foreignCcyCd;

        public string ForeignCcyCd
        {
            get { return foreignCcyCd; }
            set
            {
                Set(() => ForeignCcyCd, ref foreignCcyCd, value);
                RaisePropertyChanged("ForeignCcyCdDesc");
            }
        }

        public string ForeignCcyCdDesc
        {
            get
            {
                // Resolved through PairCache from the currency code; the ForeignCcyCd setter
                // raises this name.
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ForeignCcyCd);
            }
        }

        private string rmbCcyCd;

        public string RmbCcyCd
        {
            get { return rmbCcyCd; }
            set
            {
                Set(() => RmbCcyCd, ref rmbCcyCd, value);
                RaisePropertyChanged("RmbCcyCdDesc");
            }
        }

        public string RmbCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(RmbCcyCd);
            }
        }

        private string cmdtyCcyCd;

        public string CmdtyCcyCd
        {
            get { return cmdtyCcyCd; }
            set
            {
                Set(() => CmdtyCcyCd, ref cmdtyCcyCd, value);
            }
        }

        public string CmdtyCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(CmdtyCcyCd);
            }
        }

        private string valCcyCd;

        public string ValCcyCd
        {
            get { return valCcyCd; }
            set
            {
                Set(() => ValCcyCd, ref valCcyCd, value);
            }
        }

        public string ValCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ValCcyCd);
            }
        }

        private string frCltFxTnDslCcy1AccNo;

        public string FrCltFxTnDslCcy1AccNo
        {
            get { return frCltFxTnDslCcy1AccNo; }
            set
            {
                Set(() => FrCltFxTnDslCcy1AccNo, ref frCltFxTnDslCcy1AccNo, value);
            }
        }

        private string frCltFxTnDslCcy2AccNo;

        public string FrCltFxTnDslCcy2AccNo
        {
            get { return frCltFxTnDslCcy2AccNo; }
            set
            {
                Set(() => FrCltFxTnDslCcy2AccNo, ref frCltFxTnDslCcy2AccNo, value);
            }
        }

        private string frCltFxTnCcy1DstlAmt;

        public string FrCltFxTnCcy1DstlAmt
        {
            // Callers reading this property get the formatted text, not the raw value that
            // LoadPropertie assigned.
            get { return MoneyFormatting.FormatMoney(frCltFxTnCcy1DstlAmt, 2); }
            set
            {
                Set(() => FrCltFxTnCcy1DstlAmt, ref frCltFxTnCcy1DstlAmt, value);
            }
        }

        private string frCltFxTnCcy2DstlAmt;

        public string FrCltFxTnCcy2DstlAmt
        {
            get { return MoneyFormatting.FormatMoney(frCltFxTnCcy2DstlAmt, 2); }
            set
            {
                Set(() => FrCltFxTnCcy2DstlAmt, ref frCltFxTnCcy2DstlAmt, value);
            }
        }



        public string statCdNmSbjCharCd;

        /// <summary>
        /// LoadPropertie stores the concatenation of the two statistics codes here, while
        /// StatCdNmSBdyCharCd keeps the second part alone.
        /// </summary>
        public string StatCdNmSbjCharCd
        {
            get { return statCdNmSbjCharCd; }
            set
            {
                Set(() => StatCdNmSbjCharCd, ref statCdNmSbjCharCd, value);
            }
        }

        private string statCdNmSBdyCharCd;

        public string StatCdNmSBdyCharCd
        {
            get { return statCdNmSBdyCharCd; }
            set
            {
                Set(() => StatCdNmSBdyCharCd, ref statCdNmSBdyCharCd, value);
            }
        }

        private string safeTxnID;

        public string SAFETxnID
        {
            get { return safeTxnID; }
            set
            {
                Set(() => SAFETxnID, ref safeTxnID, value);
            }
        }

        private string safeExStUseCd;

        public string SAFEExStUseCd
        {
            get { return safeExStUseCd; }
            set
            {
                Set(() => SAFEExStUseCd, ref safeExStUseCd, value);
            }
        }
        public string SAFEExStUseCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", SAFEExStUseCd);
            }
        }

        private string exStDtlUseDsc;

        public string ExStDtlUseDsc
        {
            get { return exStDtlUseDsc; }
            set
            {
                Set(() => ExStDtlUseDsc, ref exStDtlUseDsc, value);
            }
        }

        private string safeBtchPtsIDDsc;

        public string SAFEBtchPtsIDDsc
        {
            get { return safeBtchPtsIDDsc; }
            set
            {
                Set(() => SAFEBtchPtsIDDsc, ref safeBtchPtsIDDsc, value);
            }
        }

        private string rmrk;

        public string Rmrk
        {
            get { return rmrk; }
            set
            {
                Set(() => Rmrk, ref rmrk, value);
            }
        }

        private string smyCd;

        public string SmyCd
        {
            get { return smyCd; }
            set
            {
                Set(() => SmyCd, ref smyCd, value);
            }
        }

        private string txnTrID;

        public string TxnTrID
        {
            get { return txnTrID; }
            set
            {
                Set(() => TxnTrID, ref txnTrID, value);
            }
        }

        private string rvwTrID;

        public string RvwTrID
        {
            get { return rvwTrID; }
            set
            {
                Set(() => RvwTrID, ref rvwTrID, value);
            }
        }

        private string ahnTrID;

        public string AhnTrID
        {
            get { return ahnTrID; }
            set
            {
                Set(() => AhnTrID, ref ahnTrID, value);
            }
        }

        private string fnMkTnDrcCd;

        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set
            {
                Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value);
                RaisePropertyChanged("FnMkTnDrcCdDesc");
            }
        }

        public string FnMkTnDrcCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
            }
        }

        private string frCltFxTnPDTpCd;

        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            set
            {
                Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value);
                RaisePropertyChanged("FrCltFxTnPDTpCdDesc");
            }
        }

        public string FrCltFxTnPDTpCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
            }
        }

        private string nrEndDlvDt;

        public string NrEndDlvDt
        {
            get
            {
                // Unlike SetlDt, the source format passed to the helper is null; the output format
                // is still yyyy/MM/dd.
                return DateTimeExtension.ParseExactValueToStr(nrEndDlvDt, null, "yyyy/MM/dd");
            }
            set { Set(() => NrEndDlvDt, ref nrEndDlvDt, value); }
        }

        private string dstlDlvDt;

        public string DstlDlvDt
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(dstlDlvDt, null, "yyyy/MM/dd");
            }
            set { Set(() => DstlDlvDt, ref dstlDlvDt, value); }
        }

        private ICommand closeCommand;

        public ICommand CloseCommand
        {
            // Created once on first read and reused, so bindings always see the same command
            // instance.
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }

        private void OnCloseAction()
        {
            // Gives the hosting window a false dialog result, which in WPF closes a window opened
            // with ShowDialog.
            Window.DialogResult = false;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Keeps a service assigned by a caller; only a missing one is replaced with a new
            // ForeignExChangeBllService.
            if (service == null)
            {
                service = new ForeignExChangeBllService();
            }
            SafeLoadOperation(() =>
            {
                PageLoad();
            });
        }

        /// <summary>
        /// Leaves FxTnARID null, so the inquiry is sent without a key unless the property is set
        /// before the view loads.
        /// </summary>
        public SpotDeliveryBaseViewModel()
        {
        }

        public SpotDeliveryBaseViewModel(string fxTnARID)
        {
            this.FxTnARID = fxTnARID;
        }

        /// <summary>
        /// Builds a request that carries only FxTnARID, calls GetInquirySheetDetail, and on success
        /// hands the first detail row to LoadPropertie.
        /// </summary>
        public void PageLoad()
        {
            var reqObj = new Allemex.Communication.VO.P8.A0551E512.RequestA0551E512();

            reqObj.FxTnARID = FxTnARID;

            // Pre-created so respObj is always assigned; the service result replaces it.
            Allemex.Communication.VO.P8.A0551E512.ResponseA0551E512 respObj = new Allemex.Communication.VO.P8.A0551E512.ResponseA0551E512();

            try
            {
                respObj = service.GetInquirySheetDetail(reqObj);
            }
            catch (Exception ex)
            {
                // A failing call is reported through ExManager with the A0551E512 code and an
                // error window. The method then returns with every property and TransactionDetail
                // left as they were.
                ExManager.ProcessException(ex, "A0551E512", new ExceptonMessageWindow());
                return;
            }

            // A null response, a null group or an empty group is ignored without a message; when
            // there are several rows, only the first is used.
            if (respObj != null && respObj.TransactionDetailGroup != null && respObj.TransactionDetailGroup.Count > 0)
            {
                TransactionDetail = respObj.TransactionDetailGroup.First();
                LoadPropertie(TransactionDetail);
            }
        }

        /// <summary>
        /// Copies the row field by field through the property setters, so each assignment raises
        /// its change and Desc notifications. Order matters: CmdtyCcyCd, ValCcyCd, both account
        /// numbers, both amounts and FnMkTnTpCd are assigned before the block that reads them.
        /// </summary>
        private void LoadPropertie(TransactionDetail obj)
        {
            FXPrcDetrModCd = obj.FXPrcDetrModCd;
            FrCltFxTnDlFndsCharCd = obj.FrCltFxTnDlFndsCharCd;
            FrCltFxTnFndsCharCd = obj.FrCltFxTnFndsCharCd;
            CcyPairEngShtNm = obj.CcyPairEngShtNm;
            FnMktBsnTpCd = obj.FnMktBsnTpCd;
            DstlTxnDdlnCd = obj.DstlTxnDdlnCd;
            SetlDt = obj.SetlDt;
            FnMkTnTpCd = obj.FnMkTnTpCd;
            CmdtyCcyCd = obj.CmdtyCcyCd;
            ValCcyCd = obj.ValCcyCd;
            FrCltFxTnDslCcy1AccNo = obj.FrCltFxTnDslCcy1AccNo;
            FrCltFxTnDslCcy2AccNo = obj.FrCltFxTnDslCcy2AccNo;
            FrCltFxTnCcy1DstlAmt = obj.FrCltFxTnCcy1DstlAmt;
            FrCltFxTnCcy2DstlAmt = obj.FrCltFxTnCcy2DstlAmt;
            FrCltFxTnPcsgStCd = obj.FrCltFxTnPcsgStCd;
            // A row whose status code is "091034" is shown with the code "091032" instead, and its
            // Desc text follows that replacement code.
            if (FrCltFxTnPcsgStCd == "091034")
            {
                FrCltFxTnPcsgStCd = "091032";
            }
            TxnTrID = obj.TxnTrID;
            RvwTrID = obj.RvwTrID;
            AhnTrID = obj.AhnTrID;
            TxnDt = obj.TxnDt;
            TxnPpsCd = obj.TxnPpsCd;
            ChnlLrgClssCd = obj.ChnlLrgClssCd;
            ChnlTpCdDesc = ForeignHelper.ForeignHelper.Instance.GetEX3732(obj.ChnlTpCd, obj.ChnlLrgClssCd);
            FrCltFxTnCstDstlPrc = obj.FrCltFxTnCstDstlPrc;
            FnMkTnDrcCd = obj.FnMkTnDrcCd;
            FrCltFxTnPDTpCd = obj.FrCltFxTnPDTpCd;
            NrEndDlvDt = obj.NrEndDlvDt;
            DstlDlvDt = obj.DstlDlvDt;

            // Only rows whose trade type code is exactly "00000998" get the account split and the
            // statistics fields; for any other code those properties keep their earlier values,
            // which are null on a first load.
            if (FnMkTnTpCd == "00000998")
            {
                SetAccountRMBandForeign();
                // Example: parts "AB" and "12" give "AB12" here, while StatCdNmSBdyCharCd gets
                // "12".
                StatCdNmSbjCharCd = string.Format("{0}{1}", obj.StatCdNmSbjCharCd, obj.StatCdNmSBdyCharCd);
                StatCdNmSBdyCharCd = obj.StatCdNmSBdyCharCd;
                SAFETxnID = obj.SAFETxnID;
                SAFEExStUseCd = obj.SAFEExStUseCd;
                ExStDtlUseDsc = obj.ExStDtlUseDsc;
                SAFEBtchPtsIDDsc = obj.SAFEBtchPtsIDDsc;
                Rmrk = obj.Rmrk;
                SmyCd = obj.SmyCd;
            }
            // ChnlTpCdDesc, CmdtyCcyCdDesc, ValCcyCdDesc and SAFEExStUseCdDesc raise no change of
            // their own, so every binding is refreshed once the row is loaded.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Decides which settlement leg is RMB by testing the commodity currency code first. If it
        /// is "156" or "A04", leg 1 is RMB and leg 2 is foreign; otherwise, if the value currency
        /// code is one of those, the legs swap. When neither code matches, all six target
        /// properties keep their previous values.
        /// </summary>
        public void SetAccountRMBandForeign()
        {
            if (CmdtyCcyCd == "156" || CmdtyCcyCd == "A04")
            {
                RMBAccount = FrCltFxTnDslCcy1AccNo;
                ForeignAccount = FrCltFxTnDslCcy2AccNo;
                // The amounts are read through the formatting getters, so RMBAmt and ForeignAmt
                // receive already-formatted text and pass it through FormatMoney again on read.
                RMBAmt = FrCltFxTnCcy1DstlAmt;
                ForeignAmt = FrCltFxTnCcy2DstlAmt;
                RmbCcyCd = CmdtyCcyCd;
                ForeignCcyCd = ValCcyCd;
            }
            else if (ValCcyCd == "156" || ValCcyCd == "A04")
            {
                // Mirror case, where leg 2 holds the RMB side: CmdtyCcyCd "X" with ValCcyCd "156"
                // puts account 2 and amount 2 into the RMB properties and "X" into ForeignCcyCd.
                RMBAccount = FrCltFxTnDslCcy2AccNo;
                ForeignAccount = FrCltFxTnDslCcy1AccNo;
                RMBAmt = FrCltFxTnCcy2DstlAmt;
                ForeignAmt = FrCltFxTnCcy1DstlAmt;
                RmbCcyCd = ValCcyCd;
                ForeignCcyCd = CmdtyCcyCd;
            }
        }
    }
}
