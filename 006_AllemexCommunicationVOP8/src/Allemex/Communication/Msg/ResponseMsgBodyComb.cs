/*
 * Paging counters for a response: overall page and record totals, plus the page and record totals
 * of the current page. All four are ints that default to zero.
 */
namespace Allemex.Communication.Msg
{
	public class ResponseMsgBodyComb
	{
		private int m_TotalPage;

		private int m_TotalRec;

		/// <summary>
		/// Nothing checks that the current-page values stay within the overall totals or are
		/// non-negative.
		/// </summary>
		private int m_CurrTotalPage;

		private int m_CurrTotalRec;

		/// <summary>
		/// *总页数
		/// </summary>
		public int TotalPage
		{
			get
			{
				return m_TotalPage;
			}
			set
			{
				m_TotalPage = value;
			}
		}

		/// <summary>
		/// *总条数
		/// </summary>
		public int TotalRec
		{
			get
			{
				return m_TotalRec;
			}
			set
			{
				m_TotalRec = value;
			}
		}

		/// <summary>
		/// *当前页表总页数
		/// </summary>
		public int CurrTotalPage
		{
			get
			{
				return m_CurrTotalPage;
			}
			set
			{
				m_CurrTotalPage = value;
			}
		}

		/// <summary>
		/// *当前页表总条数
		/// </summary>
		public int CurrTotalRec
		{
			get
			{
				return m_CurrTotalRec;
			}
			set
			{
				m_CurrTotalRec = value;
			}
		}
	}
}
