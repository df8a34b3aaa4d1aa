/*
 * Response body entity with a single string, ResponseStatus, kept as text and returned unchanged;
 * no set of allowed values is enforced here.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C014
{
    public class ResponseP1030C014 : ResponseMsgBodyEntity
    {

        #region f
        private string responseStatus;
        #endregion f

        #region p
        public string ResponseStatus
        {
            get { return responseStatus; }
            set { this.responseStatus = value; }
        }
        #endregion p
    }
}
