/*
 * Holds one string identifier, IssuInsID, used as an IssuInstGrp list element.
 */
namespace Allemex.Communication.VO.P8.A0541H001
{
    public class IssuInstVO
    {
        public string IssuInsID { get; set; }
    }
}
