/*
 * Holds a single string, BondTpCd, behind a plain getter and setter that store whatever is
 * assigned, including null.
 */
namespace Allemex.Communication.VO.P8.A0541H038
{
    public class BondTpCdVO
    {
        private string _bondTpCd;

        /// <summary>
        /// 채권유형코드
        /// </summary>
        public string BondTpCd
        {
            get { return _bondTpCd; }
            set { _bondTpCd = value; }
        }
    }
}
