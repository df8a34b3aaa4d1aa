/*
 * Holds the message-body data for the A09462003 request: RequestA09462003 carries top-level fields
 * plus a list of PD items in PdInf, and Clc is a separate flat record. Every member is a get/set
 * auto-property with no logic or validation, so amounts, dates and codes stay as whatever text is
 * assigned.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A09462003
{
	public class Clc
	{
		public string SNID
		{
			get;
			set;
		}
		public string ShldPrsuQlfdFncPlgAmt
		{
			get;
			set;
		}
		public string PdWtFeeAmt
		{
			get;
			set;
		}
		public string InlQlfdFncPlgCcyCd
		{
			get;
			set;
		}
		public string DrvtPDInlRskEsrAmt
		{
			get;
			set;
		}
		public string CcyECD
		{
			get;
			set;
		}
	}
	/// <summary>
	/// One element of RequestA09462003.PdInf; it shares the SNID and PdWtFeeAmt names with Clc, but
	/// the two types are unrelated.
	/// </summary>
	public class PD
	{
		public string SNID
		{
			get;
			set;
		}
		public string PdWtFeeCcyCd
		{
			get;
			set;
		}
		public string PdWtFeeAmt
		{
			get;
			set;
		}
		public string PdWtFeeDlvDt
		{
			get;
			set;
		}
		public string FnMkTnDrcCd
		{
			get;
			set;
		}
		public string FnMkTnDt
		{
			get;
			set;
		}
		public string ValtAmt
		{
			get;
			set;
		}
		public string DrvtPDSrplsNmlPnAmt
		{
			get;
			set;
		}
		public string NmlPnpCcyCd
		{
			get;
			set;
		}
		public string OfrCcyCcyCd
		{
			get;
			set;
		}
		public string OfrdCcyCcyCd
		{
			get;
			set;
		}
		public string ValDt
		{
			get;
			set;
		}
		public string ExDat
		{
			get;
			set;
		}
		public string PdWtFeePspstnInd
		{
			get;
			set;
		}
		public string HdgMtdCd
		{
			get;
			set;
		}
		/// <summary>
		/// WKCLDIDs and WKCLDID are independent strings; setting one leaves the other unchanged.
		/// </summary>
		public string WKCLDIDs
		{
			get;
			set;
		}
		public string WKCLDID
		{
			get;
			set;
		}
	}
	public class RequestA09462003 : RequestMsgBodyEntity
	{
		public string DfltInd
		{
			get;
			set;
		}
		public string TrlDt
		{
			get;
			set;
		}
		public string PDID
		{
			get;
			set;
		}
		/// <summary>
		/// Not initialized here, so PdInf is null until a list is assigned; create it before adding
		/// PD items.
		/// </summary>
		public List<PD> PdInf
		{
			get;
			set;
		}
		public string FnMktCstCLCd
		{
			get;
			set;
		}
		public string AvlLmt
		{
			get;
			set;
		}
		public string AvlLmtCcyCd
		{
			get;
			set;
		}
		public string ActPyQlfdFncPlgAmt
		{
			get;
			set;
		}
		public string InlQlfdFncPDExmptPctg
		{
			get;
			set;
		}
	}
}
