
/*
 * Request body with the same three string fields as RequestA0541H072: customer ID, customer name
 * and bond bid issue info ID.
 */
namespace Allemex.Communication.VO.P8.A0541H073
{
    public class RequestA0541H073 : Msg.RequestMsgBodyEntity
    {
        //고객ID
        public string CstID { get; set; }
        //고객명
        public string CstNm { get; set; }
        //채권입찰발행정보ID
        public string BondBidInvIssuInfID { get; set; }

    }
}
