using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z002
{
    /// <summary>
    /// 알림설정 원격지 배송 일자 리스트 응답
    /// </summary>
    public class ResponseA0551Z002 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// Each element carries one remote delivery date string; the list may come back null or
        /// empty.
        /// </summary>
        public List<RemoteDeliveryDateInfo> Transactionlistgroup { get; set; }
    }
}
