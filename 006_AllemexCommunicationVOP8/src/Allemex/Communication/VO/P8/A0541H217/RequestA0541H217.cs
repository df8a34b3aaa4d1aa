/*
 * Request message body extending RequestMsgBodyEntity with six string auto-properties; none
 * validates input, so null or empty values pass through unchanged.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H217
{
    public class RequestA0541H217 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 마감원본녹음ID
        /// </summary>
        public string FndsTxnOfrRcrdID
        {
            get;
            set;
        }
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get;
            set;
        }

        /// <summary>
        /// 고객이름
        /// </summary>
        public string CstNm
        {
            get;
            set;
        }

        /// <summary>
        /// 사원ID및성명
        /// </summary>
        public string EMPEIDLANDNM
        {
            // Carries an ID and a name combined in one string, set independently of EMPENM below,
            // so the two can differ.
            get;
            set;
        }

        /// <summary>
        /// 사원명
        /// </summary>
        public string EMPENM
        {
            get;
            set;
        }

        /// <summary>
        /// 상품식별자
        /// </summary>
        public string PDID
        {
            get;
            set;
        }
    }
}
