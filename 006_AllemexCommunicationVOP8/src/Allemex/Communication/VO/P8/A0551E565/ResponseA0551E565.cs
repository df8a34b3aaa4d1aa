/*
 * Carries the response body for the A0551E565 list inquiry: paging counters plus the list of
 * FxTnClTxnAplyMgtVO records for the current page. The class derives from ResponseMsgBodyEntity
 * and only stores what is assigned. The counters are strings, so using them as numbers needs
 * explicit parsing by the caller. Nothing checks that the list length matches RECINPAGE.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E565 {
    /// <summary>
    /// 기타국가 송금실적 내역 조회 응답 클래스
    /// </summary>
    public class ResponseA0551E565 : ResponseMsgBodyEntity { /**
		 * 1회전송레코드수(현재페이지), 	
		 */
		private String recInPage;
		/**
		 * 페이지이동값(현재페이지), 	
		 */
		private String pageJump;
		/**
		 * 총페이지수, 	
		 */
		private String totalPage;
		/**
		 * 총레코드수, 	
		 */
		private String totalRec;
		/**
		 * 외환고객거래적용관리 목록
		 */
		private List<FxTnClTxnAplyMgtVO> fxTnClTxnAplyMgtGroup;
		/// <summary>
		/// The constructor does not create the list, so FxTnClTxnAplyMgtGroup is null, not empty,
		/// until a list is assigned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ResponseA0551E565() {
		}

		/// <summary>
		/// The properties are upper case while the fields are mixed case. The four counters are
		/// independent, so TOTALPAGE is not derived from TOTALREC or RECINPAGE here.
		/// </summary>
		public String RECINPAGE {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return recInPage; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { recInPage = value; }
		}

		public String PAGEJUMP {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return pageJump; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { pageJump = value; }
		}

		public String TOTALPAGE {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return totalPage; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { totalPage = value; }
		}

		public String TOTALREC {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return totalRec; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { totalRec = value; }
		}

		/// <summary>
		/// The getter returns the stored list itself, so adding to or clearing the returned list
		/// changes this response's contents.
		/// </summary>
		public List<FxTnClTxnAplyMgtVO> FxTnClTxnAplyMgtGroup {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fxTnClTxnAplyMgtGroup; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fxTnClTxnAplyMgtGroup = value; }
		}
	}
}
