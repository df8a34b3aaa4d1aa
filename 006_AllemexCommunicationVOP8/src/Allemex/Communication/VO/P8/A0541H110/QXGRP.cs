namespace Allemex.Communication.VO.P8.A0541H110
{
    /// <summary>
    /// 查询条件群组
    /// </summary>
    public class QXGRP
    {
        /// <summary>
        /// 期限类型代码
        /// </summary>
        public string BondDdlnTpCd { get; set; }
    }
}
