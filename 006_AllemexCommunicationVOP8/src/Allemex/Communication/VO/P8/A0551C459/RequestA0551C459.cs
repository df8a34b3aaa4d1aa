using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C460;

namespace Allemex.Communication.VO.P8.A0551C459
{
    /// <summary>
    /// Request body for sending a quote group. VGRP reuses the VGRP type from the A0551C460
    /// namespace, so changing that type also changes this message.
    /// </summary>
    public class RequestA0551C459 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 트레이더ID
        /// </summary>
        public string TrdrID { get; set; }
        /// <summary>
        /// 트레이더명
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 당사_옵션_매도_포지션_유형_코드
        /// </summary>
        public string PrtyOpnAdClsPosTpCd { get; set; }
        /// <summary>
        /// 호가경쟁_확인_표시
        /// </summary>
        public string CfmInd { get; set; }
        /// <summary>
        /// CCB통보표시
        /// </summary>
        public string TELTEVANNtcInd { get; set; }
        /// <summary>
        /// 주문_발송_알림_표시
        /// </summary>
        public string SndRmndrInd { get; set; }
        /// <summary>
        /// 잔량통보표시
        /// </summary>
        public string RmndrInd { get; set; }
        /// <summary>
        /// 호가정보그룹
        /// </summary>
        public List<VGRP> VGRP { get; set; }
        /// <summary>
        /// VGRP is left null by this constructor and must be set before the list is read.
        /// </summary>
        public RequestA0551C459() {}
    }
    
    /// <summary>
    /// The response adds no fields of its own beyond the shared response body.
    /// </summary>
    public class ResponseA0551C459 : ResponseMsgBodyEntity
    {
        public ResponseA0551C459() {}
    }
}
