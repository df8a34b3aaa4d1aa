/*
 * Plain string record with no logic; ResponseA0541H023 carries these in BwGroup.
 */
namespace Allemex.Communication.VO.P8.A0541H022
{
    public class BW
    {
        public string RcrdValSN { get; set; }
        public string BidBdVal { get; set; }
        public string BdInMrg { get; set; }
        public string BdBidNum { get; set; }
    }
}
