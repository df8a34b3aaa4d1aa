/*
 * Plain holder for a single bond type code string, with no change notification or validation.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H026
{
    public class BondTpCdVO 
    {
        private string bondTpCd;

        /// <summary>
        /// 债券类型代码
        /// </summary>
        public string BondTpCd
        { get => bondTpCd; set => bondTpCd = value; }
    }
}
