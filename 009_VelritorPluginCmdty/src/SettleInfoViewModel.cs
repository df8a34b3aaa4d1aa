/*
 * Runs a WPF panel that shows one company's end-of-day settlement statement for a chosen date. The
 * panel covers yuan and US-dollar fund figures, money in and out, delivery declarations, current
 * positions, and per-day delivery and approval amounts. On load it asks the order service for a
 * business day, stores it in SelectDateValue and runs the same query the query command runs. Each
 * query first resets every bound value to null or placeholders, then fetches the statement through
 * the task factory and binds it back through the UI dispatcher. Binding turns each currency entry
 * into "amount+unit;" texts, appends dollar text to yuan text, trims the last separator, then
 * keeps one or both parts depending on which currencies report a delivery status. Export and print
 * send the same statement query, wrapped in a download request, and save or print the document
 * that comes back.
 */
namespace Velritor.Plugin.Cmdty
{
    #region << 命名空间引用 >>

    // 系统
    using Allemex.Core.Ex;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    // 核心
    using Allemex.Common.UIFrame.TabPanel;
    using Allemex.Core.Extension;
    using Velritor.Frame.CommonControl;
    using Allemex.Common.UIFrame;
    using Allemex.Common.Env;
    using GalaSoft.MvvmLight.Threading;
    using Allemex.Core.Logger;
    using Allemex.Common.Service;
    using Allemex.Common.Utils;
    using Allemex.Common.StaticData;
    using GalaSoft.MvvmLight.Command;
    using Allemex.Communication.VO.P8.A0551C429;
    using Allemex.Core;
    using Allemex.Communication.VO.P8.A0551C471;
    using Allemex.Communication.VO.P8.A0551C445;
    using Newtonsoft.Json;

    #endregion << 命名空间引用 >>

    /// <summary>
    /// 资金查询ViewModel
    /// </summary>
    internal class SettleInfoViewModel : BasePanelItemViewModel
    {
        #region << 私有变量 >>

        /// <summary>
        /// Settlement query service supplied through the constructor; RequestSettleInfoData calls
        /// GetSettleInfoList on it once per query.
        /// </summary>
        private ISettleInfoBllService mService;
        /// <summary>
        /// Created here rather than passed in; only GetDateTime uses it, to fetch the business day
        /// that seeds the query date.
        /// </summary>
        private IOrderTransactionBllService orderTransactionBllService = new OrderTransactionBllService();
        /// <summary>
        /// Placeholder shown wherever a value is missing: ClearUIData writes it into labels and
        /// capital day cells, and the list and capital formatters return it for empty input.
        /// </summary>
        private const string defaultStr = "- -";
        /// <summary>
        /// Unit suffixes appended to formatted amounts; in the money in/out list the yuan suffix is
        /// also the fallback for any currency code other than 840.
        /// </summary>
        private const string ccyNameCny = "元";
        private const string ccyNameUsd = "美元";
        /// <summary>
        /// Separator that FormatData puts after every amount so a dollar amount can be appended to
        /// a yuan amount; BindingSettleInfoList trims the last one and, for one-currency
        /// statements, splits on it to keep one part.
        /// </summary>
        private const string semiStr = ";";
        #endregion << 私有变量 >>
        #region << 属性 >>
        /// <summary>
        /// 本次交易查询
        /// </summary>
        private ObservableCollection<SettleInfoModel> inOutDetailInfoDataSouce = new ObservableCollection<SettleInfoModel>();
        /// <summary>
        /// Money in/out rows. BindingSettleInfoList assigns a freshly built collection, so the
        /// setter's change notification is what rebinds the view; ClearUIData only empties the
        /// collection currently held.
        /// </summary>
        public ObservableCollection<SettleInfoModel> InOutDetailInfoDataSouce {
            get { return this.inOutDetailInfoDataSouce; }
            set {
                this.Set(() => this.InOutDetailInfoDataSouce, ref this.inOutDetailInfoDataSouce,value);
            }
        }

        private string drttnarInfoDsCount;
        /// <summary>
        /// Row count caption for the delivery declaration list: for three rows it is "3条", and an
        /// empty string when the list has no rows.
        /// </summary>
        public string DrttnarInfoDsCount
        {
            get { return this.drttnarInfoDsCount; }
            set { this.Set(() => this.DrttnarInfoDsCount, ref this.drttnarInfoDsCount, value); }
        }
        /// <summary>
        /// 交割申报明细
        /// </summary>
        private ObservableCollection<SettleInfoModel> drttnarInfoDataSouce = new ObservableCollection<SettleInfoModel>();
        /// <summary>
        /// Delivery declaration rows built by DrtTnarInfoBind; the whole collection is replaced on
        /// each bind rather than edited in place.
        /// </summary>
        public ObservableCollection<SettleInfoModel> DrttnarInfoDataSouce
        {
            get { return this.drttnarInfoDataSouce; }
            set
            {
                this.Set(() => this.DrttnarInfoDataSouce, ref this.drttnarInfoDataSouce, value);
            }
        }
        private string curPosBydyInfoDsCount;
        /// <summary>
        /// Row count caption for the current position list, built the same way as
        /// DrttnarInfoDsCount.
        /// </summary>
        public string CurPosBydyInfoDsCount
        {
            get { return this.curPosBydyInfoDsCount; }
            set { this.Set(() => this.CurPosBydyInfoDsCount, ref this.curPosBydyInfoDsCount, value); }
        }
        /// <summary>
        /// 当前仓位
        /// </summary>
        private ObservableCollection<SettleInfoModel> curPosBydyInfoDataSouce = new ObservableCollection<SettleInfoModel>();
        /// <summary>
        /// Current position rows built by CurPosBydyInfoBind and swapped in as a new collection on
        /// each bind.
        /// </summary>
        public ObservableCollection<SettleInfoModel> CurPosBydyInfoDataSouce
        {
            get { return this.curPosBydyInfoDataSouce; }
            set 
            { 
                this.Set(() => this.CurPosBydyInfoDataSouce, ref this.curPosBydyInfoDataSouce, value); 
            }
        }
        /// <summary>
        /// 查询日期
        /// </summary>
        private DateTime? selectDateValue;
        /// <summary>
        /// Statement date. ViewLoaded fills it from the business-day lookup; the query, export and
        /// print requests each format it as yyyyMMdd when they run, and a null date is sent as a
        /// null TxnDt.
        /// </summary>
        public DateTime? SelectDateValue
        {
            get { return selectDateValue; }
            set
            {
                this.Set(() => this.SelectDateValue, ref selectDateValue, value);
            }
        }
        /// <summary>
        /// 历史起始日期
        /// </summary>
        private DateTime? dataStartDate = DateTime.Now.AddYears(-1);
        /// <summary>
        /// Lower bound for date selection, fixed when the view model is constructed to one year
        /// before the clock reading at that moment.
        /// </summary>
        public DateTime? DataStartDate
        {
            get
            {
                return dataStartDate;
            }
            set
            {
                this.Set(() => this.DataStartDate, ref dataStartDate, value);
            }
        }
        /// <summary>
        /// 历史截止日期
        /// </summary>
        private DateTime? dataEndDate = DateTime.Now.AddMonths(1);
        /// <summary>
        /// Upper bound for date selection, fixed at construction to one month after the clock
        /// reading at that moment.
        /// </summary>
        public DateTime? DataEndDate
        {
            get
            {
                return dataEndDate;
            }
            set
            {
                this.Set(() => this.DataEndDate, ref dataEndDate, value);
            }
        }
        private string lCSCd;
        /// <summary>
        /// Position status caption: "持仓" followed by the yuan entry's code, or the placeholder when
        /// that code is blank.
        /// </summary>
        public string LCSCd
        {
            get { return this.lCSCd; }
            set { this.Set(() => this.LCSCd, ref this.lCSCd, value); }
        }
        private string lCSCdDisplay;
        /// <summary>
        /// The yuan entry's code without the caption prefix; when the code is blank it keeps the
        /// placeholder set by ClearUIData.
        /// </summary>
        public string LCSCdDisplay
        {
            get { return this.lCSCdDisplay; }
            set { this.Set(() => this.LCSCdDisplay, ref this.lCSCdDisplay, value); }
        }
        private string curPcsgStCdDisplay;
        /// <summary>
        /// Raw delivery status code of the yuan entry, written only when it is not blank.
        /// </summary>
        public string CurPcsgStCdDisplay
        {
            get { return this.curPcsgStCdDisplay; }
            set { this.Set(() => this.CurPcsgStCdDisplay, ref this.curPcsgStCdDisplay, value); }
        }
        private string curPcsgStCdDisplayUsd;
        /// <summary>
        /// Raw delivery status code of the dollar entry, written only when it is not blank.
        /// </summary>
        public string CurPcsgStCdDisplayUsd
        {
            get { return this.curPcsgStCdDisplayUsd; }
            set { this.Set(() => this.CurPcsgStCdDisplayUsd, ref this.curPcsgStCdDisplayUsd, value); }
        }
        private string curPcsgStCd;
        /// <summary>
        /// Captioned yuan delivery status, "人民币交割" followed by the code, set by the currency branch
        /// at the end of the scalar binding.
        /// </summary>
        public string CurPcsgStCd
        {
            get { return this.curPcsgStCd; }
            set { this.Set(() => this.CurPcsgStCd, ref this.curPcsgStCd, value); }
        }
        private string curPcsgStCdUsd;
        /// <summary>
        /// Captioned dollar delivery status, "美元交割" followed by the code, set whenever the dollar
        /// entry has a non-blank status.
        /// </summary>
        public string CurPcsgStCdUsd
        {
            get { return this.curPcsgStCdUsd; }
            set { this.Set(() => this.CurPcsgStCdUsd, ref this.curPcsgStCdUsd, value); }
        }

        private Visibility curPcsgStCdAllIsVisible = Visibility.Collapsed;
        /// <summary>
        /// One of three layout switches, together with CurPcsgStCdUsdIsVisible and
        /// CurPcsgStCdCNYIsVisible; after every query exactly one is Visible. If both currencies
        /// have a status, this one is on. If only the dollar status exists, the dollar one is on.
        /// In all other cases, including an empty currency group, the yuan one is on.
        /// </summary>
        public Visibility CurPcsgStCdAllIsVisible
        {
            get { return this.curPcsgStCdAllIsVisible; }
            set { this.Set(() => this.CurPcsgStCdAllIsVisible, ref this.curPcsgStCdAllIsVisible, value); }
        }

        private Visibility curPcsgStCdUsdIsVisible = Visibility.Collapsed;
        public Visibility CurPcsgStCdUsdIsVisible
        {
            get { return this.curPcsgStCdUsdIsVisible; }
            set { this.Set(() => this.CurPcsgStCdUsdIsVisible, ref this.curPcsgStCdUsdIsVisible, value); }
        }

