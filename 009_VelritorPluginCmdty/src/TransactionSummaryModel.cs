/*
 * Bindable row for one contract in a transaction summary, holding the trade count, buy and sell
 * totals, net and total volume, and average prices. Each setter goes through ObservableObject.Set,
 * which raises PropertyChanged only when the new value differs, so a bound grid refreshes just the
 * changed field. The class computes nothing: the net, total and average values are stored as
 * given, and this code does not keep them in step with the totals.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 成交查询按合约汇总的一行(待结转)
    /// </summary>
    public class TransactionSummaryModel : ObservableObject
    {
        private string cmdtyARID;
        /// <summary>
        /// Counts trades as an int, unlike the decimal volumes and amounts beside it.
        /// </summary>
        private int transactionVolume;
        private decimal totalBuyVolume;
        private decimal totalBuyPrice;
        private decimal totalSoldVolume;
        private decimal totalSoldPrice;
        /// <summary>
        /// Set separately from the buy and sell totals; nothing here recomputes it when they
        /// change.
        /// </summary>
        private decimal netDealVolume;
        private decimal totalDealVolume;
        /// <summary>
        /// Whoever fills the row must set the averages; changing TotalBuyPrice or TotalBuyVolume
        /// later leaves AverageBuyPrice as it was.
        /// </summary>
        private decimal averageBuyPrice;
        private decimal averageSoldPrice;

        /// <summary>
        /// 合约
        /// </summary>
        public string CmdtyARID
        {
            get { return cmdtyARID; }
            set { Set(() => CmdtyARID, ref cmdtyARID, value); }
        }

        /// <summary>
        /// 成交笔数
        /// </summary>
        public int TransactionVolume
        {
            get { return transactionVolume; }
            set { Set(() => TransactionVolume, ref transactionVolume, value); }
        }

        /// <summary>
        /// 买入总量
        /// </summary>
        public decimal TotalBuyVolume
        {
            get { return totalBuyVolume; }
            set { Set(() => TotalBuyVolume, ref totalBuyVolume, value); }
        }

        /// <summary>
        /// 买入总金额
        /// </summary>
        public decimal TotalBuyPrice
        {
            get { return totalBuyPrice; }
            set { Set(() => TotalBuyPrice, ref totalBuyPrice, value); }
        }

        /// <summary>
        /// 卖出总量
        /// </summary>
        public decimal TotalSoldVolume
        {
            get { return totalSoldVolume; }
            set { Set(() => TotalSoldVolume, ref totalSoldVolume, value); }
        }

        /// <summary>
        /// 卖出总金额
        /// </summary>
        public decimal TotalSoldPrice
        {
            get { return totalSoldPrice; }
            set { Set(() => TotalSoldPrice, ref totalSoldPrice, value); }
        }

        /// <summary>
        /// 净成交量
        /// </summary>
        public decimal NetDealVolume
        {
            get { return netDealVolume; }
            set { Set(() => NetDealVolume, ref netDealVolume, value); }
        }

        /// <summary>
        /// 总成交量
        /// </summary>
        public decimal TotalDealVolume
        {
            get { return totalDealVolume; }
            set { Set(() => TotalDealVolume, ref totalDealVolume, value); }
        }

        /// <summary>
        /// 买入均价
        /// </summary>
        public decimal AverageBuyPrice
        {
            get { return averageBuyPrice; }
            set { Set(() => AverageBuyPrice, ref averageBuyPrice, value); }
        }

        /// <summary>
        /// 卖出均价
        /// </summary>
        public decimal AverageSoldPrice
        {
            get { return averageSoldPrice; }
            set { Set(() => AverageSoldPrice, ref averageSoldPrice, value); }
        }
    }
}
