/*
 * Represents one row of the response list as twenty-seven string properties, each a get/set over
 * its own private field with no logic. Every value is a string, including those whose names end in
 * Prc, Num, Amt, Dt or Tm, so no parsing, rounding or date handling happens here; the text stays
 * in whatever form it was set. The first six properties match the request's first six in name and
 * order. TxnSrtDt, PrcDt, ExDat and PdOrdVldDtTm share their names with Vogrps.
 */
namespace Allemex.Communication.VO.P8.A0551C424
{
    using System.Xml.Serialization;
    
    /// <summary>
    /// TXN_INSN编组实体
    /// </summary>
    public class TXNINSNGRP
    {
        
        /// <summary>
        /// The fields start null, so a row built in code reports null for any value never set, and
        /// a reader must tell that apart from an empty string.
        /// </summary>
        private string bulkCmdtyTxnInsnIDField;
        
        private string lCSCdField;
        
        private string cmdtyARIDField;
        
        private string aSPDTpCdField;
        
        private string txnPpsCdField;
        
        private string fnMkTnDrcCdField;
        
        /// <summary>
        /// This field and the five after it hold their values as text. Sums or numeric comparisons
        /// therefore need an explicit parse by the caller. Comparing the strings themselves orders
        /// them character by character, so "9" sorts after "10", because '9' is greater than '1'.
        /// </summary>
        private string bulkCmdtyCstPdOrdPrcField;
        
        private string mDlAvPrcField;
        
        private string bulkCmdtyMDlTxnNumField;
        
        private string canRvsClPstTxnNumField;
        
        private string cstAcmMrgnFndsCstField;
        
        private string clsposPftLossAmtField;
        
        /// <summary>
        /// The three date-named fields are plain strings. Comparing them as strings gives
        /// chronological order only when every value uses the same zero-padded, largest-unit-first
        /// layout, which this class never checks.
        /// </summary>
        private string txnSrtDtField;
        
        private string prcDtField;
        
        private string exDatField;
        
        private string trdrNmField;
        
        /// <summary>
        /// EntrstTm and EntrstDt are two separate strings, so joining them into one point in time
        /// is left to the caller.
        /// </summary>
        private string entrstTmField;
        
        private string entrstDtField;
        
        private string rmrkField;
        
        /// <summary>
        /// Properties ending in Cd or Stcd hold their codes as raw strings; no enum or list of
        /// allowed values limits what can be stored.
        /// </summary>
        private string flrOTCIndCdField;
        
        private string aRModDtField;
        
        /// <summary>
        /// PdOrdVldDtTm is a single string, unlike the split EntrstDt and EntrstTm pair, and
        /// nothing here checks whether it carries a date, a time or both.
        /// </summary>
        private string pdOrdVldDtTmField;
        
        private string pdOrdTpCdField;
        
        private string ccyCdField;
        
        private string pntDifValField;
        
        private string txnPcsgStcdField;
        
        private string prcUnCdField;
        
        /// <summary>
        /// Each property below is a pass-through: the getter returns the field as stored, and the
        /// setter accepts any string, including null and the empty string.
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
        /// The same property name also appears on the request only for the first six properties.
        /// From here on, the names exist only on this row type, so filling a row from a request
        /// copies at most those six values.
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc
        {
            get
            {
                return this.bulkCmdtyCstPdOrdPrcField;
            }
            set
            {
                this.bulkCmdtyCstPdOrdPrcField = value;
            }
        }
        
        public string MDlAvPrc
        {
            get
            {
                return this.mDlAvPrcField;
            }
            set
            {
                this.mDlAvPrcField = value;
            }
        }
        
        public string BulkCmdtyMDlTxnNum
        {
            get
            {
                return this.bulkCmdtyMDlTxnNumField;
            }
            set
            {
                this.bulkCmdtyMDlTxnNumField = value;
            }
        }
        
        public string CanRvsClPstTxnNum
        {
            get
            {
                return this.canRvsClPstTxnNumField;
            }
            set
            {
                this.canRvsClPstTxnNumField = value;
            }
        }
        
        public string CstAcmMrgnFndsCst
        {
            get
            {
                return this.cstAcmMrgnFndsCstField;
            }
            set
            {
                this.cstAcmMrgnFndsCstField = value;
            }
        }
        
        public string ClsposPftLossAmt
        {
            get
            {
                return this.clsposPftLossAmtField;
            }
            set
            {
                this.clsposPftLossAmtField = value;
            }
        }
        
        public string TxnSrtDt
        {
            get
            {
                return this.txnSrtDtField;
            }
            set
            {
                this.txnSrtDtField = value;
            }
        }
        
        public string PrcDt
        {
            get
            {
                return this.prcDtField;
            }
            set
            {
                this.prcDtField = value;
            }
        }
        
        public string ExDat
        {
            get
            {
                return this.exDatField;
            }
            set
            {
                this.exDatField = value;
            }
        }
        
        public string TrdrNm
        {
            get
            {
                return this.trdrNmField;
            }
            set
            {
                this.trdrNmField = value;
            }
        }
        
        public string EntrstTm
        {
            get
            {
                return this.entrstTmField;
            }
            set
            {
                this.entrstTmField = value;
            }
        }
        
        public string EntrstDt
        {
            get
            {
                return this.entrstDtField;
            }
            set
            {
                this.entrstDtField = value;
            }
        }
        
        public string Rmrk
        {
            get
            {
                return this.rmrkField;
            }
            set
            {
                this.rmrkField = value;
            }
        }
        
        public string FlrOTCIndCd
        {
            get
            {
                return this.flrOTCIndCdField;
            }
            set
            {
                this.flrOTCIndCdField = value;
            }
        }
        
        public string ARModDt
        {
            get
            {
                return this.aRModDtField;
            }
            set
            {
                this.aRModDtField = value;
            }
        }
        
        public string PdOrdVldDtTm
        {
            get
            {
                return this.pdOrdVldDtTmField;
            }
            set
            {
                this.pdOrdVldDtTmField = value;
            }
        }
        
        public string PdOrdTpCd
        {
            get
            {
                return this.pdOrdTpCdField;
            }
            set
            {
                this.pdOrdTpCdField = value;
            }
        }
        
        public string CcyCd
        {
            get
            {
                return this.ccyCdField;
            }
            set
            {
                this.ccyCdField = value;
            }
        }
        
        public string PntDifVal
        {
            get
            {
                return this.pntDifValField;
            }
            set
            {
                this.pntDifValField = value;
            }
        }
        
        public string TxnPcsgStcd
        {
            get
            {
                return this.txnPcsgStcdField;
            }
            set
            {
                this.txnPcsgStcdField = value;
            }
        }
        
        /// <summary>
        /// PrcUnCd closes the pattern of one private field paired with one property. A new value
        /// needs both a backing field and its get/set property, kept next to each other as in the
        /// rest of the class.
        /// </summary>
        public string PrcUnCd
        {
            get
            {
                return this.prcUnCdField;
            }
            set
            {
                this.prcUnCdField = value;
            }
        }
    }
}
