/*
 * Holds two string values and a list of MrgnInf entries, and is itself an entry in WrntInf's
 * plgDtlInf list.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA10;
namespace Allemex.Communication.VO.P8.A0551EA10
{
	public class PlgDtlInf
	{
		private string _afCvQlfdFncPlgAmt;

		private string _cltCgyCd;

		private List<MrgnInf> _mrgnInf;

		public string AfCvQlfdFncPlgAmt
		{
			get
			{
				return _afCvQlfdFncPlgAmt;
			}
			set
			{
				_afCvQlfdFncPlgAmt = value;
			}
		}

		public string CltCgyCd
		{
			get
			{
				return _cltCgyCd;
			}
			set
			{
				_cltCgyCd = value;
			}
		}

		/// <summary>
		/// The setter keeps the list reference it is given, so the caller and this object share one
		/// list, and the list is null until assigned.
		/// </summary>
		public List<MrgnInf> mrgnInf
		{
			get
			{
				return _mrgnInf;
			}
			set
			{
				_mrgnInf = value;
			}
		}

		public PlgDtlInf()
		{
		}
	}
}
