/*
 * Carries the bond bid issue-info ID and the customer order record ID as the request body for
 * message A0541H035.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H035
{
    public class RequestA0541H035 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Both IDs are stored as given, with no null or empty check.
        /// </summary>
        public RequestA0541H035(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID)
        {
            BondBidInvIssuInfID = bondBidInvIssuInfID;
            CstEntrstOrdrRcrdID = cstEntrstOrdrRcrdID;
        }

        /// <summary>
        /// 채권입찰투자발행정보ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 고객투자자주문기록ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
    }
}
