/*
 * Request body entity carrying two strings, EmpeIdLandNm and CstId, through plain properties that
 * store and return each value as given, null included.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C004
{
    public class RequestP1030C004 : RequestMsgBodyEntity
    {
        #region f

        private string empeIdLandNm;
        /// <summary>
        /// CstId has no default and no validation, so it stays null until a caller assigns it.
        /// </summary>
        private string cstId;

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

        public string CstId
        {
            get
            {
                return cstId;
            }
            set
            {
                this.cstId = value;
            }
        }

        #endregion p
    }
}
