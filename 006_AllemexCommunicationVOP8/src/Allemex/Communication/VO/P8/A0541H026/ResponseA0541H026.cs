/*
 * Response message body holding one list of result objects. The property returns the same list
 * reference it was given, and it is null until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H026
{
    public class ResponseA0541H026 : ResponseMsgBodyEntity
    {
        private List<BondEntrustVO> zbGroup;

        public List<BondEntrustVO> ZbGroup
        {
            get
            {
                return this.zbGroup;
            }
            set
            {
                this.zbGroup = value;
            }
        }
    }
}
