/*
 * Carries a single bond type code as a plain string, with no validation or conversion.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H090
{
    public class BondTpCdVo
    {

        /// <summary>
        /// 채권종류코드
        /// </summary>
        public string BondTpCd { get; set; }
    }
}
