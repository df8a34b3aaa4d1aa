/*
 * Defines the request and response message bodies for the A0551E661 exchange as two plain data
 * holders built on the shared message base classes from Allemex.Communication.Msg.
 * RequestA0551E661 carries thirty-seven string values and ResponseA0551E661 carries three. Neither
 * class validates, converts or links its values to one another, and each property only reads or
 * writes its own private field. Both constructors call Allemex.Proc.Ins.PROC.Init() after the base
 * constructor has run, so that call happens once for every request or response object created.
 */
using Allemex.Communication.Msg;
using Allemex.Core;

namespace Allemex.Communication.VO.P8.A0551E661
{
    #region 请求
    /// <summary>
    /// The constructor assigns no field, so every value here starts as null and stays null until a
    /// caller sets it. Text is stored exactly as given, with no trimming, length check or format
    /// check, so codes, account numbers and the two Amt values keep whatever the caller supplied.
    /// </summary>
    public class RequestA0551E661 : RequestMsgBodyEntity
    {

     	#region Fields

                /// <summary>
                /// FXEtrsTxArID is the one name this class shares with ResponseA0551E661, but the
                /// two classes keep separate fields, so setting it on a request never changes a
                /// response object or the reverse.
                /// </summary>
                private string _FXEtrsTxArID;

	 	/// <summary>
	 	/// CstID, IpArID and IPNm below are independent strings; the class keeps no rule tying one
	 	/// to another, so any of them may be set while the others stay null.
	 	/// </summary>
	 	private string _CstID;

	 	private string _IpArID;

	 	private string _IPNm;

	 	/// <summary>
	 	/// The code fields from FnMktBsnTpCd through FXPrcDetrModCd are stored as free text rather
	 	/// than an enum, so no list of allowed values is enforced here and an unknown code is kept
	 	/// unchanged.
	 	/// </summary>
	 	private string _FnMktBsnTpCd;

	 	private string _FnMkTnTpCd;

	 	private string _FnMkTnDrcCd;

	 	/// <summary>
	 	/// FrCltFxTnPDTpCd is not compared with FnMkTnTpCd or FnMkTnDrcCd anywhere in this class,
	 	/// so any combination of the three can be stored.
	 	/// </summary>
	 	private string _FrCltFxTnPDTpCd;

	 	private string _UseRelCd;

	 	private string _DrwCshExStCd;

	 	private string _DepCshExStCd;

	 	private string _FXPrcDetrModCd;

	 	private string _StatCdNmDsc;

	 	/// <summary>
	 	/// Held as a string rather than a number, so no rounding, culture or overflow handling
	 	/// happens in this class; for example "1000.50" and "1,000.50" are kept as two different
	 	/// texts and neither is rejected.
	 	/// </summary>
	 	private string _FrCltFxTnCcy1Amt;

	 	/// <summary>
	 	/// DstlDrwAccNo and DstlDepAccNo have no cross-check, so the same text can sit in both, or
	 	/// either one can be left null.
	 	/// </summary>
	 	private string _DstlDrwAccNo;

	 	/// <summary>
	 	/// FrCltFxTnCcy2Amt is not derived from FrCltFxTnCcy1Amt or from any price field; each is
	 	/// set on its own by the caller.
	 	/// </summary>
	 	private string _FrCltFxTnCcy2Amt;

	 	private string _DstlDepAccNo;

	 	private string _CcyPairEngShtNm;

	 	private string _TnCcyCd;

	 	/// <summary>
	 	/// EntrstPrc and EntrstAmt are separate strings, and nothing here multiplies, compares or
	 	/// checks them against each other.
	 	/// </summary>
	 	private string _EntrstPrc;

	 	private string _EntrstAmt;

	 	private string _EBnkgBigAmtTxnInd;

	 	private string _BalshrtPcsgTpCd;

	 	/// <summary>
	 	/// EdDtTm is a string, not a DateTime, so no parsing, time zone or range check applies and
	 	/// any text, including an empty string, is accepted.
	 	/// </summary>
	 	private string _EdDtTm;

	 	/// <summary>
	 	/// The three SAFE fields below are plain strings with no shared rule; setting one does not
	 	/// require or fill in the others.
	 	/// </summary>
	 	private string _SAFETxnID;

