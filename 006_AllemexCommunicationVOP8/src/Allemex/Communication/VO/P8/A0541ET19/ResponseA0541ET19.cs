/*
 * Response body carrying a RelaCoGrp list of RelationCorp entries, each a CstID and CstNm pair;
 * null until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET19
{
    public class ResponseA0541ET19: ResponseMsgBodyEntity
    {
        List<RelationCorp> _relaCoGrp;

        public List<RelationCorp> RelaCoGrp { get => _relaCoGrp; set => _relaCoGrp = value; }
    }

    
}
