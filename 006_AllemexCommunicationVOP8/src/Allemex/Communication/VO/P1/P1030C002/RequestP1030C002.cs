/*
 * Request body entity carrying EmpeIdLandNm and SmsVldCd as plain string properties; SmsVldCd has
 * the same name and type as the property that ResponseP1030C001 exposes.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C002
{
    public class RequestP1030C002 : RequestMsgBodyEntity
    {

        #region f
        private string empeIdLandNm;
        private string smsVldCd;
        #endregion f

        #region p



        public string EmpeIdLandNm
        {
            get { return empeIdLandNm; }
            set { this.empeIdLandNm = value; }
        }

        public string SmsVldCd
        {
            get { return smsVldCd; }
            set { this.smsVldCd = value; }
        }

      
        #endregion p
    }
}
