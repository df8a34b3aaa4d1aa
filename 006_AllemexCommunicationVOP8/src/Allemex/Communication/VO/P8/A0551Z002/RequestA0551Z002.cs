using System.Collections.Generic;

using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z002
{
    /// <summary>
    /// 알림설정 원격지 배송 일자 리스트 요청
    /// </summary>
    public class RequestA0551Z002 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 통화쌍 영문 약어명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// 예보구분코드
        /// </summary>
        public string AncInd { get; set; }

        /// <summary>
        /// Same element type as the response list, so dates received there can be sent back here
        /// unchanged; nothing shown fills it, so callers may leave it null.
        /// </summary>
        public List<RemoteDeliveryDateInfo> Transactionlistgroup { get; set; }
    }
}
