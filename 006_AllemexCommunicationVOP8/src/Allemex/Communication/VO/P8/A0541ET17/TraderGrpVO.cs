/*
 * Holds strings and a ProcessLimitVO list for data binding. It derives from MvvmLight's
 * ObservableObject, and most setters go through Set, which stores the value and raises
 * PropertyChanged only when it differs from the current one. Four properties, TrdrID, EntpOprID,
 * ExstIdyQotInd and LimitGrp, assign their fields directly and raise nothing, so a bound view does
 * not see later changes to them. CheckedStatus is excluded from Json.NET serialization. The three
 * ProcessLimitDesc strings notify on change, but this class never fills them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET17
{
    using System;
    using GalaSoft.MvvmLight;

    public class TraderGrpVO : ObservableObject
    {
		private string stmAhnId;
		private string trdrId;
		private string entpOprId;
		private string empeIdLandNm;
		private string entpOprNm;
		private string cstId;
		private string cstNm;
		private string pdId;
		private string pdNm;
		private string existyQotInd;
		/// <summary>
		/// LimitGrp starts null, and its setter stores the caller's list without raising
		/// PropertyChanged, so replacing the list leaves a bound view on the old one. Adding items
		/// to it also raises nothing, because List&lt;T&gt; has no change events.
		/// </summary>
		private List<ProcessLimitVO> limitGrp;
		/// <summary>
		/// checkedStatus defaults to false. It also reads false after a JSON round trip, because
		/// Json.NET ignores the CheckedStatus property.
		/// </summary>
		private bool checkedStatus;
		private string inputProcessLimitDesc;
		private string checkProcessLimitDesc;
		private string authProcessLimitDesc;

		public TraderGrpVO()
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
				// Set compares the new value with the current field. For example, setting "A" over
				// "A" stores nothing and raises no event, while "B" over "A" assigns and raises
				// PropertyChanged named StmAhnId. That name is taken from the lambda's expression
				// tree, which is built anew on every call.
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.StmAhnId), ref stmAhnId, value);
			}
		}
		/// <summary>
		/// TrdrID assigns its field directly and raises no PropertyChanged, unlike StmAhnId above.
		/// A binding to it shows only the value present when the binding last read it.
		/// </summary>
		public string TrdrID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return trdrId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				trdrId = value;
			}
		}
		public string EntpOprID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return entpOprId;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				entpOprId = value;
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
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.EmpeIdLandNm), ref empeIdLandNm, value);
			}
		}
		public string EntpOprNm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return entpOprNm;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.EntpOprNm), ref entpOprNm, value);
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
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CstId), ref cstId, value);
			}
		}
		public string CstNm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return cstNm;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CstNm), ref cstNm, value);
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
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.PdId), ref pdId, value);
			}
		}
		public string PdNm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return pdNm;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.PdNm), ref pdNm, value);
			}
		}
		/// <summary>
		/// The property is spelled ExstIdyQotInd while its field is existyQotInd. Json.NET keys the
		/// value by the property name, and this setter raises no notification.
		/// </summary>
		public string ExstIdyQotInd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return existyQotInd;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				existyQotInd = value;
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

		/// <summary>
		/// JsonIgnore makes Json.NET skip CheckedStatus when writing and reading, so it holds only
		/// in-memory state. This accessor and the three below lack the NoInlining attribute the
		/// other accessors carry.
		/// </summary>
		[JsonIgnore]
		public bool CheckedStatus
		{
			get { return checkedStatus; }
			set { Set<bool>((System.Linq.Expressions.Expression<System.Func<bool>>)(() => this.CheckedStatus), ref checkedStatus, value); }
		}

		/// <summary>
		/// Nothing in this class sets the three ProcessLimitDesc properties or derives them from
		/// LimitGrp. They change only when outside code assigns them, and each such assignment
		/// notifies bindings if the value differs.
		/// </summary>
		public string InputProcessLimitDesc
		{
			get
			{
				return inputProcessLimitDesc;
			}
			set { Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.InputProcessLimitDesc), ref inputProcessLimitDesc, value); }
		}

		public string CheckProcessLimitDesc
		{
			get
			{
				return checkProcessLimitDesc;
			}
			set
			{
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.CheckProcessLimitDesc), ref checkProcessLimitDesc, value);
			}
		}

		public string AuthProcessLimitDesc
		{
			get
			{
				return authProcessLimitDesc;
			}
			set
			{
				Set<string>((System.Linq.Expressions.Expression<System.Func<string>>)(() => this.AuthProcessLimitDesc), ref authProcessLimitDesc, value);
			}
		}
    }
}
