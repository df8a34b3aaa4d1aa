/*
 * Carries the response fields for the A0551E656 exchange as twenty-three string properties on a
 * ResponseMsgBodyEntity subclass. It repeats all nineteen property names of RequestA0551E656 and
 * adds AplyAmt, FnMktSplLmt, FrCltFxTnCcy1DstlAmt and FrCltFxTnCcy2DstlAmt. Each property only
 * stores and returns its own private field, so nothing here copies values from a request, converts
 * amounts or checks that fields agree. Fields stay null until set.
 */
using Allemex.Communication.Msg;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551E656
{
    /// <summary>
    /// Derives from ResponseMsgBodyEntity, not from the request base. Apart from sharing property
    /// names, it has no link to RequestA0551E656, and neither class holds a reference to the other.
    /// </summary>
    public class ResponseA0551E656 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The fields are declared in a different order from the request class; since each property
        /// reads only its own field, the order has no effect on the values stored or returned.
        /// </summary>
        private string _fnMkTnDrcCd;
        private string _dstlTxnDdlnCd;
        private string _cstID;
        private string _ipNm;
        private string _ccyPairEngShtNm;
        private string _frCltFxTnFndsCharCd;
        private string _statCdNmSbjCharCd;
        private string _statCdNmSBdyCharCd;
        private string _safeExStUseCd;
        private string _exStDtlUseDsc;
        private string _safeTxnID;
        /// <summary>
        /// AplyAmt and FnMktSplLmt exist only on the response side and are kept as strings, so no
        /// numeric parsing, rounding or range check happens here.
        /// </summary>
        private string _aplyAmt;
        private string _fnMktSplLmt;
        private string _txnCcyCd;
        /// <summary>
        /// FrCltFxTnCcy1DstlAmt and FrCltFxTnCcy2DstlAmt are independent strings; a value such as
        /// "1,000.50" is returned exactly as assigned, separators included.
        /// </summary>
        private string _frCltFxTnCcy1DstlAmt;
        private string _frCltFxTnCcy2DstlAmt;
        private string _frCltFxTnDslCcy1AccNo;
        private string _frCltFxTnDslCcy2AccNo;
        private string _ccy1CshExStCd;
        private string _ccy2CshExStCd;
        private string _frCltFxTnPDTpCd;
        private string _fnMkTnTpCd;
        private string _fnMktBsnTpCd;

      /// <summary>
      /// The constructor is empty, so after the implicit base constructor call every field is null;
      /// a response read before it is populated yields null for all twenty-three properties.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ResponseA0551E656()
      {
        }

      /// <summary>
      /// Each get returns its field unchanged and each set overwrites it; a second assignment
      /// replaces the first, and assigning null clears the field.
      /// </summary>
      public string FnMkTnDrcCd
      {
        // NoInlining keeps each accessor a separate JIT-compiled call that is visible in stack
        // traces, without altering what is stored.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _fnMkTnDrcCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _fnMkTnDrcCd = value;
        }
      }

      public string DstlTxnDdlnCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _dstlTxnDdlnCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _dstlTxnDdlnCd = value;
        }
      }

      public string CstID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _cstID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _cstID = value;
        }
      }

      public string IPNm
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _ipNm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _ipNm = value;
        }
      }

      public string CcyPairEngShtNm
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _ccyPairEngShtNm;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _ccyPairEngShtNm = value;
        }
      }

      public string FrCltFxTnFndsCharCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnFndsCharCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnFndsCharCd = value;
        }
      }

      public string StatCdNmSbjCharCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _statCdNmSbjCharCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _statCdNmSbjCharCd = value;
        }
      }

      public string StatCdNmSBdyCharCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _statCdNmSBdyCharCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _statCdNmSBdyCharCd = value;
        }
      }

      public string SAFEExStUseCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _safeExStUseCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _safeExStUseCd = value;
        }
      }

      public string ExStDtlUseDsc
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _exStDtlUseDsc;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _exStDtlUseDsc = value;
        }
      }

      public string SAFETxnID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _safeTxnID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _safeTxnID = value;
        }
      }

      /// <summary>
      /// AplyAmt has no counterpart among the request properties; its content comes only from
      /// whoever fills this response.
      /// </summary>
      public string AplyAmt
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _aplyAmt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _aplyAmt = value;
        }
      }

      /// <summary>
      /// FnMktSplLmt is also response-only, and the class does not compare it with AplyAmt or any
      /// other field.
      /// </summary>
      public string FnMktSplLmt
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _fnMktSplLmt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _fnMktSplLmt = value;
        }
      }

      public string TxnCcyCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _txnCcyCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _txnCcyCd = value;
        }
      }

      /// <summary>
      /// Reading this property derives nothing from FrCltFxTnCcy2DstlAmt or TxnCcyCd; each amount
      /// is whatever was last assigned.
      /// </summary>
      public string FrCltFxTnCcy1DstlAmt
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnCcy1DstlAmt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnCcy1DstlAmt = value;
        }
      }

      public string FrCltFxTnCcy2DstlAmt
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnCcy2DstlAmt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnCcy2DstlAmt = value;
        }
      }

      public string FrCltFxTnDslCcy1AccNo
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnDslCcy1AccNo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnDslCcy1AccNo = value;
        }
      }

      public string FrCltFxTnDslCcy2AccNo
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnDslCcy2AccNo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnDslCcy2AccNo = value;
        }
      }

      /// <summary>
      /// Ccy1CshExStCd and Ccy2CshExStCd are set independently; filling one leaves the other null
      /// until it is assigned.
      /// </summary>
      public string Ccy1CshExStCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _ccy1CshExStCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _ccy1CshExStCd = value;
        }
      }

      public string Ccy2CshExStCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _ccy2CshExStCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _ccy2CshExStCd = value;
        }
      }

      /// <summary>
      /// FrCltFxTnPDTpCd, FnMkTnTpCd and FnMktBsnTpCd come last here but first in RequestA0551E656;
      /// only their names match, and position plays no part in how these accessors work.
      /// </summary>
      public string FrCltFxTnPDTpCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFxTnPDTpCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFxTnPDTpCd = value;
        }
      }

      public string FnMkTnTpCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _fnMkTnTpCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _fnMkTnTpCd = value;
        }
      }

      /// <summary>
      /// This is the last property. A new field needs its own private string plus a get/set pair in
      /// this pattern, and adding it here does not add it to RequestA0551E656.
      /// </summary>
      public string FnMktBsnTpCd
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _fnMktBsnTpCd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _fnMktBsnTpCd = value;
        }
      }
    }
}