        private Visibility curPcsgStCdCNYsVisible;
        /// <summary>
        /// Its field starts at Visibility's default value, Visible, and ClearUIData sets it Visible
        /// again before each query, so the yuan layout shows until binding picks another.
        /// </summary>
        public Visibility CurPcsgStCdCNYIsVisible
        {
            get { return this.curPcsgStCdCNYsVisible; }
            set { this.Set(() => this.CurPcsgStCdCNYIsVisible, ref this.curPcsgStCdCNYsVisible, value); }
        }

        private string highAmtWrntAmt;
        /// <summary>
        /// Combined text for both currencies, holding absolute values, for example
        /// "1,234.50元;200.00美元"; the final currency branch may cut it to one part. The Cny and Usd
        /// variants below each keep a single currency and are never cut.
        /// </summary>
        public string HighAmtWrntAmt
        {
            get { return this.highAmtWrntAmt; }
            set { this.Set(() => this.HighAmtWrntAmt, ref this.highAmtWrntAmt, value); }
        }
        private string highAmtWrntAmtCny;
        public string HighAmtWrntAmtCny
        {
            get { return this.highAmtWrntAmtCny; }
            set { this.Set(() => this.HighAmtWrntAmtCny, ref this.highAmtWrntAmtCny, value); }
        }
        private string highAmtWrntAmtUsd;
        public string HighAmtWrntAmtUsd
        {
            get { return this.highAmtWrntAmtUsd; }
            set { this.Set(() => this.HighAmtWrntAmtUsd, ref this.highAmtWrntAmtUsd, value); }
        }
        private string ndAdlMrgnAmt;
        /// <summary>
        /// This and the other string amounts down to FnMonthsCstUsd hold FormatData-style display
        /// text with the trailing separator removed; null means the statement had no value for that
        /// field.
        /// </summary>
        public string NdAdlMrgnAmt
        {
            get { return this.ndAdlMrgnAmt; }
            set { this.Set(() => this.NdAdlMrgnAmt, ref this.ndAdlMrgnAmt, value); }
        }
        private string thsSetWrntAmt;
        public string ThsSetWrntAmt
        {
            get { return this.thsSetWrntAmt; }
            set { this.Set(() => this.ThsSetWrntAmt, ref this.thsSetWrntAmt, value); }
        }
        private string pdWtFeeNotSDBal;
        /// <summary>
        /// Combined two-currency pending amount, handled exactly like HighAmtWrntAmt: absolute
        /// values, joined yuan and dollar parts, and the same final cut to one part.
        /// </summary>
        public string PdWtFeeNotSDBal
        {
            get { return this.pdWtFeeNotSDBal; }
            set { this.Set(() => this.PdWtFeeNotSDBal, ref this.pdWtFeeNotSDBal, value); }
        }
        private string pdWtFeeNotSDBalCny;
        public string PdWtFeeNotSDBalCny
        {
            get { return this.pdWtFeeNotSDBalCny; }
            set { this.Set(() => this.PdWtFeeNotSDBalCny, ref this.pdWtFeeNotSDBalCny, value); }
        }
        private string pdWtFeeNotSDBalUsd;
        public string PdWtFeeNotSDBalUsd
        {
            get { return this.pdWtFeeNotSDBalUsd; }
            set { this.Set(() => this.PdWtFeeNotSDBalUsd, ref this.pdWtFeeNotSDBalUsd, value); }
        }
        private string rskWgtVal;
        /// <summary>
        /// Risk weight from the yuan entry only, formatted by ToNumberStrFormat with "N2" and
        /// followed by "%"; RskWgtValIsVisible decides whether it is shown.
        /// </summary>
        public string RskWgtVal
        {
            get { return this.rskWgtVal; }
            set { this.Set(() => this.RskWgtVal, ref this.rskWgtVal, value); }
        }
        private string ocpAmt;
        /// <summary>
        /// One of the fields where the dollar amount is appended after the yuan amount, giving text
        /// like "10.00元;5.00美元". OcpMrgnAmt, ActDlAm, DlAm, IdAcTfrInAmt, CstPftAndLossAmt, MrgnBal
        /// and ClsposPftAndLossAmt work the same way.
        /// </summary>
        public string OcpAmt
        {
            get { return this.ocpAmt; }
            set { this.Set(() => this.OcpAmt, ref this.ocpAmt, value); }
        }
        private string intdayPftLoss;
        public string IntdayPftLoss
        {
            get { return this.intdayPftLoss; }
            set { this.Set(() => this.IntdayPftLoss, ref this.intdayPftLoss, value); }
        }
        private string ocpMrgnAmt;
        public string OcpMrgnAmt
        {
            get { return this.ocpMrgnAmt; }
            set { this.Set(() => this.OcpMrgnAmt, ref this.ocpMrgnAmt, value); }
        }
        private string drtTxnLmt;
        public string DrtTxnLmt
        {
            get { return this.drtTxnLmt; }
            set { this.Set(() => this.DrtTxnLmt, ref this.drtTxnLmt, value); }
        }
        private string othrRghtShrVal;
        public string OthrRghtShrVal
        {
            get { return this.othrRghtShrVal; }
            set { this.Set(() => this.OthrRghtShrVal, ref this.othrRghtShrVal, value); }
        }
        private string crRskWrntAmt;
        public string CrRskWrntAmt
        {
            get { return this.crRskWrntAmt; }
            set { this.Set(() => this.CrRskWrntAmt, ref this.crRskWrntAmt, value); }
        }
        private string idAcTfrInAmt;
        public string IdAcTfrInAmt
        {
            get { return this.idAcTfrInAmt; }
            set { this.Set(() => this.IdAcTfrInAmt, ref this.idAcTfrInAmt, value); }
        }
        private string cstPftAndLossAmt;
        public string CstPftAndLossAmt
        {
            get { return this.cstPftAndLossAmt; }
            set { this.Set(() => this.CstPftAndLossAmt, ref this.cstPftAndLossAmt, value); }
        }
        private string spInstmLmt;
        public string SpInstmLmt
        {
            get { return this.spInstmLmt; }
            set { this.Set(() => this.SpInstmLmt, ref this.spInstmLmt, value); }
        }
        private string actDlAm;
        public string ActDlAm
        {
            get { return this.actDlAm; }
            set { this.Set(() => this.ActDlAm, ref this.actDlAm, value); }
        }
        private string txnAmt;
        /// <summary>
        /// Yuan amount only; the dollar figure for the same field goes to TxnAmtUsd instead of
        /// being appended, as with the other *Usd pairs below.
        /// </summary>
        public string TxnAmt
        {
            get { return this.txnAmt; }
            set { this.Set(() => this.TxnAmt, ref this.txnAmt, value); }
        }
        private string txnAmtUsd;
        public string TxnAmtUsd
        {
            get { return this.txnAmtUsd; }
            set { this.Set(() => this.TxnAmtUsd, ref this.txnAmtUsd, value); }
        }
        private string cstAcmPaidinMrgnPft;
        public string CstAcmPaidinMrgnPft
        {
            get { return this.cstAcmPaidinMrgnPft; }
            set { this.Set(() => this.CstAcmPaidinMrgnPft, ref this.cstAcmPaidinMrgnPft, value); }
        }
        private string cstAcmPaidinMrgnPftUsd;
        public string CstAcmPaidinMrgnPftUsd
        {
            get { return this.cstAcmPaidinMrgnPftUsd; }
            set { this.Set(() => this.CstAcmPaidinMrgnPftUsd, ref this.cstAcmPaidinMrgnPftUsd, value); }
        }
        private string mrgnBal;
        public string MrgnBal
        {
            get { return this.mrgnBal; }
            set { this.Set(() => this.MrgnBal, ref this.mrgnBal, value); }
        }
        private string clsposPftLossAmt;
        public string ClsposPftLossAmt
        {
            get { return this.clsposPftLossAmt; }
            set { this.Set(() => this.ClsposPftLossAmt, ref this.clsposPftLossAmt, value); }
        }
        private string clsposPftAndLossAmt;
        public string ClsposPftAndLossAmt
        {
            get { return this.clsposPftAndLossAmt; }
            set { this.Set(() => this.ClsposPftAndLossAmt, ref this.clsposPftAndLossAmt, value); }
        }
        private string prinstlTxnLmt;
        public string PrinstlTxnLmt
        {
            get { return this.prinstlTxnLmt; }
            set { this.Set(() => this.PrinstlTxnLmt, ref this.prinstlTxnLmt, value); }
        }
        private string othrRghtImtAmt;
        public string OthrRghtImtAmt
        {
            get { return this.othrRghtImtAmt; }
            set { this.Set(() => this.OthrRghtImtAmt, ref this.othrRghtImtAmt, value); }
        }
        private string retWrntAmt;
        public string RetWrntAmt
        {
            get { return this.retWrntAmt; }
            set { this.Set(() => this.RetWrntAmt, ref this.retWrntAmt, value); }
        }
        private string flrPosOcpMrgn;
        public string FlrPosOcpMrgn
        {
            get { return this.flrPosOcpMrgn; }
            set { this.Set(() => this.FlrPosOcpMrgn, ref this.flrPosOcpMrgn, value); }
        }
        private string ndOcpAmt;
        public string NdOcpAmt
        {
            get { return this.ndOcpAmt; }
            set { this.Set(() => this.NdOcpAmt, ref this.ndOcpAmt, value); }
        }
        private string actSetAmt;
        public string ActSetAmt
        {
            get { return this.actSetAmt; }
            set { this.Set(() => this.ActSetAmt, ref this.actSetAmt, value); }
        }
        private string ocpLmt;
        public string OcpLmt
        {
            get { return this.ocpLmt; }
            set { this.Set(() => this.OcpLmt, ref this.ocpLmt, value); }
        }
        private string frzRghtAmt;
        public string FrzRghtAmt
        {
            get { return this.frzRghtAmt; }
            set { this.Set(() => this.FrzRghtAmt, ref this.frzRghtAmt, value); }
        }
        private string toAccDifAmt;
        public string ToAccDifAmt
        {
            get { return this.toAccDifAmt; }
            set { this.Set(() => this.ToAccDifAmt, ref this.toAccDifAmt, value); }
        }
        private string avlFnds;
        public string AvlFnds
        {
            get { return this.avlFnds; }
            set { this.Set(() => this.AvlFnds, ref this.avlFnds, value); }
        }
        private string fltPLAmt;
        public string FltPLAmt
        {
            get { return this.fltPLAmt; }
            set { this.Set(() => this.FltPLAmt, ref this.fltPLAmt, value); }
        }
        private string ocpAccAvlAmt;
        public string OcpAccAvlAmt
        {
            get { return this.ocpAccAvlAmt; }
            set { this.Set(() => this.OcpAccAvlAmt, ref this.ocpAccAvlAmt, value); }
        }
        private string avlLmt;
        public string AvlLmt
        {
            get { return this.avlLmt; }
            set { this.Set(() => this.AvlLmt, ref this.avlLmt, value); }
        }
        private string rghtNum;
        public string RghtNum
        {
            get { return this.rghtNum; }
            set { this.Set(() => this.RghtNum, ref this.rghtNum, value); }
        }
        private string wrntAmt;
        public string WrntAmt
        {
            get { return this.wrntAmt; }
            set { this.Set(() => this.WrntAmt, ref this.wrntAmt, value); }
        }
        private string cFFnddGldCosAmt;
        public string CFFnddGldCosAmt
        {
            get { return this.cFFnddGldCosAmt; }
            set { this.Set(() => this.CFFnddGldCosAmt, ref this.cFFnddGldCosAmt, value); }
        }
        private string cFFnddGldCosAmtUsd;
        public string CFFnddGldCosAmtUsd
        {
            get { return this.cFFnddGldCosAmtUsd; }
            set { this.Set(() => this.CFFnddGldCosAmtUsd, ref this.cFFnddGldCosAmtUsd, value); }
        }
        private string cstAcmMrgnFndsCst;
        public string CstAcmMrgnFndsCst
        {
            get { return this.cstAcmMrgnFndsCst; }
            set { this.Set(() => this.CstAcmMrgnFndsCst, ref this.cstAcmMrgnFndsCst, value); }
        }
        private string cstAcmMrgnFndsCstUsd;
        public string CstAcmMrgnFndsCstUsd
        {
            get { return this.cstAcmMrgnFndsCstUsd; }
            set { this.Set(() => this.CstAcmMrgnFndsCstUsd, ref this.cstAcmMrgnFndsCstUsd, value); }
        }
        private string fndsCst;
        public string FndsCst
        {
            get { return this.fndsCst; }
            set { this.Set(()=>this.FndsCst,ref this.fndsCst, value); }
        }
        private string fndsCstUsd;
        public string FndsCstUsd
        {
            get { return this.fndsCstUsd; }
            set { this.Set(() => this.FndsCstUsd, ref this.fndsCstUsd, value); }
        }
        private string fnMonthsCst;
        /// <summary>
        /// Filled from the entry's TotPntAcmMrgnFndsCst field, not from a field with a matching
        /// name.
        /// </summary>
        public string FnMonthsCst
        {
            get { return this.fnMonthsCst; }
            set { this.Set(() => this.FnMonthsCst, ref this.fnMonthsCst, value); }
        }
        private string fnMonthsCstUsd;
        public string FnMonthsCstUsd
        {
            get { return this.fnMonthsCstUsd; }
            set { this.Set(() => this.FnMonthsCstUsd, ref this.fnMonthsCstUsd, value); }
        }
        private string dlAm;
        public string DlAm
        {
            get { return this.dlAm; }
            set { this.Set(() => this.DlAm, ref this.dlAm, value); }
        }

