/*
 * Request body for message A0551E222, sending two string identifiers as data members.
 */
using System; 
using Allemex.Communication.Msg;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E222
{
    /// <summary>
    /// Only members marked DataMember are serialized; both hold strings and this class checks
    /// neither value.
    /// </summary>
    [DataContract]
    public class RequestA0551E222 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 外為id

		/// </summary>
		[DataMember]
        public String FxTnARID {get; set;}
		/// <summary>
		/// メッセージ管理ID

		/// </summary>
		[DataMember]
        public String MsgCntrDsc {get; set;}
    }
}
