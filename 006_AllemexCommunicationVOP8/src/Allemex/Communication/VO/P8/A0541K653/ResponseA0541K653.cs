/*
 * Carries the A0541K653 response body as two independent string properties over private fields.
 * Neither value is checked or combined with the other, and each stays null until assigned.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K653
{
    public class ResponseA0541K653 :ResponseMsgBodyEntity
    {
        
        private string fileRteNm;
        /// <summary>
        /// 파일경로명
        /// </summary>
        public string FileRteNm
        {
            get { return fileRteNm; }
            set { fileRteNm = value; }
        }
        private string atchFileNm;
        /// <summary>
        /// 첨부파일명
        /// </summary>
        public string AtchFileNm
        {
            get { return atchFileNm; }
            set { atchFileNm = value; }
        }
    }
}
