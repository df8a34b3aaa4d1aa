/*
 * Carries the request body for the A0551E565 list inquiry as twenty-five fields, each behind a
 * property that stores and returns the value unchanged. Four fields are nullable Decimal amounts
 * and the rest are strings. The class derives from RequestMsgBodyEntity, and its empty constructor
 * leaves every field null, so values arrive only through setters. Date ranges, codes and amounts
 * are not checked against each other or against the Mandatory and length notes. A reversed date
 * range or a missing mandatory value is therefore carried through exactly as set.
 */
using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E565 {
    /// <summary>
    /// 기타국가 송금실적 내역 조회 요청 클래스
    /// </summary>
    public class RequestA0551E565 : RequestMsgBodyEntity { /**
		 * 고객 ID, Mandatory, AN, 20	
		 */
		private String cstId;
		/**
		 * 통화명약명, Mandatory, AN, 360	
		 */
		private String ccyPairEngShtNm;
		/**
		 * 상품ID, Mandatory, AN, 30	
		 */
		private String pdId;
		/**
		 * 외환거래방향코드, Mandatory, AN, 3	
		 */
		private String fnMkTnDrcCd;
		/**
		 * 외환거래업무구분코드, Mandatory, AN, 3	
		 */
		private String fnMktBsnTpCd;
		/**
		 * 외환고객거래통화1결제금액, Optional, 0	
		 */
		private Decimal? frCltFxTnCcy1DstlAmt;
		/**
		 * 외환고객거래통화2결제금액, Optional, 0	
		 */
		private Decimal? frCltFxTnCcy2DstlAmt;
		/**
		 * 외환고객거래통화1결제헤지금액, Optional, 0	
		 */
		private Decimal? frCltFxTnCy1DstlHgAmt;
		/**
		 * 외환고객거래통화2결제헤지금액, Optional, 0	
		 */
		private Decimal? frCltFxTnCy2DstlHgAmt;
		/**
		 * 외환고객거래적용상태코드, Mandatory, AN, 3	
		 */
		private String frCltFxTnArAdtStCd;
		/**
		 * 거래일자 시작, Mandatory, N, 8	
		 */
		private String txnDtStrt;
		/**
		 * 거래일자 종료, Mandatory, N, 8	
		 */
		private String txnDtEnd;
		/**
		 * 외환결제납입예정일자, Mandatory, N, 8	
		 */
		private String dstlDlvDt;
		/**
		 * 외환결제대충매매일자, Mandatory, N, 8	
		 */
		private String dstlSDCODt;
		/**
		 * 외환고객거래적용ID, Optional, AN, 9	
		 */
		private String frCltFxTnAplyId;
		/**
		 * 거래목적코드, Mandatory, AN, 3	
		 */
		private String txnPpsCd;
		/**
		 * 취급기관ID, Optional, AN, 30	
		 */
		private String hdlInsId;
		/**
		 * 전자은행거래상태구분코드, Mandatory, AN, 3	
		 */
		private String ebnkgTxnStCd;
		/**
		 * 확정시작납입예정일자, Mandatory, N, 8	
		 */
		private String begDlvDt;
		/**
		 * 확정종료납입예정일자, Mandatory, N, 8	
		 */
		private String ctOfDlvDt;
		/**
		 * 협의종료납입예정일자, Mandatory, N, 8	
		 */
		private String nrEndDlvDt;
		/**
		 * 협의종료대충매매일자, Mandatory, N, 8	
		 */
		private String nrEndSDCODt;
		/**
		 * 외환거래통화1계좌번호, Optional, AN, 20	
		 */
		private String frCltFxTnCcy1AccNo;
		/**
		 * 외환거래통화2계좌번호, Optional, AN, 20	
		 */
		private String frCltFxTnCcy2AccNo;
		/**
		 * 외환고객거래상품유형코드, Mandatory, AN, 2	
		 */
		private String frCltFxTnPDTpCd;
		/// <summary>
		/// Nothing is initialised. Strings start null, and the four Decimal? amounts also start
		/// null rather than zero, so an amount that was never set can be told apart from an
		/// explicit 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RequestA0551E565() {
		}

		/// <summary>
		/// Shares the name CstID and the same string handling with the A0551E556 request. The two
		/// classes are separate types with separate fields, so a value set on one does not appear
		/// on the other.
		/// </summary>
		public String CstID {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return cstId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { cstId = value; }
		}

		public String CcyPairEngShtNm {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ccyPairEngShtNm; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ccyPairEngShtNm = value; }
		}

		/// <summary>
		/// The product id is a plain string, and any length, including one above the 30 in the
		/// field note, is stored as given.
		/// </summary>
		public String PdID {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return pdId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { pdId = value; }
		}

		public String FnMkTnDrcCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fnMkTnDrcCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fnMkTnDrcCd = value; }
		}

		/// <summary>
		/// FnMkTnDrcCd and FnMktBsnTpCd are independent string codes, and neither is checked here
		/// against a set of allowed values.
		/// </summary>
		public String FnMktBsnTpCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fnMktBsnTpCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fnMktBsnTpCd = value; }
		}

		/// <summary>
		/// Unlike the A0551E556 amounts, these are Decimal?, so the value is numeric once set.
		/// Assigning 1500.25m keeps 1500.25 exactly, and assigning null clears it back to no
		/// amount.
		/// </summary>
		public Decimal? FrCltFxTnCcy1DstlAmt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy1DstlAmt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy1DstlAmt = value; }
		}

		/// <summary>
		/// The settlement amounts for the two currencies are stored independently. Neither has to
		/// be set, and nothing relates one to the other.
		/// </summary>
		public Decimal? FrCltFxTnCcy2DstlAmt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy2DstlAmt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy2DstlAmt = value; }
		}

		/// <summary>
		/// The hedge amounts use Cy1 and Cy2 rather than Ccy1 and Ccy2 in both field and property
		/// names, so name-based mapping must use FrCltFxTnCy1DstlHgAmt as written.
		/// </summary>
		public Decimal? FrCltFxTnCy1DstlHgAmt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCy1DstlHgAmt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCy1DstlHgAmt = value; }
		}

		/// <summary>
		/// Handled like the other three amounts: null until assigned, with no sign or scale limit,
		/// so a negative value is kept too.
		/// </summary>
		public Decimal? FrCltFxTnCy2DstlHgAmt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCy2DstlHgAmt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCy2DstlHgAmt = value; }
		}

		public String FrCltFxTnArAdtStCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnArAdtStCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnArAdtStCd = value; }
		}

		/// <summary>
		/// The start and end of the transaction date range are plain strings and are never parsed.
		/// A value with separators or fewer than eight digits is accepted, and a start later than
		/// the end is not rejected.
		/// </summary>
		public String TxnDtStrt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return txnDtStrt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { txnDtStrt = value; }
		}

		public String TxnDtEnd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return txnDtEnd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { txnDtEnd = value; }
		}

		/// <summary>
		/// DstlDlvDt and DstlSDCODt are separate date strings, with no check that one comes before
		/// the other.
		/// </summary>
		public String DstlDlvDt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return dstlDlvDt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { dstlDlvDt = value; }
		}

		public String DstlSDCODt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return dstlSDCODt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { dstlSDCODt = value; }
		}

		/// <summary>
		/// Optional per its field note, so null is a normal value here and the getter returns it as
		/// null.
		/// </summary>
		public String FrCltFxTnAplyID {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnAplyId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnAplyId = value; }
		}

		public String TxnPpsCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return txnPpsCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { txnPpsCd = value; }
		}

		/// <summary>
		/// HdlInsID holds a single id string. The separate HdlInsID1VO type carries its own value
		/// in HdlInsID1, and nothing here links the two.
		/// </summary>
		public String HdlInsID {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return hdlInsId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { hdlInsId = value; }
		}

		public String EbnkgTxnStCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ebnkgTxnStCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ebnkgTxnStCd = value; }
		}

		/// <summary>
		/// BegDlvDt and CtOfDlvDt bound a delivery date range as raw strings. As with TxnDtStrt and
		/// TxnDtEnd, their order is not checked.
		/// </summary>
		public String BegDlvDt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return begDlvDt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { begDlvDt = value; }
		}

		public String CtOfDlvDt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ctOfDlvDt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { ctOfDlvDt = value; }
		}

		/// <summary>
		/// NrEndDlvDt and NrEndSDCODt form a pair of separate fields like DstlDlvDt and DstlSDCODt.
		/// Setting one pair does not fill the other.
		/// </summary>
		public String NrEndDlvDt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return nrEndDlvDt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { nrEndDlvDt = value; }
		}

		public String NrEndSDCODt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return nrEndSDCODt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { nrEndSDCODt = value; }
		}

		/// <summary>
		/// Account numbers are strings, so leading zeros and non-digit characters survive
		/// unchanged. Both account fields are Optional and may stay null.
		/// </summary>
		public String FrCltFxTnCcy1AccNo {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy1AccNo; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy1AccNo = value; }
		}

		public String FrCltFxTnCcy2AccNo {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy2AccNo; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy2AccNo = value; }
		}

		/// <summary>
		/// The same kind of code field as FrCltFxTnPDTpCd in the A0551E556 request, held
		/// independently in this class.
		/// </summary>
		public String FrCltFxTnPDTpCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnPDTpCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnPDTpCd = value; }
		}
	}
}
