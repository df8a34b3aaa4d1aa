/*
 * Response body for E0181S421, deriving from ResponseMsgBodyEntity and holding only string
 * auto-properties with no logic, so balances and codes arrive as unparsed text.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.E0181S421
{
	public class ResponseE0181S421 : ResponseMsgBodyEntity
	{
		public string ACCTDTLTYPE
		{
			get;
			set;
		}
		public string CstAccNo
		{
			get;
			set;
		}
		public string CstAccNoNm
		{
			get;
			set;
		}
		public string DpBkInNo
		{
			get;
			set;
		}
		public string CstID
		{
			get;
			set;
		}
		public string DepAcBa
		{
			get;
			set;
		}
		public string DepArID
		{
			get;
			set;
		}
		/// <summary>
		/// AvlBal, DepAcBa and FrzAmt are separate strings; nothing here derives one from another.
		/// </summary>
		public string AvlBal
		{
			get;
			set;
		}
		public string MCcyAccInd
		{
			get;
			set;
		}
		public string CcyCd
		{
			get;
			set;
		}
		public string CshExCd
		{
			get;
			set;
		}
		public string DepAcCharCd
		{
			get;
			set;
		}
		public string DepAccStCd
		{
			get;
			set;
		}
		public string FrzAmt
		{
			get;
			set;
		}
		public string PDSaleFTACd
		{
			get;
			set;
		}
		public string OpInChnFlNm
		{
			get;
			set;
		}
	}
}
