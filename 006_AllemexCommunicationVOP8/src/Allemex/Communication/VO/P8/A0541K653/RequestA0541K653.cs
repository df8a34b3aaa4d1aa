/*
 * Holds the two string inputs of the A0541K653 request body. Each is a plain get/set property over
 * a private field with no checks, so both stay null until a caller assigns them.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K653
{
    public class RequestA0541K653 :RequestMsgBodyEntity
    {
        
        private string fnMktBsnAnlTpCd;
        /// <summary>
        /// 금융시장업무구분코드
        /// </summary>
        public string FnMktBsnAnlTpCd
        {
            get { return fnMktBsnAnlTpCd; }
            set { fnMktBsnAnlTpCd = value; }
        }
        private string txnRcrdID;
        /// <summary>
        /// 거래기록ID
        /// </summary>
        public string TxnRcrdID
        {
            get { return txnRcrdID; }
            set { txnRcrdID = value; }
        }
    }
}
