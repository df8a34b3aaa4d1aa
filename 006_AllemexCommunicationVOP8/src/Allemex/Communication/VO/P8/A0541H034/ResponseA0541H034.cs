using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 고객주문 조회 response 정의
    /// </summary>
    public class ResponseA0541H034 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 고객주문
        /// </summary>
        public List<CustomerOrder> CustomerOrder
        {
            // Null until set; an empty list and a missing list are distinct values.
            get; set;
        }
    }
}
