using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C524
{
    /// <summary>
    ///     요청메시지 바디를 표현한다.
    /// </summary>
    public class RequestA0551C524 : RequestMsgBodyEntity
    {
        /// <summary>
        ///     016 (기업)고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        ///     011 거래자ID
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        ///     010 거래자명
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        ///     001031 LCS코드
        /// </summary>
        public string LCSCd { get; set; }

        /// <summary>
        /// Carries several instruction IDs in one request, one per element, where the other bodies
        /// carry a single BulkCmdtyTxnInsnID. The property shares its type's name.
        /// </summary>
        public List<TxnInsnGRP> TxnInsnGRP { get; set; }
    }

    /// <summary>
    /// Each group holds exactly one instruction ID.
    /// </summary>
    public class TxnInsnGRP
    {
        /// <summary>
        ///     001005 (자사)집합상품거래지시ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }
    }
}
