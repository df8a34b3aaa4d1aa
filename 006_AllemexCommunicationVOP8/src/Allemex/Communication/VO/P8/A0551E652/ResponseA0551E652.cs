/*
 * Response body paired with RequestA0551E652, holding a list of BigAmtGroup entries.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551E652
{
    /// <summary>
    /// BigAmtGroup has no initializer, so it stays null until something assigns it.
    /// </summary>
    public class ResponseA0551E652:ResponseMsgBodyEntity
    {
        /// <summary>
        /// [大额购汇状态组]
        ///</summary>
        public List<BigAmtGroup> BigAmtGroup { get; set; }
    }
}
