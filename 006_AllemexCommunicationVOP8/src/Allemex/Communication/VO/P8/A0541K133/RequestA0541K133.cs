/*
 * Request body carrying three string values, TxnRcrdID, AprvPsnRlCd and PLTFRMECD, on top of
 * RequestMsgBodyEntity; the empty constructor leaves each one null until a caller sets it.
 */
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0541K133 {
	public class RequestA0541K133 : RequestMsgBodyEntity {
		private string txnRcrdID;
		private string aprvPsnRlCd;
		private string pLTFRMECD;
		public string TxnRcrdID { get => this.txnRcrdID; set => this.txnRcrdID = value; }
		public string AprvPsnRlCd { get => aprvPsnRlCd; set => aprvPsnRlCd = value; }
		public string PLTFRMECD { get => pLTFRMECD; set => pLTFRMECD = value; }

		public RequestA0541K133() {
		}
	}
}
