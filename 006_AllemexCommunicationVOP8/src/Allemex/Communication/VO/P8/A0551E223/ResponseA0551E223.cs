/*
 * Holds a response body of thirty-two string values and one list of ElementGroup items, on top of
 * whatever ResponseMsgBodyEntity supplies. Each public property passes straight through to its own
 * private field: the getter returns the field and the setter overwrites it. There is no
 * validation, conversion, defaulting or change notification. No member reads another, so
 * properties can be filled and read in any order, and the only state they share is the object
 * itself. The list is kept by reference, so this object and whoever assigned it work on one
 * instance.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using GalaSoft.MvvmLight.Command;

namespace Allemex.Communication.VO.P8.A0551E223
{
    /// <summary>
    /// The class declares no constructor, so only the implicit parameterless one exists. Instances
    /// are built empty and then filled through the public setters.
    /// </summary>
    public class ResponseA0551E223 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Every string field begins as null, so a value that was never set reads back as null
        /// rather than as an empty string.
        /// </summary>
        private string _fxTnARID;
        private string _fnMkTnTpCd;
        private string _dstlDrwAccNo;
        private string _dstlDepAccNo;
        private string _frCltFxTnDstlDrwAmt;
        private string _frCltFxTnDstlDepAmt;
        private string _frCltFxTnCstDstlPrc;
        private string _txnTrID;
        private string _ahnTrID;
        private string _rvwTrID;
        /// <summary>
        /// TxnDt, ValDt, NrEndDlvDt and DstlDlvDt are plain strings. Whatever text is assigned is
        /// kept character for character, and nothing here parses, orders or compares them.
        /// </summary>
        private string _txnDt;
        private string _valDt;
        private string _nrEndDlvDt;
        private string _dstlDlvDt;
        private string _ipNm;
        private string _txnJrnlId;
        private string _lclYrMoDay;
        private string _frCltFxTnCcy1DstlAmt;
        private string _frCltFxTnCcy2DstlAmt;
        private string _hdlInstNm;
        private string _drwCcyExgUSDCPEgShtNm;
        private string _dpstCcyExgUSDCPEShtNm;
        private string _fxFwdTxnModCd;
        private string _smyCd;
        private string _tnCcyCd;
        private string _frCltFxTnDstlDrwCcyCd;
        private string _frCltFxTnDstlDepCcyCd;
        private string _fnMktBsnTpCd;
        private string _tms;
        private string _hdlInsID;
        private string _pyrAccNm;
        private string _rcvPtAcNm;
        /// <summary>
        /// Null until something assigns it, since the class never creates a list of its own.
        /// Readers must handle null before iterating.
        /// </summary>
        private List<ElementGroup> _elementGroup;

        /// <summary>
        /// Same name and type as FxTnARID on RequestA0551E214, but the two classes keep separate
        /// fields. Carrying a value from one to the other is left to the caller.
        /// </summary>
        public string FxTnARID
        {
            // NoInlining keeps the JIT from inlining this accessor, so every read and write is an
            // actual call. Every accessor in this class carries the attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fxTnARID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fxTnARID = value;
            }
        }

        /// <summary>
        /// FnMkTnTpCd and FnMktBsnTpCd further down are separate fields. Setting one has no effect
        /// on the other.
        /// </summary>
        public string FnMkTnTpCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fnMkTnTpCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fnMkTnTpCd = value;
            }
        }

        /// <summary>
        /// DstlDrwAccNo and the following DstlDepAccNo are independent. Setting one leaves the
        /// other untouched, and nothing checks that both are present or that they differ.
        /// </summary>
        public string DstlDrwAccNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dstlDrwAccNo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dstlDrwAccNo = value;
            }
        }

        public string DstlDepAccNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dstlDepAccNo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dstlDepAccNo = value;
            }
        }

        /// <summary>
        /// Stored as text, so "1,000.00" and "1000" are each kept verbatim. Any arithmetic or
        /// comparison needs parsing outside this class.
        /// </summary>
        public string FrCltFxTnDstlDrwAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnDstlDrwAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnDstlDrwAmt = value;
            }
        }

        /// <summary>
        /// Not derived from FrCltFxTnDstlDrwAmt. Both hold whatever was assigned, and nothing here
        /// relates one to the other.
        /// </summary>
        public string FrCltFxTnDstlDepAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnDstlDepAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnDstlDepAmt = value;
            }
        }

        /// <summary>
        /// Also a string. A value such as "1.2345" keeps every digit and any trailing zeros exactly
        /// as given, with no rounding.
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnCstDstlPrc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnCstDstlPrc = value;
            }
        }

        /// <summary>
        /// TxnTrID, AhnTrID and RvwTrID are three unrelated fields. Any of them may be null while
        /// the others are set.
        /// </summary>
        public string TxnTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._txnTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._txnTrID = value;
            }
        }

        /// <summary>
        /// Independent of TxnTrID and RvwTrID. Its setter only replaces this one field.
        /// </summary>
        public string AhnTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ahnTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ahnTrID = value;
            }
        }

        /// <summary>
        /// The last of the three ID strings. No uniqueness or format rule is applied when it is
        /// set.
        /// </summary>
        public string RvwTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._rvwTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._rvwTrID = value;
            }
        }

        /// <summary>
        /// Stored unparsed. "2024-01-31" and "20240131" would both be kept as distinct text, so
        /// callers must agree on the format.
        /// </summary>
        public string TxnDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._txnDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._txnDt = value;
            }
        }

        public string ValDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._valDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._valDt = value;
            }
        }

        /// <summary>
        /// Read and written on its own. Nothing checks its order against ValDt or DstlDlvDt.
        /// </summary>
        public string NrEndDlvDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._nrEndDlvDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._nrEndDlvDt = value;
            }
        }

        public string DstlDlvDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dstlDlvDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dstlDlvDt = value;
            }
        }

        /// <summary>
        /// The public name is IPNm while the backing field is _ipNm. Only the property is public,
        /// so IPNm is the name that callers and reflection-based tools see.
        /// </summary>
        public string IPNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ipNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ipNm = value;
            }
        }

        /// <summary>
        /// Any string, including whitespace, is stored as given. The getter returns exactly what
        /// the last set stored.
        /// </summary>
        public string TxnJrnlId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._txnJrnlId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._txnJrnlId = value;
            }
        }

        /// <summary>
        /// Kept as plain text like the other date-named fields, with no conversion to a date type.
        /// </summary>
        public string LclYrMoDay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._lclYrMoDay;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._lclYrMoDay = value;
            }
        }

        /// <summary>
        /// FrCltFxTnCcy1DstlAmt and FrCltFxTnCcy2DstlAmt form a pair of separate strings. Neither
        /// is computed from the other.
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnCcy1DstlAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnCcy1DstlAmt = value;
            }
        }

        /// <summary>
        /// Set independently of FrCltFxTnCcy1DstlAmt. Leaving it unset keeps it null even when the
        /// first one holds a value.
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnCcy2DstlAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnCcy2DstlAmt = value;
            }
        }

        /// <summary>
        /// HdlInstNm and HdlInsID further down are distinct fields, and assigning one does not fill
        /// the other.
        /// </summary>
        public string HdlInstNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hdlInstNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hdlInstNm = value;
            }
        }

        /// <summary>
        /// DrwCcyExgUSDCPEgShtNm and DpstCcyExgUSDCPEShtNm differ in more than their prefix. Code
        /// that refers to them by name must use each spelling exactly as declared.
        /// </summary>
        public string DrwCcyExgUSDCPEgShtNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._drwCcyExgUSDCPEgShtNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._drwCcyExgUSDCPEgShtNm = value;
            }
        }

        public string DpstCcyExgUSDCPEShtNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dpstCcyExgUSDCPEShtNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dpstCcyExgUSDCPEShtNm = value;
            }
        }

        /// <summary>
        /// A pass-through string. Any code value is accepted, with no check against a fixed set.
        /// </summary>
        public string FxFwdTxnModCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fxFwdTxnModCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fxFwdTxnModCd = value;
            }
        }

        /// <summary>
        /// Holds whatever text was last assigned, or null if it was never set.
        /// </summary>
        public string SmyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._smyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._smyCd = value;
            }
        }

        /// <summary>
        /// TnCcyCd is separate from the two FrCltFxTnDstl currency fields that follow. Nothing
        /// keeps the three consistent.
        /// </summary>
        public string TnCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tnCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tnCcyCd = value;
            }
        }

        /// <summary>
        /// FrCltFxTnDstlDrwCcyCd and FrCltFxTnDstlDepCcyCd are set independently, so they may be
        /// equal, different or null.
        /// </summary>
        public string FrCltFxTnDstlDrwCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnDstlDrwCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnDstlDrwCcyCd = value;
            }
        }

        /// <summary>
        /// Counterpart of FrCltFxTnDstlDrwCcyCd, holding its own field with no cross-check.
        /// </summary>
        public string FrCltFxTnDstlDepCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._frCltFxTnDstlDepCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._frCltFxTnDstlDepCcyCd = value;
            }
        }

        /// <summary>
        /// Separate from FnMkTnTpCd above, with no validation on assignment.
        /// </summary>
        public string FnMktBsnTpCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fnMktBsnTpCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fnMktBsnTpCd = value;
            }
        }

        /// <summary>
        /// Kept as a raw string with no parsing or format rule.
        /// </summary>
        public string Tms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._tms;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._tms = value;
            }
        }

        /// <summary>
        /// Independent of HdlInstNm. A value here does not imply a value there.
        /// </summary>
        public string HdlInsID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._hdlInsID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._hdlInsID = value;
            }
        }

        /// <summary>
        /// PyrAccNm and RcvPtAcNm are separate strings, and either may be null while the other is
        /// set.
        /// </summary>
        public string PyrAccNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._pyrAccNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._pyrAccNm = value;
            }
        }

        /// <summary>
        /// Last of the string properties, following the same get and set pattern with no checks.
        /// </summary>
        public string RcvPtAcNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._rcvPtAcNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._rcvPtAcNm = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one starts with a lowercase letter. Anything that maps
        /// by property name sees elementGroup exactly as written.
        /// </summary>
        public List<ElementGroup> elementGroup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list itself, not a copy. Adding or removing items through the
                // result changes the list held by this object.
                return this._elementGroup;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's reference, so later changes the caller makes to that list
                // show up here. Assigning null drops the list.
                this._elementGroup = value;
            }
        }
    }
}
