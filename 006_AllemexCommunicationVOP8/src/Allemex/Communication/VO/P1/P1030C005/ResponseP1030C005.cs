/*
 * Response body entity whose only content is a list of EntGrp entries, each carrying its own Param
 * list; the outer list starts null.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C005
{
    public class ResponseP1030C005 : ResponseMsgBodyEntity
    {
        #region Field
        private List<EntGrp> entGrp;

        #endregion

        #region Property
        public List<EntGrp> EntGrp
        {
            get { return this.entGrp; }
            set { this.entGrp = value; }
        }

        #endregion
    }
}
