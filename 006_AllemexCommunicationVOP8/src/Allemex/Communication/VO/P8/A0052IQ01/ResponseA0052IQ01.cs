/*
 * Carries the reply body paired with RequestA0052IQ01, built on ResponseMsgBodyEntity with no
 * logic of its own: the score, grade code, title and comment come back as plain strings, and the
 * question titles come back as a list of TtlInfGRP entries.
 */
using Allemex.Communication.Msg;

using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0052IQ01
{
    /// <summary>
    /// 투자성향정보조회(금융소비자용)
    /// </summary>
    public class ResponseA0052IQ01 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 퀵조회ID
        /// </summary>
        public string QrSrchID
        {
            // The score is held as a string, so any arithmetic needs parsing first.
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
        /// 투자성향평가문항TITLE내용
        /// </summary>
        public string RskEvalQstnrTtl
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가문항코멘트내용
        /// </summary>
        public string RskEvalQstnrCmnt
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가문항TITLE내역
        /// </summary>
        public List<TtlInfGRP> TtlInfGRP
        {
            // The list has no initializer, so it stays null until it is assigned, and code that
            // reads it should handle null.
            get;set;
        }
    }
}
