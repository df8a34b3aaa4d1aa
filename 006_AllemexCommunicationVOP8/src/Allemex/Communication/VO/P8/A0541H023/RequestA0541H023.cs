/*
 * Carries four string values for a request message body. Each property reads and writes its
 * private field directly, with no checks, so any value never assigned stays null.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H023
{
    public class RequestA0541H023 : RequestMsgBodyEntity
    {
        private string cstEntrstOrdrRcrdId;
        private string adlFldHpnInd;
        private string bondBidInvIssuInfId;
        private string cstID;

        /// <summary>
        /// The setter stores whatever string it gets, including null or empty, unchanged.
        /// </summary>
        public string CstEntrstOrdrRcrdId { get => cstEntrstOrdrRcrdId; set => cstEntrstOrdrRcrdId = value; }
        public string AdlFldHpnInd { get => adlFldHpnInd; set => adlFldHpnInd = value; }
        public string BondBidInvIssuInfId { get => bondBidInvIssuInfId; set => bondBidInvIssuInfId = value; }
        public string CstID { get => cstID; set => cstID = value; }
    }
}
