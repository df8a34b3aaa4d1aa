/*
 * Holds the message body for request A0551E564 as plain data classes with public get/set
 * properties and no logic. RequestA0551E564 extends RequestMsgBodyEntity, and every one of its
 * scalar fields is a string, so any parsing, formatting or validation of these values happens
 * outside these classes. Attached file entries sit in a nested list of FileName objects, each
 * holding two strings.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Allemex.Communication.VO.P8.A0551E564
{
	using System.Collections.Generic;
	using Allemex.Communication.Msg;


	public   class FileName
    {
		public string FileRteNm
		{ get; set; }
		public string AtchFileNm
		{ get; set; }

	}

	public   class RequestA0551E564 : RequestMsgBodyEntity
    {
		public string CstID
		{ get; set; }
		public string AplyDt
		{ get; set; }
		public string FrCltFxTnFndsCharCd
		{ get; set; }
		public string FnMkTnDrcCd
		{ get; set; }
		public string  FnMktBsnTpCd
		{ get; set; }
		public string StatCdNmSbjCharCd
		{ get; set; }
		public string StatCdNmSBdyCharCd
		{ get; set; }
		public string SAFETxnID
		{ get; set; }
		public string FrCltFxTnDocCcyCd
		{ get; set; }
		public string FrCltFxTnDocAmt
		{ get; set; }
		public string ExpDt
		{ get; set; }
		public string  ChnlRsrvtnCtrNo
		{ get; set; }
		public string  EBnkgSetlBsnID
		{ get; set; }
		public string SAFEBtchPtsIDDsc
		{ get; set; }
		public string SAFEExStUseCd
		{ get; set; }
		public string  ExStDtlUseDsc
		{ get; set; }
		public string Rmrk
		{ get; set; }
		public string FxTnRsrvtnBsnID
		{ get; set; }
		public string IPNm
		{ get; set; }
		public string HdlInsID
		{ get; set; }
		public string FrCltFxTnCcy1AccNo
		{ get; set; }
		public string EBnkgAplyRcrdID
		{ get; set; }
		public string EBnkSvArID
		{ get; set; }
		/// <summary>
		/// Nothing initializes this list, so it stays null unless the caller assigns one, and code
		/// that reads it must handle null as well as an empty list.
		/// </summary>
		public List<FileName> FileNmList
		{ get; set; }
		public string Ccy1CshExStCd
		{ get; set; }

	}

}
