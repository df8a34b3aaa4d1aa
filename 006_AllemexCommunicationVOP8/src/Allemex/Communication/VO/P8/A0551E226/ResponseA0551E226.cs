/*
 * Holds one response message body as plain data: a list of ElementGroup entries plus a flat set of
 * string fields, each exposed through a read-write property over a private backing field. Every
 * value is kept as a string, including the fields whose names end in Amt, Prc, Dt or Tm, so
 * nothing is parsed, formatted or range-checked here and callers must convert. The getters return
 * the field and the setters store the value, with no validation or side effects, so properties can
 * be set in any order.
 */
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E226 
{
    #region ResponseA0551E226
    /// <summary>
    /// Extends ResponseMsgBodyEntity and adds only the fields below; it declares no behavior of its
    /// own beyond storage.
    /// </summary>
    public class ResponseA0551E226 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// Starts as null and no code in this class creates a list, so it stays null until a setter
		/// call assigns one.
		/// </summary>
		private System.Collections.Generic.List<ElementGroup> _ElementGroup;
		/// <summary>
		/// All string fields default to null, so a property never assigned reads back as null
		/// rather than an empty string.
		/// </summary>
		private string _FxTnARID;
		private string _SrcFxTnARID;
		private string _FnMkTnTpCd;
		private string _TxnDt;
		private string _TxnTm;
		private string _IPNm;
		private string _ModRsn;
		private string _ExStDtlUseDsc;
		private string _DfltCcyCd;
		private string _FrCltFxTnDfltPnyAmt;
		private string _DstlDlvDt;
		private string _FrCltFxTnCstNrEndPrc;
		private string _FrCltFxTnCstDstlPrc;
		private string _CostNrEndPrc;
		private string _CostDstlPrc;
		private string _CstPftAndLossCcyCd;
		private string _FrCltFxTnDPAndLossAmt;
		private string _HdlInstNm;
		private string _LclYrMoDay;
		private string _PyrAccNm;
		private string _RcvPtAcNm;
		private string _FrCltFxTnCcy1AccNo;
		private string _PyrDpBkNm;
		private string _FrCltFxTnCcy2AccNo;
		private string _RcvPrtDpBkNm;
		private string _DstlDrwAccNo;
		private string _DstlDepAccNo;
		private string _FrCltFxTnDstlDrwCcyCd;
		private string _FrCltFxTnDstlDepCcyCd;
		private string _FrCltFxTnDstlDrwAmt;
		private string _FrCltFxTnDstlDepAmt;
		private string _AhnTrID;
		private string _TxnTrID;
		private string _RvwTrID;

		/// <summary>
		/// The getter hands out the stored list reference itself, so adding or removing items
		/// through it changes this object's contents; the setter accepts null.
		/// </summary>
		public System.Collections.Generic.List<ElementGroup> ElementGroup
        {
			get 
			{
				return _ElementGroup;
			}
			set 
			{
				_ElementGroup = value;
			}
		}

		/// <summary>
		/// FxTnARID and SrcFxTnARID are independent values; nothing here requires them to match or
		/// differ.
		/// </summary>
		public string FxTnARID
        {
			get 
			{
				return _FxTnARID;
			}
			set 
			{
				_FxTnARID = value;
			}
		}

		public string SrcFxTnARID
        {
			get 
			{
				return _SrcFxTnARID;
			}
			set 
			{
				_SrcFxTnARID = value;
			}
		}

		public string FnMkTnTpCd
        {
			get 
			{
				return _FnMkTnTpCd;
			}
			set 
			{
				_FnMkTnTpCd = value;
			}
		}

		/// <summary>
		/// Date and time are held in two separate strings with no format check, so a pair such as
		/// "20240101" and "253000" would be stored unchanged.
		/// </summary>
		public string TxnDt
        {
			get 
			{
				return _TxnDt;
			}
			set 
			{
				_TxnDt = value;
			}
		}

		public string TxnTm
        {
			get 
			{
				return _TxnTm;
			}
			set 
			{
				_TxnTm = value;
			}
		}

		public string IPNm
        {
			get 
			{
				return _IPNm;
			}
			set 
			{
				_IPNm = value;
			}
		}

		public string ModRsn
        {
			get 
			{
				return _ModRsn;
			}
			set 
			{
				_ModRsn = value;
			}
		}

		public string ExStDtlUseDsc
        {
			get 
			{
				return _ExStDtlUseDsc;
			}
			set 
			{
				_ExStDtlUseDsc = value;
			}
		}

		public string DfltCcyCd
        {
			get 
			{
				return _DfltCcyCd;
			}
			set 
			{
				_DfltCcyCd = value;
			}
		}

		/// <summary>
		/// Stored verbatim as text: a value like "1,000.50" keeps its separator, and a non-numeric
		/// string is accepted just as readily.
		/// </summary>
		public string FrCltFxTnDfltPnyAmt
        {
			get 
			{
				return _FrCltFxTnDfltPnyAmt;
			}
			set 
			{
				_FrCltFxTnDfltPnyAmt = value;
			}
		}

		public string DstlDlvDt
        {
			get 
			{
				return _DstlDlvDt;
			}
			set 
			{
				_DstlDlvDt = value;
			}
		}

		public string FrCltFxTnCstNrEndPrc
        {
			get 
			{
				return _FrCltFxTnCstNrEndPrc;
			}
			set 
			{
				_FrCltFxTnCstNrEndPrc = value;
			}
		}

		public string FrCltFxTnCstDstlPrc
        {
			get 
			{
				return _FrCltFxTnCstDstlPrc;
			}
			set 
			{
				_FrCltFxTnCstDstlPrc = value;
			}
		}

		public string CostNrEndPrc
        {
			get 
			{
				return _CostNrEndPrc;
			}
			set 
			{
				_CostNrEndPrc = value;
			}
		}

		public string CostDstlPrc
        {
			get 
			{
				return _CostDstlPrc;
			}
			set 
			{
				_CostDstlPrc = value;
			}
		}

		public string CstPftAndLossCcyCd
        {
			get 
			{
				return _CstPftAndLossCcyCd;
			}
			set 
			{
				_CstPftAndLossCcyCd = value;
			}
		}

		public string FrCltFxTnDPAndLossAmt
        {
			get 
			{
				return _FrCltFxTnDPAndLossAmt;
			}
			set 
			{
				_FrCltFxTnDPAndLossAmt = value;
			}
		}

		public string HdlInstNm
        {
			get 
			{
				return _HdlInstNm;
			}
			set 
			{
				_HdlInstNm = value;
			}
		}

		public string LclYrMoDay
        {
			get 
			{
				return _LclYrMoDay;
			}
			set 
			{
				_LclYrMoDay = value;
			}
		}

		public string PyrAccNm
        {
			get 
			{
				return _PyrAccNm;
			}
			set 
			{
				_PyrAccNm = value;
			}
		}

		public string RcvPtAcNm
        {
			get 
			{
				return _RcvPtAcNm;
			}
			set 
			{
				_RcvPtAcNm = value;
			}
		}

		/// <summary>
		/// The two account-number fields are unrelated to each other in this class; no code pairs
		/// them with the payer or receiver names.
		/// </summary>
		public string FrCltFxTnCcy1AccNo
        {
			get 
			{
				return _FrCltFxTnCcy1AccNo;
			}
			set 
			{
				_FrCltFxTnCcy1AccNo = value;
			}
		}

		public string PyrDpBkNm
        {
			get 
			{
				return _PyrDpBkNm;
			}
			set 
			{
				_PyrDpBkNm = value;
			}
		}

		public string FrCltFxTnCcy2AccNo
        {
			get 
			{
				return _FrCltFxTnCcy2AccNo;
			}
			set 
			{
				_FrCltFxTnCcy2AccNo = value;
			}
		}

		public string RcvPrtDpBkNm
        {
			get 
			{
				return _RcvPrtDpBkNm;
			}
			set 
			{
				_RcvPrtDpBkNm = value;
			}
		}

		public string DstlDrwAccNo
        {
			get 
			{
				return _DstlDrwAccNo;
			}
			set 
			{
				_DstlDrwAccNo = value;
			}
		}

		public string DstlDepAccNo
        {
			get 
			{
				return _DstlDepAccNo;
			}
			set 
			{
				_DstlDepAccNo = value;
			}
		}

		/// <summary>
		/// The currency-code fields and the amount fields further down are set separately, and no
		/// check ties an amount to its currency.
		/// </summary>
		public string FrCltFxTnDstlDrwCcyCd
        {
			get 
			{
				return _FrCltFxTnDstlDrwCcyCd;
			}
			set 
			{
				_FrCltFxTnDstlDrwCcyCd = value;
			}
		}

		public string FrCltFxTnDstlDepCcyCd
        {
			get 
			{
				return _FrCltFxTnDstlDepCcyCd;
			}
			set 
			{
				_FrCltFxTnDstlDepCcyCd = value;
			}
		}

		public string FrCltFxTnDstlDrwAmt
        {
			get 
			{
				return _FrCltFxTnDstlDrwAmt;
			}
			set 
			{
				_FrCltFxTnDstlDrwAmt = value;
			}
		}

		public string FrCltFxTnDstlDepAmt
        {
			get 
			{
				return _FrCltFxTnDstlDepAmt;
			}
			set 
			{
				_FrCltFxTnDstlDepAmt = value;
			}
		}

		/// <summary>
		/// The three ID fields are plain strings with no uniqueness or presence rule enforced here.
		/// </summary>
		public string AhnTrID
        {
			get 
			{
				return _AhnTrID;
			}
			set 
			{
				_AhnTrID = value;
			}
		}

		public string TxnTrID
        {
			get 
			{
				return _TxnTrID;
			}
			set 
			{
				_TxnTrID = value;
			}
		}

		public string RvwTrID
        {
			get 
			{
				return _RvwTrID;
			}
			set 
			{
				_RvwTrID = value;
			}
		}

        #region 构造函数
        /// <summary>
        /// The constructor sets nothing, so after construction ElementGroup is null and every
        /// string property is null until assigned.
        /// </summary>
        public ResponseA0551E226()
        {
		
        }
        #endregion
    }
    #endregion
}
