/*
 * Shows one block of per-tenor bid and ask rows for each chosen product and keeps those rows
 * current from message-queue pushes. On view load it loads the point-differential tiers (only when
 * isSmBsn is false), subscribes to the quote, differential and client-refresh topics, starts a
 * one-second timer and restores the saved block layout. On unload it undoes these steps and saves
 * the layout. Quote messages are parsed on background tasks into the AllQuotationMQ cache under a
 * lock, and the timer copies cached rows into the displayed RateQuotationBlocks on the UI thread.
 * Blocks raise pushpin, close and product-change events back here, which reorder, remove and
 * renumber them by BlockSeq.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541MR47;
using Allemex.Communication.VO.P8.A0551R427;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class RateQuotationPageViewModel : Allemex.Common.UIFrame.TabPanel.BasePanelItemViewModel
    {
        #region MainTopics
        /// <summary>
        /// Set once in the constructor and never changed after that. It chooses the quote topic,
        /// whether point differentials are loaded and applied, and which party class code a
        /// client-refresh message must carry.
        /// </summary>
        private bool isSmBsn = false;
        /// <summary>
        /// Each handler returned by Subscribe is kept so the matching unsubscribe can detach the
        /// same delegate and hand the same handler back.
        /// </summary>
        private MsgHandler msgHandlerQuotation { get; set; }
        private MsgHandler msgHandlerPointRmndr { get; set; }
        private MsgHandler msgHandleClientRefresh { get; set; }

        /// <summary>
        /// Quote topic used when isSmBsn is false; messages on it are dropped until CstPntDifLst
        /// holds exactly four entries.
        /// </summary>
        private string topicEnCst= "DMPP.EnCstPub.IRS=CCBH";
        private string topicSmBsnCst = "DMPP.SmBsnCstPub.IRS=CCBH";
        /// <summary>
        /// A single-element array filled in InitializeView; the same array is passed to both
        /// Subscribe and UnSubscribe.
        /// </summary>
        private string[] topicQuotation  { get; set; }

        private string topicDMPPClientRefresh = "DMPPClientRefresh";
        /// <summary>
        /// Only a prefix: the current company id is appended when subscribing and again when
        /// unsubscribing, so both places must build the same string.
        /// </summary>
        private string topicPointRmndr = "Rate.PointRmndr.";

        /// <summary>
        /// Ticks once a second while the view is loaded and copies cached quote rows into the
        /// displayed blocks.
        /// </summary>
        private DispatcherTimer timerReflash;
        #endregion

        #region Biz
        private RateQuotationBiz rateQuotationBiz;
        #endregion
        // save mq return data
        private List<RateQuotationBlockViewModel> AllQuotationMQ = new List<RateQuotationBlockViewModel>();
        /// <summary>
        /// Differential tiers read by position in GetPrcDiff: index 0 for one year or less or a
        /// non-year term, 1 for 2–3 years, 2 for 4–5 years, 3 for more than 5.
        /// </summary>
        private List<ToCstPntDifDtl> CstPntDifLst = new List<ToCstPntDifDtl>();
        private List<Allemex.Communication.VO.P1.P1030C005.Param> NmlPnpCcyCdLst = new List<Param>();
        private RateTradeBiz rateTradeBiz = new RateTradeBiz();

        #region Attribute
        private ObservableCollection<RateQuotationBlockViewModel> rateQuotationBlocks;
        public ObservableCollection<RateQuotationBlockViewModel> RateQuotationBlocks
        {
            get { return rateQuotationBlocks; }
            set
            {
                Set(() => RateQuotationBlocks, ref rateQuotationBlocks, value);
                //产品信息发生变化，chang all quotation 
                AllQuotationMQ.Clear();
                // The cache list is replaced by a copy holding the same block instances, so
                // assigning a new block collection also resets what the quote cache holds.
                AllQuotationMQ = RateQuotationBlocks.ToList();
            }
        }

        private ObservableCollection<PDNMPO> rateProducts;
        public ObservableCollection<PDNMPO> RateProducts
        {
            get { return rateProducts; }
            set { Set(() => RateProducts, ref rateProducts, value); }
        }

        private PDNMPO selectedRateProduct;
        public PDNMPO SelectedRateProduct
        {
            get { return selectedRateProduct; }
            set { Set(() => SelectedRateProduct, ref selectedRateProduct, value); }
        }
        #endregion
        #region Command
        private ICommand newRateTradeCommand;
        public ICommand NewRateTradeCommand
        {
            get
            {
                // Each command is created on first access and then reused, so bindings always see
                // the same instance.
                return newRateTradeCommand ?? (newRateTradeCommand = new RelayCommand(OnNewRateTradeAction));
            }
        }
        private ICommand hedgingTradeCommand;
        public ICommand HedgingTradeCommand
        {
            get
            {
                return hedgingTradeCommand ?? (hedgingTradeCommand = new RelayCommand(OnHedgingTradeAction));
            }
        }

        private ICommand testCommand;
        public ICommand TestCommand
        {
            get
            {
                return testCommand ?? (testCommand = new RelayCommand(OnTestAction));
            }
        }
        private ICommand cobDropDownClosedCommand;
        public ICommand CobDropDownClosedCommand
        {
            get
            {
                return cobDropDownClosedCommand ?? (cobDropDownClosedCommand = new RelayCommand(OnCobDropDownClosed));
            }
        }

        /// <summary>
        /// Reruns the highlight logic on every drop-down close, not only when SelectedRateProduct
        /// changes, so picking the product already selected still highlights or adds its block.
        /// </summary>
        private void OnCobDropDownClosed()
        {
            if (SelectedRateProduct != null)
            {
                OnSelectedRateProductAction();
            }
        }
        #endregion
        /// <summary>
        /// isSmBsn has to be set before InitializeView, which uses it to choose the quote topic.
        /// </summary>
        public RateQuotationPageViewModel()
        {
            if (SignCache.Instance.GetRtGrpInfo()!= null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                // Only the first group-info entry is checked; isSmBsn becomes true only when its
                // SmBsnInd is "1".
                isSmBsn = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd == "1";
            }
            InitializeView();
        }

        /// <summary>
        /// Builds the state the rest of the class depends on: topic, timer, business object,
        /// product list and an empty block collection. Any exception is only logged, so later
        /// members can meet null fields if this fails partway.
        /// </summary>
        private void InitializeView()
        {
            try
            {
                List<Param> pdCycle = new List<Param>();
                int seqno = 0;
                foreach (DrwSdRsetFrqCdEnum item in Enum.GetValues(typeof(DrwSdRsetFrqCdEnum)))
                {
                    seqno++;
                    pdCycle.Add(new Param()
                    {
                        SeqNo = seqno.ToString(),
                        ParVal = ((int)item).ToString("00"),
                        ParmNm = item.GetDescription(),
                        ParmEngNm = item.ToString()
                    });
                }

                // Exactly one quote topic is subscribed, chosen by isSmBsn.
                topicQuotation = isSmBsn? new string[] { topicSmBsnCst } : new string[] { topicEnCst };

                timerReflash = new DispatcherTimer();
                // An interval of one second means displayed rows lag the cache by at most about
                // one tick.
                timerReflash.Interval = new TimeSpan(0, 0, 1);
                timerReflash.Tick += TimerReflash_Tick;

                rateQuotationBiz = new RateQuotationBiz();
                List<PDNMPO> productList = rateQuotationBiz.GetRateQuotationProducts();
                RateProducts = new ObservableCollection<PDNMPO>(productList);
                // Going through the setter also empties AllQuotationMQ, because the setter
                // rebuilds the cache from this new, empty collection.
                RateQuotationBlocks = new ObservableCollection<RateQuotationBlockViewModel>();

                NmlPnpCcyCdLst = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId("106784");

            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        /// <summary>
        /// The order matters: the differential list is loaded before the quote subscription so the
        /// four-entry check in the quote handler can pass on the first messages.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            try
            {
                if (!isSmBsn)
                {
                    // Differentials are fetched only when isSmBsn is false; when it is true, quote
                    // prices are shown as received.
                    CstPntDifLst = rateQuotationBiz.GetToCstPntDifDtl();
                    RatePointRmndrSubscribe();// 订阅点差变动
                }
                RateDMPPClientRefreshSubscribe();
                RateQuotationSubscribe(); //订阅行情
                timerReflash.Start();
                // Restores the saved block layout after the subscriptions start; new blocks take
                // any rows already cached.
                SetCstBlocks();

            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        /// <summary>
        /// Reverses ViewLoaded: it stops the timer first so no tick copies rows while the
        /// subscriptions are being removed.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                timerReflash.Stop();
                RateQuotationUnSubscribe();
                if (!isSmBsn)
                { RatePointRmndrUnSubscribe(); }
                RateClientRefreshUnSubscribe();
                // Saves the current block order and pin state so the next ViewLoaded can rebuild
                // it through SetCstBlocks.
                ModifyCstBlocks();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        /// <summary>
        /// Hooks SelectedRateProduct changes to the highlight-or-add logic.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("SelectedRateProduct" == propertyName)
            {
                OnSelectedRateProductAction();
            }
        }

        /// <summary>
        /// Rebuilds the displayed blocks from the saved template list, keeping its order; a null or
        /// empty list leaves no blocks.
        /// </summary>
        private void SetCstBlocks()
        {
            List<RateQuotationBlockTpl> cstRateQuotationBlockLst = rateQuotationBiz.GetCstRateQuotationBlockTpl();
            RateQuotationBlocks.Clear();
            if (cstRateQuotationBlockLst != null && cstRateQuotationBlockLst.Count > 0)
            {
                cstRateQuotationBlockLst.ForEach(n =>
                {
                    // Passing the current count makes BlockSeq run 1, 2, 3… in template order,
                    // because CreateNewRateQuotationBlock adds one.
                    RateQuotationBlockViewModel itemViewModel = CreateNewRateQuotationBlock(n.FtIRNm, RateQuotationBlocks.Count);
                    itemViewModel.IsStick = n.IsStick == 1;
                    RateQuotationBlocks.Add(itemViewModel);
                });
            }
        }

        /// <summary>
        /// Writes one template entry per displayed block, in display order, with IsStick stored as
        /// 1 or 0. This is the form SetCstBlocks reads back.
        /// </summary>
        private void ModifyCstBlocks()
        {
            if (RateQuotationBlocks != null)
            {
                List<RateQuotationBlockTpl> cstRateQuotationBlockLst = new List<RateQuotationBlockTpl>();
                foreach (RateQuotationBlockViewModel item in RateQuotationBlocks)
                {
                    cstRateQuotationBlockLst.Add(
                        new RateQuotationBlockTpl
                        {
                            FtIRNm = item.FtIRNm,
                            IsStick = item.IsStick ? 1 : 0
                        }
                        );
                }
                rateQuotationBiz.ModifyCstRateQuotationBlockTpl(cstRateQuotationBlockLst);
            }
        }

        #region Method
        /// <summary>
        /// 订阅行情
        /// </summary>
        private void RateQuotationSubscribe()
        {
            try
            {
                // A failure here is shown to the user through the exception window; the page then
                // gets no quotes until it is loaded again.
                this.msgHandlerQuotation = MQManager.Instance.Subscribe(this.topicQuotation);
                if (this.msgHandlerQuotation != null)
                {
                    this.msgHandlerQuotation.OnMsg += new MsgHandler.OnMsgDel(msgHandlerQuotation_OnMsg);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅行情报价失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 接收报价信息
        /// </summary>
        /// <param name="msgTraceId"></param>
        /// <param name="topic"></param>
        /// <param name="data"></param>
        private void msgHandlerQuotation_OnMsg(string msgTraceId, string topic, string data)
        {
            // Blank payloads are ignored before any parsing.
            if (string.IsNullOrWhiteSpace(data))
                return;
            if (topic == topicSmBsnCst || topic == topicEnCst)
            {
                if (topic == topicEnCst)
                {
                    // Quotes for the topic used when isSmBsn is false are applied only with all
                    // four differential tiers present, because GetPrcDiff indexes positions 0
                    // through 3.
                    if (this.CstPntDifLst == null || this.CstPntDifLst.Count != 4)
                    {
                        return;
                    }
                }
                // Parsing and cache updates run on a thread-pool task, so the message callback
                // returns at once; the displayed rows change only when the timer copies them.
                Task task = new Task(() => DoQuotationMsg(data));
                task.Start();
            }

        }

        /// <summary>
        /// Merges one quote message into AllQuotationMQ, keyed by product name (FtIRNm) and then by
        /// tenor code. Any exception, including bad JSON, is swallowed and the message is lost.
        /// </summary>
        private void DoQuotationMsg(string data)
        {
            try
            {
                List<RateQuotationMQModel> receiveQuatationLst =
                              JsonConvert.DeserializeObject<List<RateQuotationMQModel>>(data);
                receiveQuatationLst.ForEach(n =>
                {
                    // Fills each quote's term name from the same parameter set that GetPrcDiff
                    // searches by term code.
                    n.trmNm = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106483", n.trmCd);
                });

                // The cache is also read by the timer tick, client refresh and block creation,
                // which take the same lock.
                lock (this.AllQuotationMQ)
                {

                    foreach (var item in receiveQuatationLst)
                    {
                        // Each product name seen for the first time gets a new cache entry with no
                        // rows; the entry is created here and not in a displayed block.
                        if (!this.AllQuotationMQ.Exists(n => n.FtIRNm == item.ftirNm))
                        {
                            this.AllQuotationMQ.Add(new RateQuotationBlockViewModel { FtIRNm = item.ftirNm });
                        }
                    }
                    foreach (var item in this.AllQuotationMQ)
                    {
                        if (item != null)
                        {
                            // Every cached product is processed, including those absent from this
                            // message.
                            IEnumerable<RateQuotationMQModel> quotationLst = receiveQuatationLst.Where(n => n.ftirNm == item.FtIRNm).Select(n => n);
                            // Term codes of this message for the product, joined with commas; for
                            // a product absent from the message the string is empty.
                            string quotationtrmCd = String.Join(",", quotationLst.Select(n => n.trmCd));

                            // Entries just created above have no row collection yet.
                            if (item.RateQuotationBlockDGItems == null)
                            {
                                item.RateQuotationBlockDGItems = new ObservableCollection<RateQuotationBlockDGItemViewModel>();
                            }
                            // Rows whose Tenor is not found in the joined code string are dropped;
                            // with an empty string, every row with a non-empty Tenor goes.
                            item.RateQuotationBlockDGItems.Remove(n => !quotationtrmCd.Contains(n.Tenor));
                            foreach (var quotationitem in quotationLst)
                            {
                                decimal bidNotl = DataConvert.Object2Decimal(quotationitem.bidNotl, decimal.Zero);
                                decimal askNotl = DataConvert.Object2Decimal(quotationitem.askNotl, decimal.Zero);

                                // A quote with both notionals zero, or both unparsable (they
                                // default to zero), neither adds nor updates a row.
                                if (bidNotl == decimal.Zero && askNotl == decimal.Zero)
                                {
                                    continue;
                                }
                                // A row is matched by tenor code; a tenor with no row gets a new
                                // one and otherwise the existing row is updated in place.
                                RateQuotationBlockDGItemViewModel modifiedItem = item.RateQuotationBlockDGItems.FirstOrDefault(n => n.Tenor == quotationitem.trmCd);
                                if (modifiedItem == null)
                                {
                                    modifiedItem = new RateQuotationBlockDGItemViewModel()
                                    {
                                        Tenor = quotationitem.trmCd,
                                        BidRefVolume = FormartAmt(quotationitem.bidNotl),
                                        BidChanged = "0",
                                        AskRefVolume = FormartAmt(quotationitem.askNotl),
                                        AskChanged = "0",
                                        ValueDay = quotationitem.valueDay
                                    };
                                    // New rows start with change flags "0" because there is no
                                    // earlier price to compare with.
                                    if (!this.isSmBsn)
                                    {
                                        var quotationDifDtl = GetPrcDiff(quotationitem.trmCd);
                                        // The buy differential is scaled by 100 and subtracted
                                        // from the bid, and the sell differential is added to the
                                        // ask; e.g. buyPrc 0.5 with BuyPntDif 0.001 gives a bid of
                                        // 0.5 − 0.1 = 0.4.
                                        modifiedItem.Bid = Convert.ToString(Convert.ToDecimal(quotationitem.buyPrc) - Convert.ToDecimal(quotationDifDtl.BuyPntDif) * 100);
                                        modifiedItem.Ask = Convert.ToString(Convert.ToDecimal(quotationitem.sellPrc) + Convert.ToDecimal(quotationDifDtl.SellPntDif) * 100);
                                        modifiedItem.BuyPrcPntDif = quotationDifDtl.BuyPntDif;
                                        modifiedItem.SellPrcPntDif = quotationDifDtl.SellPntDif;
                                    }
                                    else
                                    {
                                        modifiedItem.Bid = quotationitem.buyPrc.SafeToString();
                                        modifiedItem.Ask = quotationitem.sellPrc.SafeToString();
                                        modifiedItem.BuyPrcPntDif = "";
                                        modifiedItem.SellPrcPntDif = "";
                                    }

                                    item.RateQuotationBlockDGItems.Add(modifiedItem);
                                }
                                else
                                {
                                    modifiedItem.BidRefVolume = FormartAmt(quotationitem.bidNotl);
                                    modifiedItem.AskRefVolume = FormartAmt(quotationitem.askNotl);
                                    modifiedItem.ValueDay = quotationitem.valueDay;
                                    if (!isSmBsn)
                                    {
                                        // The previous adjusted prices are kept so the change
                                        // flags compare adjusted old against adjusted new.
                                        string oldBidPrc = modifiedItem.Bid;
                                        string oldAskPrc = modifiedItem.Ask;
                                        var quotationDifDtl = GetPrcDiff(quotationitem.trmCd);
                                        modifiedItem.BuyPrcPntDif = quotationDifDtl.BuyPntDif;
                                        modifiedItem.SellPrcPntDif = quotationDifDtl.SellPntDif;

                                        modifiedItem.Bid = Convert.ToString(Convert.ToDecimal(quotationitem.buyPrc) - Convert.ToDecimal(quotationDifDtl.BuyPntDif) * 100);
                                        modifiedItem.Ask = Convert.ToString(Convert.ToDecimal(quotationitem.sellPrc) + Convert.ToDecimal(quotationDifDtl.SellPntDif) * 100);

                                        modifiedItem.BidChanged = CompareValue(oldBidPrc, modifiedItem.Bid);
                                        modifiedItem.AskChanged = CompareValue(oldAskPrc, modifiedItem.Ask);
                                    }
                                    else
                                    {
                                        // Here the flags are computed before Bid and Ask are
                                        // overwritten, so the stored values still hold the
                                        // previous prices.
                                        modifiedItem.BidChanged = CompareValue(modifiedItem.Bid, quotationitem.buyPrc);
                                        modifiedItem.AskChanged = CompareValue(modifiedItem.Ask, quotationitem.sellPrc);
                                        modifiedItem.Bid = quotationitem.buyPrc.SafeToString();
                                        modifiedItem.Ask = quotationitem.sellPrc.SafeToString();
                                        modifiedItem.BuyPrcPntDif = "";
                                        modifiedItem.SellPrcPntDif = "";
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Formats a notional for display with group separators and no decimals, e.g. "1234567"
        /// becomes "1,234,567" under a culture that groups with commas. Null or empty returns null,
        /// and text that is not a decimal is returned unchanged.
        /// </summary>
        private string FormartAmt(string bopNmlPnAmt)
        {
            if (string.IsNullOrEmpty(bopNmlPnAmt))
                return null;

            string cutstr = bopNmlPnAmt;
            Decimal tmpdecimal = 0;
            if (!string.IsNullOrEmpty(cutstr) && Decimal.TryParse(cutstr, out tmpdecimal))
            {
                decimal decsrc = DataConvert.Object2Decimal(cutstr, decimal.Zero);
                // The N0 format rounds away any fraction, so "1234.6" becomes "1,235".
                string tmpstr = String.Format("{0:N0}", decsrc);

                if (tmpstr != cutstr)
                {
                    cutstr = tmpstr;
                }

            }
            return cutstr;
        }

        /// <summary>
        /// Returns "2" when the new value is larger, "1" when smaller and "0" when equal or when
        /// either value cannot be converted. A null string converts to zero, so null against "0.5"
        /// gives "2".
        /// </summary>
        private string CompareValue(string oldValue, string newVlaue)
        {
            string BidRst = "0";
            try
            {
                decimal tmpOld = Convert.ToDecimal(oldValue);
                decimal tmpNew = Convert.ToDecimal(newVlaue);

                if (tmpNew > tmpOld)
                {
                    BidRst = "2";
                }
                else if (tmpNew < tmpOld)
                {
                    BidRst = "1";
                }
            }
            catch (Exception)
            {
            }
            return BidRst;
        }

        /// <summary>
        /// Picks a differential tier from a term code by reading a year count from the term's
        /// parameter entry. For example, an entry whose English name contains "Y" and whose name is
        /// "3Y" trims to "3", giving tier index 1.
        /// </summary>
        private ToCstPntDifDtl GetPrcDiff(string trmCd)
        {
            // Tier 0 is the default for terms without "Y", for one year or less, and when any step
            // below throws.
            ToCstPntDifDtl retDifPrc = this.CstPntDifLst[0];
            // If no parameter matches the code, the null entry makes the next line throw, and the
            // catch keeps tier 0.
            Param PurCtCyclDt = ParamHandler.Instance.GetParamBySrcEntId("106483").FirstOrDefault(n => n.ParVal == trmCd);
            try
            {
                if (PurCtCyclDt.ParmEngNm.ToUpper().Contains("Y"))
                {
                    int tmpyear = 1;
                    // Only trailing "Y" characters are trimmed; a name that is "Y" alone leaves an
                    // empty string and keeps the one-year default.
                    string tmpparmnm = PurCtCyclDt.ParmNm.TrimEnd('Y');
                    if (!string.IsNullOrEmpty(tmpparmnm))
                    {
                        tmpyear = Convert.ToInt16(tmpparmnm);
                    }

                    // Year bands: 2–3 map to index 1, 4–5 to index 2, above 5 to index 3; zero or
                    // negative values stay at index 0.
                    if (tmpyear > 1 && tmpyear <= 3)
                    {
                        retDifPrc = this.CstPntDifLst[1];
                    }
                    else if (tmpyear > 3 && tmpyear <= 5)
                    {
                        retDifPrc = this.CstPntDifLst[2];
                    }
                    else if (tmpyear > 5)
                    {
                        retDifPrc = this.CstPntDifLst[3];
                    }
                }
            }
            catch (Exception)
            {
                LogHelper.Debug("查找企业利率点差报错");
            }
            return retDifPrc;
        }
        /// <summary>
        /// 订阅点差变动消息
        /// </summary>
        private void RatePointRmndrSubscribe()
        {
            try
            {
                // The topic is scoped to the current company by appending its id to the prefix.
                string topic = this.topicPointRmndr + Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                msgHandlerPointRmndr = MQManager.Instance.Subscribe(new string[] { topic });

                if (msgHandlerPointRmndr != null)
                {
                    msgHandlerPointRmndr.OnMsg += new MsgHandler.OnMsgDel(msgHandlerPointRmndr_OnMsg);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅点差变动消息失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 订阅客户端刷新消息
        /// </summary>
        private void RateDMPPClientRefreshSubscribe()
        {
            try
            {
                // The client-refresh topic is a fixed name, not scoped per company.
                msgHandleClientRefresh = MQManager.Instance.Subscribe(new string[] { topicDMPPClientRefresh });

                if (msgHandleClientRefresh != null)
                {
                    msgHandleClientRefresh.OnMsg += new MsgHandler.OnMsgDel(MsgHandlerRefresh_OnMsg);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "订阅点差变动消息失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 接收点差变动消息，重新查询点差
        /// </summary>
        /// <param name="msgTraceId"></param>
        /// <param name="topic"></param>
        /// <param name="data"></param>
        private void msgHandlerPointRmndr_OnMsg(string msgTraceId, string topic, string data)
        {
            // Blank payloads are ignored before deserialization.
            if (string.IsNullOrWhiteSpace(data))
                return;
            // The payload is parsed before the topic check; its pdId is used only to choose the
            // error text below.
            PointRmndrInfo pointInfo = JsonConvert.DeserializeObject<PointRmndrInfo>(data);
            if (topic.Contains(this.topicPointRmndr))
            {
                // The differential list is fetched again on a background task and then replaces
                // CstPntDifLst as a whole; rows already displayed keep their old adjusted prices
                // until their next quote.
                Task task = new Task(() =>
                {
                    try
                    {
                        CstPntDifLst = rateQuotationBiz.GetToCstPntDifDtl();//查询点差数据
                    }
                    catch (Exception ex)
                    {
                        string excepetStr = "点差EDA消息处理报错";
                        // This one pdId value selects the quotation-list error text in place of
                        // the differential one.
                        if (pointInfo.pdId == "10012002")
                        {
                            excepetStr = "报价列表EDA消息处理报错";
                        }
                        // Errors are marshalled to the UI thread because the exception window is a
                        // UI element.
                        DispatcherHelper.CheckBeginInvokeOnUI(() => ExManager.ProcessException(ex, excepetStr, new ExceptonMessageWindow()));
                    }
                });
                task.Start();
            }
        }

        /// <summary>
        /// 刷新行情列表
        /// </summary>
        /// <param name="msgTraceId"></param>
        /// <param name="topic"></param>
        /// <param name="data"></param>
        private void MsgHandlerRefresh_OnMsg(string msgTraceId, string topic, string data)
        {
            if (string.IsNullOrWhiteSpace(data))
                return;
            // Only messages on the client-refresh topic are handled; a parse failure is reported
            // through the exception window.
            if (topic == this.topicDMPPClientRefresh)
            {
                try
                {
                    DmppClientRefreshInfo refreshInfo = JsonConvert.DeserializeObject<DmppClientRefreshInfo>(data);
                    // The message applies to this page only when its party class code equals "02"
                    // when isSmBsn is true or "01" otherwise; other codes are only logged.
                    string EntrstIttPartyClCode = isSmBsn? "02" : "01";
                    if (EntrstIttPartyClCode == refreshInfo.EntrstIttPartyCLCd)
                    {
                        // A refresh naming a product not in the current product list is ignored.
                        IEnumerable<PDNMPO> oneproduct = RateProducts.Where(n => n.FtIRNm == refreshInfo.FtIRNm);
                        if (oneproduct != null && oneproduct.Count() > 0)
                        {
                            // The product list is reloaded on the message thread; only the
                            // collection updates are posted to the UI thread.
                            List<PDNMPO> productLst = rateQuotationBiz.GetRateQuotationProducts();
                            // Replacing RateProducts, rebuilding blocks and resetting the cache
                            // run together on the UI thread, so no timer tick runs between them.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                RateProducts = new ObservableCollection<PDNMPO>(productLst);
                                this.SetCstBlocks();
                                lock (this.AllQuotationMQ)
                                {
                                    // After this the cache holds the displayed block instances
                                    // themselves, so quote updates write straight into those
                                    // blocks' rows.
                                    this.AllQuotationMQ.Clear();
                                    this.AllQuotationMQ.AddRange(RateQuotationBlocks);
                                }
                            });
                        }
                    }
                    else
                    {
                        LogHelper.Info(string.Format("The Receive EntrstIttPartyClCode:{0} different the current comapany code:{1}", refreshInfo.EntrstIttPartyCLCd, EntrstIttPartyClCode));
                    }
                }
                catch (Exception ex)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() => ExManager.ProcessException(ex, "报价列表EDA消息处理报错", new ExceptonMessageWindow()));
                }
            }
        }

        /// <summary>
        /// 退订行情
        /// </summary>
        private void RateQuotationUnSubscribe()
        {
            try
            {
                // A null handler means the subscribe call failed or never ran, and there is
                // nothing to detach.
                if (this.msgHandlerQuotation != null)
                {
                    // A new delegate for the same instance method counts as equal, so this removes
                    // the handler added at subscribe time.
                    msgHandlerQuotation.OnMsg -= new MsgHandler.OnMsgDel(msgHandlerQuotation_OnMsg);
                    MQManager.Instance.UnSubscribe(this.topicQuotation, msgHandlerQuotation);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        ///  退订点差变动消息
        /// </summary>
        private void RatePointRmndrUnSubscribe()
        {
            try
            {
                if (this.msgHandlerPointRmndr != null)
                {
                    msgHandlerPointRmndr.OnMsg -= new MsgHandler.OnMsgDel(msgHandlerPointRmndr_OnMsg);
                    // The topic is rebuilt from the prefix and the current company id, matching
                    // the string used at subscribe time.
                    MQManager.Instance.UnSubscribe(new string[] { this.topicPointRmndr + Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId }, msgHandlerPointRmndr);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        private void RateClientRefreshUnSubscribe()
        {
            try
            {
                if (this.msgHandleClientRefresh != null)
                {
                    msgHandleClientRefresh.OnMsg -= new MsgHandler.OnMsgDel(MsgHandlerRefresh_OnMsg);
                    MQManager.Instance.UnSubscribe(new string[] { this.topicDMPPClientRefresh }, msgHandleClientRefresh);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        /// <summary>
        /// 单位时间定时重新构建row数据
        /// </summary>
        /// <param name="seander"></param>
        /// <param name="e"></param>
        private void TimerReflash_Tick(object seander, EventArgs e)
        {
            // Runs on the UI thread, where the displayed collections may be changed; the lock
            // keeps background quote merges out while rows are copied.
            lock (this.AllQuotationMQ)
            {
                // Blocks with no cache entry for their product keep their current rows.
                foreach (RateQuotationBlockViewModel itemBlock in RateQuotationBlocks)
                {
                    RateQuotationBlockViewModel modifyItem = this.AllQuotationMQ.FirstOrDefault(n => n.FtIRNm == itemBlock.FtIRNm);
                    if (modifyItem != null)
                    {
                        // Change flags on the cached rows are set from a comparison with the rows
                        // currently displayed for the same tenor.
                        foreach (var item in itemBlock.RateQuotationBlockDGItems)
                        {
                            RateQuotationBlockDGItemViewModel itemTmp =
                                  modifyItem.RateQuotationBlockDGItems.FirstOrDefault(n => n.Tenor == item.Tenor);
                            if (itemTmp != null)
                            {
                                itemTmp.BidChanged = CompareValue(itemTmp.Bid, item.Bid);
                                itemTmp.AskChanged = CompareValue(itemTmp.Ask, item.Ask);
                            }
                        }
                        // The cached rows are copied to a list before Clear, so the copy also
                        // works when the cache entry and the displayed block are the same
                        // instance, as after a client refresh.
                        List<RateQuotationBlockDGItemViewModel> cachedRows = modifyItem.RateQuotationBlockDGItems.ToList();
                        itemBlock.RateQuotationBlockDGItems.Clear();
                        itemBlock.RateQuotationBlockDGItems.AddRange(cachedRows);
                    }
                }
            }
        }

        /// <summary>
        /// 选择产品变化按钮
        /// </summary>
        private void OnSelectedRateProductAction()
        {
            // At most one block stays highlighted: all flags are cleared first, then only the
            // block for the selected product is set.
            foreach (RateQuotationBlockViewModel itemBlock in this.RateQuotationBlocks)
            {
                itemBlock.IsHighLight = false;
            }
            if (this.SelectedRateProduct != null)
            {
                RateQuotationBlockViewModel modifyItem =
                   this.RateQuotationBlocks.FirstOrDefault(n => n.FtIRNm == this.SelectedRateProduct.FtIRNm);
                // A product with no block gets a new one at the end, with BlockSeq one past the
                // current count.
                if (modifyItem == null)
                {
                    RateQuotationBlockViewModel newBlock = this.CreateNewRateQuotationBlock(this.SelectedRateProduct.FtIRNm, this.RateQuotationBlocks.Count);
                    newBlock.IsHighLight = true;
                    this.RateQuotationBlocks.Add(newBlock);
                }
                else
                {
                    modifyItem.IsHighLight = true;
                }
            }
        }

        /// <summary>
        /// Builds a block for one product with BlockSeq set to LastSeq + 1, e.g. LastSeq 2 gives 3.
        /// It takes any rows already cached for that product and hooks its events back to this
        /// page.
        /// </summary>
        private RateQuotationBlockViewModel CreateNewRateQuotationBlock(string FtIRNm, int LastSeq)
        {
            RateQuotationBlockViewModel NewBlock = new RateQuotationBlockViewModel() { BlockSeq = LastSeq + 1, IsStick = false, FtIRNm = FtIRNm };
            NewBlock.RateQuotationBlockDGItems = new ObservableCollection<RateQuotationBlockDGItemViewModel>();
            // Rows are copied under the same lock used by the quote merge, so a half-updated row
            // list is never taken.
            lock (this.AllQuotationMQ)
            {
                RateQuotationBlockViewModel allQuotationModel = this.AllQuotationMQ.FirstOrDefault(n => n.FtIRNm == NewBlock.FtIRNm);
                if (allQuotationModel != null)
                {
                    NewBlock.RateQuotationBlockDGItems.AddRange(allQuotationModel.RateQuotationBlockDGItems);
                }
            }
            // These handlers are attached to each new block; pin, close and product-change events
            // from a block reorder, remove or renumber the page's blocks.
            NewBlock.PushpinChanged += this.BlockPushpinChanged;
            NewBlock.CloseBlock += CloseBlock;
            NewBlock.SelectedRateProductChanged += BlockSelectedRateProductChanged;
            // Each block gets its own copy of the product list, so later changes to RateProducts
            // do not reach existing blocks.
            NewBlock.RateProducts = new ObservableCollection<PDNMPO>(this.RateProducts);
            PDNMPO selectedProduct = NewBlock.RateProducts.FirstOrDefault(n => n.FtIRNm == FtIRNm);
            NewBlock.SelectedRateProduct = selectedProduct;
            // FirstChangeProducts is cleared only after SelectedRateProduct has been assigned.
            NewBlock.FirstChangeProducts = false;
            return NewBlock;
        }

        #region Click Action
        /// <summary>
        /// 新建交易
        /// </summary>
        private void OnNewRateTradeAction()
        {
            // Opens the new-trade flow with no starting data; the message goes out on the shared
            // panel token to whatever listens for panel requests.
            PanelMsgDefinition msg = new PanelMsgDefinition
            {
                FlowType = FlowType.RateNewTrade,
                ChnNm = "发起交易",
                EngNm = "RateNewTrade",
                OriginalData = null

            };
            MessengerInstance.Send(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
        }

        /// <summary>
        /// 智能套保
        /// </summary>
        private void OnHedgingTradeAction()
        {
            // The same SmBsnInd test used for isSmBsn picks which hedging query flow is opened;
            // the value is read again here rather than taken from isSmBsn.
            if(SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd== "1")
            {
                PanelMsgDefinition msg = new PanelMsgDefinition
                {
                    FlowType = FlowType.RateHedgingQueryInterbank,
                    ChnNm = "智能套保",
                    EngNm = "RateHedgingQueryInterbank",
                    OriginalData = null
                };
              MessengerInstance.Send(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
            else
            {
               
                PanelMsgDefinition msg = new PanelMsgDefinition
                {
                    FlowType = FlowType.RateHedgingQueryEnterprise,
                    ChnNm = "智能套保",
                    EngNm = "RateHedgingQueryEnterprise",
                    OriginalData = null
                };
                MessengerInstance.Send(msg, Allemex.Core.Global.ApplicationContext.Instance.PanelMsgToken);
            }
        }


        /// <summary>
        /// 测试数据
        /// </summary>
        private void OnTestAction()
        {
            // Feeds a fixed payload through the live quote handler on the topic used when isSmBsn
            // is false, so it is dropped unless CstPntDifLst holds four entries.
            string msgTraceId = "";
            string topic = topicEnCst;
            string data = "[{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.592337,\"buyPrc\":0.526584,\"trmCd\":\"12\",\"ofrId\":\"20061817584190200000\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.694196,\"buyPrc\":0.604241,\"trmCd\":\"15\",\"ofrId\":\"20061817584190200001\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.852900,\"buyPrc\":0.748600,\"trmCd\":\"18\",\"ofrId\":\"20061817584190200002\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.767400,\"buyPrc\":0.763600,\"trmCd\":\"22\",\"ofrId\":\"20061817584190200003\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.788900,\"buyPrc\":0.780900,\"trmCd\":\"23\",\"ofrId\":\"20061817584190200004\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.838300,\"buyPrc\":0.832600,\"trmCd\":\"24\",\"ofrId\":\"20061817584190200005\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":0.906800,\"buyPrc\":0.902800,\"trmCd\":\"25\",\"ofrId\":\"20061817584190200006\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":1.241500,\"buyPrc\":1.236500,\"trmCd\":\"26\",\"ofrId\":\"20061817584190200007\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":1.249630,\"buyPrc\":1.243722,\"trmCd\":\"31\",\"ofrId\":\"20061817584190200008\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"},{\"ftirNm\":\"USD 3M LIBOR\",\"sellPrc\":1.253796,\"buyPrc\":1.247434,\"trmCd\":\"27\",\"ofrId\":\"20061817584190200009\",\"buyPrcRefTxnAmt\":\"\",\"sellPrcRefTxnAmt\":\"\",\"cntprId\":\"\",\"cntprNm\":\"\"}]";
            this.msgHandlerQuotation_OnMsg(msgTraceId, topic, data);
        }
        #endregion

        #region Customer Action
        private void BlockPushpinChanged()
        {
            // Pinned blocks go first and unpinned after, each group keeping its BlockSeq order,
            // then all are renumbered from 1.
            List<RateQuotationBlockViewModel> StickBlocks = RateQuotationBlocks.ToList().FindAll(n => n.IsStick);
            StickBlocks.Sort((m1, m2) => { return m1.BlockSeq.CompareTo(m2.BlockSeq); });
            List<RateQuotationBlockViewModel> NoStickBlocks = RateQuotationBlocks.ToList().FindAll(n => !n.IsStick);
            NoStickBlocks.Sort((m1, m2) => { return m1.BlockSeq.CompareTo(m2.BlockSeq); });
            // For example, blocks A=1, B=2 (pinned), C=3 become B=1, A=2, C=3.
            RateQuotationBlocks.Clear();
            int BlockSeq = 1;
            foreach (var item in StickBlocks)
            {
                item.BlockSeq = BlockSeq;
                RateQuotationBlocks.Add(item);
                BlockSeq++;
            }
            foreach (var item in NoStickBlocks)
            {
                item.BlockSeq = BlockSeq;
                RateQuotationBlocks.Add(item);
                BlockSeq++;
            }
        }

        /// <summary>
        /// When a block switches to a product already shown in another block, that other block is
        /// removed. Sequences above the removed block's position then move down by one to close
        /// the gap.
        /// </summary>
        private void BlockSelectedRateProductChanged(PDNMPO SelectProduct, int BlockSeq)
        {
            RateQuotationBlockViewModel matchItem =
                  RateQuotationBlocks.ToList().FirstOrDefault(n => n.FtIRNm == SelectProduct.FtIRNm && n.BlockSeq != BlockSeq);
            if (matchItem != null)
            {
                // The removed block's sequence is kept so that only later blocks move down; e.g.
                // removing sequence 2 out of 1–4 turns 3 and 4 into 2 and 3.
                int matchBlockSeq = matchItem.BlockSeq;
                RateQuotationBlocks.Remove(matchItem);
                foreach (RateQuotationBlockViewModel item in RateQuotationBlocks)
                {
                    if (item.BlockSeq > matchBlockSeq)
                    {
                        item.BlockSeq--;
                    }
                }
            }
        }

        private void CloseBlock(object sender, BlockCloseEventArgs e)
        {
            //删除报价块
            RateQuotationBlocks.Remove(RateQuotationBlocks.ToList().FirstOrDefault(n => n.FtIRNm == e.FtIRNm));
            // Blocks after the closed one move down by one so BlockSeq stays contiguous; e.g.
            // closing 2 out of 1–3 turns 3 into 2.
            foreach (RateQuotationBlockViewModel item in RateQuotationBlocks)
            {
                if (item.BlockSeq > e.BlockSeq)
                {
                    item.BlockSeq--;
                }
            }
        }
        #endregion

        #endregion
    }
}
