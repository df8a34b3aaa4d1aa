/*
 * Response message body with a single string, FileRteNm, read and written straight through its
 * private field; it is null until something sets it.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R423
{
    /// <summary>
    /// 온라인예약대상고객우대율및포인트조견표화면표시응답
    /// </summary>
    public class ResponseA0551R423 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 파일경로명
        /// </summary>
        private string fileRteNm;

        public string FileRteNm
        {
            get
            {
                return fileRteNm;
            }

            set
            {
                fileRteNm = value;
            }
        }
    }
}
