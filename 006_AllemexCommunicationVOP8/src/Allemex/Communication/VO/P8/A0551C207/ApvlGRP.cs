/*
 * Holds one entry of twenty-five string values, the element type of ResponseA0551C207's list, with
 * no logic beyond storing and returning each value. Every field starts as null, and each property
 * reads and writes only its own field, so properties may be set in any order and one never affects
 * another. Both accessors of every property are marked NoInlining, and every setter uses the same
 * reference check. Thirteen of RequestA0551C207's fifteen property names recur here; ExDat and
 * CmdtyLrgClssCd do not, while names such as PstpExDat and ExpyInstNm appear only here.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551C207
{
    public class ApvlGRP
    {
        #region fields
        /// <summary>
        /// Backing field for ApvlArID; no other member reads or writes it, and the same
        /// one-field-per-property rule holds for every field below.
        /// </summary>
        private string apvlArID;
        private string lcsCd;
        private string aspdTpCd;
        private string txnVrtyECD;
        private string txnVrtyNm;
        private string cmdtyARVrtyID;
        private string fnMkTnDrcCd;
        private string bulkCmdtyApvlSlTxnNum;
        private string cstNm;
        private string cstID;
        private string aspdID;
        private string bulkCmdtyMDlTxnNum;
        private string expDt;
        private string hdlInsID;
        private string hdlInstNm;
        private string vrtyNm;
        private string arChgSttnRmrk;
        private string vldInd;
        private string txnDt;
        private string pstpExDat;
        private string txnTrmCd;
        private string wghtUnCd;
        private string orgInstRgonCd;
        private string expyStffNm;
        private string expyInstNm;
        #endregion

        #region properties
        /// <summary>
        /// Stores exactly what was assigned: nothing trims, checks length or rejects a value, so
        /// any validation must happen in the code that fills the entry.
        /// </summary>
        public string ApvlArID
        {
            // NoInlining makes the JIT keep this getter as a separate call, so it keeps its own
            // frame in stack traces and profilers rather than merging into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apvlArID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Trace: a field holding instance A and set to A skips the write; set to B, even
                // if B equals A as text, it writes B; set to null, it writes null.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.apvlArID, value))))
                {
                    this.apvlArID = value;
                }
            }

        }
        /// <summary>
        /// The property is spelled LCSCd while its field is lcsCd; code that binds by member name
        /// must use this exact casing, since C# names are case-sensitive.
        /// </summary>
        public string LCSCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lcsCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.lcsCd, value))))
                {
                    this.lcsCd = value;
                }
            }

        }
        /// <summary>
        /// Shares its name with RequestA0551C207.ASPDTpCd, but each class holds its own field, so
        /// setting one never changes the other.
        /// </summary>
        public string ASPDTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aspdTpCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null always passes the guard, which is the only way to put this field back to
                // its initial, unset state.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.aspdTpCd, value))))
                {
                    this.aspdTpCd = value;
                }
            }

        }
        /// <summary>
        /// Held as an opaque string; no lookup, conversion or case change happens on get or set.
        /// </summary>
        public string TxnVrtyECD
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.txnVrtyECD;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // For example, p.TxnVrtyECD = p.TxnVrtyECD does nothing, while assigning a newly
                // built string with the same text replaces the stored reference.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.txnVrtyECD, value))))
                {
                    this.txnVrtyECD = value;
                }
            }

        }
        public string TxnVrtyNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.txnVrtyNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.txnVrtyNm, value))))
                {
                    this.txnVrtyNm = value;
                }
            }

        }
        /// <summary>
        /// None of RequestA0551C207's properties has this name, so a value here cannot be matched
        /// to a request field by name.
        /// </summary>
        public string CmdtyARVrtyID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cmdtyARVrtyID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.cmdtyARVrtyID, value))))
                {
                    this.cmdtyARVrtyID = value;
                }
            }

        }
        public string FnMkTnDrcCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored reference, which is null until a setter runs.
                return this.fnMkTnDrcCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.fnMkTnDrcCd, value))))
                {
                    this.fnMkTnDrcCd = value;
                }
            }

        }
        /// <summary>
        /// Kept as a string even though the name ends in Num, so leading zeros and non-digit
        /// characters stay intact and no number parsing can fail here.
        /// </summary>
        public string BulkCmdtyApvlSlTxnNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bulkCmdtyApvlSlTxnNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.bulkCmdtyApvlSlTxnNum, value))))
                {
                    this.bulkCmdtyApvlSlTxnNum = value;
                }
            }

        }
        /// <summary>
        /// The accessors keep no state besides cstNm, so two reads with no set between them return
        /// the same reference.
        /// </summary>
        public string CstNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cstNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.cstNm, value))))
                {
                    this.cstNm = value;
                }
            }

        }
        /// <summary>
        /// Also present on RequestA0551C207.CstID; the two classes share only the name, not the
        /// stored value.
        /// </summary>
        public string CstID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cstID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.cstID, value))))
                {
                    this.cstID = value;
                }
            }

        }
        /// <summary>
        /// Separate from ASPDTpCd: each has its own field, so setting one leaves the other as it
        /// was.
        /// </summary>
        public string ASPDID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.aspdID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.aspdID, value))))
                {
                    this.aspdID = value;
                }
            }

        }
        /// <summary>
        /// Differs from BulkCmdtyApvlSlTxnNum by name only; the two are independent fields with
        /// identical get and set behaviour.
        /// </summary>
        public string BulkCmdtyMDlTxnNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bulkCmdtyMDlTxnNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.bulkCmdtyMDlTxnNum, value))))
                {
                    this.bulkCmdtyMDlTxnNum = value;
                }
            }

        }
        /// <summary>
        /// Stored as text with no parsing, so whatever format the value arrives in is kept
        /// unchanged and a malformed value is not rejected here.
        /// </summary>
        public string ExpDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.expDt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.expDt, value))))
                {
                    this.expDt = value;
                }
            }

        }
        /// <summary>
        /// Spelled HdlInsID, while the neighbouring name property is HdlInstNm; both spellings must
        /// be used exactly as written.
        /// </summary>
        public string HdlInsID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hdlInsID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.hdlInsID, value))))
                {
                    this.hdlInsID = value;
                }
            }

        }
        public string HdlInstNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hdlInstNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.hdlInstNm, value))))
                {
                    this.hdlInstNm = value;
                }
            }

        }
        /// <summary>
        /// Independent of TxnVrtyNm; the two names share a suffix but not a field.
        /// </summary>
        public string VrtyNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.vrtyNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.vrtyNm, value))))
                {
                    this.vrtyNm = value;
                }
            }

        }
        /// <summary>
        /// Accepts a string of any length with no truncation, so a long value is returned in full.
        /// </summary>
        public string ARChgSttnRmrk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.arChgSttnRmrk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.arChgSttnRmrk, value))))
                {
                    this.arChgSttnRmrk = value;
                }
            }

        }
        /// <summary>
        /// Kept as a string rather than a bool, so callers compare text; null here means it was
        /// never set or was cleared.
        /// </summary>
        public string VldInd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.vldInd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.vldInd, value))))
                {
                    this.vldInd = value;
                }
            }

        }
        public string TxnDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.txnDt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.txnDt, value))))
                {
                    this.txnDt = value;
                }
            }

        }
        /// <summary>
        /// RequestA0551C207 carries ExDat, and this entry carries PstpExDat and no ExDat, so these
        /// two values do not line up by name.
        /// </summary>
        public string PstpExDat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pstpExDat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.pstpExDat, value))))
                {
                    this.pstpExDat = value;
                }
            }

        }
        public string TxnTrmCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.txnTrmCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.txnTrmCd, value))))
                {
                    this.txnTrmCd = value;
                }
            }

        }
        /// <summary>
        /// Like every field here, this holds any string as given; no unit or code list is checked.
        /// </summary>
        public string WghtUnCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.wghtUnCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.wghtUnCd, value))))
                {
                    this.wghtUnCd = value;
                }
            }

        }
        public string OrgInstRgonCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orgInstRgonCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.orgInstRgonCd, value))))
                {
                    this.orgInstRgonCd = value;
                }
            }

        }
        public string ExpyStffNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.expyStffNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.expyStffNm, value))))
                {
                    this.expyStffNm = value;
                }
            }

        }
        /// <summary>
        /// Last of the twenty-five properties, with NoInlining on both accessors and the same
        /// reference-check setter as all the others.
        /// </summary>
        public string ExpyInstNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.expyInstNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.expyInstNm, value))))
                {
                    this.expyInstNm = value;
                }
            }

        }
        #endregion
    }
}
