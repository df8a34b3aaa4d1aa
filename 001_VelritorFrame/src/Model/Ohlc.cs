namespace Velritor.Frame.Model
{
	/// <summary>
	/// 交易信息
	/// </summary>
	public class Ohlc
	{
		/// <summary>
		/// 最高价
		/// </summary>
		public decimal High { get; set; }

		/// <summary>
		/// 最低价
		/// </summary>
		public decimal Low { get; set; }

		/// <summary>
		/// 开盘价格
		/// </summary>
		public decimal Open { get; set; }

		/// <summary>
		/// 昨收盘价
		/// </summary>
		public decimal Close { get; set; }

		/// <summary>
		/// 时间
		/// </summary>
		public decimal Time { get; set; }

		/// <summary>
		/// Ohlc is a plain class with no change notification, so a view bound to it will not
		/// refresh when a value changes. Time is also stored as a decimal, not as a DateTime.
		/// </summary>
		public decimal Pricecale { get; set; }
    }
}
