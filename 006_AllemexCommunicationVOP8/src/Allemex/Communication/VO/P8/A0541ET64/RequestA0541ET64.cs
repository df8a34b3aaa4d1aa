using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET64
{
    /// <summary>
    /// 직원목록조회(P8)
    /// </summary>
    public class RequestA0541ET64 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 소속기관명
        /// </summary>
        public List<LandNmVo> LANDNMGRP { get; set; }

        /// <summary>
        /// 담당자
        /// </summary>
        public List<RlahrGrpVO> RLAHRGRP { get; set; }
    }
}
