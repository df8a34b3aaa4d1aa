using System;

namespace Allemex.Communication.VO.P8.A0541H090
{
    /// <summary>
    /// P8 A0541H090000E0 지수변경/주식원장 조회 VO
    /// </summary>
    public class MktCdVo
    {
        /// <summary>
        /// 시장코드
        /// </summary>
        public String MktCd { get; set; }
    }
}
