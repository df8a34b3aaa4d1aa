using System.Collections.Generic;

namespace Allemex.Communication.VO.P1.P1030C012
{
    /// <summary>
    /// 다국어메타그룹, 메타정보
    /// </summary>
    public class ResponseP1030C012 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 다국어METAGRP
        /// </summary>
        public List<ModuleGroupVo> ModuleGrpList { get; set; }

        /// <summary>
        /// 다국어METAINFO
        /// </summary>
        public List<ModuleVo> ModuleList { get; set; }
    }
}
