using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET57;
using Allemex.Communication.VO.P8.A0541ET59;
using Allemex.Communication.VO.P8.A0541ET60;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0541ET61
{
	/// <summary>
	/// Data about the Project
	/// </summary>
	public class PDGRP
	{
		/// <summary>
		/// Limit Operation Relation ID
		/// </summary>
		private string oprRlId;

		/// <summary>
		/// Business partner Policy Operation List
		/// </summary>
		private List<EntpOpr> oprList;

		/// <summary>
		/// Limit Operation Relation ID
		/// </summary>
		public string OprRlID
		{
			// The getter hands back the stored list reference itself, so callers that add or
			// remove items change this group's contents directly.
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
		/// Business partner Policy Operation List
		/// </summary>
		public List<EntpOpr> OprList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oprList;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oprList = value;
			}
		}

		/// <summary>
		/// Parameterless constructor leaves both fields null; a deserializer fills them from the
		/// reply body, and a group with no operations may keep OprList null rather than empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PDGRP()
		{
		}
	}

	/// <summary>
	/// Request about information about the project to lookup.
	/// </summary>
	public class RequestA0541ET61 : RequestMsgBodyEntity
	{
		/// <summary>
		/// Customer ID
		/// </summary>
		private string cstId;

		/// <summary>
		/// Promotion Program ID
		/// </summary>
		private string pdId;

		/// <summary>
		/// Limit Operation Relation ID
		/// </summary>
		private string oprRlId;

		/// <summary>
		/// Customer ID
		/// </summary>
		public string CstID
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
		/// Promotion Program ID
		/// </summary>
		public string PDID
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
		/// Limit Operation Relation ID
		/// </summary>
		public string OprRlID
		{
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
		/// All three identifiers start null; any left unset stay null in the request body unless
		/// the serializer settings skip nulls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RequestA0541ET61()
		{
		}
	}

	/// <summary>
	/// Response data on information about the project to lookup.
	/// </summary>
	public class ResponseA0541ET61 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// Project group list
		/// </summary>
		private List<PDGRP> pdGrp;

		/// <summary>
		/// Project group list
		/// </summary>
		public List<PDGRP> PDGRP
		{
			// May be null when the reply carries no project group list, so iterate only after a
			// null check.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pdGrp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pdGrp = value;
			}
		}

		/// <summary>
		/// The list is not created here, so an empty reply and a missing list can both leave PDGRP
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResponseA0541ET61()
		{
		}
	}
}
