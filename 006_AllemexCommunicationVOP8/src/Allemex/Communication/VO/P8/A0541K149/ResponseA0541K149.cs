/*
 * Response body in which ResponseMsgBodyEntity holds a list of JyJlGRoup, and each JyJlGRoup holds
 * a list of SavePo records, so reaching a record means walking two levels of list. SavePo is a
 * flat set of string values with no computed members. Dates, day counts and the other values are
 * stored as text and never parsed. Every constructor is empty, so all lists and fields start out
 * null.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
namespace Allemex.Communication.VO.P8.A0541K149 {
	public class ResponseA0541K149 : ResponseMsgBodyEntity {
		/// <summary>
		/// This list is null until it is assigned, and no empty list is created, so a caller must
		/// check for null before iterating.
		/// </summary>
		private List<JyJlGRoup> jyJlGroups;
		public List<JyJlGRoup> JyJlGRoup { get => this.jyJlGroups; set => this.jyJlGroups = value; }

		public ResponseA0541K149() {
		}
	}

	/// <summary>
	/// Group wrapper whose only content is its SavePo list, which is also null until it is
	/// assigned.
	/// </summary>
	public class JyJlGRoup {
		private List<SavePo> savePos;
		public List<SavePo> SavePo { get => this.savePos; set => this.savePos = value; }

		public JyJlGRoup() {
		}
	}
	/// <summary>
	/// 交易记录
	/// </summary>
	public class SavePo {
		private string txnRcrdID;
		private string trdTcktID;
		private string fnMktBsnAnlTpCd;
		private string fnMktASPDCd;
		private string sfRnFnMkTnARID;
		private string txnRcrdStCd;
		private string txnPpsCd;
		private string fnMktExstnStCd;
		private string txnDt;
		private string valDt;
		private string expDlvDt;
		/// <summary>
		/// These values are kept as text like the rest, so any arithmetic on TxnTrmDys or
		/// DrwSdBOPNmlPnAmt needs a parse by the caller, and that parse can fail on malformed text.
		/// </summary>
		private string txnTrmDys;
		private string ourPartyTrdrNm;
		private string fnMkTnOpntNm;
		private string drwSdIntCcyCd;
		private string drwSdBOPNmlPnAmt;
		private string refIntRtTpCd;
		private string sndAdtStCd;
		private string ahnAdtStCd;
		private string cntprARIDInf;
		/// <summary>
		/// Each property passes its value straight to the matching field above, with no validation
		/// or trimming.
		/// </summary>
		public string TxnRcrdID { get => this.txnRcrdID; set => this.txnRcrdID = value; }
		public string TrdTcktID { get => trdTcktID; set => trdTcktID = value; }
		public string FnMktBsnAnlTpCd { get => fnMktBsnAnlTpCd; set => fnMktBsnAnlTpCd = value; }
		public string FnMktASPDCd { get => fnMktASPDCd; set => fnMktASPDCd = value; }
		public string SfRnFnMkTnARID { get => sfRnFnMkTnARID; set => sfRnFnMkTnARID = value; }
		public string TxnRcrdStCd { get => txnRcrdStCd; set => txnRcrdStCd = value; }
		public string TxnPpsCd { get => txnPpsCd; set => txnPpsCd = value; }
		public string FnMktExstnStCd { get => fnMktExstnStCd; set => fnMktExstnStCd = value; }
		public string TxnDt { get => txnDt; set => txnDt = value; }
		public string ValDt { get => valDt; set => valDt = value; }
		public string ExpDlvDt { get => expDlvDt; set => expDlvDt = value; }
		public string TxnTrmDys { get => txnTrmDys; set => txnTrmDys = value; }
		public string OurPartyTrdrNm { get => ourPartyTrdrNm; set => ourPartyTrdrNm = value; }
		public string FnMkTnOpntNm { get => fnMkTnOpntNm; set => fnMkTnOpntNm = value; }
		public string DrwSdIntCcyCd { get => drwSdIntCcyCd; set => drwSdIntCcyCd = value; }
		public string DrwSdBOPNmlPnAmt { get => drwSdBOPNmlPnAmt; set => drwSdBOPNmlPnAmt = value; }
		public string RefIntRtTpCd { get => refIntRtTpCd; set => refIntRtTpCd = value; }
		public string SndAdtStCd { get => sndAdtStCd; set => sndAdtStCd = value; }
		public string AhnAdtStCd { get => ahnAdtStCd; set => ahnAdtStCd = value; }
		public string CntprARIDInf { get => cntprARIDInf; set => cntprARIDInf = value; }

		public SavePo() {
		}
	}
}
