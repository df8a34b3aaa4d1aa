/*
 * View model for one quotation block and the event args it raises when the block is closed.
 * Picking a product copies its identifiers onto the block and clears the quote grid. After the
 * first selection it also raises an event so the host can request quotes for that product and
 * block sequence. The pushpin and close commands only change local state and raise events for the
 * host to handle. The bid and ask commands take the selected product and the selected grid row and
 * pack them into a BlockSkipModel. That model is sent through the messenger as a RateNewTrade
 * panel message.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0541MR47;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Global;
using Allemex.Core.Extension;
using Allemex.Common.UIFrame.View;


namespace Velritor.Plugin.Rate.ViewModel
{
    #region 事件回传参数类
    /// <summary>
    /// Carries the sequence number and the product name of the block being closed, so the handler
    /// can tell which block to remove.
    /// </summary>
    public class BlockCloseEventArgs : EventArgs
    {
        public BlockCloseEventArgs(int blockSeq, string ftIRNm)
        {
            this.BlockSeq = blockSeq;
            this.FtIRNm = ftIRNm;
        }

        public int BlockSeq { get; private set; }
        public string FtIRNm { get; private set; }
    }
    #endregion

    public class RateQuotationBlockViewModel : BaseViewModel
    {
        #region 属性
        private ObservableCollection<PDNMPO> rateProducts;
        public ObservableCollection<PDNMPO> RateProducts
        {
            get { return this.rateProducts; }
            set { this.Set(() => RateProducts, ref rateProducts, value); }
        }

        /// <summary>
        /// Starts true. While it stays true, picking a product updates the block without raising
        /// SelectedRateProductChanged, so setting the initial product fires no request. The owner
        /// has to set it to false before selections start raising the event.
        /// </summary>
        private bool firstChangeProducts = true;
        public bool FirstChangeProducts
        {
            get { return this.firstChangeProducts; }
            set { this.Set(() => FirstChangeProducts, ref firstChangeProducts, value); }
        }

        private PDNMPO selectedRateProduct;
        /// <summary>
        /// 利率产品
        /// </summary>
        public PDNMPO SelectedRateProduct
        {
            get { return this.selectedRateProduct; }
            // The selection is stored first, so OnSelectedRateProductAction reads the new product.
            set
            {
                this.Set(() => SelectedRateProduct, ref selectedRateProduct, value);
                OnSelectedRateProductAction();
            }
        }

        /// <summary>
        /// 产品代码(隐单)
        /// </summary>
        public string CcyEngCd { get; set; }

        /// <summary>
        /// 产品名称(隐单)
        /// </summary>
        public string FtIRNm { get; set; }

        private string ftIRTipShow;
        /// <summary>
        /// 产品提示(显示)
        /// </summary>
        public string FtIRTipShow
        {
            get { return ftIRTipShow; }
            set { this.Set(() => FtIRTipShow, ref ftIRTipShow, value); }
        }

	                    public string PDNm
                    {
                        get;
                        set;
                    }


        private ObservableCollection<RateQuotationBlockDGItemViewModel> rateQuotationBlockDGItems;
        public ObservableCollection<RateQuotationBlockDGItemViewModel> RateQuotationBlockDGItems
        {
            get { return this.rateQuotationBlockDGItems; }
            set { this.Set(() => RateQuotationBlockDGItems, ref rateQuotationBlockDGItems, value); }
        }

        /// <summary>
        /// Starts as an empty row rather than null. Until a row is picked, SetSkipData passes its
        /// null fields into the trade model.
        /// </summary>
        private RateQuotationBlockDGItemViewModel selectedBlockDGEntity = new RateQuotationBlockDGItemViewModel();
        public RateQuotationBlockDGItemViewModel SelectedBlockDGEntity
        {
            get { return this.selectedBlockDGEntity; }
            set { this.Set(() => SelectedBlockDGEntity, ref selectedBlockDGEntity, value); }
        }

        //================================================================
        //后台传过来的数据

        private bool isStick;
        /// <summary>
        /// 是否偏好置顶
        /// </summary>
        public bool IsStick
        {
            get { return this.isStick; }
            set { this.Set(() => IsStick, ref isStick, value); }
        }

        private bool isHighLight;
        public bool IsHighLight
        {
            get { return this.isHighLight; }
            set { this.Set(() => IsHighLight, ref isHighLight, value); }
        }

        /// <summary>
        /// 块序号(传给后台叠放次序用)
        /// </summary>
        public int BlockSeq { get; set; }

        #endregion

        #region 事件
        public delegate void PushpinChangeHandler();
        public event PushpinChangeHandler PushpinChanged;

        public delegate void SelectedRateProductChangeHandler(PDNMPO rateProduct, int blockSeq);
        /// <summary>
        /// 选择产品改变响应,传给后台请求行情
        /// </summary>
        public event SelectedRateProductChangeHandler SelectedRateProductChanged;

        /// <summary>
        /// Starts with an empty delegate, so OnCloseBlockAction can invoke it even when no handler
        /// is attached.
        /// </summary>
        public event EventHandler<BlockCloseEventArgs> CloseBlock = delegate { };
        #endregion

        #region 绑定命令

        private ICommand pushpinUpCommand;
        public ICommand PushpinUpCommand
        {
            get
            {
                // Each command is built on first access and then cached, so bindings always get
                // the same instance.
                return pushpinUpCommand ?? (pushpinUpCommand = new RelayCommand(OnPushpinUpAction));
            }
        }

        private ICommand pushpinDownCommand;
        public ICommand PushpinDownCommand
        {
            get
            {
                return pushpinDownCommand ?? (pushpinDownCommand = new RelayCommand(OnPushpinDownAction));
            }
        }

        private ICommand closeBlockCmd;
        public ICommand CloseBlockCmd
        {
            get
            {
                return closeBlockCmd ?? (closeBlockCmd = new RelayCommand(OnCloseBlockAction));
            }
        }

        private ICommand bidTradeClick;
        public ICommand BidTradeClick
        {
            get
            {
                return bidTradeClick ?? (bidTradeClick = new RelayCommand(OnBidTradeAction));
            }
        }

        private ICommand askTradeClick;
        public ICommand AskTradeClick
        {
            get
            {
                return askTradeClick ?? (askTradeClick = new RelayCommand(OnAskTradeAction));
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Does nothing when the selection is cleared to null, and the previous product fields and
        /// grid rows stay as they were. For a real product, the code name, product names and
        /// tooltip are copied. The grid gets a new empty collection so quotes from the old product
        /// are not shown.
        /// </summary>
        private void OnSelectedRateProductAction()
        {
            if (SelectedRateProduct != null)
            {
                this.CcyEngCd = SelectedRateProduct.CcyEngCd;
                this.FtIRNm = SelectedRateProduct.FtIRNm;
				this.PDNm = SelectedRateProduct.PDNm;
                this.FtIRTipShow = SelectedRateProduct.RateProductToolTip;
                this.RateQuotationBlockDGItems = new ObservableCollection<RateQuotationBlockDGItemViewModel>();

                // The event goes out with the block's current BlockSeq. Subscribers use it to tie
                // the quote request to this block.
                if (!FirstChangeProducts)
                {
                    SelectedRateProductChanged(SelectedRateProduct, BlockSeq);
                }
            }
        }

        /// <summary>
        /// Pinning resets BlockSeq to 0 before notifying. This leaves the host's PushpinChanged
        /// handler to work out the block's new stacking order.
        /// </summary>
        private void OnPushpinUpAction()
        {
            this.IsStick = true;
            this.BlockSeq = 0;
            PushpinChanged();
        }

        /// <summary>
        /// The same reset to 0 as pinning, but it clears IsStick.
        /// </summary>
        private void OnPushpinDownAction()
        {
            this.IsStick = false;
            this.BlockSeq = 0;
            PushpinChanged();
        }

        /// <summary>
        /// The block passes itself as the sender. The args hold the sequence number and product
        /// name as they stand at the moment of closing.
        /// </summary>
        private void OnCloseBlockAction()
        {
            this.CloseBlock(this, new BlockCloseEventArgs(this.BlockSeq, this.FtIRNm));
        }

        /// <summary>
        /// 点击买价
        /// </summary>
        private void OnBidTradeAction()
        {
            // Without a product there is nothing to trade, so the click is ignored.
            if (SelectedRateProduct == null)
                return;

            // The "Bid" direction makes SetSkipData fill the bid price and the bid reference
            // volume.
            BlockSkipModel model = SetSkipData("Bid");
            if (model != null)
            {
                PanelMsgDefinition msg = new PanelMsgDefinition();
                msg.FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateNewTrade;
                msg.ChnNm = "发起交易";
                msg.EngNm = "RateNewTrade";
                msg.OriginalData = model;

                // The message goes out under the application's panel message token. It reaches
                // only receivers registered with that token.
                MessengerInstance.Send<PanelMsgDefinition>(msg, ApplicationContext.Instance.PanelMsgToken);
            }
        }

        /// <summary>
        /// 点击卖价
        /// </summary>
        private void OnAskTradeAction()
        {
            if (SelectedRateProduct == null)
                return;

            // The "Ask" direction makes SetSkipData fill the ask price and the ask reference
            // volume.
            BlockSkipModel model = SetSkipData("Ask");
            if (model != null)
            {
                PanelMsgDefinition msg = new PanelMsgDefinition();
                msg.FlowType = Allemex.Common.UIFrame.Flow.FlowType.RateNewTrade;
                msg.ChnNm = "发起交易";
                msg.EngNm = "RateNewTrade";
                msg.OriginalData = model;

                MessengerInstance.Send<PanelMsgDefinition>(msg, ApplicationContext.Instance.PanelMsgToken);
            }
        }

        /// <summary>
        /// 界面点击传值
        /// </summary>
        /// <param name="tradeDirect">交易方向</param>
        /// <returns></returns>
        private BlockSkipModel SetSkipData(string tradeDirect)
        {
            // Returns null when there is no product or no selected row. The calling commands then
            // send nothing. Otherwise the row supplies the tenor, value day and prices, and the
            // product supplies the interest calculation, reset, payment frequency and calendar
            // settings.
            if (this.SelectedRateProduct != null && SelectedRateProduct != null && this.SelectedBlockDGEntity != null)
            {
                BlockSkipModel model = new BlockSkipModel();
                model.Tensor = this.SelectedBlockDGEntity.Tenor;
                model.ValueDay = this.SelectedBlockDGEntity.ValueDay;
                model.TradeDirect = tradeDirect;

                // CcyEngCd and FtIRNm come from the block's own properties.
                // OnSelectedRateProductAction copied them there from the product.
                model.CcyEngCd = CcyEngCd;
                model.FtIRNm = FtIRNm;
                model.EntrstIttParyCLCd = "01";

                model.DrvtIntClMtdCd = SelectedRateProduct.DrvtIntClMtdCd;
                model.PySdIntArRlCd = SelectedRateProduct.PySdIntArRlCd;
                model.DrwSdIntArRlCd = SelectedRateProduct.DrwSdIntArRlCd;
                model.RsetFrqCd = SelectedRateProduct.RsetFrqCd;
                model.ExDyAdjIn = SelectedRateProduct.ExDyAdjIn;
                model.PyHolRlCd = SelectedRateProduct.PyHolRlCd;
                model.PySdIntPyFrqCd = SelectedRateProduct.PySdIntPyFrqCd;
                model.DrwSdIntPyFrqCd = SelectedRateProduct.DrwSdIntPyFrqCd;

                model.WthrCmpdIntCmnt = SelectedRateProduct.WthrCmpdIntCmnt;
                model.IntRtClcFrqCd = SelectedRateProduct.IntRtClcFrqCd;
                model.IntRtClMtdCd = SelectedRateProduct.IntRtClMtdCd;
                model.IntArRlCd = SelectedRateProduct.IntArRlCd;
                model.IntRtClcAcuryNval = SelectedRateProduct.IntRtClcAcuryNval;
                model.RsetLoCmnt = SelectedRateProduct.RsetLoCmnt;
                model.RclClMtdCmnt = SelectedRateProduct.RclClMtdCmnt;
                // The observation day count is converted with ToInit and reduced by one before it
                // is stored. For example, "3" becomes "2". A blank value leaves the model field
                // unset.
                if (!string.IsNullOrWhiteSpace(SelectedRateProduct.LastXDyObsvDayNval))
                {
                    model.LastXDyObsvDayNval = (SelectedRateProduct.LastXDyObsvDayNval.ToInit() - 1).ToString();
                }
                // Unlike LastXDyObsvDayNval above, this field gets the product's value with no
                // adjustment.
                model.RclYDayPrcNval = SelectedRateProduct.LastXDyObsvDayNval;
                model.IntrtRateDtermtion = SelectedRateProduct.IntrtRateDtermtion;
                model.FxEdPyDlayNval = SelectedRateProduct.FxEdPyDlayNval;
                model.StubLoCd = "02";
                // The week calendar type and its group are set only when the product has at least
                // one calendar entry. With a null or empty group, both fields stay unset.
                if (SelectedRateProduct.FrCltIntRtWkCldInsnGRP != null && SelectedRateProduct.FrCltIntRtWkCldInsnGRP.Count > 0)
                {
                    model.DrvtWkCldUseTpCd = SelectedRateProduct.RsetDlayDys;
                    model.DrvtWkCldIDGrp = SelectedRateProduct.FrCltIntRtWkCldInsnGRP;
                }

                // Only the side that matches the direction is filled. RefVolume takes that side's
                // reference volume. Any direction other than "Ask" or "Bid" leaves the price and
                // RefVolume empty.
                if (tradeDirect == "Ask")
                {
                    model.Ask = this.SelectedBlockDGEntity.Ask;
                    model.RefVolume = this.SelectedBlockDGEntity.AskRefVolume;
                }
                else if (tradeDirect == "Bid")
                {
                    model.Bid = this.SelectedBlockDGEntity.Bid;
                    model.RefVolume = this.SelectedBlockDGEntity.BidRefVolume;
                }

                // Both point differences are copied whatever the trade direction.
                model.SellPrcPntDif = this.SelectedBlockDGEntity.SellPrcPntDif;
                model.BuyPrcPntDif = this.SelectedBlockDGEntity.BuyPrcPntDif;
                return model;
            }
            return null;
        }
        #endregion

    }
}
