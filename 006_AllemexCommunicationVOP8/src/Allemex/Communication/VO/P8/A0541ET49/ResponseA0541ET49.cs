/*
 * Holds the body of the A0541ET49 response: one list of RptPo entries behind a get/set property
 * that keeps the caller's list by reference and starts null.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET49
{
    public class ResponseA0541ET49 : ResponseMsgBodyEntity
    {

        #region FIELD
        private List<RptPo> rptGrp;
        #endregion


        #region PROPERTIES
        public List<RptPo> RptGrp
        {
            get
            {
                return rptGrp;
            }
            set
            {
               rptGrp = value;
            }
        }
        #endregion
    }
}
