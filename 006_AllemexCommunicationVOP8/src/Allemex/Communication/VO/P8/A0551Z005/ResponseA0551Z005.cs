/*
 * Response body that adds three lists, of FwdTxnGroup, PdWtTxnGroup and PdWtPrtflTxnGroup items,
 * to ResponseMsgBodyEntity. The item types come in through the A0551Z004 namespace import, and
 * each list starts null and is filled only by assignment.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551Z004;

namespace Allemex.Communication.VO.P8.A0551Z005
{
    public class ResponseA0551Z005 : ResponseMsgBodyEntity   
    {
        private List<FwdTxnGroup> fwdTxnGroup;
        /// <summary>
        /// 额度循环群组
        /// </summary>
        public List<FwdTxnGroup> FwdTxnGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fwdTxnGroup; }
            // Keeps the assigned list reference as is, so the caller and this object share one
            // list instance; the other two list properties behave the same way.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fwdTxnGroup = value; }
        }

        private List<PdWtTxnGroup> pdWtTxnGroup;
        /// <summary>
        /// 获利筹码分组
        /// </summary>
        public List<PdWtTxnGroup> PdWtTxnGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pdWtTxnGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.pdWtTxnGroup = value; }
        }

        private List<PdWtPrtflTxnGroup> pdWtPrtflTxnGroup;
        /// <summary>
        /// 获利筹码组合群组
        /// </summary>
        public List<PdWtPrtflTxnGroup> PdWtPrtflTxnGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pdWtPrtflTxnGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.pdWtPrtflTxnGroup = value; }
        }       
    }
}
