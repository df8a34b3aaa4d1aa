/*
 * Shows a read-only view of one quick lock-price record. The constructor copies display values
 * from a QuickLockPriceEntity into bindable properties and chooses the spot or forward section by
 * product type. The only command closes the window.
 */
using Allemex.Common.UIFrame.View;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.StaticData;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 快捷锁价详情
    /// </summary>
    public class QuickLockPriceDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="quickLockEntity"></param>
        public QuickLockPriceDetailViewModel(QuickLockPriceEntity quickLockEntity)
        {
            Title = "快捷锁价详情";

            // Product types 00000998 and 00000999 show the spot section; every other value shows
            // the forward one. The section not set here keeps its Collapsed initializer.
            if (quickLockEntity.ProductType == "00000998" || quickLockEntity.ProductType == "00000999")
            {
                IsSpotVisibility = Visibility.Visible;
            }
            else
            {
                IsFwdVisibility = Visibility.Visible;
            }

            // The values are copied once, so the view does not follow later changes to the entity.
            // A null entity throws here, before any property is set.
            QuickTradingNumber = quickLockEntity.QuickTradingNo;
            Status = quickLockEntity.StatusShow;
            ProductType = quickLockEntity.ProductTypeShow;
            CurrencyPair = quickLockEntity.CurrencyPair;
            TradingDirect = quickLockEntity.TradingDirectionShow;
            TradingDeadline = quickLockEntity.DstlTxnDdlnDes;
            SettlementDay = quickLockEntity.SettlementDay;
            TradingCurrency = quickLockEntity.TradingCurrencyDes;
            // The amount is taken as the entity holds it, with no formatting applied in this
            // class, while the price-back dialog formats it on every read.
            TradingBalace = quickLockEntity.TradingBalace;
            BranchName = quickLockEntity.BranchNameShow;
            QuotaOccupancy = quickLockEntity.QuotaOccuPancyDes;
            // The NY cutoff uses the entity's description property directly, with no
            // parameter-table lookup in this constructor.
            NrEndTxnDdlnCd = quickLockEntity.NrEndTxnDdlnCdDes;
            NrEndDlvDt = quickLockEntity.NrEndDlvDt;
            TransactionMode = quickLockEntity.TransactionModeDes;
            // The price comes straight from the entity, so a record without one shows an empty
            // field.
            Price = quickLockEntity.Price;
        }

        #region Fields

        private ParamHandler paramhandler = ParamHandler.Instance;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Trade ID of the displayed record, shown as passed in the entity's QuickTradingNo.
        /// </summary>
        private string quickTradingNumber;
        public string QuickTradingNumber
        {
            get
            {
                return quickTradingNumber;
            }

            set
            {
                Set(() => QuickTradingNumber, ref quickTradingNumber, value);
            }
        }

        private string status;
        public string Status
        {
            get
            {
                return status;
            }

            set
            {
                Set(() => Status, ref status, value);
            }
        }

        private string productType;
        public string ProductType
        {
            get
            {
                return productType;
            }

            set
            {
                Set(() => ProductType, ref productType, value);
            }
        }

        private string currencypair;
        public string CurrencyPair
        {
            get
            {
                return currencypair;
            }

            set
            {
                Set(() => CurrencyPair, ref currencypair, value);
            }
        }

        private string tradingDirect;

        public string TradingDirect
        {
            get
            {
                return tradingDirect;
            }

            set
            {
                Set(() => TradingDirect, ref tradingDirect, value);
            }
        }

        private string tradingDeadline;
        public string TradingDeadline
        {
            get
            {
                return tradingDeadline;
            }

            set
            {
                Set(() => TradingDeadline, ref tradingDeadline, value);
            }
        }

        private string settlementDay;
        public string SettlementDay
        {
            get
            {
                return settlementDay;
            }

            set
            {
                Set(() => SettlementDay, ref settlementDay, value);
            }
        }

        private string tradingCurrency;
        public string TradingCurrency
        {
            get
            {
                return tradingCurrency;
            }

            set
            {
                Set(() => TradingCurrency, ref tradingCurrency, value);
            }
        }

        private string tradingBalace;
        public string TradingBalace
        {
            get
            {
                return tradingBalace;
            }

            set
            {
                Set(() => TradingBalace, ref tradingBalace, value);
            }
        }

        private string branchName;

        public string BranchName
        {
            get
            {
                return branchName;
            }

            set
            {
                Set(() => BranchName, ref branchName, value);
            }
        }

        private string price;

        public string Price
        {
            get
            {
                return price;
            }

            set
            {
                Set(() => Price, ref price, value);
            }
        }

        private string quotaOccupancy;

        public string QuotaOccupancy
        {
            get
            {
                return quotaOccupancy;
            }

            set
            {
                Set(() => QuotaOccupancy, ref quotaOccupancy, value);
            }
        }

        /// <summary>
        /// Both sections start Collapsed, and the constructor makes exactly one of them Visible.
        /// </summary>
        private Visibility isFwdVisibility = Visibility.Collapsed;
        /// <summary>
        /// 远期状态
        /// </summary>
        public Visibility IsFwdVisibility
        {
            get { return isFwdVisibility; }
            set { Set(() => IsFwdVisibility, ref isFwdVisibility, value); }
        }

        private Visibility isSpotVisibility = Visibility.Collapsed;
        /// <summary>
        /// 即期状态
        /// </summary>
        public Visibility IsSpotVisibility
        {
            get { return isSpotVisibility; }
            set { Set(() => IsSpotVisibility, ref isSpotVisibility, value); }
        }

        private string nrEndTxnDdlnCd;
        /// <summary>
        /// NY交易截至时间
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get { return nrEndTxnDdlnCd; }
            set { Set(() => NrEndTxnDdlnCd, ref nrEndTxnDdlnCd, value); }
        }

        private string nrEndDlvDt;
        /// <summary>
        /// NY交收日期
        /// </summary>
        public string NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set(() => NrEndDlvDt, ref nrEndDlvDt, value); }
        }

        private string transactionMode;
        /// <summary>
        /// 远期交易模式
        /// </summary>
        public string TransactionMode
        {
            get { return transactionMode; }
            set { Set(() => TransactionMode, ref transactionMode, value); }
        }
        #endregion Properties

        #region Commands
        private ICommand cancelCommand;

        /// <summary>
        /// 取消功能键。
        /// </summary>
        public ICommand CancelCommand
        {
            // The command is created on first access and reused for later bindings.
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }

        /// <summary>
        /// 取消。
        /// </summary>
        private void OnCancelAction()
        {
            // When no window is attached, the command does nothing.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }

        #endregion Commands

    }
}
