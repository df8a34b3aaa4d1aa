/*
 * Request body entity holding two string values, EmpeIdLandNm and Pswd, each a plain property over
 * a private field with no checks, so unset values stay null.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C001
{
    public class RequestP1030C001 : RequestMsgBodyEntity
    {
        #region f
        private string empeIdLandNm;
        private string pswd;
        #endregion f

        #region p

        public string EmpeIdLandNm
        {
            get { return empeIdLandNm; }
            set { this.empeIdLandNm = value; }
        }

        public string Pswd
        {
            get { return pswd; }
            set { this.pswd = value; }
        }
        #endregion p
    }
}
