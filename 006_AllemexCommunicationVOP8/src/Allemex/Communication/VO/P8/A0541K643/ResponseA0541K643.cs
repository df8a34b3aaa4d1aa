/*
 * Holds the one value this response body carries, a transaction record ID stored as a plain string
 * without validation.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K643
{
    public class ResponseA0541K643 : ResponseMsgBodyEntity
    {
        private string _TxnRcrdID;
        /// <summary>
		/// 거래 기록 ID
		/// </summary>
        public string TxnRcrdID { get { return _TxnRcrdID; } set { _TxnRcrdID = value; } }
    }
}
