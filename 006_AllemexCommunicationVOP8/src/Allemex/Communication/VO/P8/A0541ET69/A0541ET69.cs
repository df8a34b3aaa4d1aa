/*
 * Message bodies for an exchange named in their summaries as creating an identity verification
 * code. The request holds seven independent strings, each a plain get/set over its own field. The
 * response holds one string. No accessor parses, trims or checks its value, so every field stays
 * null until it is set and keeps exactly what the caller assigns.
 */
using Allemex.Communication.Msg;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET69
{
	/// <summary>
	/// 본인인증코드 생성 요청
	/// </summary>
	public class RequestA0541ET69 : RequestMsgBodyEntity
	{
		/// <summary>
		/// 사업자대표id성명
		/// </summary>
		private string empeIdLandNm;

		/// <summary>
		/// 토큰구분코드
		/// </summary>
		private string toknMnpltCd;

		/// <summary>
		/// 외부시스템인증처리정보
		/// </summary>
		private string extStmCtfnEcrpInf;

		/// <summary>
		/// sms인증코드길이
		/// </summary>
		private string smsVldCdLen;

		/// <summary>
		/// medt_cd
		/// </summary>
		private string msgEmailTp;

		/// <summary>
		/// 이동전화번호
		/// </summary>
		private string moveTelno;

		/// <summary>
		/// 문자메시지내용
		/// </summary>
		private string msgCntdsc;

		/// <summary>
		/// 사업자대표id성명
		/// </summary>
		public string EmpeIdLandNm
		{
			// Like every accessor in both classes here, this getter and setter are marked
			// NoInlining, so each access is a real method call.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return empeIdLandNm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				empeIdLandNm = value;
			}
		}

		/// <summary>
		/// 토큰구분코드
		/// </summary>
		public string ToknMnpltCd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return toknMnpltCd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				toknMnpltCd = value;
			}
		}

		/// <summary>
		/// 외부시스템인증처리정보
		/// </summary>
		public string ExtStmCtfnEcrpInf
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return extStmCtfnEcrpInf;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				extStmCtfnEcrpInf = value;
			}
		}

		/// <summary>
		/// sms인증코드길이
		/// </summary>
		public string SmsVldCdLen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return smsVldCdLen;
			}
			// The length is stored as text, not a number; nothing here checks that it holds digits
			// or a sensible range.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				smsVldCdLen = value;
			}
		}

		/// <summary>
		/// medt_cd
		/// </summary>
		public string MsgEmailTp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return msgEmailTp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				msgEmailTp = value;
			}
		}

		/// <summary>
		/// 이동전화번호
		/// </summary>
		public string MoveTelno
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return moveTelno;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The number is kept exactly as assigned, with no formatting or normalization of
				// separators or country prefix.
				moveTelno = value;
			}
		}

		/// <summary>
		/// 문자메시지내용
		/// </summary>
		public string MsgCntdsc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return msgCntdsc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				msgCntdsc = value;
			}
		}

		/// <summary>
		/// The constructor sets nothing, so all seven request fields start as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET69()
		{
		}
	}

	/// <summary>
	/// 본인인증코드 생성 응답
	/// </summary>
	public class ResponseA0541ET69 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// 인증번호발송내용
		/// </summary>
		private string vldCdclrtxtInfCntnt;

		/// <summary>
		/// 인증번호발송내용
		/// </summary>
		public string VldCdclrtxtInfCntnt
		{
			// The only response member; it remains null unless something assigns it, so callers
			// reading it should allow for null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return vldCdclrtxtInfCntnt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				vldCdclrtxtInfCntnt = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET69()
		{
		}
	}
}
