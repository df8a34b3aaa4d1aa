/*
 * Response body for A0541R008 holding the counterparty rows as a list of CntprGroup. The list is
 * never created here, so it is null until assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541R008
{
    public class ResponseA0541R008 :ResponseMsgBodyEntity
    {
        
        private List<CntprGroup> cntpr;
        /// <summary>
        /// Cntpr목록
        /// </summary>
        public List<CntprGroup> Cntpr
        {
            get { return cntpr; }
            set { cntpr = value; }
        }
    }
}
