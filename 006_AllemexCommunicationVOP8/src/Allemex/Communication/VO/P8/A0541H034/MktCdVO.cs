using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 市场代码VO
    /// </summary>
    public class MktCdVO
    {
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MktCd { get; set; }
    }
}