        private string txnDt;
        /// <summary>
        /// Date texts from the yuan entry. A value of exactly 8 characters is re-rendered from
        /// yyyyMMdd to yyyy/MM/dd, and any other value is shown as received. ClearUIData resets
        /// these to empty strings, not to the placeholder.
        /// </summary>
        public string TxnDt
        {
            get { return this.txnDt; }
            set { this.Set(() => this.TxnDt, ref this.txnDt, value); }
        }
        private string initTxnDt;
        public string InitTxnDt
        {
            get { return this.initTxnDt; }
            set { this.Set(() => this.InitTxnDt, ref this.initTxnDt, value); }
        }
        private string frcstTxnDt;
        public string FrcstTxnDt
        {
            get { return this.frcstTxnDt; }
            set { this.Set(() => this.FrcstTxnDt, ref this.frcstTxnDt, value); }
        }
        private string bnkTxnDt;
        public string BnkTxnDt
        {
            get { return this.bnkTxnDt; }
            set { this.Set(() => this.BnkTxnDt, ref this.bnkTxnDt, value); }
        }

        private string rvalSpotExRt;
        /// <summary>
        /// Exchange rate text taken unformatted from the dollar entry; whether it is empty decides
        /// which of the two visibility switches below is on.
        /// </summary>
        public string RvalSpotExRt
        {
            get { return this.rvalSpotExRt; }
            set { this.Set(() => this.RvalSpotExRt, ref this.rvalSpotExRt, value); }
        }
        private Visibility rvalSpotExRtAndRskWgtValIsVisible;
        /// <summary>
        /// Visible when the dollar entry has a rate, and also when there is no dollar entry at all,
        /// because ClearUIData sets it Visible and only the dollar branch changes it.
        /// </summary>
        public Visibility RvalSpotExRtAndRskWgtValIsVisible
        {
            get { return this.rvalSpotExRtAndRskWgtValIsVisible; }
            set { this.Set(() => this.RvalSpotExRtAndRskWgtValIsVisible, ref this.rvalSpotExRtAndRskWgtValIsVisible, value); }
        }
        private Visibility rskWgtValIsVisible = Visibility.Collapsed;
        /// <summary>
        /// The opposite of RvalSpotExRtAndRskWgtValIsVisible whenever a dollar entry exists;
        /// otherwise it stays Collapsed as ClearUIData left it.
        /// </summary>
        public Visibility RskWgtValIsVisible
        {
            get { return this.rskWgtValIsVisible; }
            set { this.Set(() => this.RskWgtValIsVisible, ref this.rskWgtValIsVisible, value); }
        }
        private CapitalDetailModel clsposPftAndLossCapitalDetailModelCny = new CapitalDetailModel();
        /// <summary>
        /// Bound model for yuan delivery funds by day. The instance is created once and kept;
        /// ClearUIData and UadateUICapitalDetailModel write into its properties, so the same object
        /// stays bound across queries.
        /// </summary>
        public CapitalDetailModel ClsposPftAndLossCapitalDetailModelCny
        {
            get { return this.clsposPftAndLossCapitalDetailModelCny; }
            set { this.Set(() => this.ClsposPftAndLossCapitalDetailModelCny, ref this.clsposPftAndLossCapitalDetailModelCny, value); }
        }
        private CapitalDetailModel clsposPftAndLossCapitalDetailModelUsd = new CapitalDetailModel();
        /// <summary>
        /// Dollar counterpart of ClsposPftAndLossCapitalDetailModelCny, filled from the dollar
        /// delivery group.
        /// </summary>
        public CapitalDetailModel ClsposPftAndLossCapitalDetailModelUsd
        {
            get { return this.clsposPftAndLossCapitalDetailModelUsd; }
            set { this.Set(() => this.ClsposPftAndLossCapitalDetailModelUsd, ref this.clsposPftAndLossCapitalDetailModelUsd, value); }
        }
        private Visibility isVisible = Visibility.Collapsed;
        /// <summary>
        /// Visible only when the statement contains a dollar entry; ClearUIData collapses it before
        /// each query.
        /// </summary>
        public Visibility IsVisible
        {
            get { return this.isVisible; }
            set { this.Set(() => this.IsVisible, ref this.isVisible, value); }
        }
        private CapitalDetailModel clsposFudsInfo = new CapitalDetailModel();
        /// <summary>
        /// Per-day approval amounts. Unlike the other capital models it shows the raw Tplus0 to
        /// Tplus3 fields, which BindingAddDetailData fills with absolute yuan texts or the
        /// placeholder.
        /// </summary>
        public CapitalDetailModel ClsposFudsInfo
        {
            get { return this.clsposFudsInfo; }
            set { this.Set(() => this.ClsposFudsInfo, ref this.clsposFudsInfo, value); }
        }
        private CapitalDetailModel pdWtFeeNotSDBaCapitalDetailModelCny = new CapitalDetailModel();
        /// <summary>
        /// Bound models for the pending amount by day, one per currency; their day descriptions
        /// hold absolute values produced by UpdatePdWtFeeNotSDBalModel.
        /// </summary>
        public CapitalDetailModel PdWtFeeNotSDBaCapitalDetailModelCny
        {
            get { return this.pdWtFeeNotSDBaCapitalDetailModelCny; }
            set { this.Set(() => this.PdWtFeeNotSDBaCapitalDetailModelCny, ref this.pdWtFeeNotSDBaCapitalDetailModelCny, value); }
        }
        private CapitalDetailModel pdWtFeeNotSDBaCapitalDetailModelUsd = new CapitalDetailModel();
        public CapitalDetailModel PdWtFeeNotSDBaCapitalDetailModelUsd
        {
            get { return this.pdWtFeeNotSDBaCapitalDetailModelUsd; }
            set { this.Set(() => this.PdWtFeeNotSDBaCapitalDetailModelUsd, ref this.pdWtFeeNotSDBaCapitalDetailModelUsd, value); }
        }

