/*
 * Holds three string values, each kept in a private field behind a get/set property that stores
 * and returns it unchanged; WrntInf keeps a list of these entries.
 */
using Allemex.Communication.VO.P8.A0551EA10;
namespace Allemex.Communication.VO.P8.A0551EA10
{
	public class LmtInf
	{
		private string _fnMktAvlLmtCcyCd;

		private string _drvtInlRskEsrAmt;

		private string _fnMktOcpLmt;

		public string FnMktAvlLmtCcyCd
		{
			get
			{
				return _fnMktAvlLmtCcyCd;
			}
			set
			{
				_fnMktAvlLmtCcyCd = value;
			}
		}

		public string DrvtInlRskEsrAmt
		{
			get
			{
				return _drvtInlRskEsrAmt;
			}
			set
			{
				_drvtInlRskEsrAmt = value;
			}
		}

		public string FnMktOcpLmt
		{
			get
			{
				return _fnMktOcpLmt;
			}
			set
			{
				_fnMktOcpLmt = value;
			}
		}

		/// <summary>
		/// Sets nothing, so each property reads null until a caller assigns it.
		/// </summary>
		public LmtInf()
		{
		}
	}
}
