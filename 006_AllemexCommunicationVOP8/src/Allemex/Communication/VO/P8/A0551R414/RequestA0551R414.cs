/*
 * Request message body holding two strings, CstID and BaplID, each stored in its own private
 * field. It has no logic, so whatever a caller assigns, including null, is returned unchanged.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R414
{
    /// <summary>
    /// 온라인예약외환거래상세조회요청
    /// </summary>
    public class RequestA0551R414 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 바스켓ID
        /// </summary>
        private string baplID;

        /// <summary>
        /// Reads and writes the field custID.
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

        public string BaplID
        {
            get
            {
                return baplID;
            }

            set
            {
                baplID = value;
            }
        }
    }
}
