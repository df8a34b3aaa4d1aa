using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 发行方编号
    /// </summary>
    public class IssuInstVO
    {
        /// <summary>
        /// 发行方编号
        /// </summary>
        public string IssuInsID { get; set; }
    }
}
