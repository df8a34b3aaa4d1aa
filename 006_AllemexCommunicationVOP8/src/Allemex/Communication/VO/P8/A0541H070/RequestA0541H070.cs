/*
 * Holds three string values as a request message body derived from RequestMsgBodyEntity; each
 * property reads and writes its own private field with no checks, so unset values stay null.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H070
{
	public class RequestA0541H070:RequestMsgBodyEntity
	{
		
        private string rlTmInd;
        public string RlTmInd { get { return rlTmInd; } set { rlTmInd = value; } }
        private string bondBidInvIssuInfID;
        public string BondBidInvIssuInfID { get { return bondBidInvIssuInfID; } set { bondBidInvIssuInfID = value; } }
        private string lvl1HlfDstrOfrRcrdID;
        public string Lvl1HlfDstrOfrRcrdID { get { return lvl1HlfDstrOfrRcrdID; } set { lvl1HlfDstrOfrRcrdID = value; } }

	}
}
