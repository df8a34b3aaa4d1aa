using Allemex.Communication.Msg;
using System.Collections.Generic;


namespace Allemex.Communication.VO.P8.A0052IQ02
{
    /// <summary>
    /// 적합성진단결과조회(금융소비자용)
    /// </summary>
    public class RequestA0052IQ02 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get;
            set;
        }

        /// <summary>
        /// 퀵조회ID
        /// </summary>
        public string QrSrchID
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가채널코드
        /// </summary>
        public string RskEvalChnlCd
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가사원ID
        /// </summary>
        public string RskEvltEmpID
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가일자
        /// </summary>
        public string RskEvltDt
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가점검자ID
        /// </summary>
        public string RskEvltInsID
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가문항TITLE내역
        /// </summary>
        public List<TtlInfGRP> TtlInfGRP
        {
            // This list has no initializer and stays null until assigned, so code that reads it
            // must handle null as well as empty.
            get; set;
        }
    }


    /// <summary>
    /// 투자성향평가문항TITLE내역
    /// </summary>
    public class TtlInfGRP
    {
        /// <summary>
        /// 투자성향평가문항TITLE ID
        /// </summary>
        public string RskEvalTtlID
        {
            get;
            set;
        }

        /// <summary>
        /// 성향평가문항TITLE명
        /// </summary>
        public string RskEvalTtlTtl
        {
            get;
            set;
        }

        /// <summary>
        /// 선택지가중치값
        /// </summary>
        public string SelIdxWgtVal
        {
            // The weight is a string, so any summing of weights requires parsing, and a value that
            // fails to parse is not caught here.
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가선택유형코드
        /// </summary>
        public string RskEvalSelTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 문항TITLE일련번호
        /// </summary>
        public string RskEvalTtlSeqNo
        {
            // The sequence number is text, so sorting on it directly orders it as a string and not
            // as a number.
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가문항선택지내역
        /// </summary>
        public List<OptInfGRP> OptInfGRP
        {
            // The option list is also left null unless set, so a title with no options may come
            // through as either null or empty.
            get; set;
        }
        
    }

    /// <summary>
    /// 투자성향평가문항선택지내역
    /// </summary>
    public class OptInfGRP
    {
        /// <summary>
        /// 투자성향평가선택지ID
        /// </summary>
        public string RskEvalOptID
        {
            get;
            set;
        }

        /// <summary>
        /// 투자성향평가선택지내용
        /// </summary>
        public string RskEvalOptCntnt
        {
            get;
            set;
        }

        /// <summary>
        /// 역량지수가중치값
        /// </summary>
        public string CpctyIdxWghtVal
        {
            // This option weight is text too and must be parsed before it can feed into a score.
            get;
            set;
        }
    }
}
