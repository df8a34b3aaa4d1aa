/*
 * Returns an attachment file name and its file path as the reply body for message A0541H036.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H036
{
    public class ResponseA0541H036 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 첨부파일명
        /// </summary>
        public string AtchFileNm { get; set; }
        /// <summary>
        /// 파일경로
        /// </summary>
        public string FileRte { get; set; }
    }
}
