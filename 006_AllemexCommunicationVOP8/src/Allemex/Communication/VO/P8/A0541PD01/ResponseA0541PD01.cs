/*
 * Response body for A0541PD01: six string properties, each a plain accessor over its own private
 * field with no parsing or checks. The tenant ID uses the same property name, MULTITENANCYID, as
 * the request body, so mapping code can copy it by name. Date and time values such as BUSNDATE and
 * LclTxnTm stay raw strings, and this class imposes no format on them.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541PD01
{
    public class ResponseA0541PD01 :ResponseMsgBodyEntity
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
        /// <summary>
        /// Held verbatim as a string; nothing here gives a unit or format for the period.
        /// </summary>
        private string bfr1OprgDayPrd;
        /// <summary>
        /// 전영업일기간
        /// </summary>
        public string Bfr1OprgDayPrd
        {
            get { return bfr1OprgDayPrd; }
            set { bfr1OprgDayPrd = value; }
        }
        private string busnDate;
        /// <summary>
        /// BUSNDATE
        /// </summary>
        public string BUSNDATE
        {
            get { return busnDate; }
            set { busnDate = value; }
        }
        private string lclTxnTm;
        /// <summary>
        /// 현지거래시간
        /// </summary>
        public string LclTxnTm
        {
            get { return lclTxnTm; }
            set { lclTxnTm = value; }
        }
        private string prmtInd;
        /// <summary>
        /// 프롬프트지시자
        /// </summary>
        public string PrmtInd
        {
            get { return prmtInd; }
            set { prmtInd = value; }
        }
        private string runUser;
        /// <summary>
        /// RUNUSER
        /// </summary>
        public string RUNUSER
        {
            get { return runUser; }
            set { runUser = value; }
        }
    }
}
