/*
 * Holds one string identifier, MainRsplTrdrID, used as a BondTrdrGrp list element.
 */
namespace Allemex.Communication.VO.P8.A0541H001
{
    public class MainRsplTrdr
    {
        public string MainRsplTrdrID { get; set; }
    }
}
