/*
 * Carries the response body for the A0551E556 inquiry as two string fields, each behind a property
 * that returns whatever was last assigned. The class derives from ResponseMsgBodyEntity and adds
 * no parsing or checks, so a field that is never assigned stays null.
 */
using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E556 {
    /// <summary>
    /// 외국환거래  적용 단건 조회 응답 클래스
    /// </summary>
    public class ResponseA0551E556 : ResponseMsgBodyEntity { /**
		 * 선호수단코드, 	
		 */
		private String prefMtdCd;
		/**
		 * 우대포인트번호, 	
		 */
		private String prfrPntNum;
		/// <summary>
		/// The empty constructor leaves both fields null, so a reader must be ready for null where
		/// no value was assigned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ResponseA0551E556() {
		}

		public String PrefMtdCd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return prefMtdCd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { prefMtdCd = value; }
		}

		public String PrfrPntNum {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return prfrPntNum; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { prfrPntNum = value; }
		}
	}
}
