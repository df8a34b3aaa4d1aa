/*
 * Response body entity with one string value, FirstRunFlag, read and written through a property
 * with no conversion to bool.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C002
{
    public class ResponseP1030C002 : ResponseMsgBodyEntity
    {

        #region f
        private string firstRunFlag;
        #endregion f

        #region p

        public string FirstRunFlag
        {
            get { return firstRunFlag; }
            set { this.firstRunFlag = value; }
        }
        #endregion p
    }
}
