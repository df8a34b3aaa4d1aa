using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries approval-routing details for the request. The next approver's ID and name are
    /// separate text fields, and nothing here keeps them consistent with each other.
    /// </summary>
    public class AprvInfGRP
    {
        /// <summary>
        /// Next Aprv Psn ID
        /// </summary>
        public string NextAprvPsnID { get; set; }
        /// <summary>
        /// Next Aprv Psn Nm
        /// </summary>
        public string NextAprvPsnNm { get; set; }
        /// <summary>
        /// Nxt Step Pcsg Psn P ID
        /// </summary>
        public string NxtStepPcsgPsnPID { get; set; }
        /// <summary>
        /// Nxt Step Pcsg Psn Pst Nm
        /// </summary>
        public string NxtStepPcsgPsnPstNm { get; set; }
        /// <summary>
        /// Fn Mkt Mg Tp Cd
        /// </summary>
        public string FnMktMgTpCd { get; set; }
        /// <summary>
        /// Chk Opin
        /// </summary>
        public string ChkOpin { get; set; }

    }
}
