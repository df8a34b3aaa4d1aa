/*
 * Holds the inputs of one A0551C424 request as a mutable set of values: eleven string properties
 * and two lists, each a plain get/set over its own private field. Nothing is validated, converted
 * or defaulted, so every value starts null and keeps exactly what the caller stores, including
 * empty or whitespace strings. The first six properties, BulkCmdtyTxnInsnID through FnMkTnDrcCd,
 * reuse the names and order of the first six properties of TXNINSNGRP, the element type of
 * ResponseA0551C424.TxninsnGRP.
 */
namespace Allemex.Communication.VO.P8.A0551C424
{
    using Msg;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// 画面ID:A0551C424
    /// </summary>
    public class RequestA0551C424 : RequestMsgBodyEntity
    {
        
        /// <summary>
        /// The backing fields have no initializers, so a new instance holds null in each one until
        /// its setter runs.
        /// </summary>
        private string bulkCmdtyTxnInsnIDField;
        
        private string lCSCdField;
        
        private string cmdtyARIDField;
        
        private string aSPDTpCdField;
        
        private string txnPpsCdField;
        
        private string fnMkTnDrcCdField;
        
        /// <summary>
        /// Both list fields also start null rather than as empty lists, so code that appends
        /// entries must first assign a list through the setter, or Add throws a
        /// NullReferenceException.
        /// </summary>
        private List<Vogrps> vogrpsField;
        
        private List<CmdtyARVrtyIDList> cmdtyARVrtyIDListField;
        
        private string cstIDField;
        
        private string cmdtyLrgClssCdField;
        
        private string txnVrtyECDField;
        
        private string enqrCntntField;
        
        private string enqrIndField;
        
        /// <summary>
        /// This is a pass-through, like every property here: the getter returns the stored string
        /// untouched, so empty and null stay distinct and nothing is trimmed or padded.
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get
            {
                return this.bulkCmdtyTxnInsnIDField;
            }
            set
            {
                this.bulkCmdtyTxnInsnIDField = value;
            }
        }
        
        public string LCSCd
        {
            get
            {
                return this.lCSCdField;
            }
            set
            {
                this.lCSCdField = value;
            }
        }
        
        public string CmdtyARID
        {
            get
            {
                return this.cmdtyARIDField;
            }
            set
            {
                this.cmdtyARIDField = value;
            }
        }
        
        public string ASPDTpCd
        {
            get
            {
                return this.aSPDTpCdField;
            }
            set
            {
                this.aSPDTpCdField = value;
            }
        }
        
        public string TxnPpsCd
        {
            get
            {
                return this.txnPpsCdField;
            }
            set
            {
                this.txnPpsCdField = value;
            }
        }
        
        public string FnMkTnDrcCd
        {
            get
            {
                return this.fnMkTnDrcCdField;
            }
            set
            {
                this.fnMkTnDrcCdField = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the caller's list reference rather than a copy, so later Add or Remove
        /// calls on that list show through this property, and the getter hands out the same shared
        /// instance.
        /// </summary>
        public List<Vogrps> Vogrps
        {
            get
            {
                return this.vogrpsField;
            }
            set
            {
                this.vogrpsField = value;
            }
        }
        
        /// <summary>
        /// This list is shared by reference in the same way as Vogrps; assigning null is accepted,
        /// and the getter then returns null.
        /// </summary>
        public List<CmdtyARVrtyIDList> CmdtyARVrtyIDList
        {
            get
            {
                return this.cmdtyARVrtyIDListField;
            }
            set
            {
                this.cmdtyARVrtyIDListField = value;
            }
        }
        
        /// <summary>
        /// Among the types in this namespace, CstID and the four properties after it appear only in
        /// the request and have no namesake in TXNINSNGRP.
        /// </summary>
        public string CstID
        {
            get
            {
                return this.cstIDField;
            }
            set
            {
                this.cstIDField = value;
            }
        }
        
        public string CmdtyLrgClssCd
        {
            get
            {
                return this.cmdtyLrgClssCdField;
            }
            set
            {
                this.cmdtyLrgClssCdField = value;
            }
        }
        
        public string TxnVrtyECD
        {
            get
            {
                return this.txnVrtyECDField;
            }
            set
            {
                this.txnVrtyECDField = value;
            }
        }
        
        public string EnqrCntnt
        {
            get
            {
                return this.enqrCntntField;
            }
            set
            {
                this.enqrCntntField = value;
            }
        }
        
        public string EnqrInd
        {
            get
            {
                return this.enqrIndField;
            }
            set
            {
                this.enqrIndField = value;
            }
        }
    }
}
