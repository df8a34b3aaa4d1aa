/*
 * Wraps the variety query reply in a single TpGrp list of BondTp items, which stays null until
 * assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H018
{
    public class ResponseA0541H018 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///债券品种组 
        /// </summary>
        private List<BondTp> tpGrp;

        public List<BondTp> TpGrp
        {
            get { return tpGrp; }
            set { tpGrp = value; }
        }
    }
}
