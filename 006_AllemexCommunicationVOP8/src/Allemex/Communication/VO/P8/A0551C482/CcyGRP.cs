/*
 * Holds one group of values as plain strings, each exposed through a public property that reads
 * and writes its own private backing field, with no conversion, validation or side effects in
 * between.
 */
namespace Allemex.Communication.VO.P8.A0551C482
{
    /// <summary>
    /// The class has only the implicit parameterless constructor, so a new instance starts with all
    /// 53 fields null until a caller sets them. The class has no methods or locking, and no field
    /// is read-only, so any holder of a reference can change any value at any time.
    /// </summary>
    public class CcyGRP
    {   
        
        /// <summary>
        /// Each private field is read and written only by the property of the same name with a
        /// capital first letter, with one exception noted at LCSCd. Renaming a field therefore
        /// means editing the getter and setter that refer to it.
        /// </summary>
        private string wrntAmt;
        
        private string avlLmt;
        
        private string rghtNum;
        
        private string avlFnds;
        
        private string clsposPftLossAmt;
        
        private string intdayPftLoss;
        
        private string rskWgtVal;
        
        private string thsSetWrntAmt;
        
        private string ocpLmt;
        
        private string frzRghtAmt;
        
        private string frcstOcpLmt;
        
        private string othRghtAndIntChgAmt;
        
        /// <summary>
        /// Like every other field, this is a free-form string. Nothing in the class limits its
        /// length or checks its content, so an empty string and null are both stored as given.
        /// </summary>
        private string ccyCd;
        
        private string rghtCptlTxnAmt;
        
        private string fndsRghtTamt;
        
        private string fltPLAmt;
        
        private string ocpAccAvlAmt;
        
        private string lmtOcpAmt;
        
        private string ftrsTxnFltPLAmt;
        
        private string ndOcpAmt;
        
        private string dlAm;
        
        private string actSetAmt;
        
        private string idAcTfrInAmt;
        
        private string idAcTfOAmt;
        
        private string clsposPftAndLossAmt;
        
        private string ndAdlMrgnAmt;
        
        private string actDlAm;
        
        private string txnAmt;
        
        private string plnTxnAmt;
        
        private string cstPftAndLossAmt;
        
        private string mrgnBal;
        
        private string canDwMAmt;
        
        private string drtTxnLmt;
        
        private string rlseScssAmt;
        
        private string drtnQlfdFcPDExmptPctg;
        
        private string flrPosOcpMrgn;
        
        private string fnmktOcpLmt;
        
        private string ocpMrgnAmt;
        
        private string frzLmt;
        
        private string ocpAmt;
        
        private string ctOfSetAmt;
        
        private string expCptlPyAmt;
        
        /// <summary>
        /// This field's property is LCSCd, not LcsCd, which breaks the capitalization pattern the
        /// other 52 properties follow. Any code that finds properties by a name built from the
        /// field name must use LCSCd exactly.
        /// </summary>
        private string lcsCd;
        
        private string curPcsgStCd;
        
        private string toAccDifAmt;
        
        private string highAmtWrntAmt;
        
        private string othrRghtImtAmt;
        
        private string retWrntAmt;
        
        private string txnDt;
        
        private string initTxnDt;
        
        private string frcstTxnDt;
        
        private string bnkTxnDt;
        
        private string rvalSpotExRt;
        
        /// <summary>
        /// The getter returns the stored reference unchanged. The setter overwrites it with
        /// whatever is assigned, including null or an empty string, and raises no change
        /// notification. Every property below has exactly this shape.
        /// </summary>
        public string WrntAmt
        {
            get
            {
                return this.wrntAmt;
            }
            set
            {
                this.wrntAmt = value;
            }
        }
        
        public string AvlLmt
        {
            get
            {
                return this.avlLmt;
            }
            set
            {
                this.avlLmt = value;
            }
        }
        
        public string RghtNum
        {
            get
            {
                return this.rghtNum;
            }
            set
            {
                this.rghtNum = value;
            }
        }
        
        public string AvlFnds
        {
            get
            {
                return this.avlFnds;
            }
            set
            {
                this.avlFnds = value;
            }
        }
        
        public string ClsposPftLossAmt
        {
            get
            {
                return this.clsposPftLossAmt;
            }
            set
            {
                this.clsposPftLossAmt = value;
            }
        }
        
        public string IntdayPftLoss
        {
            get
            {
                return this.intdayPftLoss;
            }
            set
            {
                this.intdayPftLoss = value;
            }
        }
        
        public string RskWgtVal
        {
            get
            {
                return this.rskWgtVal;
            }
            set
            {
                this.rskWgtVal = value;
            }
        }
        
