/*
 * Carries the reply body paired with RequestA0052IQ02, extending ResponseMsgBodyEntity with four
 * string auto-properties: a processing status, the score, the grade code and the evaluation date.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0052IQ02
{
    /// <summary>
    /// 적합성진단결과조회(금융소비자용)
    /// </summary>
    public class ResponseA0052IQ02 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 태스크관리처리상태
        /// </summary>
        public string TskPcsSt
        {
            get;
            set;
        }
        /// <summary>
        /// 투자성향평가문항점수
        /// </summary>
        public string RskEvalQstnrScor
        {
            get;
            set;
        }

        /// <summary>
        /// 고객위험감내능력등급코드
        /// </summary>
        public string CstRskTlrncCpyCd
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가일자
        /// </summary>
        public string RskEvltDt
        {
            // The date is a plain string, the same type as RskEvltDt in the request, so its format
            // is not checked here.
            get;
            set;
        }
    }
}
