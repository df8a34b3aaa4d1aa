/*
 * Request body entity whose only content is a list of EntIdGrp entries; the list starts null and
 * is stored by reference, not copied.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C005
{
    public class RequestP1030C005 : RequestMsgBodyEntity
    {
        #region Field
        private List<EntIdGrp> entIdGrp;
        #endregion
        #region Property
        public List<EntIdGrp> EntIdGrp
        {
            get { return this.entIdGrp; }
            set { this.entIdGrp = value; }
        }

        
        #endregion



    }
}
