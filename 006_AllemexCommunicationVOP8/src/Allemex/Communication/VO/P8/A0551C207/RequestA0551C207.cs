/*
 * Carries fifteen string inputs for a request body derived from RequestMsgBodyEntity, with no
 * logic beyond storing and returning each value. Each property reads and writes only its own
 * field, every accessor is marked NoInlining, and every field starts as null, so any subset may be
 * filled in any order and the unset ones read back as null. Thirteen of these names recur on
 * ApvlGRP, the entry type in ResponseA0551C207's list; ExDat and CmdtyLrgClssCd appear only in
 * this class.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C207
{
    public class RequestA0551C207 : RequestMsgBodyEntity
    {
        #region fields
        /// <summary>
        /// Backing field for CstID; only that property reads or writes it, and every other field
        /// here follows the same rule.
        /// </summary>
        private string cstID;
        private string cstNm;
        private string lcsCd;
        private string aspdTpCd;
        private string txnVrtyECD;
        private string hdlInstNm;
        private string hdlInsID;
        private string apvlArID;
        private string txnDt;
        private string exDat;
        private string txnVrtyNm;
        private string vldInd;
        private string fnMkTnDrcCd;
        private string cmdtyLrgClssCd;
        private string vrtyNm;
        #endregion
        #region
        /// <summary>
        /// Shares its name with ApvlGRP.CstID but holds its own field, so setting it never touches
        /// a returned entry.
        /// </summary>
        public string CstID
        {
            // NoInlining keeps this getter a separate call that the JIT will not merge into the
            // caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cstID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Trace: holding instance A, a set to A is skipped; a set to a different instance
                // B, even with the same text, writes B; a set to null writes null.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.cstID, value))))
                {
                    this.cstID = value;
                }
            }
        }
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
        /// Spelled LCSCd while the field is lcsCd; binding by member name needs this exact casing.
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
                if ((value == null)
                    || (!(object.ReferenceEquals(this.aspdTpCd, value))))
                {
                    this.aspdTpCd = value;
                }
            }
        
        }
        /// <summary>
        /// Stored as an opaque string; no lookup or conversion happens on get or set.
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
                if ((value == null)
                    || (!(object.ReferenceEquals(this.txnVrtyECD, value))))
                {
                    this.txnVrtyECD = value;
                }
            }
        
        }
        /// <summary>
        /// Holds a value separate from HdlInsID; setting one leaves the other unchanged.
        /// </summary>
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
        /// Spelled HdlInsID, not HdlInstID; the name must be used exactly as written wherever it is
        /// referenced.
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
        public string ApvlArID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.apvlArID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.apvlArID, value))))
                {
                    this.apvlArID = value;
                }
            }
        
        }
        /// <summary>
        /// Kept as text with no parsing, so any format the caller supplies is passed along
        /// unchanged.
        /// </summary>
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
        /// ApvlGRP has no property of this name, only PstpExDat, so this input has no same-named
        /// field in the returned entries.
        /// </summary>
        public string ExDat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.exDat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.exDat, value))))
                {
                    this.exDat = value;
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
        /// A string rather than a bool, so whatever text the caller sets is carried as is; null
        /// means unset or cleared.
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
        /// <summary>
        /// Independent of every other property; assigning it never changes another field of this
        /// request.
        /// </summary>
        public string FnMkTnDrcCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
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
        /// Appears only in this class; neither ApvlGRP nor ResponseA0551C207 has a property of this
        /// name.
        /// </summary>
        public string CmdtyLrgClssCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cmdtyLrgClssCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value == null)
                    || (!(object.ReferenceEquals(this.cmdtyLrgClssCd, value))))
                {
                    this.cmdtyLrgClssCd = value;
                }
            }
        
        }
        /// <summary>
        /// Last of the fifteen properties, with the same NoInlining accessors and reference-check
        /// setter as the rest.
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
                // Null always passes the guard, so assigning null clears a previously set value.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.vrtyNm, value))))
                {
                    this.vrtyNm = value;
                }
            }
        #endregion
        }

    }   
    }
