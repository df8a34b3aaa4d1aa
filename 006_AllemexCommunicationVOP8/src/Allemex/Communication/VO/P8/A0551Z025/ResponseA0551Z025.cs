/*
 * Response body for A0551Z025: a customer identifier and a list of CustPriceReminderInfo entries,
 * each holding a pair, term, direction, target price and reminder frequency code.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z025
{
    public class ResponseA0551Z025: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 客户标识CstID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 交易提醒分组Transactionlistgroup
        /// </summary>
        public List<CustPriceReminderInfo> TransactionlistGroup { get; set; }
    }
}
