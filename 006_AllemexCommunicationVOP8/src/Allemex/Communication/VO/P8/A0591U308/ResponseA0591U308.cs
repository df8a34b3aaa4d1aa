/*
 * Response body for A0591U308 carrying InfGrp, a list of this namespace's InfVo records, null
 * until assigned.
 */
using System.Collections.Generic;

using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0591U308
{
    public class ResponseA0591U308 : ResponseMsgBodyEntity
    {
        private List<InfVo> infGrp;
        public List<InfVo> InfGrp
        {
            get { return infGrp; }
            set { infGrp = value; }
        }
    }
}
