/*
 * Response body for A0551EA21 returning two grids: a list of CCYVo currencies and a list of
 * CCYPAIRVo currency pairs.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA21
{
    public class ResponseA0551EA21 : ResponseMsgBodyEntity
    {
        /// <remarks>통화GRID</remarks>
        public List<CCYVo> CCYGUP { get; set; }
        /// <remarks>통화쌍GRID</remarks>
        public List<CCYPAIRVo> CCYPAIRGUP { get; set; }
    }
}
