/*
 * Holds the request and response message bodies for A0551E568 as property-only classes. The
 * request extends RequestMsgBodyEntity and carries only string fields; the response extends
 * ResponseMsgBodyEntity and returns a list of FxtnAthLmtMgt entries. Neither class converts or
 * checks values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace Allemex.Communication.VO.P8.A0551E568
{
	using System.Collections.Generic;
	using Allemex.Communication.Msg;
	public   class RequestA0551E568 : RequestMsgBodyEntity
    {
		public string CstID
		{ get; set; }
		public string AplyDt
		{ get; set; }
		public string CODt
		{ get; set; }
		public string FrCltFxTnFndsCharCd
		{ get; set; }
		public string FnMktBsnTpCd
		{ get; set; }
		public string FrCltFxTnDocCcyCd
		{ get; set; }
		public string BegAmt
		{ get; set; }
		public string EndAmt
		{ get; set; }
		public string TxnStDt
		{ get; set; }
		public string TxnCODt
		{ get; set; }
		public string AmtLwrLmtVal
		{ get; set; }
		public string AmtUpLmVal
		{ get; set; }
		public string FrCltFxTnArAdtStCd
		{ get; set; }
		public string FxTnRsrvtnBsnID
		{ get; set; }
		public string HdlInsID
		{ get; set; }
		public string FrCltFxTnCcy1AccNo
		{ get; set; }
		public string StatCdNmSbjCharCd
		{ get; set; }
		public string StatCdNmSBdyCharCd
		{ get; set; }
		public string SAFETxnID
		{ get; set; }
		/// <summary>
		/// 交易码(不随报文发送)
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string TrnsTransactionCode
		{ get; set; } = "A0551E568";
	}

	public   class ResponseA0551E568 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// Nothing initializes this list, so it remains null when never assigned, for example when
		/// Newtonsoft.Json deserializes a body without this property. Callers should expect null,
		/// not only an empty list.
		/// </summary>
		public List<FxtnAthLmtMgt> FxtnAthLmtMgtGroup
		{ get; set; }

	}

}
