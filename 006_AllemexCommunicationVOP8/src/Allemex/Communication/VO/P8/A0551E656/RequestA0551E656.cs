/*
 * Carries the request fields for the A0551E656 exchange as nineteen independent string properties
 * on a RequestMsgBodyEntity subclass. Each property reads and writes its own private field, with
 * no parsing, trimming or validation, so a reader gets back exactly what a caller assigned. Fields
 * start as null. Nothing in the class enforces which fields must be filled or in what order they
 * are set. The same nineteen property names reappear in ResponseA0551E656, which adds four more.
 */
using Allemex.Communication.Msg;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551E656
{
    /// <summary>
    /// Inherits from RequestMsgBodyEntity, so it can be used wherever that base type is expected;
    /// this class adds only state, not behaviour.
    /// </summary>
    public class RequestA0551E656 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Every backing field is a string left at its default of null, so reading any property
        /// before it is assigned returns null.
        /// </summary>
        private string _frCltFxTnPDTpCd;
        private string _fnMkTnTpCd;
        private string _fnMktBsnTpCd;
        private string _fnMkTnDrcCd;
        private string _dstlTxnDdlnCd;
        private string _cstID;
        private string _ipNm;
        /// <summary>
        /// Stored as one opaque string; nothing here splits or checks its contents.
        /// </summary>
        private string _ccyPairEngShtNm;
        private string _frCltFxTnFndsCharCd;
        private string _statCdNmSbjCharCd;
        private string _statCdNmSBdyCharCd;
        private string _safeExStUseCd;
        private string _exStDtlUseDsc;
        private string _safeTxnID;
        private string _txnCcyCd;
        /// <summary>
        /// The Ccy1 and Ccy2 fields are separate slots: setting one never touches the other, so a
        /// caller must fill both sides itself.
        /// </summary>
        private string _frCltFxTnDslCcy1AccNo;
        private string _frCltFxTnDslCcy2AccNo;
        private string _ccy1CshExStCd;
        private string _ccy2CshExStCd;

      /// <summary>
      /// The constructor does no work beyond the implicit base constructor call, leaving every
      /// field null; NoInlining keeps it a real call that the JIT does not fold into the caller.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public RequestA0551E656()
      {
        }

      /// <summary>
      /// Every accessor pair follows one pattern: get returns the field as is and set overwrites
      /// it. A later assignment replaces an earlier one, and assigning null clears the field.
      /// </summary>
      public string FrCltFxTnPDTpCd
      {
        // NoInlining applies to each accessor separately, so every get and set stays a distinct
        // method call that shows up in stack traces, without changing the stored value.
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

      public string FnMkTnDrcCd
      {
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

      /// <summary>
      /// CstID has no format check here; a value such as " 123 " keeps its spaces when read back.
      /// </summary>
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

      /// <summary>
      /// SAFETxnID is not tied to any other field; changing it does not update SAFEExStUseCd or
      /// ExStDtlUseDsc.
      /// </summary>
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

      /// <summary>
      /// To add a field, add a private backing string and a matching accessor pair in this same
      /// pattern. ResponseA0551E656 declares its own properties with the same names, so a change
      /// here is not reflected there.
      /// </summary>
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
    }
}
