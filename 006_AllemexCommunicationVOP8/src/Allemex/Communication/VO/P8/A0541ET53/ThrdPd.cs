/*
 * Leaf tier, with the five strings shared with FstPd and ScndPd and no child list, so the nesting
 * ends here.
 */
using System;

namespace Allemex.Communication.VO.P8.A0541ET53
{
    public class ThrdPd
    {

        public String PdHierId { get; set; }

        public String PdHierNm { get; set; }

        public String PdId { get; set; }

        public String PdNm { get; set; }

        public String SmBsnInd { get; set; }

    }
}
