using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET57;
using Allemex.Communication.VO.P8.A0541ET59;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET60
{
	/// <summary>
	/// 제한그룹 검증 VO
	/// </summary>
	public class LimitGrpVerifyVO
	{
		/// <summary>
		/// 제한 연산 관계 ID
		/// </summary>
		private string oprRlId;

		/// <summary>
		/// 검증 결과
		/// </summary>
		private string verfRslt;

		/// <summary>
		/// 제한 연산 관계 ID
		/// </summary>
		public string OprRlId
		{
			// This identifier pairs each verification result with the LimitGrpVO entry sent in the
			// request, so keep the two property names matching.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oprRlId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oprRlId = value;
			}
		}

		/// <summary>
		/// 검증 결과
		/// </summary>
		public string VerfRslt
		{
			// The result is kept as the raw string from the reply; callers compare it as text, not
			// as a parsed flag.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return verfRslt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				verfRslt = value;
			}
		}

		/// <summary>
		/// Both fields start null and are set only by deserialization or by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LimitGrpVerifyVO()
		{
		}
	}

	/// <summary>
	/// 제한그룹 VO
	/// </summary>
	public class LimitGrpVO
	{
		/// <summary>
		/// 제한연산관계ID
		/// </summary>
		private string oprRlId;

		/// <summary>
		/// 제한연산관계ID
		/// </summary>
		public string OprRlId
		{
			// Only the identifier is sent per group; the reply returns one LimitGrpVerifyVO per
			// identifier to report the result.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oprRlId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oprRlId = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LimitGrpVO()
		{
		}
	}

	/// <summary>
	/// 거래대상정보 요청 DTO
	/// </summary>
	public class RequestA0541ET60 : RequestMsgBodyEntity
	{
		/// <summary>
		/// 사업장관리번호
		/// </summary>
		private string stmAhnId;

		/// <summary>
		/// 고객ID
		/// </summary>
		private string cstId;

		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		private string empeIdLandNm;

		/// <summary>
		/// 사업자ID
		/// </summary>
		private string pdId;

		/// <summary>
		/// 제한그룹
		/// </summary>
		private List<LimitGrpVO> limitGrp;

		/// <summary>
		/// 사업장관리번호
		/// </summary>
		public string StmAhnId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stmAhnId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				stmAhnId = value;
			}
		}

		/// <summary>
		/// 고객ID
		/// </summary>
		public string CstId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cstId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cstId = value;
			}
		}

		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		public string EmpeIdLandNm
		{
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
		/// 사업자ID
		/// </summary>
		public string PdId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pdId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pdId = value;
			}
		}

		/// <summary>
		/// 제한그룹
		/// </summary>
		public List<LimitGrpVO> LimitGrp
		{
			// Stored by reference, so later edits to the caller's list before sending change what
			// goes into the request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return limitGrp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				limitGrp = value;
			}
		}

		/// <summary>
		/// LimitGrp starts null, so callers must assign a list before adding groups to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET60()
		{
		}
	}

	/// <summary>
	/// 제한 그룹 정보 검증
	/// </summary>
	public class ResponseA0541ET60 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// 제한 그룹 검증 결과 리스트
		/// </summary>
		private List<LimitGrpVerifyVO> limitGrp;

		/// <summary>
		/// 제한 그룹 검증 결과 리스트
		/// </summary>
		public List<LimitGrpVerifyVO> LimitGrp
		{
			// Null when the reply has no verification list; check before iterating.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return limitGrp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				limitGrp = value;
			}
		}

		/// <summary>
		/// Results arrive only through deserialization, so a freshly built instance holds no list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET60()
		{
		}
	}
}
