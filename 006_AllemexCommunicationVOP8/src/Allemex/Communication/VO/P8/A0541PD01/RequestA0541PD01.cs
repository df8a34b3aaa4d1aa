/*
 * Request body for A0541PD01 carrying only the tenant identifier, exposed under the upper-case
 * name MULTITENANCYID, unvalidated and null until set.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541PD01
{
    public class RequestA0541PD01 :RequestMsgBodyEntity
    {
        
        private string multiTenancyId;
        /// <summary>
        /// MULTITENANCYID(테넌트ID)
        /// </summary>
        public string MULTITENANCYID
        {
            get { return multiTenancyId; }
            set { multiTenancyId = value; }
        }
    }
}
