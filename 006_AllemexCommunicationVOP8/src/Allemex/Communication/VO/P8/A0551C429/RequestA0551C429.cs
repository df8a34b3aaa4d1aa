using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 해외선옵 증거금 조회[일별 내역] 요청 전문
    /// </summary>
    public class RequestA0551C429 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt { get; set; }
    }
}
