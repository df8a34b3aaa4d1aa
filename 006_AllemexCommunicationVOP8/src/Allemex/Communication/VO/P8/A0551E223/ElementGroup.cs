/*
 * Holds eighteen string values as a plain object: each private field is read and written only
 * through its matching property, with no parsing, trimming or checks, so whatever text a caller
 * sets comes back unchanged. No member depends on another, and nothing here fixes an order in
 * which they must be set.
 */
namespace Allemex.Communication.VO.P8.A0551E223
{
    public class ElementGroup
    {
        /// <summary>
        /// Every field starts as null because the constructor sets none, so a reader must treat
        /// null as "not yet set" rather than as an empty value.
        /// </summary>
        private string fxTnARID;

        public string FxTnARID {
            get { return this.fxTnARID; }
            set { this.fxTnARID = value; }
        }

        private string fnMkTnTpCd;

        public string FnMkTnTpCd {
            get { return this.fnMkTnTpCd; }
            set { this.fnMkTnTpCd = value; }
        }

        /// <summary>
        /// Kept as text rather than a typed value, so any format, length or padding is left
        /// entirely to the code that fills and reads it; an invalid string is stored without
        /// complaint.
        /// </summary>
        private string txnDt;

        public string TxnDt {
            get { return this.txnDt; }
            set { this.txnDt = value; }
        }

        private string valDt;

        public string ValDt {
            get { return this.valDt; }
            set { this.valDt = value; }
        }

        private string txnTm;

        public string TxnTm {
            get { return this.txnTm; }
            set { this.txnTm = value; }
        }

        private string dstlDlvDt;

        public string DstlDlvDt {
            get { return this.dstlDlvDt; }
            set { this.dstlDlvDt = value; }
        }

        private string fxBySlDrwAccNo;

        public string FxBySlDrwAccNo {
            get { return this.fxBySlDrwAccNo; }
            set { this.fxBySlDrwAccNo = value; }
        }

        private string fxBySlDepAccNo;

        public string FxBySlDepAccNo {
            get { return this.fxBySlDepAccNo; }
            set { this.fxBySlDepAccNo = value; }
        }

        private string frCltFxTnDstlDrwAmt;

        public string FrCltFxTnDstlDrwAmt {
            get { return this.frCltFxTnDstlDrwAmt; }
            set { this.frCltFxTnDstlDrwAmt = value; }
        }

        private string frCltFxTnDstlDepAmt;

        public string FrCltFxTnDstlDepAmt {
            get { return this.frCltFxTnDstlDepAmt; }
            set { this.frCltFxTnDstlDepAmt = value; }
        }

        private string frCltFxTnCstDstlPrc;

        public string FrCltFxTnCstDstlPrc {
            get { return this.frCltFxTnCstDstlPrc; }
            set { this.frCltFxTnCstDstlPrc = value; }
        }

        private string cstID;

        public string CstID {
            get { return this.cstID; }
            set { this.cstID = value; }
        }

        /// <summary>
        /// The property spelling differs from the field (IPNm over ipNm), so code that maps members
        /// by name must use the property's casing.
        /// </summary>
        private string ipNm;

        public string IPNm {
            get { return this.ipNm; }
            set { this.ipNm = value; }
        }

        private string txnTrID;

        public string TxnTrID {
            get { return this.txnTrID; }
            set { this.txnTrID = value; }
        }

        private string ahnTrID;

        public string AhnTrID {
            get { return this.ahnTrID; }
            set { this.ahnTrID = value; }
        }

        private string rvwTrID;

        public string RvwTrID {
            get { return this.rvwTrID; }
            set { this.rvwTrID = value; }
        }

        private string exStDtlUseDsc;

        public string ExStDtlUseDsc {
            get { return this.exStDtlUseDsc; }
            set { this.exStDtlUseDsc = value; }
        }

        /// <summary>
        /// Like every other setter here, this accepts null or an empty string alike and does not
        /// distinguish them.
        /// </summary>
        private string rmrk;

        public string Rmrk {
            get { return this.rmrk; }
            set { this.rmrk = value; }
        }

        /// <summary>
        /// The empty constructor leaves all eighteen fields null; the object is meant to be filled
        /// afterwards through the setters.
        /// </summary>
        public ElementGroup()
        {
        }
    }
}
