/*
 * Response body for A0551EA20 returning its grid as a list of ITNLICMEPD rows.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA20
{
    public class ResponseA0551EA20 : ResponseMsgBodyEntity
    {
        /// <remarks>GRID</remarks>
        public List<ITNLICMEPD> ITNLICMEPDGUP { get; set; }
    }
}
