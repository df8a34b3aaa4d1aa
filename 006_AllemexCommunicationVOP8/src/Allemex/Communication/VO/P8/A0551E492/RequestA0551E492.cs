/*
 * Request body for message A0551E492, sending a list of InGroup entries as a single data member.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E492
{
    /// <summary>
    /// The list starts as null, and this class neither creates nor checks it.
    /// </summary>
    [DataContract]
    public class RequestA0551E492 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 入力情報(次頁有り)
		/// </summary>
		[DataMember]
        public List<InGroup> InGroup {get; set;}
    }
}
