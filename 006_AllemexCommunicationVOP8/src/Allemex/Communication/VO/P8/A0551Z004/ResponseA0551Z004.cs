using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z004
{
    /// <summary>
    /// 알림서비스 게시
    /// </summary>
    public class ResponseA0551Z004 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 국제투자자문보고서식별자
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 처리상태 SEND, NOT_SEND
        /// </summary>
        public string PROCSTATUS { get; set; }
    }
}
