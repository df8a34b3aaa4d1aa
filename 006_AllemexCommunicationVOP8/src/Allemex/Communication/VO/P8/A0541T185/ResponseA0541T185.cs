/*
 * Response body for A0541T185 with one indicator, StrUsInd, left as raw text with no boolean
 * conversion and null until set.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T185
{
    public class ResponseA0541T185 :ResponseMsgBodyEntity
    {
        
        private string strUsInd;
        /// <summary>
        /// 영업시작여부
        /// </summary>
        public string StrUsInd
        {
            get { return strUsInd; }
            set { strUsInd = value; }
        }
    }
}
