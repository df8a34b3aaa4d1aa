/*
 * Middle tier of the tree, with the same five strings as FstPd and a list of ThrdPd children.
 */
using System;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET53
{
    public class ScndPd
    {

        public String PdHierId { get; set; }

        public String PdHierNm { get; set; }

        public String PdId { get; set; }

        public String PdNm { get; set; }

        public String SmBsnInd { get; set; }

        /// <summary>
        /// Not initialized, so it is null until set.
        /// </summary>
        public List<ThrdPd> ThrdPdGrp { get; set; }

    }
}
