using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H090
{
    /// <summary>
    /// P8 A0541H090000E0 지수변경/주식원장 조회 응답 VO
    /// </summary>
    public class ResponseA0541H090 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 첨부파일명
        /// </summary>
        public String AtchFileNm { get; set; }

        /// <summary>
        /// 파일경로
        /// </summary>
        public String FileRte { get; set; }

        /// <summary>
        /// 고객주문
        /// </summary>
        public List<CUSTOMERVo> CUSTOMERORDER { get; set; }
    }
}
