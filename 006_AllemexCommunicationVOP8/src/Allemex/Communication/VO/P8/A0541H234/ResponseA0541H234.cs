/*
 * Response body adding one ResponseOrdrGrp list to ResponseMsgBodyEntity; the list stays null
 * until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H234
{
    public class ResponseA0541H234 : ResponseMsgBodyEntity
    {
        public List<ResponseOrdrGrp> OrdrGRP
        {
            get;
            set;
        }
    }
}
