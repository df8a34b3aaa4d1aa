/*
 * Request message body carrying CstID, FnMkTnTpCd and OrgInstRgonCd as plain strings; each
 * property only reads or writes its own private field.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R427
{
    /// <summary>
    /// 온라인예약대상고객포인트률상이내역조회요청
    /// </summary>
    public class RequestA0551R427 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 외국환거래유형코드
        /// </summary>
        private string fnMkTnTpCd;
        /// <summary>
        /// 조직점대지역코드
        /// </summary>
        private string orgInstRgonCd;

        /// <summary>
        /// Backed by custID; no trimming, length check or null check is applied.
        /// </summary>
        public string CstID
        {
            get
            {
                return custID;
            }

            set
            {
                custID = value;
            }
        }

        /// <summary>
        /// Stores whatever code string is given; the set of valid codes is not checked here.
        /// </summary>
        public string FnMkTnTpCd
        {
            get
            {
                return fnMkTnTpCd;
            }

            set
            {
                fnMkTnTpCd = value;
            }
        }

        /// <summary>
        /// Returns exactly what was last assigned, or null before any assignment.
        /// </summary>
        public string OrgInstRgonCd
        {
            get
            {
                return orgInstRgonCd;
            }

            set
            {
                orgInstRgonCd = value;
            }
        }
    }
}