        public string ThsSetWrntAmt
        {
            get
            {
                return this.thsSetWrntAmt;
            }
            set
            {
                this.thsSetWrntAmt = value;
            }
        }
        
        public string OcpLmt
        {
            get
            {
                return this.ocpLmt;
            }
            set
            {
                this.ocpLmt = value;
            }
        }
        
        public string FrzRghtAmt
        {
            get
            {
                return this.frzRghtAmt;
            }
            set
            {
                this.frzRghtAmt = value;
            }
        }
        
        public string FrcstOcpLmt
        {
            get
            {
                return this.frcstOcpLmt;
            }
            set
            {
                this.frcstOcpLmt = value;
            }
        }
        
        public string OthRghtAndIntChgAmt
        {
            get
            {
                return this.othRghtAndIntChgAmt;
            }
            set
            {
                this.othRghtAndIntChgAmt = value;
            }
        }
        
        public string CcyCd
        {
            get
            {
                return this.ccyCd;
            }
            set
            {
                this.ccyCd = value;
            }
        }
        
        public string RghtCptlTxnAmt
        {
            get
            {
                return this.rghtCptlTxnAmt;
            }
            set
            {
                this.rghtCptlTxnAmt = value;
            }
        }
        
        /// <summary>
        /// The property name FndsRghtTamt is spelled with a lowercase "amt" after "T". Code that
        /// refers to it by name must match that spelling exactly.
        /// </summary>
        public string FndsRghtTamt
        {
            get
            {
                return this.fndsRghtTamt;
            }
            set
            {
                this.fndsRghtTamt = value;
            }
        }
        
        public string FltPLAmt
        {
            get
            {
                return this.fltPLAmt;
            }
            set
            {
                this.fltPLAmt = value;
            }
        }
        
        public string OcpAccAvlAmt
        {
            get
            {
                return this.ocpAccAvlAmt;
            }
            set
            {
                this.ocpAccAvlAmt = value;
            }
        }
        
        public string LmtOcpAmt
        {
            get
            {
                return this.lmtOcpAmt;
            }
            set
            {
                this.lmtOcpAmt = value;
            }
        }
        
        public string FtrsTxnFltPLAmt
        {
            get
            {
                return this.ftrsTxnFltPLAmt;
            }
            set
            {
                this.ftrsTxnFltPLAmt = value;
            }
        }
        
        public string NdOcpAmt
        {
            get
            {
                return this.ndOcpAmt;
            }
            set
            {
                this.ndOcpAmt = value;
            }
        }
        
        /// <summary>
        /// DlAm and ActDlAm later in the class are separate properties with separate backing
        /// fields. Setting one never changes the other.
        /// </summary>
        public string DlAm
        {
            get
            {
                return this.dlAm;
            }
            set
            {
                this.dlAm = value;
            }
        }
        
        public string ActSetAmt
        {
            get
            {
                return this.actSetAmt;
            }
            set
            {
                this.actSetAmt = value;
            }
        }
        
        public string IdAcTfrInAmt
        {
            get
            {
                return this.idAcTfrInAmt;
            }
            set
            {
                this.idAcTfrInAmt = value;
            }
        }
        
        public string IdAcTfOAmt
        {
            get
            {
                return this.idAcTfOAmt;
            }
            set
            {
                this.idAcTfOAmt = value;
            }
        }
        
        /// <summary>
        /// ClsposPftAndLossAmt and ClsposPftLossAmt, declared earlier, are distinct members backed
        /// by different fields. A value assigned to one is not visible through the other.
        /// </summary>
        public string ClsposPftAndLossAmt
        {
            get
            {
                return this.clsposPftAndLossAmt;
            }
            set
            {
                this.clsposPftAndLossAmt = value;
            }
        }
        
        public string NdAdlMrgnAmt
        {
            get
            {
                return this.ndAdlMrgnAmt;
            }
            set
            {
                this.ndAdlMrgnAmt = value;
            }
        }
        
        public string ActDlAm
        {
            get
            {
                return this.actDlAm;
            }
            set
            {
                this.actDlAm = value;
            }
        }
        
        public string TxnAmt
        {
            get
            {
                return this.txnAmt;
            }
            set
            {
                this.txnAmt = value;
            }
        }
        
        public string PlnTxnAmt
        {
            get
            {
                return this.plnTxnAmt;
            }
            set
            {
                this.plnTxnAmt = value;
            }
        }
        
        public string CstPftAndLossAmt
        {
            get
            {
                return this.cstPftAndLossAmt;
            }
            set
            {
                this.cstPftAndLossAmt = value;
            }
        }
        
        public string MrgnBal
        {
            get
            {
                return this.mrgnBal;
            }
            set
            {
                this.mrgnBal = value;
            }
        }
        
