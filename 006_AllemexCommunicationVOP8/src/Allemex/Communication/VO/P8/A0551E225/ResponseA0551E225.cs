/*
 * Holds the body of one response message as a plain data object derived from
 * ResponseMsgBodyEntity: a list of ElementGroup items plus forty string values, each behind a
 * public get/set property. Data moves only through those properties, and callers may set and read
 * them in any order because no member calls another or depends on a prior call. Nothing is
 * computed, parsed, validated, trimmed or copied on the way in or out. Each getter returns exactly
 * the last value given to its setter, or null if it was never set.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551E225
{
    /// <summary>
    /// Adds storage only; it declares no override and no method of its own, so whatever
    /// ResponseMsgBodyEntity provides is inherited unchanged and the properties below are the whole
    /// of this type's surface.
    /// </summary>
    public class ResponseA0551E225 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Starts as null, because neither this declaration nor the constructor creates a list. Any
        /// code that reads ElementGroup must handle null before iterating, counting or adding, or
        /// it will throw a NullReferenceException.
        /// </summary>
        private List<ElementGroup> _elementGroup;
        /// <summary>
        /// Each string field from here on backs the property of matching name and starts as null.
        /// Only that property's setter writes it, so the field's value is always whatever text,
        /// empty string or null was last assigned through the property.
        /// </summary>
        private string _fxTnARID;
        private string _srcFxTnARID;
        private string _fnMkTnTpCd;
        /// <summary>
        /// _txnDt and _txnTm are held apart and never joined or compared here, so a date set
        /// without a time, or a time without a date, stays that way.
        /// </summary>
        private string _txnDt;
        private string _txnTm;
        private string _valDt;
        private string _ipNm;
        private string _modRsn;
        private string _exStDtlUseDsc;
        /// <summary>
        /// Fields whose names contain Amt, Prc or Rt are strings like every other field here. Their
        /// text keeps whatever digits, signs, separators and padding it arrived with, any
        /// arithmetic on them needs a parse in the calling code, and an empty or non-numeric string
        /// is stored as given.
        /// </summary>
        private string _frCltFxTnDfltPnyAmt;
        private string _dfltCcyCd;
        private string _frCltFxTnCstNrEndPrc;
        private string _frCltFxTnCstDstlPrc;
        private string _hdlInstNm;
        private string _nrEndDlvDt;
        private string _lclYrMoDay;
        /// <summary>
        /// The Drw and Dep pairs (account numbers here, currency codes and amounts further down)
        /// are independent fields; setting one side never fills, clears or checks the other.
        /// </summary>
        private string _fxBySlDrwAccNo;
        private string _fxBySlDepAccNo;
        private string _setlDt;
        /// <summary>
        /// _exRt is stored beside the amount fields but is neither derived from them nor used to
        /// derive them, so changing any amount leaves it as it was.
        /// </summary>
        private string _exRt;
        private string _txnJrnlId;
        private string _frCltFxTnCcy1Amt;
        private string _frCltFxTnCcy2Amt;
        /// <summary>
        /// The three TrID fields that follow are separate values; the class does not require them
        /// to differ, to match, or to be set together.
        /// </summary>
        private string _ahnTrID;
        private string _txnTrID;
        private string _rvwTrID;
        private string _rmrk;
        private string _tnCcyCd;
        private string _smyCd;
        private string _drwCcyExgUSDCPEgShtNm;
        private string _dpstCcyExgUSDCPEShtNm;
        private string _fnMktBsnTpCd;
        private string _fxBySlDrwCcyCd;
        private string _fxBySlDepCcyCd;
        private string _fxBySlDrwAmt;
        private string _fxBySlDepAmt;
        private string _tms;
        private string _hdlInsID;
        private string _pyrAccNm;
        private string _rcvPtAcNm;

        /// <summary>
        /// MethodImplOptions.NoInlining, here and on every accessor, asks the runtime to keep each
        /// call as a real call instead of merging the body into its caller. It has no effect on
        /// what is stored or returned. The constructor body is empty, so a new instance has
        /// ElementGroup and all forty strings set to null, not to empty values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ResponseA0551E225()
        {
        }

        #region property
        /// <summary>
        /// The getter returns the stored list reference, not a copy. A caller that reads
        /// ElementGroup and then adds or removes items changes this object's contents as well.
        /// </summary>
        public List<ElementGroup> ElementGroup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _elementGroup;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the caller's list reference itself, so the caller and this object share
                // one list afterwards. Assigning null is accepted and makes later reads return
                // null. Assigning a new list only swaps the reference; the old list is not
                // cleared, and anyone still holding it keeps its items.
                _elementGroup = value;
            }
        }

        /// <summary>
        /// FxTnARID and SrcFxTnARID below are separate fields. Setting one never touches the other,
        /// and no rule here says they must be equal or different.
        /// </summary>
        public string FxTnARID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxTnARID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxTnARID = value;
            }
        }

        public string SrcFxTnARID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _srcFxTnARID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _srcFxTnARID = value;
            }
        }

        public string FnMkTnTpCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fnMkTnTpCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fnMkTnTpCd = value;
            }
        }

        /// <summary>
        /// No format is enforced: the setter accepts any string, including null or empty, and the
        /// getter hands it back unchanged. The same holds for ValDt, SetlDt, NrEndDlvDt and
        /// LclYrMoDay, so comparing or sorting these values as dates needs a parse in the calling
        /// code.
        /// </summary>
        public string TxnDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _txnDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _txnDt = value;
            }
        }

        public string TxnTm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _txnTm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _txnTm = value;
            }
        }

        public string ValDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _valDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _valDt = value;
            }
        }

        public string IPNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _ipNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _ipNm = value;
            }
        }

        /// <summary>
        /// ModRsn and ExStDtlUseDsc below are free text, stored without any length limit, trimming
        /// or character check, so surrounding spaces and line breaks survive a round trip.
        /// </summary>
        public string ModRsn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _modRsn;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _modRsn = value;
            }
        }

        public string ExStDtlUseDsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _exStDtlUseDsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _exStDtlUseDsc = value;
            }
        }

        /// <summary>
        /// No link is kept between this value and DfltCcyCd below; a caller that needs both must
        /// set both, and reading one says nothing about whether the other was set.
        /// </summary>
        public string FrCltFxTnDfltPnyAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _frCltFxTnDfltPnyAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _frCltFxTnDfltPnyAmt = value;
            }
        }

        public string DfltCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dfltCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dfltCcyCd = value;
            }
        }

        /// <summary>
        /// FrCltFxTnCstNrEndPrc and FrCltFxTnCstDstlPrc are stored independently; neither setter
        /// reads, checks or adjusts the other value.
        /// </summary>
        public string FrCltFxTnCstNrEndPrc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _frCltFxTnCstNrEndPrc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _frCltFxTnCstNrEndPrc = value;
            }
        }

        public string FrCltFxTnCstDstlPrc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _frCltFxTnCstDstlPrc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _frCltFxTnCstDstlPrc = value;
            }
        }

        /// <summary>
        /// HdlInstNm here and HdlInsID further down are separate fields with no enforced pairing,
        /// so one may be set while the other stays null.
        /// </summary>
        public string HdlInstNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _hdlInstNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _hdlInstNm = value;
            }
        }

        public string NrEndDlvDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _nrEndDlvDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _nrEndDlvDt = value;
            }
        }

        public string LclYrMoDay
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _lclYrMoDay;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _lclYrMoDay = value;
            }
        }

        /// <summary>
        /// The account number is kept as text, so leading zeros and any separators are preserved
        /// exactly; converting it to a number would lose them.
        /// </summary>
        public string FxBySlDrwAccNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDrwAccNo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDrwAccNo = value;
            }
        }

        public string FxBySlDepAccNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDepAccNo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDepAccNo = value;
            }
        }

        public string SetlDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _setlDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _setlDt = value;
            }
        }

        /// <summary>
        /// Worked example: after FxBySlDrwAmt = "100" and ExRt = "1.5", FxBySlDepAmt still reads
        /// null, because no setter computes one value from the others.
        /// </summary>
        public string ExRt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _exRt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _exRt = value;
            }
        }

        public string TxnJrnlId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _txnJrnlId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _txnJrnlId = value;
            }
        }

        /// <summary>
        /// The Ccy1 and Ccy2 amounts are two unrelated strings. Nothing here ties either one to a
        /// currency code field or checks that both are present, so a reader cannot assume one is
        /// set because the other is.
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _frCltFxTnCcy1Amt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _frCltFxTnCcy1Amt = value;
            }
        }

        public string FrCltFxTnCcy2Amt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _frCltFxTnCcy2Amt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _frCltFxTnCcy2Amt = value;
            }
        }

        /// <summary>
        /// AhnTrID, TxnTrID and RvwTrID each keep their own value; assigning the same string to all
        /// three, or leaving any of them null, is equally accepted.
        /// </summary>
        public string AhnTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _ahnTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _ahnTrID = value;
            }
        }

        public string TxnTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _txnTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _txnTrID = value;
            }
        }

        public string RvwTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _rvwTrID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _rvwTrID = value;
            }
        }

        /// <summary>
        /// Rmrk accepts any string, including null or empty, and returns it unchanged, with no
        /// length cap or trimming.
        /// </summary>
        public string Rmrk
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _rmrk;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _rmrk = value;
            }
        }

        /// <summary>
        /// TnCcyCd and SmyCd are stored as given, with no check against any list of allowed codes
        /// and no change of letter case.
        /// </summary>
        public string TnCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _tnCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _tnCcyCd = value;
            }
        }

        public string SmyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _smyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _smyCd = value;
            }
        }

        /// <summary>
        /// DrwCcyExgUSDCPEgShtNm and DpstCcyExgUSDCPEShtNm below are two separate fields whose
        /// names end with different spellings, so code that refers to them must use each name
        /// exactly as written.
        /// </summary>
        public string DrwCcyExgUSDCPEgShtNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _drwCcyExgUSDCPEgShtNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _drwCcyExgUSDCPEgShtNm = value;
            }
        }

        public string DpstCcyExgUSDCPEShtNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dpstCcyExgUSDCPEShtNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dpstCcyExgUSDCPEShtNm = value;
            }
        }

        public string FnMktBsnTpCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fnMktBsnTpCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fnMktBsnTpCd = value;
            }
        }

        /// <summary>
        /// The currency code fields for the Drw and Dep sides are not compared with each other, so
        /// both may hold the same code, different codes, or null.
        /// </summary>
        public string FxBySlDrwCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDrwCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDrwCcyCd = value;
            }
        }

        public string FxBySlDepCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDepCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDepCcyCd = value;
            }
        }

        /// <summary>
        /// The Drw and Dep amounts are kept as raw text. A value such as "1,000.00" stays exactly
        /// that string, and any rounding or scale is left to the code that parses it.
        /// </summary>
        public string FxBySlDrwAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDrwAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDrwAmt = value;
            }
        }

        public string FxBySlDepAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fxBySlDepAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fxBySlDepAmt = value;
            }
        }

        /// <summary>
        /// Tms is stored and returned as raw text, with no parsing or check applied.
        /// </summary>
        public string Tms
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _tms;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _tms = value;
            }
        }

        public string HdlInsID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _hdlInsID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _hdlInsID = value;
            }
        }

        /// <summary>
        /// PyrAccNm and RcvPtAcNm below are names kept as given, with no trimming, case change or
        /// length check.
        /// </summary>
        public string PyrAccNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _pyrAccNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _pyrAccNm = value;
            }
        }

        public string RcvPtAcNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _rcvPtAcNm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Like every other setter here, this one overwrites the previous value with no
                // check and raises no event, so no other field changes and no other object is
                // notified when it is set.
                _rcvPtAcNm = value;
            }
        }
        #endregion
    }
}
