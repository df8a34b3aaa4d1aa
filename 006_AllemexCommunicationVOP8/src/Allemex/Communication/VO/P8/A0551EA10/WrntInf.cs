/*
 * Holds five string values and three lists of WrntCstPDInf, PlgDtlInf and LmtInf entries, forming
 * the top of a tree in which each PlgDtlInf carries its own MrgnInf list. Properties only store
 * and return, so every list starts null and callers must create or check it before adding items.
 */
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0551EA10;
namespace Allemex.Communication.VO.P8.A0551EA10
{
	public class WrntInf
	{
		private string _procStatus;

		private string _inlQlfdFncPlgCcyCd;

		private string _afCvInlQlfdFncPlgPrc;

		private string _inlQlfdFncPDExmptPctg;

		private string _ddcnExmptAfSPQFPlgAmt;

		private List<WrntCstPDInf> _wrntCstPDInf;

		private List<PlgDtlInf> _plgDtlInf;

		private List<LmtInf> _lmtInf;

		/// <summary>
		/// The property is spelled PROCSTATUS although its field is _procStatus, so anything that
		/// matches values by property name must use the upper-case spelling.
		/// </summary>
		public string PROCSTATUS
		{
			get
			{
				return _procStatus;
			}
			set
			{
				_procStatus = value;
			}
		}

		public string InlQlfdFncPlgCcyCd
		{
			get
			{
				return _inlQlfdFncPlgCcyCd;
			}
			set
			{
				_inlQlfdFncPlgCcyCd = value;
			}
		}

		public string AfCvInlQlfdFncPlgPrc
		{
			get
			{
				return _afCvInlQlfdFncPlgPrc;
			}
			set
			{
				_afCvInlQlfdFncPlgPrc = value;
			}
		}

		public string InlQlfdFncPDExmptPctg
		{
			get
			{
				return _inlQlfdFncPDExmptPctg;
			}
			set
			{
				_inlQlfdFncPDExmptPctg = value;
			}
		}

		public string DdcnExmptAfSPQFPlgAmt
		{
			get
			{
				return _ddcnExmptAfSPQFPlgAmt;
			}
			set
			{
				_ddcnExmptAfSPQFPlgAmt = value;
			}
		}

		public List<WrntCstPDInf> wrntCstPDInf
		{
			get
			{
				return _wrntCstPDInf;
			}
			set
			{
				_wrntCstPDInf = value;
			}
		}

		public List<PlgDtlInf> plgDtlInf
		{
			get
			{
				return _plgDtlInf;
			}
			set
			{
				_plgDtlInf = value;
			}
		}

		/// <summary>
		/// Like the other two list properties, this shares the caller's list object rather than
		/// holding its own.
		/// </summary>
		public List<LmtInf> lmtInf
		{
			get
			{
				return _lmtInf;
			}
			set
			{
				_lmtInf = value;
			}
		}

		public WrntInf()
		{
		}
	}
}
