/*
 * Holds a summary for one currency pair and market business type code, with its list of
 * IntervalInfoVo entries.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Core.Extension;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551Z011
{
    public class HdgAssInfoSumVo
    {
        public string CcyPairEngShtNm { get; set; }
        public string FnMktBsnTpCd { get; set; }
        public List<IntervalInfoVo> IntervalInfoGroup { get; set; }
    }
}
