using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551PF18
{
    /// <summary>
    /// FwdOptIGroup holds FwdOptIVO entries; the list may be null or empty, and lgcIdr is passed as
    /// an opaque string.
    /// </summary>
    public class RequestA0551PF18 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 外汇（IN）
        /// </summary>
        public List<FwdOptIVO> FwdOptIGroup { get; set; }
        /// <summary>
        /// TELTEVAN 处理机构 ID
        /// </summary>
        public string HdlInsID { get; set; }
        /// <summary>
        /// 老数据价格
        /// </summary>
        public string lgcIdr { get; set; }

    }
}
