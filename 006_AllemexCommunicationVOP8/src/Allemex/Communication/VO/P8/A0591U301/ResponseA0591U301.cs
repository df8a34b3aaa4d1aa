/*
 * Response body for A0591U301 plus a small TagVo type. The response carries the element type code
 * and a list of InfVo entries. TagVo pairs a maintained-business key word with a strategy-valid
 * flag, both held as strings.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0591U301
{
    public class ResponseA0591U301: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 共银团要素代码ElmtTpECD
        /// </summary>
        public string ElmtTpECD { get; set; }
        /// <summary>
        /// 维护业务标识数组InfGrp
        /// </summary>
        public List<InfVo> InfGrp { get; set; }
    }

    public class TagVo
    {
        /// <summary>
        /// 维护业务标识InfKeyWrd
        /// </summary>
        public string InfKeyWrd { get; set; }
        /// <summary>
        /// 策略有效标志StrtgVldInd
        /// </summary>
        public string StrtgVldInd { get; set; }
    }
}
