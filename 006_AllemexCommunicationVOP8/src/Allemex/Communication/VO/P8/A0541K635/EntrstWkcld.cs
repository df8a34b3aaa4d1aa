/*
 * Groups three string identifiers and codes as one value object for A0541K635.
 */
namespace Allemex.Communication.VO.P8.A0541K635
{
    public class EntrstWkcld
    {
        public string WkCldId
        { get; set; }
        public string ZonGrdTpCd
        { get; set; }
        public string DrvtWkCldUseTpCd
        { get; set; }

    }
}
