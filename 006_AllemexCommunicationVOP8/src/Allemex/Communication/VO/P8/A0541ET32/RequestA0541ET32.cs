/*
 * Request body with two strings and a TopicNameVO list, one topic name per entry; the list starts
 * null until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET32
{
    public class RequestA0541ET32 : RequestMsgBodyEntity
    {
        public string EmpeIdLandNm { get; set; }
        public string SwtcCdVal { get; set; }
        public List<TopicNameVO> TopicNameGrp { get; set; }

    }
    
}
