/*
 * Request body entity carrying ClientID and SecretKey as plain strings, each set and read through
 * a property over its own private field.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C014
{
    public class RequestP1030C014 : RequestMsgBodyEntity
    {

        #region f

        /// <summary>
        /// 客户端ID
        /// </summary>
        private string clientID;

        /// <summary>
        /// 密钥
        /// </summary>
        private string secretKey;
        #endregion f


        #region p

        /// <summary>
        /// 客户端ID
        /// </summary>
        public string ClientID
        {
            get { return clientID; }
            set { this.clientID = value; }
        }

        /// <summary>
        /// 密钥
        /// </summary>
        public string SecretKey
        {
            // The getter hands back the stored secret as is. Nothing here masks, trims or clears
            // it, so it stays readable for the object's lifetime.
            get { return secretKey; }
            set { this.secretKey = value; }
        }
        #endregion p

    }
}
