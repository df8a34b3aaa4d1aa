/*
 * Response body entity with two string values, PublicKey and DmnNm, each stored and returned
 * unchanged by its property.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C013
{
    public class ResponseP1030C013 : ResponseMsgBodyEntity
    {

        #region f

        /// <summary>
        /// 公钥
        /// </summary>
        private string publicKey;

        /// <summary>
        /// 域名
        /// </summary>
        private string dmnNm;
        #endregion f


        #region p


        /// <summary>
        /// 公钥
        /// </summary>
        public string PublicKey
        {
            // The getter returns the key exactly as assigned, with no format or length check.
            get { return publicKey; }
            set { this.publicKey = value; }
        }

        /// <summary>
        /// 域名
        /// </summary>
        public string DmnNm
        {
            get { return dmnNm; }
            set { this.dmnNm = value; }
        }
        #endregion p
    }
}
