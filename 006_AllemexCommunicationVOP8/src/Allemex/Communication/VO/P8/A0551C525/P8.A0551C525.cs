using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C525
{
    /// <summary>
    ///     요청메시지 바디를 표현한다.
    /// </summary>
    public class RequestA0551C525 : RequestMsgBodyEntity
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
        ///     001005 (자사)집합상품거래지시ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }

        /// <summary>
        ///     001031 LCS코드
        /// </summary>
        public string LCSCd { get; set; }
    }
}
