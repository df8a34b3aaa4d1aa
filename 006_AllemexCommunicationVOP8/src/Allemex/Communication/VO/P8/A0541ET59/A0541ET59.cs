using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET57;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET59
{
	/// <summary>
	/// 연관회사 정보
	/// </summary>
	public class RelaCoInfo
	{
		/// <summary>
		/// customerId
		/// </summary>
		private string cstId;

		/// <summary>
		/// 회사명
		/// </summary>
		private string cstNm;

		/// <summary>
		/// customerId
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
		/// 회사명
		/// </summary>
		public string CstNm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cstNm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cstNm = value;
			}
		}

		/// <summary>
		/// Both fields start null until a reply fills them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RelaCoInfo()
		{
		}
	}

	/// <summary>
	/// 연관회사 정보 조회 요청 VO
	/// </summary>
	public class RequestA0541ET59 : RequestMsgBodyEntity
	{
		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		private string empeIdLandNm;

		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		public string EmpeIdLandNM
		{
			// The property name ends in "NM" unlike the same field elsewhere, and the serialized
			// key follows the property name.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET59()
		{
		}
	}

	/// <summary>
	/// 연관회사 정보 조회 응답 VO
	/// </summary>
	public class ResponseA0541ET59 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// 연관회사 그룹
		/// </summary>
		private List<RelaCoInfo> relaCoGrp;

		/// <summary>
		/// 연관회사 그룹
		/// </summary>
		public List<RelaCoInfo> RelaCoGrp
		{
			// May be null when no related companies come back, so check before iterating.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return relaCoGrp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				relaCoGrp = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET59()
		{
		}
	}
}
