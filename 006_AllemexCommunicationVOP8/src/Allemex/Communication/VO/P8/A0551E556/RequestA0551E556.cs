/*
 * Carries the request body for the A0551E556 inquiry as eleven string fields, each behind a
 * get/set property that stores and returns the value unchanged. The class derives from
 * RequestMsgBodyEntity, so it can be used wherever that body type is expected. The empty
 * constructor leaves every field null, so each value reaches the object only through its setter.
 * The Mandatory, type and length notes in the field comments are not enforced here, so a missing
 * or oversized value is not caught by this class.
 */
using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E556 {
    /// <summary>
    /// 외국환거래  적용 단건 조회 요청 클래스
    /// </summary>
    public class RequestA0551E556 : RequestMsgBodyEntity { /**
		 * 고객 ID, Mandatory, AN, 20	
		 */
		private String cstId;
		/**
		 * 통화명약명, Mandatory, AN, 360	
		 */
		private String ccyPairEngShtNm;
		/**
		 * 외환고객거래통화1금액, Mandatory, 0	
		 */
		private String frCltFxTnCcy1Amt;
		/**
		 * 외환고객거래통화2금액, Mandatory, 0	
		 */
		private String frCltFxTnCcy2Amt;
		/**
		 * 외환출입시재고현급통화코드, Mandatory, AN, 3	통화코드
		 */
		private String fxBySlDrwCshExCd;
		/**
		 * 외환입양시재고현급통화코드, Mandatory, AN, 3	통화코드
		 */
		private String fxBySlDepCshExCd;
		/**
		 * 외환거래방향코드, Mandatory, AN, 3	
		 */
		private String fnMkTnDrcCd;
		/**
		 * 외환고객거래상품유형코드, Mandatory, AN, 2	
		 */
		private String frCltFxTnPDTpCd;
		/**
		 * 기관지역코드, Mandatory, AN, 3	
		 */
		private String orgInstRgonCd;
		/**
		 * FX가격결정방식코드, Optional, AN, 3	기준율, 매입율, 매입매도율
		 */
		private String fxPrcDetrModCd;
		/**
		 * 외환거래업무유형코드, Mandatory, AN, 3	
		 */
		private String fnMkTnTpCd;
		/// <summary>
		/// The parameterless constructor sets nothing, so every field starts null. NoInlining stops
		/// the JIT from inlining this constructor and every accessor, so each stays a separate
		/// call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RequestA0551E556() {
		}

		/// <summary>
		/// The setter keeps the reference as given, so null, empty or a value longer than the 20 in
		/// the field note is accepted without complaint. The getter returns that same string.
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
		/// Amounts are kept as text, not numbers, so no parsing, rounding or range check happens
		/// here. A string with commas or letters is stored exactly as written.
		/// </summary>
		public String FrCltFxTnCcy1Amt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy1Amt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy1Amt = value; }
		}

		public String FrCltFxTnCcy2Amt {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnCcy2Amt; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnCcy2Amt = value; }
		}

		/// <summary>
		/// The withdrawal and deposit currency codes are separate fields that are never compared.
		/// The same code in both, or a code that is not three characters long, is stored as it is.
		/// </summary>
		public String FxBySlDrwCshExCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fxBySlDrwCshExCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fxBySlDrwCshExCd = value; }
		}

		public String FxBySlDepCshExCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fxBySlDepCshExCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fxBySlDepCshExCd = value; }
		}

		public String FnMkTnDrcCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fnMkTnDrcCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fnMkTnDrcCd = value; }
		}

		public String FrCltFxTnPDTpCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return frCltFxTnPDTpCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { frCltFxTnPDTpCd = value; }
		}

		public String OrgInstRgonCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return orgInstRgonCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { orgInstRgonCd = value; }
		}

		/// <summary>
		/// The property is spelled FXPrcDetrModCd, unlike its field fxPrcDetrModCd, so anything
		/// that matches members by exact name must use this spelling. It is the one Optional field
		/// here and may stay null.
		/// </summary>
		public String FXPrcDetrModCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fxPrcDetrModCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fxPrcDetrModCd = value; }
		}

		public String FnMkTnTpCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fnMkTnTpCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fnMkTnTpCd = value; }
		}
	}
}
