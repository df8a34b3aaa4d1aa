/*
 * Holds the request and response bodies of one message type, built on RequestMsgBodyEntity and
 * ResponseMsgBodyEntity, plus a standalone RequestContent class. Every field is a string, and
 * nothing here links RequestContent to RqsCndCntnt.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C445
{
    public class RequestA0551C445 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 대외_FEP_서비스_거래코드
        /// </summary>
        public string OutbndCallSvcTxnCd { get; set; }
        /// <summary>
        /// 요청_조건_내용
        /// </summary>
        public string RqsCndCntnt { get; set; }
        public RequestA0551C445() {}
    }
    
    /// <summary>
    /// Derives from no message base type, so it is not itself a message body.
    /// </summary>
    public class RequestContent
    {
        /// <summary>
        /// 고객사업자구분
        /// </summary>
        public string aspdTpcd { get; set; }
        /// <summary>
        /// 예민약주민번호
        /// </summary>
        public string arExdat { get; set; }
        public RequestContent() {}
    }
    
    public class ResponseA0551C445 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 서비스_응답_상태
        /// </summary>
        public string SvcRspSt { get; set; }
        /// <summary>
        /// 파일액트로틀
        /// </summary>
        public string FileActrte { get; set; }
        /// <summary>
        /// 파일경로
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Properties have no initializers, so each stays null until assigned.
        /// </summary>
        public ResponseA0551C445() {}
    }
}
