using System;

namespace Allemex.Communication.VO.P8.A0591U308
{
    /// <summary>
    /// BigPicAddrVo
    /// </summary>
    public class BigPicAddrVo
    {
        /// <summary>
        /// MsgPctLinks
        /// </summary>
        public String MsgPctLinks { get; set; }
    }
}
