/*
 * Response body for A0551Z021, returning the transaction group as a list of TransactionListGrpVO
 * items; the list is null until set, since it has no initializer.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z021
{
    public class ResponseA0551Z021: ResponseMsgBodyEntity
    {
        /// <summary>
        /// 交易组Transactionlistgroup
        /// </summary>
        public List<TransactionListGrpVO> Transactionlistgroup { get; set; }
    }
}
