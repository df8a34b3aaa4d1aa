/*
 * Holds TrdrID and TrdrNm as independent string auto-properties with no logic; both start null.
 */
namespace Allemex.Communication.VO.P8.A0541H234
{
    public class TrdrGrp
    {
        public string TrdrID
        {
            get;
            set;
        }
        /// <summary>
        /// 거래자이름
        /// </summary>
        public string TrdrNm
        {
            get;
            set;
        }
    }
}