	 	private string _SAFEBtchPtsIDDsc;

	 	private string _SAFEExStUseCd;

	 	private string _ExStDtlUseDsc;

	 	private string _Rmrk;

	 	private string _SmyCd;

	 	private string _TxnJrnlId;

	 	/// <summary>
	 	/// MblPhNo accepts any text; no digit, length or prefix check is made.
	 	/// </summary>
	 	private string _MblPhNo;

	 	private string _DstlTxnDdlnCd;

	 	/// <summary>
	 	/// LtstMDlPrc is held independently of EntrstPrc; this class neither compares the two nor
	 	/// derives one from the other.
	 	/// </summary>
	 	private string _LtstMDlPrc;

	 	private string _PdOrdTpCd;

	 	private string _FrCltFxTnDlFndsCharCd;

	 	/// <summary>
	 	/// RqsMsgIDNo is not generated by the constructor, so it stays null unless a caller assigns
	 	/// it.
	 	/// </summary>
	 	private string _RqsMsgIDNo;


        #endregion

        #region Properties


         /// <summary>
         /// Every property in this class has the same shape: the getter returns its private field
         /// and the setter overwrites it, with no events, locking or side effects. Concurrent
         /// writers on one instance therefore race, and the last assignment wins.
         /// </summary>
         public string FXEtrsTxArID
         {
             // NoInlining makes the JIT compile this accessor as its own method and never copy its
             // body into callers, so every read is a real method call. The same attribute is on
             // every accessor and on both constructors in the file.
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FXEtrsTxArID; }
             // Null and empty strings are stored as given; a later read returns exactly the
             // reference that was assigned.
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FXEtrsTxArID= value; }
         }

         public string CstID
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _CstID; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _CstID= value; }
         }

         public string IpArID
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _IpArID; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _IpArID= value; }
         }

         public string IPNm
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _IPNm; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _IPNm= value; }
         }

         public string FnMktBsnTpCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FnMktBsnTpCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FnMktBsnTpCd= value; }
         }

         public string FnMkTnTpCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FnMkTnTpCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FnMkTnTpCd= value; }
         }

         public string FnMkTnDrcCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FnMkTnDrcCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FnMkTnDrcCd= value; }
         }

         public string FrCltFxTnPDTpCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FrCltFxTnPDTpCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FrCltFxTnPDTpCd= value; }
         }

         public string UseRelCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _UseRelCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _UseRelCd= value; }
         }

         public string DrwCshExStCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _DrwCshExStCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _DrwCshExStCd= value; }
         }

         public string DepCshExStCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _DepCshExStCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _DepCshExStCd= value; }
         }

         public string FXPrcDetrModCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FXPrcDetrModCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FXPrcDetrModCd= value; }
         }

         public string StatCdNmDsc
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _StatCdNmDsc; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _StatCdNmDsc= value; }
         }

         /// <summary>
         /// The getter hands back the stored text unchanged, so any caller needing a number must
         /// parse it, and a null or empty value comes back as null or empty.
         /// </summary>
         public string FrCltFxTnCcy1Amt
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FrCltFxTnCcy1Amt; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FrCltFxTnCcy1Amt= value; }
         }

         public string DstlDrwAccNo
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _DstlDrwAccNo; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _DstlDrwAccNo= value; }
         }

         public string FrCltFxTnCcy2Amt
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FrCltFxTnCcy2Amt; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FrCltFxTnCcy2Amt= value; }
         }

         public string DstlDepAccNo
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _DstlDepAccNo; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _DstlDepAccNo= value; }
         }

         public string CcyPairEngShtNm
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _CcyPairEngShtNm; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _CcyPairEngShtNm= value; }
         }

         public string TnCcyCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _TnCcyCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _TnCcyCd= value; }
         }

         public string EntrstPrc
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _EntrstPrc; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _EntrstPrc= value; }
         }

         public string EntrstAmt
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _EntrstAmt; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _EntrstAmt= value; }
         }

         public string EBnkgBigAmtTxnInd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _EBnkgBigAmtTxnInd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _EBnkgBigAmtTxnInd= value; }
         }

         public string BalshrtPcsgTpCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _BalshrtPcsgTpCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _BalshrtPcsgTpCd= value; }
         }

         /// <summary>
         /// Like its field, this property exposes text only; a value such as "tomorrow" is stored
         /// and returned just as readily as a formatted time.
         /// </summary>
         public string EdDtTm
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _EdDtTm; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _EdDtTm= value; }
         }

         public string SAFETxnID
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _SAFETxnID; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _SAFETxnID= value; }
         }

         public string SAFEBtchPtsIDDsc
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _SAFEBtchPtsIDDsc; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _SAFEBtchPtsIDDsc= value; }
         }

         public string SAFEExStUseCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _SAFEExStUseCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _SAFEExStUseCd= value; }
         }

         public string ExStDtlUseDsc
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _ExStDtlUseDsc; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _ExStDtlUseDsc= value; }
         }

         public string Rmrk
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _Rmrk; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _Rmrk= value; }
         }

         public string SmyCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _SmyCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _SmyCd= value; }
         }

         public string TxnJrnlId
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _TxnJrnlId; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _TxnJrnlId= value; }
         }

         public string MblPhNo
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _MblPhNo; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _MblPhNo= value; }
         }

         public string DstlTxnDdlnCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _DstlTxnDdlnCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _DstlTxnDdlnCd= value; }
         }

         public string LtstMDlPrc
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _LtstMDlPrc; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _LtstMDlPrc= value; }
         }

         public string PdOrdTpCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _PdOrdTpCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _PdOrdTpCd= value; }
         }

         public string FrCltFxTnDlFndsCharCd
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _FrCltFxTnDlFndsCharCd; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _FrCltFxTnDlFndsCharCd= value; }
         }

         /// <summary>
         /// The last property in the request; like the others it can be read before being set and
         /// then returns null.
         /// </summary>
         public string RqsMsgIDNo
         {
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             get { return _RqsMsgIDNo; }
             [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
             set { _RqsMsgIDNo= value; }
         }


        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RequestA0551E661()
        {
            // Runs after the RequestMsgBodyEntity constructor and before the new object reaches
            // the caller; if this call throws, the new expression throws too and no request object
            // is returned.
            Allemex.Proc.Ins.PROC.Init();
        }
        #endregion
    }
    #endregion
    #region 响应
    /// <summary>
    /// The constructor sets none of the three values, so each starts as null, and a reader cannot
    /// tell from this class alone whether a value was never assigned or was assigned null.
    /// </summary>
    public class ResponseA0551E661 : ResponseMsgBodyEntity
    {
        #region Fields

        /// <summary>
        /// FXEtrsTxArID has the same name as the request field but separate storage, so copying
        /// between the two is the caller's job.
        /// </summary>
        private string _FXEtrsTxArID;
        /// <summary>
        /// ScsInd is a string, not a bool, so this class gives no meaning to its content; any test
        /// on it must compare text, and null, empty or unexpected values are all kept.
        /// </summary>
        private string _ScsInd;
        /// <summary>
        /// FrCltFxTnOdrStCd is likewise free text with no list of allowed values enforced here.
        /// </summary>
        private string _FrCltFxTnOdrStCd;
        #endregion

        #region Properties

        public string FXEtrsTxArID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _FXEtrsTxArID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _FXEtrsTxArID= value; }
        }

        /// <summary>
        /// Returns whatever was last stored in ScsInd, with no conversion or default, so an unset
        /// value reads as null.
        /// </summary>
        public string ScsInd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ScsInd; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ScsInd= value; }
        }

        /// <summary>
        /// Same pattern as the other accessors: the getter returns the stored string and the setter
        /// replaces it, with nothing else changed.
        /// </summary>
        public string FrCltFxTnOdrStCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _FrCltFxTnOdrStCd; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _FrCltFxTnOdrStCd= value; }
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ResponseA0551E661()
        {
            // Runs after the ResponseMsgBodyEntity constructor, just as the request constructor
            // does, so building one request and one response makes this call twice; an exception
            // here stops the response object from being returned.
            Allemex.Proc.Ins.PROC.Init();
        }
    }
    #endregion
}
