/*
 * Request body for message A0551E430, sending one string identifier that ResponseA0551E430 also
 * returns.
 */
using System; 
using Allemex.Communication.Msg;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E430
{
    [DataContract]
    public class RequestA0551E430 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 短縮店舗外為id

		/// </summary>
		[DataMember]
        public String ShrctTnArID {get; set;}
    }
}
