/*
 * Extends ResponseMsgBodyEntity with a list of OrdrGRP entries; the list has no initializer, so it
 * starts null.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H107
{
    public class ResponseA0541H107 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 주문그룹
        /// </summary>
        public List<OrdrGRP> OrdrGRP { get; set; }
    }
}
