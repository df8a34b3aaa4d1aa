/*
 * Request body built on RequestMsgBodyEntity that holds a set of string values and a list of
 * FnMktBsnAnlTpCdGROUP wrappers, each holding one FnMktBsnAnlTpCd. Each value sits in a backing
 * field behind a pass-through property. The empty constructor leaves every value null, so a caller
 * sets only the values it needs.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
namespace Allemex.Communication.VO.P8.A0541K149 {
	public class RequestA0541K149 : RequestMsgBodyEntity {
		private string txnRcrdID; public string TxnRcrdID { get => this.txnRcrdID; set => this.txnRcrdID = value; }
		private string txnGrpID; public string TxnGrpID { get => this.txnGrpID; set => this.txnGrpID = value; }
		private string sfRnFnMkTnARID; public string SfRnFnMkTnARID { get => sfRnFnMkTnARID; set => sfRnFnMkTnARID = value; }
		/// <summary>
		/// These codes are sent as a list of one-field wrapper objects rather than as a list of
		/// strings. The list is null until assigned, and nothing here removes duplicate codes.
		/// </summary>
		private List<FnMktBsnAnlTpCdGROUP> fnMktBsnAnlTpCdGroups; public List<FnMktBsnAnlTpCdGROUP> FnMktBsnAnlTpCdGROUP { get => this.fnMktBsnAnlTpCdGroups; set => this.fnMktBsnAnlTpCdGroups = value; }
		/// <summary>
		/// Dates are held as strings, in start and end pairs here and on the lines below. No format
		/// is parsed, and nothing checks that a start comes before its end.
		/// </summary>
		private string txnDtStrt; public string TxnDtStrt { get => txnDtStrt; set => txnDtStrt = value; }
		private string txnDtEnd; public string TxnDtEnd { get => txnDtEnd; set => txnDtEnd = value; }
		private string strtValDt; public string StrtValDt { get => strtValDt; set => strtValDt = value; }
		private string endValDt; public string EndValDt { get => endValDt; set => endValDt = value; }
		private string strtExDat; public string StrtExDat { get => strtExDat; set => strtExDat = value; }
		private string endExDat; public string EndExDat { get => endExDat; set => endExDat = value; }
		private string cntprID; public string CntprID { get => this.cntprID; set => this.cntprID = value; }
		private string pySdIntCcyCd; public string PySdIntCcyCd { get => pySdIntCcyCd; set => pySdIntCcyCd = value; }
		private string aRBkStdgBokInd; public string ARBkStdgBokInd { get => aRBkStdgBokInd; set => aRBkStdgBokInd = value; }
		private string cntprARIDInf; public string CntprARIDInf { get => cntprARIDInf; set => cntprARIDInf = value; }
		private string trdTcktID; public string TrdTcktID { get => trdTcktID; set => trdTcktID = value; }
		private string hBBnkTxnInd; public string HBBnkTxnInd { get => hBBnkTxnInd; set => hBBnkTxnInd = value; }

		public RequestA0541K149() {
		}
	}
	public class FnMktBsnAnlTpCdGROUP {
		private string fnMktBsnAnlTpCd;
		public string FnMktBsnAnlTpCd { get => this.fnMktBsnAnlTpCd; set => this.fnMktBsnAnlTpCd = value; }

		public FnMktBsnAnlTpCdGROUP() {
		}
	}
}
