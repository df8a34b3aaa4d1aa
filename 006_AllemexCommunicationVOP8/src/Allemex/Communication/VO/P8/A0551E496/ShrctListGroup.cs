using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E496
{
	/// <summary>
	/// Flat value object for one entry of a foreign-exchange transaction list. Every field is a
	/// string, so amounts, prices, dates and codes arrive and leave exactly as text, and no
	/// parsing, rounding or format check happens here.
	/// </summary>
	public class ShrctListGroup
	{
		#region Private Properties
		/// <summary>
		/// Fields only back the public properties below. Serializers that read public members see
		/// the property names, so renaming a property changes the wire name while renaming a field
		/// does not.
		/// </summary>
		private string orgInstRgonCd; // OrgInstRgonCd
		private string hdlInsID; // HdlInsID
		private string frCltFxTnPcsgStCd; // FrCltFxTnPcsgStCd
		private string txnDt; // TxnDt
		private string frCltFxTnPDTpCd; // FrCltFxTnPDTpCd
		private string fnMktBsnTpCd; // FnMktBsnTpCd
		private string txnPpsCd; // TxnPpsCd
		private string ccyPairEngShtNm; // CcyPairEngShtNm
		private string fnMkTnDrcCd; // FnMkTnDrcCd
		private string cmdtyCcyCd; // CmdtyCcyCd
		private string valCcyCd; // ValCcyCd
		/// <summary>
		/// Amounts stay as text rather than decimal, which keeps any sign, padding or precision the
		/// sender used. Callers that do arithmetic must parse them themselves and handle null or
		/// empty text.
		/// </summary>
		private string frCltFxTnCcy1Amt; // FrCltFxTnCcy1Amt
		private string frCltFxTnCcy2Amt; // FrCltFxTnCcy2Amt
		private string frCltFxTnCcy1DstlAmt; // FrCltFxTnCcy1DstlAmt
		private string frCltFxTnCcy2DstlAmt; // FrCltFxTnCcy2DstlAmt
		private string nrEndDlvDt; // NrEndDlvDt
		private string dstlDlvDt; // DstlDlvDt
		private string frCltFxTnGrcPrdSDDt; // FrCltFxTnGrcPrdSDDt
		private string sltvTmDt; // SltvTmDt
		private string fxFwdTxnModCd; // FxFwdTxnModCd
		private string dfltCcyCd; // DfltCcyCd
		/// <summary>
		/// An unset field stays null, since nothing assigns a default. Consumers cannot tell an
		/// absent value from one that was never copied in unless they check for null.
		/// </summary>
		private string frCltFxTnDfltPnyAmt; // FrCltFxTnDfltPnyAmt
		private string shrctTnArID; // ShrctTnArID
		private string fnMkTnTpCd; // FnMkTnTpCd
		/// <summary>
		/// Cost prices and swap points are held as separate strings with no link between them.
		/// Setting one never updates another, so any consistency between near-end and distant
		/// prices is up to the caller.
		/// </summary>
		private string costNrEndPrc; // CostNrEndPrc
		private string costSwpPtNum; // CostSwpPtNum
		private string costDstlPrc; // CostDstlPrc
		private string txnTrID; // TxnTrID
		private string hqAhnTrID; // HQAhnTrID
		private string prItmFxARID; // PrItmFxARID
		private string udoPftAndLossAmt; // UdoPftAndLossAmt
		/// <summary>
		/// Local date and time are kept in two separate fields. Code that needs a single timestamp
		/// has to join them and choose its own format.
		/// </summary>
		private string lclYrMoDay; // LclYrMoDay
		private string lclHrGrdScnd; // LclHrGrdScnd
		private string txnJrnlId; // TxnJrnlId
		private string fxTnARID; // FxTnARID
		private string fxTnOdrARID; // FxTnOdrARID
		private string nrEndTxnDdlnCd; // NrEndTxnDdlnCd
		private string dstlTxnDdlnCd; // DstlTxnDdlnCd
		private string frCltFxTnCstNrEndPrc; // FrCltFxTnCstNrEndPrc
		private string frCltFxTnCstDstlPrc; // FrCltFxTnCstDstlPrc
		private string tnCcyCd; // TnCcyCd
		private string rgonCgyCd; // RgonCgyCd
		#endregion Private Properties

		#region Public Properties

		/** @property OrgInstRgonCd, type: string */
		public string OrgInstRgonCd {
			// Accessors pass values straight through with no validation, trimming or change
			// notification. Setting a property does not raise a binding update on its own.
			get {return orgInstRgonCd; }
			set { orgInstRgonCd = value; }
		}

		/** @property HdlInsID, type: string */
		public string HdlInsID {
			get {return hdlInsID; }
			set { hdlInsID = value; }
		}

		/** @property FrCltFxTnPcsgStCd, type: string */
		public string FrCltFxTnPcsgStCd {
			get {return frCltFxTnPcsgStCd; }
			set { frCltFxTnPcsgStCd = value; }
		}

		/** @property TxnDt, type: string */
		public string TxnDt {
			get {return txnDt; }
			set { txnDt = value; }
		}

		/** @property FrCltFxTnPDTpCd, type: string */
		public string FrCltFxTnPDTpCd {
			get {return frCltFxTnPDTpCd; }
			set { frCltFxTnPDTpCd = value; }
		}

		/** @property FnMktBsnTpCd, type: string */
		public string FnMktBsnTpCd {
			get {return fnMktBsnTpCd; }
			set { fnMktBsnTpCd = value; }
		}

		/** @property TxnPpsCd, type: string */
		public string TxnPpsCd {
			get {return txnPpsCd; }
			set { txnPpsCd = value; }
		}

		/** @property CcyPairEngShtNm, type: string */
		public string CcyPairEngShtNm {
			get {return ccyPairEngShtNm; }
			set { ccyPairEngShtNm = value; }
		}

		/** @property FnMkTnDrcCd, type: string */
		public string FnMkTnDrcCd {
			get {return fnMkTnDrcCd; }
			set { fnMkTnDrcCd = value; }
		}

		/** @property CmdtyCcyCd, type: string */
		public string CmdtyCcyCd {
			get {return cmdtyCcyCd; }
			set { cmdtyCcyCd = value; }
		}

		/** @property ValCcyCd, type: string */
		public string ValCcyCd {
			get {return valCcyCd; }
			set { valCcyCd = value; }
		}

		/** @property FrCltFxTnCcy1Amt, type: string */
		public string FrCltFxTnCcy1Amt {
			get {return frCltFxTnCcy1Amt; }
			set { frCltFxTnCcy1Amt = value; }
		}

		/** @property FrCltFxTnCcy2Amt, type: string */
		public string FrCltFxTnCcy2Amt {
			get {return frCltFxTnCcy2Amt; }
			set { frCltFxTnCcy2Amt = value; }
		}

		/** @property FrCltFxTnCcy1DstlAmt, type: string */
		public string FrCltFxTnCcy1DstlAmt {
			get {return frCltFxTnCcy1DstlAmt; }
			set { frCltFxTnCcy1DstlAmt = value; }
		}

		/** @property FrCltFxTnCcy2DstlAmt, type: string */
		public string FrCltFxTnCcy2DstlAmt {
			get {return frCltFxTnCcy2DstlAmt; }
			set { frCltFxTnCcy2DstlAmt = value; }
		}

		/** @property NrEndDlvDt, type: string */
		public string NrEndDlvDt {
			get {return nrEndDlvDt; }
			set { nrEndDlvDt = value; }
		}

		/** @property DstlDlvDt, type: string */
		public string DstlDlvDt {
			get {return dstlDlvDt; }
			set { dstlDlvDt = value; }
		}

		/** @property FrCltFxTnGrcPrdSDDt, type: string */
		public string FrCltFxTnGrcPrdSDDt {
			get {return frCltFxTnGrcPrdSDDt; }
			set { frCltFxTnGrcPrdSDDt = value; }
		}

		/** @property SltvTmDt, type: string */
		public string SltvTmDt {
			get {return sltvTmDt; }
			set { sltvTmDt = value; }
		}

		/** @property FxFwdTxnModCd, type: string */
		public string FxFwdTxnModCd {
			get {return fxFwdTxnModCd; }
			set { fxFwdTxnModCd = value; }
		}

		/** @property DfltCcyCd, type: string */
		public string DfltCcyCd {
			get {return dfltCcyCd; }
			set { dfltCcyCd = value; }
		}

		/** @property FrCltFxTnDfltPnyAmt, type: string */
		public string FrCltFxTnDfltPnyAmt {
			get {return frCltFxTnDfltPnyAmt; }
			set { frCltFxTnDfltPnyAmt = value; }
		}

		/** @property ShrctTnArID, type: string */
		public string ShrctTnArID {
			get {return shrctTnArID; }
			set { shrctTnArID = value; }
		}

		/** @property FnMkTnTpCd, type: string */
		public string FnMkTnTpCd {
			get {return fnMkTnTpCd; }
			set { fnMkTnTpCd = value; }
		}

		/** @property CostNrEndPrc, type: string */
		public string CostNrEndPrc {
			get {return costNrEndPrc; }
			set { costNrEndPrc = value; }
		}

		/** @property CostSwpPtNum, type: string */
		public string CostSwpPtNum {
			get {return costSwpPtNum; }
			set { costSwpPtNum = value; }
		}

		/** @property CostDstlPrc, type: string */
		public string CostDstlPrc {
			get {return costDstlPrc; }
			set { costDstlPrc = value; }
		}

		/** @property TxnTrID, type: string */
		public string TxnTrID {
			get {return txnTrID; }
			set { txnTrID = value; }
		}

		/** @property HQAhnTrID, type: string */
		public string HQAhnTrID {
			get {return hqAhnTrID; }
			set { hqAhnTrID = value; }
		}

		/** @property PrItmFxARID, type: string */
		public string PrItmFxARID {
			get {return prItmFxARID; }
			set { prItmFxARID = value; }
		}

		/** @property UdoPftAndLossAmt, type: string */
		public string UdoPftAndLossAmt {
			get {return udoPftAndLossAmt; }
			set { udoPftAndLossAmt = value; }
		}

		/** @property LclYrMoDay, type: string */
		public string LclYrMoDay {
			get {return lclYrMoDay; }
			set { lclYrMoDay = value; }
		}

		/** @property LclHrGrdScnd, type: string */
		public string LclHrGrdScnd {
			get {return lclHrGrdScnd; }
			set { lclHrGrdScnd = value; }
		}

		/** @property TxnJrnlId, type: string */
		public string TxnJrnlId {
			get {return txnJrnlId; }
			set { txnJrnlId = value; }
		}

		/** @property FxTnARID, type: string */
		public string FxTnARID {
			get {return fxTnARID; }
			set { fxTnARID = value; }
		}

		/** @property FxTnOdrARID, type: string */
		public string FxTnOdrARID {
			get {return fxTnOdrARID; }
			set { fxTnOdrARID = value; }
		}

		/** @property NrEndTxnDdlnCd, type: string */
		public string NrEndTxnDdlnCd {
			get {return nrEndTxnDdlnCd; }
			set { nrEndTxnDdlnCd = value; }
		}

		/** @property DstlTxnDdlnCd, type: string */
		public string DstlTxnDdlnCd {
			get {return dstlTxnDdlnCd; }
			set { dstlTxnDdlnCd = value; }
		}

		/** @property FrCltFxTnCstNrEndPrc, type: string */
		public string FrCltFxTnCstNrEndPrc {
			get {return frCltFxTnCstNrEndPrc; }
			set { frCltFxTnCstNrEndPrc = value; }
		}

		/** @property FrCltFxTnCstDstlPrc, type: string */
		public string FrCltFxTnCstDstlPrc {
			get {return frCltFxTnCstDstlPrc; }
			set { frCltFxTnCstDstlPrc = value; }
		}

		/** @property TnCcyCd, type: string */
		public string TnCcyCd {
			get {return tnCcyCd; }
			set { tnCcyCd = value; }
		}

		/** @property RgonCgyCd, type: string */
		public string RgonCgyCd {
			get {return rgonCgyCd; }
			set { rgonCgyCd = value; }
		}

		#endregion Public Properties

		/// <summary>
		/// An empty public constructor leaves every field null. A parameterless constructor lets a
		/// serializer create the object before filling its properties.
		/// </summary>
		public ShrctListGroup() {

		}
	}
}
