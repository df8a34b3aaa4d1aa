/*
 * Request body entity that holds EmpeIdLandNm alongside two password strings, OriPswd and NewPswd,
 * each a property over its own private field.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C003
{
    public class RequestP1030C003 : RequestMsgBodyEntity
    {
        #region f

        private string empeIdLandNm;
        /// <summary>
        /// OriPswd and NewPswd are independent fields. Nothing here compares them or rejects an
        /// empty or null value, so any such check has to happen elsewhere.
        /// </summary>
        private string oriPswd;
        private string newPswd;

        #endregion f

        #region p

        public string EmpeIdLandNm
        {
            get
            {
                return empeIdLandNm;
            }
            set
            {
                this.empeIdLandNm = value;
            }
        }

        public string OriPswd
        {
            get
            {
                return oriPswd;
            }
            set
            {
                this.oriPswd = value;
            }
        }

        public string NewPswd
        {
            get
            {
                return newPswd;
            }
            set
            {
                this.newPswd = value;
            }
        }

        #endregion p
    }
}
