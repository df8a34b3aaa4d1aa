/*
 * Response body holding a LimitGrp list of ProductLimitVO items; the list stays null until
 * something assigns it.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET18
{
    public class ResponseA0541ET18: ResponseMsgBodyEntity
    {
        List<ProductLimitVO> _limitGrp;

        public List<ProductLimitVO> LimitGrp { get => _limitGrp; set => _limitGrp = value; }
    }
}
