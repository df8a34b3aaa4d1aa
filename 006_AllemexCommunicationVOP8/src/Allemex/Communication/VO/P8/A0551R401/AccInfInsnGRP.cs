using System;
using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries one settlement account of the request. Its field names overlap with the
    /// margin-account class, but the two types are unrelated, so a value never moves between them
    /// unless copied by hand. Every property is an unchecked string.
    /// </summary>
    public class AccInfInsnGRP
    {
        /// <summary>
        /// Tn Ac SN
        /// </summary>
        public string TnAcSN { get; set; }
        /// <summary>
        /// Setl Acc Tp Cd
        /// </summary>
        public string SetlAccTpCd { get; set; }
        /// <summary>
        /// Ccy Cd
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// Acc ID
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// Dp Bk In No
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// Dep Ac Char Cd
        /// </summary>
        public string DepAcCharCd { get; set; }
        /// <summary>
        /// Csh Ex Cd
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// Cst Acc No Nm
        /// </summary>
        public string CstAccNoNm { get; set; }
        /// <summary>
        /// Dep Ar ID
        /// </summary>
        public string DepArID { get; set; }
        /// <summary>
        /// Inr Acc Txn Use Ind
        /// </summary>
        public string InrAccTxnUseInd { get; set; }
    }
}
