/*
 * Holds a single related-symbol code as one item of a list.
 */
namespace Allemex.Communication.VO.P8.A0551C426
{
    public class LcsCdList
    {
        public string LCSCd { get; set; } // 相關符號代碼
    }
}
