namespace Allemex.Communication.VO.P8.A0541H110
{
    /// <summary>
    /// 业务机构群组
    /// </summary>
    public class YXJGGRP
    {
        /// <summary>
        /// 机构区域代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
    }
}
