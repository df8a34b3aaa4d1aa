/*
 * Defines a request body, derived from RequestMsgBodyEntity, that carries the strings StmAhnId,
 * CstId, EmpeIdLandNm and PdId plus lists of CmdtyARGrpVO and ProcessLimitVO. The list element
 * types come from the A0541ET14 and A0541ET17 namespaces. It has the same properties as
 * RequestA0541ET14, except that it adds StmAhnId and has no LANDNMGRP. Each property reads and
 * writes its own field with nothing in between.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET14;

namespace Allemex.Communication.VO.P8.A0541ET15
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Allemex.Communication.VO.P8.A0541ET17;

    public class RequestA0541ET15 : RequestMsgBodyEntity
    {
		/// <summary>
		/// StmAhnId is also the only value in RequestA0541ET16. ResponseA0541ET16 holds every other
		/// property declared here, together with CstNm, EntpOprNm and PdNm.
		/// </summary>
		private string stmAhnId;
		private string cstId;
		private string empeIdLandNm;
		private string pdId;
		/// <summary>
		/// Both lists are null until assigned. The setters keep the caller's reference, so the
		/// caller's later edits to that list change what this object holds.
		/// </summary>
		private List<CmdtyARGrpVO> cmdtyArGrp;
		private List<ProcessLimitVO> limitGrp;

		public RequestA0541ET15()
		{
		}

		public string StmAhnId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return stmAhnId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				stmAhnId = value;
			}
		}

		public string CstId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return cstId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				cstId = value;
			}
		}

		public string EmpeIdLandNm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return empeIdLandNm;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				empeIdLandNm = value;
			}
		}

		public string PdId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return pdId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				pdId = value;
			}
		}

		public List<CmdtyARGrpVO> CmdtyArGrp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return cmdtyArGrp;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				cmdtyArGrp = value;
			}
		}

		public List<ProcessLimitVO> LimitGrp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return limitGrp;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				limitGrp = value;
			}
		}
    }
}
