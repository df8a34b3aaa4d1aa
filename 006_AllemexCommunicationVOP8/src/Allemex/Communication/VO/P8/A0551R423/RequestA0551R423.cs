/*
 * Request message body carrying three strings, CstID, FnMkTnTpCd and FrCltFnMkTnARID. Each is a
 * direct get and set over one private field, with no validation.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R423
{
    /// <summary>
    /// 온라인예약대상고객우대율및포인트조견표화면표시요청
    /// </summary>
    public class RequestA0551R423 : RequestMsgBodyEntity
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
        /// 외환거래기준코드
        /// </summary>
        private string frCltFnMkTnARID;

        /// <summary>
        /// Maps to the field custID; null is stored as given.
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
        /// Stored verbatim; no format or allowed-value rule for this code is enforced here.
        /// </summary>
        public string FrCltFnMkTnARID
        {
            get
            {
                return frCltFnMkTnARID;
            }

            set
            {
                frCltFnMkTnARID = value;
            }
        }
    }
}
