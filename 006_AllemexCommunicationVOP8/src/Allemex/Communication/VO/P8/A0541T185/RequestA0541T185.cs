/*
 * Request body for A0541T185 with two inputs, a currency code and a base date. Both are kept as
 * raw strings, so no date format or currency code check happens here.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T185
{
    public class RequestA0541T185 :RequestMsgBodyEntity
    {
        
        private string ccyEngCd;
        /// <summary>
        /// 통화영문코드
        /// </summary>
        public string CcyEngCd
        {
            get { return ccyEngCd; }
            set { ccyEngCd = value; }
        }
        private string sdDt;
        /// <summary>
        /// 기준일자
        /// </summary>
        public string SdDt
        {
            get { return sdDt; }
            set { sdDt = value; }
        }
    }
}
