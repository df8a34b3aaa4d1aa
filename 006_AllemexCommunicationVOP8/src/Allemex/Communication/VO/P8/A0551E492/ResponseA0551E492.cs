/*
 * Response body for message A0551E492, returning a list of OutGroup records, each with seven
 * string fields.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E492
{
    /// <summary>
    /// OutGroup stays null unless it is assigned or deserialized, so readers should allow for null
    /// as well as an empty list.
    /// </summary>
    [DataContract]
    public class ResponseA0551E492 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// 出力情報(次頁有り)

		/// </summary>
		[DataMember]
        public List<OutGroup> OutGroup {get; set;}
    }
}
