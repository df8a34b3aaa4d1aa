using Allemex.Communication.Msg;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET54
{
	/// <summary>
	/// 거래대상 목록 조회 요청
	/// </summary>
	public class RequestA0541ET54 : RequestMsgBodyEntity
	{
		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		private string empeIdLandNm;

		/// <summary>
		/// 고객ID
		/// </summary>
		private string cstId;

		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		public string EmpeIdLandNM
		{
			// The property name ends in "NM", so the serialized key differs from
			// TraderInfo.EmpeIdLandNm.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET54()
		{
		}
	}

	/// <summary>
	/// 거래대상 목록 조회 응답
	/// </summary>
	public class ResponseA0541ET54 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// 거래대상 그룹
		/// </summary>
		private List<TraderInfo> traderGrp;

		/// <summary>
		/// 거래대상 그룹
		/// </summary>
		public List<TraderInfo> TraderGrp
		{
			// Null when no trade partners come back, so check before binding or iterating.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return traderGrp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				traderGrp = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET54()
		{
		}
	}

	/// <summary>
	/// 조회되어진 거래대상정보 VO
	/// </summary>
	public class TraderInfo
	{
		/// <summary>
		/// 사업자대표ID/성명
		/// </summary>
		private string empeIdLandNm;

		/// <summary>
		/// 프로모션사업자명
		/// </summary>
		private string entpOprNm;

		/// <summary>
		/// 거래대상식별관계ID
		/// </summary>
		private string trdrIdntRlId;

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
		/// 프로모션사업자명
		/// </summary>
		public string EntpOprNm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return entpOprNm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				entpOprNm = value;
			}
		}

		/// <summary>
		/// 거래대상식별관계ID
		/// </summary>
		public string TrdrIdntRlId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return trdrIdntRlId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				trdrIdntRlId = value;
			}
		}

		/// <summary>
		/// 거래대상 표시명
		/// </summary>
		[JsonIgnore]
		public string TraderAlias
		{
			// Computed on every read and excluded from JSON by JsonIgnore, so it is neither sent
			// nor expected in replies.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Format string 60 must contain placeholders {0} and {1}; a missing placeholder
				// drops a value, and {2} or higher throws FormatException. Null parts format as
				// empty text.
				return string.Format(StringTable.Get(60), EmpeIdLandNm, EntpOprNm);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TraderInfo()
		{
		}
	}
}
