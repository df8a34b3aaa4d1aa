using System;
using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries one pledged margin account of the request. The balance, available balance and frozen
    /// amount are all text, so any arithmetic or comparison between them has to parse them first.
    /// An empty or null value arrives unchanged, and this class neither checks those amounts
    /// against each other nor gives them a numeric meaning.
    /// </summary>
    public class FrCltIntRtInsnMrgnInf
    {
        /// <summary>
        /// Clt Pl Gs N
        /// </summary>
        public string CltPlgSN { get; set; }
        /// <summary>
        /// Cst Acc No Nm
        /// </summary>
        public string CstAccNoNm { get; set; }
        /// <summary>
        /// Ac Frz SN
        /// </summary>
        public string AcFrzSN { get; set; }
        /// <summary>
        /// Acc ID
        /// </summary>
        public string AccID { get; set; }
        /// <summary>
        /// Ccy Cd
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// Trm Dep Seq No
        /// </summary>
        public string TrmDepSeqNo { get; set; }
        /// <summary>
        /// Dep Ac Char Cd
        /// </summary>
        public string DepAcCharCd { get; set; }
        /// <summary>
        /// Csh Ex Cd
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// Ac Ba
        /// </summary>
        public string AcBa { get; set; }
        /// <summary>
        /// Avl Bal
        /// </summary>
        public string AvlBal { get; set; }
        /// <summary>
        /// Fn Mkt Frz Amt
        /// </summary>
        public string FnMktFrzAmt { get; set; }
        /// <summary>
        /// Mrgn Acc St Cd
        /// </summary>
        public string MrgnAccStCd { get; set; }
        /// <summary>
        /// Dp Bk In No
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// Op Ac Ins Nm
        /// </summary>
        public string OpAcInsNm { get; set; }
        /// <summary>
        /// Dep Ar ID
        /// </summary>
        public string DepArID { get; set; }
    }
}
