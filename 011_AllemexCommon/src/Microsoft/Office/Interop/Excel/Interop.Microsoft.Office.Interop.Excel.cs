using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// Embedded COM type (TypeIdentifier), so no Excel interop assembly is needed at run time.
	/// InterfaceType(2) means IDispatch, so calls bind late through DispId.
	/// </summary>
	[ComImport]
	[Guid("0002087A-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Dialog
	{
		/// <summary>
		/// Show takes up to 30 optional VARIANT arguments. Omitted ones are passed as missing, so
		/// each dialog uses its defaults. The result says whether the user confirmed.
		/// </summary>
		[DispId(496)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Show([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg1, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg2, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg3, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg4, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg5, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg6, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg7, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg8, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg9, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg10, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg11, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg12, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg13, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg14, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg15, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg16, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg17, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg18, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg19, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg20, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg21, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg22, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg23, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg24, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg25, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg26, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg27, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg28, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg29, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg30);
	}

	/// <summary>
	/// The workbook's built-in dialog collection, indexed by XlBuiltInDialog.
	/// </summary>
	[ComImport]
	[Guid("00020879-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Dialogs
	{
		/// <summary>
		/// DispId 0 is the default member, which lets the indexer map to Dialogs(Index).
		/// </summary>
		[DispId(0)]
		[IndexerName("_Default")]
		Dialog this[[In] XlBuiltInDialog Index]
		{
			// Each get goes through IDispatch and returns the dialog as a COM interface.
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