        public string CanDwMAmt
        {
            get
            {
                return this.canDwMAmt;
            }
            set
            {
                this.canDwMAmt = value;
            }
        }
        
        public string DrtTxnLmt
        {
            get
            {
                return this.drtTxnLmt;
            }
            set
            {
                this.drtTxnLmt = value;
            }
        }
        
        public string RlseScssAmt
        {
            get
            {
                return this.rlseScssAmt;
            }
            set
            {
                this.rlseScssAmt = value;
            }
        }
        
        /// <summary>
        /// Although the name ends in Pctg, this property is still just a string. No range check or
        /// numeric parsing happens here, so any value, including text that is not a number, is
        /// stored as given.
        /// </summary>
        public string DrtnQlfdFcPDExmptPctg
        {
            get
            {
                return this.drtnQlfdFcPDExmptPctg;
            }
            set
            {
                this.drtnQlfdFcPDExmptPctg = value;
            }
        }
        
        public string FlrPosOcpMrgn
        {
            get
            {
                return this.flrPosOcpMrgn;
            }
            set
            {
                this.flrPosOcpMrgn = value;
            }
        }
        
        public string FnmktOcpLmt
        {
            get
            {
                return this.fnmktOcpLmt;
            }
            set
            {
                this.fnmktOcpLmt = value;
            }
        }
        
        public string OcpMrgnAmt
        {
            get
            {
                return this.ocpMrgnAmt;
            }
            set
            {
                this.ocpMrgnAmt = value;
            }
        }
        
        public string FrzLmt
        {
            get
            {
                return this.frzLmt;
            }
            set
            {
                this.frzLmt = value;
            }
        }
        
        public string OcpAmt
        {
            get
            {
                return this.ocpAmt;
            }
            set
            {
                this.ocpAmt = value;
            }
        }
        
        public string CtOfSetAmt
        {
            get
            {
                return this.ctOfSetAmt;
            }
            set
            {
                this.ctOfSetAmt = value;
            }
        }
        
        public string ExpCptlPyAmt
        {
            get
            {
                return this.expCptlPyAmt;
            }
            set
            {
                this.expCptlPyAmt = value;
            }
        }
        
        /// <summary>
        /// The getter and setter use the field lcsCd, while the property name is capitalized as
        /// LCSCd. This is the only property whose name is not the field name with a capital first
        /// letter.
        /// </summary>
        public string LCSCd
        {
            get
            {
                return this.lcsCd;
            }
            set
            {
                this.lcsCd = value;
            }
        }
        
        public string CurPcsgStCd
        {
            get
            {
                return this.curPcsgStCd;
            }
            set
            {
                this.curPcsgStCd = value;
            }
        }
        
        public string ToAccDifAmt
        {
            get
            {
                return this.toAccDifAmt;
            }
            set
            {
                this.toAccDifAmt = value;
            }
        }
        
        public string HighAmtWrntAmt
        {
            get
            {
                return this.highAmtWrntAmt;
            }
            set
            {
                this.highAmtWrntAmt = value;
            }
        }
        
        public string OthrRghtImtAmt
        {
            get
            {
                return this.othrRghtImtAmt;
            }
            set
            {
                this.othrRghtImtAmt = value;
            }
        }
        
        public string RetWrntAmt
        {
            get
            {
                return this.retWrntAmt;
            }
            set
            {
                this.retWrntAmt = value;
            }
        }
        
        /// <summary>
        /// TxnDt and the three properties that follow are strings like the rest. The class neither
        /// parses nor compares them, so any required format has to be enforced by the code that
        /// assigns them.
        /// </summary>
        public string TxnDt
        {
            get
            {
                return this.txnDt;
            }
            set
            {
                this.txnDt = value;
            }
        }
        
        public string InitTxnDt
        {
            get
            {
                return this.initTxnDt;
            }
            set
            {
                this.initTxnDt = value;
            }
        }
        
        public string FrcstTxnDt
        {
            get
            {
                return this.frcstTxnDt;
            }
            set
            {
                this.frcstTxnDt = value;
            }
        }
        
        public string BnkTxnDt
        {
            get
            {
                return this.bnkTxnDt;
            }
            set
            {
                this.bnkTxnDt = value;
            }
        }
        
        /// <summary>
        /// This is the last property. Like the others, it keeps the exact string assigned, so
        /// turning it into a number, including any choice of culture or decimal separator, is left
        /// to whoever reads it.
        /// </summary>
        public string RvalSpotExRt
        {
            get
            {
                return this.rvalSpotExRt;
            }
            set
            {
                this.rvalSpotExRt = value;
            }
        }
    }
}
