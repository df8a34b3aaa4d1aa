/*
 * Top tier of a three-level tree: FstPd holds ScndPd items, which hold ThrdPd leaves, and each
 * level repeats the same five strings.
 */
using System;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET53
{
    public class FstPd
    {
        
        public String PdHierId { get; set; }
        
        public String PdHierNm { get; set; }
        
        public String PdId { get; set; }
        
        public String PdNm { get; set; }
        
        public String SmBsnInd { get; set; }
        
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public List<ScndPd> ScndPdGrp { get; set; }
        
    }
}