        /// <summary>
        /// 查询按钮命令
        /// </summary>
        private ICommand queryCommand;
        public ICommand QueryCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance; ExportCommand and PrintingCommand follow the same pattern.
                return this.queryCommand ?? (this.queryCommand = new RelayCommand(OnQueryCommand));
            }
        }

        /// <summary>
        /// 导出数据命令
        /// </summary>
        private ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                return this.exportCommand ?? (this.exportCommand = new RelayCommand(OnExportCommand));
            }
        }
        /// <summary>
        /// 打印详情命令
        /// </summary>
        private ICommand printingCommand;
        public ICommand PrintingCommand
        {
            get
            {
                return this.printingCommand ?? (this.printingCommand = new RelayCommand(OnPrintingCommand));
            }
        }
        #endregion << 属性 >>
        #region << 构造函数 >>
        /// <summary>
        /// The settlement service is the only dependency passed in; nothing is queried until
        /// ViewLoaded runs.
        /// </summary>
        public SettleInfoViewModel(ISettleInfoBllService service)
        {
            mService = service;
        }
        #endregion << 构造函数 >>
        #region << 重写方法 >>
        // 页面加载
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The date is looked up before the query is started because the query request reads
            // SelectDateValue. If the lookup fails or returns nothing, the first query is sent
            // with a null TxnDt.
            this.SelectDateValue = GetDateTime();
            // 执行安全加载操作，而且不让菊花一直转
            this.SafeLoadOperation(() => 
            {
                RequestSettleInfoData();
            });
        }

        /// <summary>
        /// 获取营业日期
        /// </summary>
        private DateTime? GetDateTime()
        {
            // Stays null unless the response carries a non-empty date, so every failure path
            // returns null.
            DateTime? settleBusinessDay = null;
            try
            {
                // Both request values are fixed; the method only reads the day returned in
                // ThsDtSwhOprgDay.
                var request = new RequestA0551C471()
                {
                    FtrsExOCd = "00",
                    WkDyUDFDys = "-1"
                };
                var response = orderTransactionBllService.InquireBussinessDay(request);
                // A null response or an empty date field skips the parse and leaves the result
                // null.
                if (response != null && !string.IsNullOrEmpty(response.ThsDtSwhOprgDay))
                {
                    // Parsed with the exact pattern yyyyMMdd through ToNullableDateTime.
                    settleBusinessDay = response.ThsDtSwhOprgDay.ToNullableDateTime("yyyyMMdd");
                }
                return settleBusinessDay;
            }
            catch (Exception ex)
            {
                // The error is reported through ExManager in a message window, then null is
                // returned so ViewLoaded still goes on to the query.
                ExManager.ProcessException(ex, "查找期货通本次切营业日失败", new ExceptonMessageWindow());
                return settleBusinessDay;
            }
        }
        /// <summary>
        /// 属性变化
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
		{
		}
        #endregion << 重写方法 >>

        #region << 私有方法 >>
        /// <summary>
        /// 查询日终结单
        /// </summary>        
        private void OnQueryCommand()
        {
            // The query button reuses the load-time query, so it also raises IsBusy and clears the
            // screen before fetching.
            RequestSettleInfoData();
        }

        /// <summary>
        /// 结单查询
        /// </summary>       
        private void RequestSettleInfoData()
        {
            // The busy flag and the reset run before the task is queued, so the previous statement
            // is cleared even when the new request later fails.
            this.IsBusy = true;
            ClearUIData();
            TaskQueryFactory.Instance.CreateTask().QueryAction(() => 
            {
                try
                {
                    // The request is built inside the queued action, so it uses the company and
                    // SelectDateValue as they are when the action runs.
                    var request = new RequestA0551C429()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        TxnDt = SelectDateValue?.ToString("yyyyMMdd")
                    };
                    // A null result is accepted: BindingSettleInfoList returns at once and the
                    // placeholders from ClearUIData remain.
                    var todydealGRPList = mService.GetSettleInfoList(request);
                    // Binding writes bound properties and replaces collections, so it is posted to
                    // the UI thread through the dispatcher; IsBusy is cleared there after binding
                    // finishes.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        BindingSettleInfoList(todydealGRPList);
                        this.IsBusy = false;
                    });
                }
                catch (Exception ex)
                {
                    // Failures are also reported on the UI thread, and IsBusy is cleared on this
                    // path too, so the busy state ends either way.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(ex, "日终结单查询失败", new ExceptonMessageWindow());
                        this.IsBusy = false;
                    });
                }
            });
        }

        /// <summary>
        /// 清空UI数据
        /// </summary>
        private void ClearUIData()
        {
            // Amount texts are set to null rather than the placeholder. This matters for fields
            // the dollar branch extends with +=: when the yuan entry is missing, the append starts
            // from null, and C# concatenation with a null string yields just the dollar text.
            HighAmtWrntAmt = null;
            HighAmtWrntAmtCny = null;
            HighAmtWrntAmtUsd = null;
            NdAdlMrgnAmt = null;
            ThsSetWrntAmt = null;
            PdWtFeeNotSDBal = null;
            PdWtFeeNotSDBalCny = null;
            PdWtFeeNotSDBalUsd = null;
            RskWgtVal = null;
            OcpAmt = null;
            IntdayPftLoss = null;
            OcpMrgnAmt = null;
            DrtTxnLmt = null;
            OthrRghtShrVal = null;
            CrRskWrntAmt = null;
            IdAcTfrInAmt = null;
            CstPftAndLossAmt = null;
            SpInstmLmt = null;
            ActDlAm = null;
            DlAm = null;
            MrgnBal = null;
            ClsposPftLossAmt = null;
            ClsposPftAndLossAmt = null;
            PrinstlTxnLmt = null;
            OthrRghtImtAmt = null;
            RetWrntAmt = null;
            FlrPosOcpMrgn = null;
            NdOcpAmt = null;
            ActSetAmt = null;
            OcpLmt = null;
            FrzRghtAmt = null;
            ToAccDifAmt = null;
            AvlFnds = null;
            FltPLAmt = null;
            OcpAccAvlAmt = null;
            AvlLmt = null;
            RghtNum = null;
            WrntAmt = null;
            RvalSpotExRt = null;
            CFFnddGldCosAmt = null;
            CstAcmMrgnFndsCst = null;
            CstAcmPaidinMrgnPft = null;
            TxnAmt = null;
            FndsCst = null;
            FnMonthsCst = null;
            CFFnddGldCosAmtUsd = null;
            CstAcmMrgnFndsCstUsd = null;
            CstAcmPaidinMrgnPftUsd = null;
            TxnAmtUsd = null;
            FndsCstUsd = null;
            FnMonthsCstUsd = null;
            // Defaults before binding: rate shown, risk weight hidden, and the yuan delivery
            // status layout selected.
            RvalSpotExRtAndRskWgtValIsVisible = Visibility.Visible;
            RskWgtValIsVisible = Visibility.Collapsed;


            // Labels get the placeholder instead of null, so they show "- -" when the statement
            // has no yuan block or a blank code.
            LCSCd = defaultStr;
            LCSCdDisplay = defaultStr;
            CurPcsgStCd = defaultStr;
            CurPcsgStCdDisplay = defaultStr;
            CurPcsgStCdUsd = defaultStr;
            CurPcsgStCdAllIsVisible = Visibility.Collapsed;
            CurPcsgStCdUsdIsVisible = Visibility.Collapsed;
            CurPcsgStCdCNYIsVisible = Visibility.Visible;
            IsVisible = Visibility.Collapsed;
            // Empties the collections currently bound; binding later replaces them with new
            // collections.
            DrttnarInfoDataSouce?.Clear();
            CurPosBydyInfoDataSouce?.Clear();
            InOutDetailInfoDataSouce?.Clear();
            // Titles are rewritten on every reset; UadateUICapitalDetailModel copies only the four
            // day descriptions, so these titles survive binding.
            ClsposPftAndLossCapitalDetailModelCny.Title = "交割资金(元)";
            PdWtFeeNotSDBaCapitalDetailModelCny.Title = "交割待追加金额(元)";
            ClsposPftAndLossCapitalDetailModelUsd.Title = "交割资金(美元)";
            PdWtFeeNotSDBaCapitalDetailModelUsd.Title = "交割待追加金额(美元)";
            // Day cells default to the placeholder; SetFtrsClsposGRP overwrites them only when its
            // group list is non-empty.
            ClsposPftAndLossCapitalDetailModelCny.Tminus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus0Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus2Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tminus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus0Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus2Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tminus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus0Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus2Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tminus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus0Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus2Des = defaultStr;
            // ClsposFudsInfo shows its raw Tplus fields, so those are the fields reset here.
            ClsposFudsInfo.Tplus0 = defaultStr;
            ClsposFudsInfo.Tplus1 = defaultStr;
            ClsposFudsInfo.Tplus2 = defaultStr;
            ClsposFudsInfo.Tplus3 = defaultStr;
            // Dates reset to empty strings; binding fills them only when a yuan entry exists.
            TxnDt = string.Empty;
            InitTxnDt = string.Empty;
            FrcstTxnDt = string.Empty;
            BnkTxnDt = string.Empty;
        }

        /// <summary>
        /// 绑定查询的结果数据
        /// </summary>
        /// <param name="financialResponse"></param>
        private void BindingSettleInfoList(ResponseA0551C429 financialResponse)
        {
            // A null response leaves everything as ClearUIData set it, including the empty lists.
            if (financialResponse == null) { return; }

            #region 开始绑定数据
            // 事务部——人民针对各个字段显示逻辑
            if (financialResponse.CcyGRP != null && financialResponse.CcyGRP.Count() > 0)
            {
                #region 针对AVLLmtValList里的各个字段显示值判断
                // This block is skipped when CcyGRP is null or empty. Entries are picked by
                // currency code: 156 is used as the yuan entry and 840 as the dollar entry. Only
                // the first match of each is read, and entries with other codes are ignored.
                var financialResponseCnyDatas = financialResponse.CcyGRP.FirstOrDefault(item => item.CcyCd == "156");
                var financialResponseUsdDatas = financialResponse.CcyGRP.FirstOrDefault(item => item.CcyCd == "840");
                if (financialResponseCnyDatas != null)
                {
                    // A blank code writes the placeholder to LCSCd and leaves LCSCdDisplay at the
                    // placeholder from ClearUIData.
                    if (!string.IsNullOrWhiteSpace(financialResponseCnyDatas.LCSCd))
                    {
                        LCSCd = "持仓" + financialResponseCnyDatas.LCSCd;
                        LCSCdDisplay = financialResponseCnyDatas.LCSCd;
                    }
                    else
                    {
                        LCSCd = defaultStr;
                    }
                    // A blank status writes the placeholder into CurPcsgStCd; the final currency
                    // branch may still replace it.
                    if (!string.IsNullOrWhiteSpace(financialResponseCnyDatas.CurPcsgStCd))
                    {
                        CurPcsgStCdDisplay = financialResponseCnyDatas.CurPcsgStCd;
                    }
                    else
                    {
                        CurPcsgStCd = defaultStr;
                    }
                    // Risk weight is read only from the yuan entry; an empty value leaves
                    // RskWgtVal null.
                    if (!string.IsNullOrEmpty(financialResponseCnyDatas.RskWgtVal))
                    {
                        RskWgtVal = financialResponseCnyDatas.RskWgtVal.ToNumberStrFormat("N2", "0.00") + "%";
                    }
                    // The absolute value is taken before formatting, so "-1234.5" becomes
                    // "1,234.50元;" under a culture that groups thousands with commas. Decimal.Zero
                    // is passed as the fallback for text that does not convert.
                    if (!string.IsNullOrEmpty(financialResponseCnyDatas.HighAmtWrntAmt))
                    {
                        var HighAmtWrntAmtVal = Math.Abs(DataConvert.Object2Decimal(financialResponseCnyDatas.HighAmtWrntAmt, Decimal.Zero));
                        HighAmtWrntAmt = FormatData(HighAmtWrntAmtVal.ToString("N2"), "元");
                        HighAmtWrntAmtCny = FormatData(HighAmtWrntAmtVal.ToString("N2"), "元");
                    }
                    if (!string.IsNullOrEmpty(financialResponseCnyDatas.NdAdlMrgnAmt))
                    {
                        // NdAdlMrgnAmt and ThsSetWrntAmt come from the yuan entry only and are
                        // also shown as absolute values.
                        var NdAdlMrgnAmtVal = Math.Abs(DataConvert.Object2Decimal(financialResponseCnyDatas.NdAdlMrgnAmt, Decimal.Zero));
                        NdAdlMrgnAmt = FormatData(NdAdlMrgnAmtVal.ToString("N2"), "元");
                    }
                    if (!string.IsNullOrEmpty(financialResponseCnyDatas.ThsSetWrntAmt))
                    {
                        var ThsSetWrntAmtVal = Math.Abs(DataConvert.Object2Decimal(financialResponseCnyDatas.ThsSetWrntAmt, Decimal.Zero));
                        ThsSetWrntAmt = FormatData(ThsSetWrntAmtVal.ToString("N2"), "元");
                    }
                    // Same absolute-value handling as HighAmtWrntAmt, with a yuan-only copy kept
                    // in PdWtFeeNotSDBalCny.
                    if (!string.IsNullOrEmpty(financialResponseCnyDatas.PdWtFeeNotSDBal))
                    {
                        var PdWtFeeNotSDBalVal = Math.Abs(DataConvert.Object2Decimal(financialResponseCnyDatas.PdWtFeeNotSDBal, Decimal.Zero));
                        PdWtFeeNotSDBal = FormatData(PdWtFeeNotSDBalVal.ToString("N2"), "元");
                        PdWtFeeNotSDBalCny = FormatData(PdWtFeeNotSDBalVal.ToString("N2"), "元");
                    }
                    // Each field gets FormatData text with the yuan suffix and a trailing
                    // separator, or null when the source field is empty; the separator is removed
                    // after the dollar entry has been merged.
                    OcpAmt = FormatData(financialResponseCnyDatas.OcpAmt, "元");
                    IntdayPftLoss = FormatData(financialResponseCnyDatas.IntdayPftLoss, "元");
                    OcpMrgnAmt = FormatData(financialResponseCnyDatas.OcpMrgnAmt, "元");
                    DrtTxnLmt = FormatData(financialResponseCnyDatas.DrtTxnLmt, "元");
                    OthrRghtShrVal = FormatData(financialResponseCnyDatas.OthrRghtShrVal, "元");
                    CrRskWrntAmt = FormatData(financialResponseCnyDatas.CrRskWrntAmt, "元");
                    IdAcTfrInAmt = FormatData(financialResponseCnyDatas.IdAcTfrInAmt, "元");
                    CstPftAndLossAmt = FormatData(financialResponseCnyDatas.CstPftAndLossAmt, "元");
                    SpInstmLmt = FormatData(financialResponseCnyDatas.SpInstmLmt, "元");
                    ActDlAm = FormatData(financialResponseCnyDatas.ActDlAm, "元");
                    DlAm = FormatData(financialResponseCnyDatas.DlAm, "元");
                    MrgnBal = FormatData(financialResponseCnyDatas.MrgnBal, "元");
                    ClsposPftLossAmt = FormatData(financialResponseCnyDatas.ClsposPftLossAmt, "元");
                    ClsposPftAndLossAmt = FormatData(financialResponseCnyDatas.ClsposPftAndLossAmt, "元");
                    PrinstlTxnLmt = FormatData(financialResponseCnyDatas.PrinstlTxnLmt, "元");
                    OthrRghtImtAmt = FormatData(financialResponseCnyDatas.OthrRghtImtAmt, "元");
                    RetWrntAmt = FormatData(financialResponseCnyDatas.RetWrntAmt, "元");
                    FlrPosOcpMrgn = FormatData(financialResponseCnyDatas.FlrPosOcpMrgn, "元");
                    NdOcpAmt = FormatData(financialResponseCnyDatas.NdOcpAmt, "元");
                    ActSetAmt = FormatData(financialResponseCnyDatas.ActSetAmt, "元");
                    OcpLmt = FormatData(financialResponseCnyDatas.OcpLmt, "元");
                    FrzRghtAmt = FormatData(financialResponseCnyDatas.FrzRghtAmt, "元");
                    ToAccDifAmt = FormatData(financialResponseCnyDatas.ToAccDifAmt, "元");
                    AvlFnds = FormatData(financialResponseCnyDatas.AvlFnds, "元");
                    FltPLAmt = FormatData(financialResponseCnyDatas.FltPLAmt, "元");
                    OcpAccAvlAmt = FormatData(financialResponseCnyDatas.OcpAccAvlAmt, "元");
                    AvlLmt = FormatData(financialResponseCnyDatas.AvlLmt, "元");
                    RghtNum = FormatData(financialResponseCnyDatas.RghtNum, "元");
                    WrntAmt = FormatData(financialResponseCnyDatas.WrntAmt, "元");
                    CFFnddGldCosAmt = FormatData(financialResponseCnyDatas.CFFnddGldCosAmt, "元");
                    CstAcmMrgnFndsCst = FormatData(financialResponseCnyDatas.CstAcmMrgnFndsCst, "元");
                    CstAcmPaidinMrgnPft = FormatData(financialResponseCnyDatas.CstAcmPaidinMrgnPft, "元");
                    TxnAmt = FormatData(financialResponseCnyDatas.TxnAmt, "元");
                    FndsCst = FormatData(financialResponseCnyDatas.FndsCst, "元");
                    // The yuan figure for this field comes from TotPntAcmMrgnFndsCst; the dollar
                    // branch does the same for FnMonthsCstUsd.
                    FnMonthsCst = FormatData(financialResponseCnyDatas.TotPntAcmMrgnFndsCst, "元");
                    // An 8-character value is read as yyyyMMdd and shown as yyyy/MM/dd; blank
                    // values and values of any other length pass through unchanged.
                    TxnDt = !string.IsNullOrWhiteSpace(financialResponseCnyDatas.TxnDt) && financialResponseCnyDatas.TxnDt.Length == 8 ? financialResponseCnyDatas.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : financialResponseCnyDatas.TxnDt;
                    InitTxnDt = !string.IsNullOrWhiteSpace(financialResponseCnyDatas.InitTxnDt) && financialResponseCnyDatas.InitTxnDt.Length == 8 ? financialResponseCnyDatas.InitTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : financialResponseCnyDatas.InitTxnDt;
                    FrcstTxnDt = !string.IsNullOrWhiteSpace(financialResponseCnyDatas.FrcstTxnDt) && financialResponseCnyDatas.FrcstTxnDt.Length == 8 ? financialResponseCnyDatas.FrcstTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : financialResponseCnyDatas.FrcstTxnDt;
                    BnkTxnDt = !string.IsNullOrWhiteSpace(financialResponseCnyDatas.BnkTxnDt) && financialResponseCnyDatas.BnkTxnDt.Length == 8 ? financialResponseCnyDatas.BnkTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : financialResponseCnyDatas.BnkTxnDt;
                }
                if (financialResponseUsdDatas != null)
                {
                    // Any dollar entry, even one with empty fields, makes the dollar section
                    // visible.
                    IsVisible = Visibility.Visible;
                    if (!string.IsNullOrWhiteSpace(financialResponseUsdDatas.CurPcsgStCd))
                    {
                        CurPcsgStCdDisplayUsd = financialResponseUsdDatas.CurPcsgStCd;
                    }

                    // Appends the dollar amount to the yuan text, so "1,234.50元;" becomes
                    // "1,234.50元;200.00美元;"; the Usd property gets the dollar part on its own.
                    if (!string.IsNullOrEmpty(financialResponseUsdDatas.HighAmtWrntAmt))
                    {
                        var HighAmtWrntAmtVal = Math.Abs(DataConvert.Object2Decimal(financialResponseUsdDatas.HighAmtWrntAmt, Decimal.Zero));
                        HighAmtWrntAmt += FormatData(HighAmtWrntAmtVal.ToString("N2"), ccyNameUsd);
                        HighAmtWrntAmtUsd = FormatData(HighAmtWrntAmtVal.ToString("N2"), ccyNameUsd);
                    }
                    if (!string.IsNullOrEmpty(financialResponseUsdDatas.PdWtFeeNotSDBal))
                    {
                        var PdWtFeeNotSDBalVal = Math.Abs(DataConvert.Object2Decimal(financialResponseUsdDatas.PdWtFeeNotSDBal, Decimal.Zero));
                        PdWtFeeNotSDBal += FormatData(PdWtFeeNotSDBalVal.ToString("N2"), ccyNameUsd);
                        PdWtFeeNotSDBalUsd = FormatData(PdWtFeeNotSDBalVal.ToString("N2"), ccyNameUsd);
                    }
                    // These fields show both currencies in one string; if the yuan value was null,
                    // the result is only the dollar part. Fields not listed here keep yuan only.
                    OcpAmt += FormatData(financialResponseUsdDatas.OcpAmt, ccyNameUsd);
                    OcpMrgnAmt += FormatData(financialResponseUsdDatas.OcpMrgnAmt, ccyNameUsd);
                    ActDlAm += FormatData(financialResponseUsdDatas.ActDlAm, ccyNameUsd);
                    DlAm += FormatData(financialResponseUsdDatas.DlAm, ccyNameUsd);
                    IdAcTfrInAmt += FormatData(financialResponseUsdDatas.IdAcTfrInAmt, ccyNameUsd);
                    CstPftAndLossAmt += FormatData(financialResponseUsdDatas.CstPftAndLossAmt, ccyNameUsd);
                    MrgnBal += FormatData(financialResponseUsdDatas.MrgnBal, ccyNameUsd);
                    ClsposPftAndLossAmt += FormatData(financialResponseUsdDatas.ClsposPftAndLossAmt, ccyNameUsd);
                    // The rate is stored exactly as received, without number formatting.
                    RvalSpotExRt = financialResponseUsdDatas.RvalSpotExRt;
                    // Dollar-only fields go to their own Usd properties instead of being appended
                    // to the yuan text.
                    CFFnddGldCosAmtUsd = FormatData(financialResponseUsdDatas.CFFnddGldCosAmt, ccyNameUsd);
                    CstAcmMrgnFndsCstUsd = FormatData(financialResponseUsdDatas.CstAcmMrgnFndsCst, ccyNameUsd);
                    CstAcmPaidinMrgnPftUsd = FormatData(financialResponseUsdDatas.CstAcmPaidinMrgnPft, ccyNameUsd);
                    TxnAmtUsd = FormatData(financialResponseUsdDatas.TxnAmt, ccyNameUsd);
                    FndsCstUsd = FormatData(financialResponseUsdDatas.FndsCst, ccyNameUsd);
                    FnMonthsCstUsd = FormatData(financialResponseUsdDatas.TotPntAcmMrgnFndsCst, ccyNameUsd);                  

                    // With a rate present, the rate row is shown in place of the risk weight; with
                    // an empty rate, the risk weight row is shown instead.
                    if (!string.IsNullOrEmpty(this.RvalSpotExRt))
                    {
                        RvalSpotExRtAndRskWgtValIsVisible = Visibility.Visible;
                        RskWgtValIsVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        RvalSpotExRtAndRskWgtValIsVisible = Visibility.Collapsed;
                        RskWgtValIsVisible = Visibility.Visible;
                    }                  
                }
                ///HighAmtWrntAmt、PdWtFeeNotSDBal、OcpAmt、OcpMrgnAmt、ActDlAm、IdAcTfrInAmt、CstPftAndLossAmt、MrgnBal、ClsposPftAndLossAmt、DlAm这几个放在最后清空最后一个";"符合
                HighAmtWrntAmt = HighAmtWrntAmt?.TrimEnd(semiStr.ToCharArray());
                // TrimEnd removes every trailing ';', so "1,234.50元;200.00美元;" becomes
                // "1,234.50元;200.00美元" and a single amount loses its separator. The
                // null-conditional keeps null fields null.
                HighAmtWrntAmtCny = HighAmtWrntAmtCny?.TrimEnd(semiStr.ToCharArray());
                HighAmtWrntAmtUsd = HighAmtWrntAmtUsd?.TrimEnd(semiStr.ToCharArray());                
                NdAdlMrgnAmt = NdAdlMrgnAmt?.TrimEnd(semiStr.ToCharArray());
                ThsSetWrntAmt = ThsSetWrntAmt?.TrimEnd(semiStr.ToCharArray());
                PdWtFeeNotSDBal = PdWtFeeNotSDBal?.TrimEnd(semiStr.ToCharArray());
                PdWtFeeNotSDBalCny = PdWtFeeNotSDBalCny?.TrimEnd(semiStr.ToCharArray());
                PdWtFeeNotSDBalUsd = PdWtFeeNotSDBalUsd?.TrimEnd(semiStr.ToCharArray());               
                OcpAmt = OcpAmt?.TrimEnd(semiStr.ToCharArray());
                IntdayPftLoss = IntdayPftLoss?.TrimEnd(semiStr.ToCharArray());
                OcpMrgnAmt = OcpMrgnAmt?.TrimEnd(semiStr.ToCharArray());
                DrtTxnLmt = DrtTxnLmt?.TrimEnd(semiStr.ToCharArray());
                OthrRghtShrVal = OthrRghtShrVal?.TrimEnd(semiStr.ToCharArray());
                CrRskWrntAmt = CrRskWrntAmt?.TrimEnd(semiStr.ToCharArray());
                IdAcTfrInAmt = IdAcTfrInAmt?.TrimEnd(semiStr.ToCharArray());
                CstPftAndLossAmt = CstPftAndLossAmt?.TrimEnd(semiStr.ToCharArray());
                SpInstmLmt = SpInstmLmt?.TrimEnd(semiStr.ToCharArray());
                ActDlAm = ActDlAm?.TrimEnd(semiStr.ToCharArray());
                DlAm = DlAm?.TrimEnd(semiStr.ToCharArray());
                TxnAmt = TxnAmt?.TrimEnd(semiStr.ToCharArray());
                CstAcmPaidinMrgnPft = CstAcmPaidinMrgnPft?.TrimEnd(semiStr.ToCharArray());
                MrgnBal = MrgnBal?.TrimEnd(semiStr.ToCharArray());
                ClsposPftLossAmt = ClsposPftLossAmt?.TrimEnd(semiStr.ToCharArray());
                ClsposPftAndLossAmt = ClsposPftAndLossAmt?.TrimEnd(semiStr.ToCharArray());
                PrinstlTxnLmt = PrinstlTxnLmt?.TrimEnd(semiStr.ToCharArray());
                OthrRghtImtAmt = OthrRghtImtAmt?.TrimEnd(semiStr.ToCharArray());
                RetWrntAmt = RetWrntAmt?.TrimEnd(semiStr.ToCharArray());
                FlrPosOcpMrgn = FlrPosOcpMrgn?.TrimEnd(semiStr.ToCharArray());
                NdOcpAmt = NdOcpAmt?.TrimEnd(semiStr.ToCharArray());
                ActSetAmt = ActSetAmt?.TrimEnd(semiStr.ToCharArray());
                OcpLmt = OcpLmt?.TrimEnd(semiStr.ToCharArray());
                FrzRghtAmt = FrzRghtAmt?.TrimEnd(semiStr.ToCharArray());
                ToAccDifAmt = ToAccDifAmt?.TrimEnd(semiStr.ToCharArray());
                AvlFnds = AvlFnds?.TrimEnd(semiStr.ToCharArray());
                FltPLAmt = FltPLAmt?.TrimEnd(semiStr.ToCharArray());
                OcpAccAvlAmt = OcpAccAvlAmt?.TrimEnd(semiStr.ToCharArray());
                AvlLmt = AvlLmt?.TrimEnd(semiStr.ToCharArray());
                RghtNum = RghtNum?.TrimEnd(semiStr.ToCharArray());
                WrntAmt = WrntAmt?.TrimEnd(semiStr.ToCharArray());
                CFFnddGldCosAmt = CFFnddGldCosAmt?.TrimEnd(semiStr.ToCharArray());
                CstAcmMrgnFndsCst = CstAcmMrgnFndsCst?.TrimEnd(semiStr.ToCharArray());
                FndsCst = FndsCst?.TrimEnd(semiStr.ToCharArray());
                FnMonthsCst = FnMonthsCst?.TrimEnd(semiStr.ToCharArray());

                // Dollar-only texts are trimmed the same way, although each holds at most one
                // amount.
                CFFnddGldCosAmtUsd = CFFnddGldCosAmtUsd?.TrimEnd(semiStr.ToCharArray());
                CstAcmMrgnFndsCstUsd = CstAcmMrgnFndsCstUsd?.TrimEnd(semiStr.ToCharArray());
                CstAcmPaidinMrgnPftUsd = CstAcmPaidinMrgnPftUsd?.TrimEnd(semiStr.ToCharArray());
                TxnAmtUsd = TxnAmtUsd?.TrimEnd(semiStr.ToCharArray());
                FndsCstUsd = FndsCstUsd?.TrimEnd(semiStr.ToCharArray());
                FnMonthsCstUsd = FnMonthsCstUsd?.TrimEnd(semiStr.ToCharArray());
                // All three status layouts are collapsed first; exactly one of the branches below
                // switches one back on.
                CurPcsgStCdAllIsVisible = Visibility.Collapsed;
                CurPcsgStCdUsdIsVisible = Visibility.Collapsed;
                CurPcsgStCdCNYIsVisible = Visibility.Collapsed;
                // Both currencies report a status: both captions are set, and the combined
                // HighAmtWrntAmt and PdWtFeeNotSDBal keep both parts.
                if (!string.IsNullOrWhiteSpace(financialResponseCnyDatas?.CurPcsgStCd) && !string.IsNullOrWhiteSpace(financialResponseUsdDatas?.CurPcsgStCd))
                {
                    CurPcsgStCdAllIsVisible = Visibility.Visible;
                    CurPcsgStCd = "人民币交割" + financialResponseCnyDatas.CurPcsgStCd;
                    CurPcsgStCdUsd = "美元交割" + financialResponseUsdDatas.CurPcsgStCd;
                }
                else if (string.IsNullOrWhiteSpace(financialResponseCnyDatas?.CurPcsgStCd) && !string.IsNullOrWhiteSpace(financialResponseUsdDatas?.CurPcsgStCd))
                {
                    // Only the dollar status is present: the combined texts keep their last
                    // ';'-separated segment, so "1,234.50元;200.00美元" becomes "200.00美元".
                    CurPcsgStCdUsd = "美元交割" + financialResponseUsdDatas.CurPcsgStCd;
                    CurPcsgStCdUsdIsVisible = Visibility.Visible;
                    if (!string.IsNullOrEmpty(HighAmtWrntAmt))
                    {
                        HighAmtWrntAmt = HighAmtWrntAmt.Split(semiStr.ToCharArray().FirstOrDefault()).LastOrDefault();
                    }
                    if (!string.IsNullOrEmpty(PdWtFeeNotSDBal))
                    {
                        PdWtFeeNotSDBal = PdWtFeeNotSDBal.Split(semiStr.ToCharArray().FirstOrDefault()).LastOrDefault();
                    }
                }
                else
                {                  
                    // Every other case, including neither currency having a status or no yuan
                    // entry at all, selects the yuan layout. Concatenating a null code leaves only
                    // the caption "人民币交割".
                    CurPcsgStCdCNYIsVisible = Visibility.Visible;
                    CurPcsgStCd = "人民币交割" + financialResponseCnyDatas?.CurPcsgStCd;
                    if (!string.IsNullOrEmpty(HighAmtWrntAmt))
                    {
                        // Keeps the first segment, so "1,234.50元;200.00美元" becomes "1,234.50元".
                        HighAmtWrntAmt = HighAmtWrntAmt.Split(semiStr.ToCharArray().FirstOrDefault()).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(PdWtFeeNotSDBal))
                    {
                        PdWtFeeNotSDBal = PdWtFeeNotSDBal.Split(semiStr.ToCharArray().FirstOrDefault()).FirstOrDefault();
                    }
                }

                #endregion 针对AVLLmtValList里的各个字段显示值判断               
            }
            #endregion 开始绑定数据

            #region 本次交易明细
            // Lists are bound even when CcyGRP is empty; each builder returns an empty collection
            // when its group is null.
            InOutDetailInfoDataSouce = InOutDetailInfoBind(financialResponse.InoutAmtGrp);
            #endregion 本次交易明细

            #region 交割申报明细
            DrttnarInfoDataSouce = DrtTnarInfoBind(financialResponse.DrtTnarGrp);
            // The count caption is taken from the newly assigned collection, so it always matches
            // the rows just bound.
            if (DrttnarInfoDataSouce.Count > 0)
            {
                DrttnarInfoDsCount = DrttnarInfoDataSouce.Count.ToString()+"条";
            }
            else
            {
                DrttnarInfoDsCount = "";
            }
            #endregion 交割申报明细

            #region 当前仓位
            CurPosBydyInfoDataSouce = CurPosBydyInfoBind(financialResponse.CurPosBydyGrp);
            if (CurPosBydyInfoDataSouce.Count > 0)
            {
                CurPosBydyInfoDsCount = CurPosBydyInfoDataSouce.Count.ToString()+"条";
            }
            else
            {
                CurPosBydyInfoDsCount = "";
            }
            #endregion 当前仓位
            #region 分币种交割资金
            // The yuan group goes to the Cny models (index 0) and the dollar group to the Usd
            // models (index 1); an empty group leaves that currency's placeholders in place.
            SetFtrsClsposGRP(financialResponse.FtrsClsPosGrp, ccyNameCny, 0);
            SetFtrsClsposGRP(financialResponse.FtrsClsPosUsdGrp, ccyNameUsd, 1);
            #endregion 分币种交割资金

            #region 当日交易审批和银行成交金额
            // Approval amounts come from a separate group and are always shown in yuan.
            BindingAddDetailData(financialResponse.ClsPosFudsGrp);
            #endregion 当日交易审批和银行成交金额
        }

        /// <summary>
        /// 字符串格式化
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ccyName"></param>
        private string FormatData(string data,string ccyName)
        {
            // Returns null for null or empty input, so absent fields stay null and add nothing to
            // the += joins. Otherwise it returns the ToNumberStrFormat text, then the unit, then
            // one ';'.
            string stringvalue = null;
            if (!string.IsNullOrEmpty(data))
            {
                stringvalue = data.ToNumberStrFormat("N2", "0.00") + ccyName + ";";
            }            
            return stringvalue;
        }

        /// <summary>
        /// 本次交易明细绑定
        /// </summary>
        /// <param name="InoutAmtGroupList"></param>
        private ObservableCollection<SettleInfoModel> InOutDetailInfoBind(List<InoutAmtGRP> InoutAmtGroupList)
        {
            ObservableCollection<SettleInfoModel> observableInOutDetails = new ObservableCollection<SettleInfoModel>();
            if (InoutAmtGroupList != null)
            {
                foreach (var item in InoutAmtGroupList)
                {
                    SettleInfoModel model = new SettleInfoModel();
                    // If the date does not parse, model.TxnDt stays unset; a parsed date is shown
                    // down to the second.
                    var txnDt = item.TxnDt.ParseDateNullValue();
                    if (txnDt != null)
                    {
                        model.TxnDt = txnDt.Value.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    // The unit is yuan unless the record's currency code is 840.
                    string ccyName = ccyNameCny;
                    if (item.CcyCd == "840")
                    {
                        ccyName = ccyNameUsd;
                    }
                    // Direction code 1 puts the amount in the in column and 2 puts it in the out
                    // column, with the placeholder in the other column; any other code leaves both
                    // columns unset.
                    if (item.AccCptlCrclDrcCd == "1")
                    {
                        model.InAmt = GetValueFomartString(item.TxnAmt, ccyName, defaultStr);
                        model.OutAmt = defaultStr;
                    }
                    else if (item.AccCptlCrclDrcCd == "2")
                    {
                        model.InAmt =  defaultStr;
                        model.OutAmt = GetValueFomartString(item.TxnAmt, ccyName, defaultStr);
                    }
                    // Blank type codes show the placeholder; other codes are looked up as
                    // parameter names under item 116256, and a failed lookup yields null.
                    model.CptlTpCd = !string.IsNullOrWhiteSpace(item.CptlTpCd) ? GetParamNmBySrcEntIdAndVal("116256", item.CptlTpCd) : defaultStr;
                    model.Rmrk = !string.IsNullOrEmpty(item.Rmrk) ? item.Rmrk : defaultStr;
                    observableInOutDetails.Add(model);
                }
            }
            return observableInOutDetails;
        }

        /// <summary>
        /// 根据数据项编号和代码值查询静态参数名称
        /// </summary>
        private string GetParamNmBySrcEntIdAndVal(string srcEntId, string parVal)
        {
            try
            {
                // Wraps the static parameter lookup so an exception is logged and turned into
                // null; callers in this class either show that null or check for empty before
                // using the result.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(srcEntId, parVal);
            }
            catch (Exception ex)
            {
                LogHelper.Error("[根据数据项编号和代码值查询静态参数名称失败]" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 交割申报明细绑定
        /// </summary>
        /// <param name="DrtTnarGRPList"></param>
        private ObservableCollection<SettleInfoModel> DrtTnarInfoBind(List<DrtTnarGRP> DrtTnarGRPList)
        {
            ObservableCollection<SettleInfoModel> observableInOutDetails = new ObservableCollection<SettleInfoModel>();
            if (DrtTnarGRPList != null)
            {
                foreach (var item in DrtTnarGRPList)
                {
                    SettleInfoModel model = new SettleInfoModel();
                    model.CmdtyARID = item.CmdtyARID;

                    // 01 is shown as buy (买入) and 02 as sell (卖出); other codes get no display
                    // text, but the raw code is still copied.
                    if (item.FnMkTnDrcCd == "01")
                    {
                        model.FnMkTnDrcCdDisplay = "买入";
                    }
                    else if (item.FnMkTnDrcCd == "02")
                    {
                        model.FnMkTnDrcCdDisplay = "卖出";
                    }
                    model.FnMkTnDrcCd = item.FnMkTnDrcCd;
                    string currentCnyOrUsd;
                    // Currency 156 uses the yuan suffix for prices. Every other code is treated as
                    // dollars: amounts get the dollar suffix, while prices take their unit from a
                    // parameter name under item 116932.
                    if (item.CcyCd == "156")
                    {                        
                        currentCnyOrUsd = ccyNameCny;
                        model.TxnPrc = GetValueFomartString(item.TxnPrc, currentCnyOrUsd, defaultStr);
                        model.BulkCmdtyCstMDlPrc = GetValueFomartString(item.BulkCmdtyCstMDlPrc, currentCnyOrUsd, defaultStr);
                    }
                    else
                    {
                        currentCnyOrUsd = ccyNameUsd;//美元
                        string prcUnCdEx = GetParamNmBySrcEntIdAndVal("116932", item.PrcUnCd);
                        if (!string.IsNullOrEmpty(prcUnCdEx))
                        {
                            // The price unit is the text before the first '/', so a name "A/B"
                            // gives "A". When the lookup returns nothing, both price fields stay
                            // unset.
                            string[] array = prcUnCdEx.Split('/');
                            prcUnCdEx = array.Count() > 0 ? array[0] : "";
                            model.TxnPrc = GetValueFomartString(item.TxnPrc, prcUnCdEx, defaultStr);
                            model.BulkCmdtyCstMDlPrc = GetValueFomartString(item.BulkCmdtyCstMDlPrc, prcUnCdEx, defaultStr);
                        }
                    }
                    model.BulkCmdtyMDlTxnNum = item.BulkCmdtyMDlTxnNum;
                    // The amount always uses the currency suffix, never the looked-up price unit.
                    model.FnMkTnAmt = GetValueFomartString(item.FnMkTnAmt, currentCnyOrUsd, defaultStr);
                    // Purpose 29 is shown as opening (开): the realized result shows the
                    // placeholder and the key is "0".
                    if (item.TxnPpsCd == "29")
                    {
                        model.TxnPpsCdDisplay = "开";
                        model.CstAcmMrgnFndsCst = GetValueFomartString(item.CstAcmMrgnFndsCst, currentCnyOrUsd, defaultStr);
                        model.ClsposPftLossAmt = defaultStr;
                        model.ClsposPftLossAmtKey = "0";
                    }
                    else if (item.TxnPpsCd == "39")
                    {
                        // Purpose 39 is shown as closing (平): an empty cost shows "已实现" instead of
                        // the placeholder. The key is "0" for a zero result and "1" for a positive
                        // one; a negative result leaves the key as the model holds it. Other
                        // purpose codes set none of these fields.
                        model.TxnPpsCdDisplay = "平";
                        model.CstAcmMrgnFndsCst = GetValueFomartString(item.CstAcmMrgnFndsCst, currentCnyOrUsd, "已实现");
                        model.ClsposPftLossAmt = GetValueFomartString(item.ClsposPftLossAmt, currentCnyOrUsd, defaultStr);
                        var ClsposPftLossAmtValue = DataConvert.Object2Decimal(item.ClsposPftLossAmt, Decimal.Zero);
                        if (ClsposPftLossAmtValue == Decimal.Zero)
                        {
                            model.ClsposPftLossAmtKey = "0";
                        }
                        else if (ClsposPftLossAmtValue > Decimal.Zero)
                        {
                            model.ClsposPftLossAmtKey = "1";
                        }   
                    }
                    model.TxnPpsCd = item.TxnPpsCd;
                    model.PntDifVal = item.PntDifVal;
                    observableInOutDetails.Add(model);
                }
            }
            return observableInOutDetails;
        }

        /// <summary>
        /// 当前仓位绑定
        /// </summary>
        /// <param name="CurPosBydyGRPList"></param>
        private ObservableCollection<SettleInfoModel> CurPosBydyInfoBind(List<CurPosBydyGRP> CurPosBydyGRPList)
        {
            ObservableCollection<SettleInfoModel> observableInOutDetails = new ObservableCollection<SettleInfoModel>();
            if (CurPosBydyGRPList != null)
            {
                foreach (var item in CurPosBydyGRPList)
                {
                    SettleInfoModel model = new SettleInfoModel();
                    model.CmdtyARID = item.CmdtyARID;

                    if (item.FnMkTnDrcCd == "01")
                    {
                        model.FnMkTnDrcCdDisplay = "买入";
                    }
                    else if (item.FnMkTnDrcCd == "02")
                    {
                        model.FnMkTnDrcCdDisplay = "卖出";
                    }
                    model.FnMkTnDrcCd = item.FnMkTnDrcCd;
                    // Lot count gets "手" appended; an empty count stays null rather than showing
                    // the placeholder.
                    model.ActPosNm = string.IsNullOrEmpty(item.ActPosNm) ? null : item.ActPosNm + "手";
                    string currentCnyOrUsd;
                    // Same currency split as the declaration list; the literal "元" here is the
                    // same text as ccyNameCny.
                    if (item.CcyCd == "156")
                    {
                        currentCnyOrUsd = "元";
                        model.PosAvPrc = GetValueFomartString(item.PosAvPrc, currentCnyOrUsd, defaultStr);                        
                    }
                    else
                    {
                        currentCnyOrUsd = ccyNameUsd;//美元
                        // Only the average price uses the looked-up unit; it stays unset when the
                        // lookup returns nothing.
                        string prcUnCdEx = GetParamNmBySrcEntIdAndVal("116932", item.PrcUnCd);
                        if (!string.IsNullOrEmpty(prcUnCdEx))
                        {
                            string[] array = prcUnCdEx.Split('/');
                            prcUnCdEx = array.Count() > 0 ? array[0] : "";
                            model.PosAvPrc = GetValueFomartString(item.PosAvPrc, prcUnCdEx, defaultStr);                           
                        }
                    }
                    // Valuation price, profit/loss and cost always use the currency suffix.
                    model.ValtPrc = GetValueFomartString(item.ValtPrc, currentCnyOrUsd, defaultStr);
                    model.PosPftLoss = GetValueFomartString(item.PosPftLoss, currentCnyOrUsd, defaultStr);
                    model.CstAcmMrgnFndsCst = GetValueFomartString(item.CstAcmMrgnFndsCst, currentCnyOrUsd, defaultStr);
                    observableInOutDetails.Add(model);
                }
            }
            return observableInOutDetails;
        }

        /// <summary>
        /// Spreads one currency's delivery group over day slots by list position, formats the
        /// slots, and copies the formatted texts into the bound Cny (index 0) or Usd (index 1)
        /// models. Any other index formats the slots but copies nothing.
        /// </summary>
        private void SetFtrsClsposGRP(List<FtrsClsPosGRP> ftrsClsposGRP, string ccyName,int index)
        {
            // A null or empty group returns before the bound models are touched, so they keep the
            // placeholders from ClearUIData.
            if (ftrsClsposGRP == null || ftrsClsposGRP.Count < 1)
            {
                return;
            }
            // Scratch models collect the raw values; the bound models only receive the four
            // formatted descriptions.
            var ClsposPftAndLossCapitalDetailModel = new CapitalDetailModel();
            var PdWtFeeNotSDBaCapitalDetailModel = new CapitalDetailModel();
            //总交割资金
            int ftrsClsposNumber = 0;
            // List position decides the day. FindDlAmFields maps positions 0 to 2 to T+0 to T+2
            // and position 5 to T-1, and those are the slots formatted below. A four-entry list,
            // for example, leaves T-1 empty, so it shows the placeholder.
            foreach (var item in ftrsClsposGRP)
            {
                FindDlAmFields(ref ClsposPftAndLossCapitalDetailModel, ftrsClsposNumber, item.ClsposPftAndLossAmt);
                FindDlAmFields(ref PdWtFeeNotSDBaCapitalDetailModel, ftrsClsposNumber, item.PdWtFeeNotSDBal);
                ftrsClsposNumber++;
            }
            // Delivery funds are formatted as given, while pending amounts are formatted as
            // absolute values.
            UpdateCapitalDetailModel(ClsposPftAndLossCapitalDetailModel, ccyName);
            UpdatePdWtFeeNotSDBalModel(PdWtFeeNotSDBaCapitalDetailModel, ccyName);
            if (index == 0)
            {
                UadateUICapitalDetailModel(ClsposPftAndLossCapitalDetailModel, ClsposPftAndLossCapitalDetailModelCny);
                UadateUICapitalDetailModel(PdWtFeeNotSDBaCapitalDetailModel, PdWtFeeNotSDBaCapitalDetailModelCny);
            }
            else if (index == 1)
            {
                UadateUICapitalDetailModel(ClsposPftAndLossCapitalDetailModel, ClsposPftAndLossCapitalDetailModelUsd);
                UadateUICapitalDetailModel(PdWtFeeNotSDBaCapitalDetailModel, PdWtFeeNotSDBaCapitalDetailModelUsd);
            }

        }

        /// <summary>
        /// 更新数值格式化字段
        /// </summary>
        /// <param name="currentCapitalDetailModel"></param>
        private void UpdateCapitalDetailModel(CapitalDetailModel currentCapitalDetailModel, string ccyName)
        {
            // Each slot becomes the placeholder when empty, or formatted text plus unit with no
            // separator.
            currentCapitalDetailModel.Tminus1Des = GetValueFomartString(currentCapitalDetailModel.Tminus1, ccyName,defaultStr);
            currentCapitalDetailModel.Tplus0Des = GetValueFomartString(currentCapitalDetailModel.Tplus0, ccyName, defaultStr);
            currentCapitalDetailModel.Tplus1Des = GetValueFomartString(currentCapitalDetailModel.Tplus1, ccyName, defaultStr);
            currentCapitalDetailModel.Tplus2Des = GetValueFomartString(currentCapitalDetailModel.Tplus2, ccyName, defaultStr);
        }

        /// <summary>
        /// 更新数值格式化字段
        /// </summary>
        /// <param name="currentCapitalDetailModel"></param>
        private void UpdatePdWtFeeNotSDBalModel(CapitalDetailModel currentCapitalDetailModel, string ccyName)
        {
            // Each slot goes through GetMathValueFomartString, so "-500" with "元" becomes
            // "500.00元".
            currentCapitalDetailModel.Tminus1Des = GetMathValueFomartString(currentCapitalDetailModel.Tminus1, ccyName);
            currentCapitalDetailModel.Tplus0Des = GetMathValueFomartString(currentCapitalDetailModel.Tplus0, ccyName);
            currentCapitalDetailModel.Tplus1Des = GetMathValueFomartString(currentCapitalDetailModel.Tplus1, ccyName);
            currentCapitalDetailModel.Tplus2Des = GetMathValueFomartString(currentCapitalDetailModel.Tplus2, ccyName);
        }

        /// <summary>
        /// 将数据格式化后为UI展示
        /// </summary>
        /// <param name="currentCapitalDetailModel"></param>
        /// <param name="targetCapitalDetailModel"></param>
        private void UadateUICapitalDetailModel(CapitalDetailModel currentCapitalDetailModel, CapitalDetailModel targetCapitalDetailModel)
        {
            // Copies only the four description texts into the bound instance, leaving its Title
            // and raw fields untouched.
            targetCapitalDetailModel.Tminus1Des = currentCapitalDetailModel.Tminus1Des;
            targetCapitalDetailModel.Tplus0Des = currentCapitalDetailModel.Tplus0Des;
            targetCapitalDetailModel.Tplus1Des = currentCapitalDetailModel.Tplus1Des;
            targetCapitalDetailModel.Tplus2Des = currentCapitalDetailModel.Tplus2Des;
        }

        /// <summary>
        /// 绝对值后格式化数值模型，待追加金额
        /// </summary>
        private string GetMathValueFomartString(string strValue, string ccyName)
        {
            // The absolute value is computed first but used only for non-empty input; empty input
            // returns the placeholder. For example, "-2500" with "元" gives "2,500.00元" under a
            // culture that groups thousands with commas.
            var MathValue = Math.Abs(DataConvert.Object2Decimal(strValue, Decimal.Zero)).ToString("N2");
            if (string.IsNullOrEmpty(strValue))
            {
                return defaultStr;
            }
            return MathValue + ccyName;
        }

        /// <summary>
        /// 格式化数值模型
        /// </summary>
        private string GetValueFomartString(string strValue, string ccyName, string currentDefault=null)
        {
            // Empty input returns the caller's default: null unless one is given, and in this
            // class the placeholder or "已实现". Otherwise it returns the formatted text plus the
            // unit, without FormatData's separator.
            var formatValue = strValue.ToNumberStrFormat("N2");
            if (string.IsNullOrEmpty(strValue))
            {
                return currentDefault;
            }
            return formatValue+ccyName;
        }

        /// <summary>
        /// 根据项数找到对应的交割资金字段
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="number"></param>
        private void FindDlAmFields(ref CapitalDetailModel Model, int number, string strValue)
        {
            // The order of the server's list defines the day each value belongs to; positions
            // beyond 6 are dropped.
            switch (number)
            {
                case 0:
                    Model.Tplus0 = strValue;
                    break;
                case 1:
                    Model.Tplus1 = strValue;
                    break;
                case 2:
                    Model.Tplus2 = strValue;
                    break;
                case 3:
                    Model.Tminus3 = strValue;
                    break;
                case 4:
                    Model.Tminus2 = strValue;
                    break;
                case 5:
                    Model.Tminus1 = strValue;
                    break;
                case 6:
                    Model.Tminus4 = strValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 绑定交易审批交割资金数据
        /// </summary>
        /// <param name="clsposFudsGRP"></param>
        private void BindingAddDetailData(List<ClsPosFudsGRP> clsposFudsGRP)
        {
            // Only a non-empty group replaces ClsposFudsInfo's placeholders.
            if (clsposFudsGRP != null && clsposFudsGRP.Count > 0)
            {
                var _intAddFundsCap = new CapitalDetailModel();
                //总交割资金
                int ftrsClsposNumber = 0;
                foreach (var item in clsposFudsGRP)
                {
                    // FindAddFields fills Tplus0 to Tplus3 from positions 0 to 3. A fifth entry
                    // lands in Tminus1, which is not copied to ClsposFudsInfo, and later entries
                    // are dropped.
                    FindAddFields(ref _intAddFundsCap, ftrsClsposNumber, item.TxnAmt);
                    ftrsClsposNumber++;
                }
                // Always uses the yuan suffix and absolute values. With only two entries, Tplus2
                // and Tplus3 are null and show the placeholder.
                ClsposFudsInfo.Tplus0 = GetMathValueFomartString(_intAddFundsCap.Tplus0,"元");
                ClsposFudsInfo.Tplus1 = GetMathValueFomartString(_intAddFundsCap.Tplus1, "元");
                ClsposFudsInfo.Tplus2 = GetMathValueFomartString(_intAddFundsCap.Tplus2, "元");
                ClsposFudsInfo.Tplus3 = GetMathValueFomartString(_intAddFundsCap.Tplus3, "元");
            }
        }

        /// <summary>
        /// 找到对应的交易审批交割资金字段
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="number"></param>
        private void FindAddFields(ref CapitalDetailModel Model, int number, string strValue)
        {
            // Same position-to-day idea as FindDlAmFields, but with a different layout: four
            // forward days, then T-1.
            switch (number)
            {
                case 0:
                    Model.Tplus0 = strValue;
                    break;
                case 1:
                    Model.Tplus1 = strValue;
                    break;
                case 2:
                    Model.Tplus2 = strValue;
                    break;
                case 3:
                    Model.Tplus3 = strValue;
                    break;
                case 4:
                    Model.Tminus1 = strValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导出数据命令
        /// </summary>
        private void OnExportCommand()
        {
            #region 打开对话框
            // An empty path, as returned when the dialog is cancelled, skips the export.
            string path = SaveFileHelper.SaveFileDialog("日终结算导出数据", "word文档|*.docx|word文档|*.doc");
            #endregion
            if (!string.IsNullOrEmpty(path))
            {
                #region 拼装导出请求对应出参
                // The export request wraps the statement query: it names A0551C429 as the inner
                // service and carries that service's request as JSON.
                RequestA0551C445 requestA0551C445 = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C429"
                };

                // Built from SelectDateValue at click time, so the export follows the selected
                // date even if the date was changed without a new query.
                RequestA0551C429 request = new RequestA0551C429
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TxnDt = SelectDateValue?.ToString("yyyyMMdd")
                };
                requestA0551C445.RqsCndCntnt = JsonConvert.SerializeObject(request);
                RequestA0551C445 exportRequest = requestA0551C445;
                #endregion
                try
                {
                    // The success box appears only when Download returns without throwing;
                    // failures are reported through ExManager.
                    CommonService.Download(exportRequest, "A0551C445", path);
                    ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 打印详情命令
        /// </summary>
        private void OnPrintingCommand()
        {
            #region 下载详情word到本地
            // Every print uses this same fixed path under the application's base directory.
            string localPath = AppDomain.CurrentDomain.BaseDirectory + "\\temp\\日终结算数据.docx";
            try
            {
                #region 拼装打印请求对应出参
                // Same wrapped request as the export, built from the date selected at click time.
                RequestA0551C445 requestA0551C445 = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C429"
                };
                RequestA0551C429 request = new RequestA0551C429
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TxnDt = SelectDateValue?.ToString("yyyyMMdd")
                };
                requestA0551C445.RqsCndCntnt = JsonConvert.SerializeObject(request);
                #endregion
                CommonService.Download(requestA0551C445, "A0551C445", localPath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "日终结单详情下载失败", new ExceptonMessageWindow());
            }
            #endregion
            #region 执行打印
            // The print step runs whether or not the download succeeded and uses whatever file is
            // at localPath at that moment; each step reports its own error.
            try
            {
                PrintHelper.PrintDoc(localPath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "日终结单详情打印失败", new ExceptonMessageWindow());
            }
            #endregion
        }
        #endregion << 私有方法 >>
    }
}
