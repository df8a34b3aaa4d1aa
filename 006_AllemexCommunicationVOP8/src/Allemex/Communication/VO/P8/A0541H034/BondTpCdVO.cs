using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 债券种类代码VO
    /// </summary>
    public class BondTpCdVO
    {
        /// <summary>
        /// 债券种类代码
        /// </summary>
        public string BondTpCd { get; set; }
    }
}
