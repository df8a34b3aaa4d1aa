using System;

namespace Allemex.Communication.VO.P8.A0541H090
{
    /// <summary>
    /// P8 A0541H090000E0 지수변경/주식원장 조회 VO
    /// </summary>
    public class IssuInstVo
    {
        /// <summary>
        /// 발행기관ID
        /// </summary>
        public String IssuInsID { get; set; }
    }
}
