/*
 * Declares a slice of the Excel COM object model as IDispatch interfaces, which are resolved by
 * name or DispId at run time. Application leads to Workbooks.Open and then to a Workbook, whose
 * Worksheets indexer returns an object that must be cast to Worksheet to reach PageSetup and
 * Range. Application.Dialogs, indexed by XlBuiltInDialog, yields a Dialog to Show.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// Dialog has one Show method taking thirty optional arguments, each marshaled as a VARIANT, so
	/// callers pass only the leading ones they need.
	/// </summary>
	[ComImport]
	[Guid("0002087A-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Dialog
	{
		/// <summary>
		/// The DispId fixes the IDispatch member id used for Show, so the call doesn't depend on a
		/// name lookup.
		/// </summary>
		[DispId(496)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Show([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg1, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg2, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg3, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg4, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg5, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg6, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg7, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg8, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg9, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg10, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg11, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg12, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg13, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg14, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg15, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg16, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg17, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg18, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg19, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg20, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg21, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg22, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg23, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg24, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg25, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg26, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg27, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg28, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg29, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg30);
	}

	[ComImport]
	[Guid("00020879-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Dialogs
	{
		/// <summary>
		/// DispId 0 is the default member, so the C# indexer maps onto the collection's default
		/// property.
		/// </summary>
		[DispId(0)]
		[IndexerName("_Default")]
		Dialog this[[In] XlBuiltInDialog Index]
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
	/// Excel application (late bound through IDispatch by member name; only the members PrintHelper uses).
	/// </summary>
	[ComImport]
	[Guid("000208D5-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	[CoClass(typeof(ApplicationClass))]
	public interface Application
	{
		Application Application { get; }
		bool Visible { get; set; }
		Workbooks Workbooks { get; }
		Window ActiveWindow { get; }
		bool AlertBeforeOverwriting { get; set; }
		bool DisplayAlerts { get; set; }
		bool DisplayInfoWindow { get; set; }
		XlWindowState WindowState { get; set; }
		Dialogs Dialogs { get; }
		/// <summary>
		/// Quit does not release the managed COM references held to Excel objects; the caller has
		/// to release those.
		/// </summary>
		void Quit();
	}

	/// <summary>
	/// The Excel.Application coclass; new Application() creates it through COM.
	/// </summary>
	[ComImport]
	[Guid("00024500-0000-0000-C000-000000000046")]
	public class ApplicationClass
	{
	}

	[ComImport]
	[Guid("000208DB-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Workbooks
	{
		/// <summary>
		/// Only the file name is declared, so Excel's other Open options cannot be passed through
		/// this interface.
		/// </summary>
		Workbook Open(string Filename);
	}

	[ComImport]
	[Guid("000208DA-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Workbook
	{
		Sheets Worksheets { get; }
		/// <summary>
		/// None of the three arguments is optional here, so callers must supply all of them, using
		/// Type.Missing for any they leave unset.
		/// </summary>
		void Close(object SaveChanges, object Filename, object RouteWorkbook);
	}

	[ComImport]
	[Guid("000208D7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Sheets
	{
		/// <summary>
		/// Index is object so it can carry a number or a sheet name, and the result is object, so
		/// callers cast it to Worksheet.
		/// </summary>
		[DispId(0)]
		[IndexerName("_Default")]
		object this[object Index] { get; }
	}

	[ComImport]
	[Guid("000208D8-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Worksheet
	{
		Application Application { get; }
		PageSetup PageSetup { get; }
		/// <summary>
		/// Columns, Rows and Cells all return Range, so the same Font, WrapText,
		/// HorizontalAlignment and AutoFit members work on each.
		/// </summary>
		Range Columns { get; }
		Range Rows { get; }
		Range Cells { get; }
	}

	[ComImport]
	[Guid("000208B4-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface PageSetup
	{
		/// <summary>
		/// Zoom and the FitToPages pair are object-typed so any VARIANT value, not only a number,
		/// can pass through.
		/// </summary>
		object Zoom { get; set; }
		object FitToPagesWide { get; set; }
		object FitToPagesTall { get; set; }
		XlPageOrientation Orientation { get; set; }
		double TopMargin { get; set; }
		double BottomMargin { get; set; }
		double LeftMargin { get; set; }
		double RightMargin { get; set; }
		bool PrintGridlines { get; set; }
	}

	[ComImport]
	[Guid("00020846-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Range
	{
		Font Font { get; }
		object WrapText { get; set; }
		object HorizontalAlignment { get; set; }
		object AutoFit();
	}

	[ComImport]
	[Guid("00020893-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(2)]
	public interface Window
	{
		bool DisplayGridlines { get; set; }
	}

	/// <summary>
	/// Each enum carries one Excel constant whose number is passed to Excel unchanged, so the
	/// values must stay exactly as written.
	/// </summary>
	public enum XlPageOrientation
	{
		xlLandscape = 2
	}

	public enum XlWindowState
	{
		xlNormal = -4143
	}

	public enum XlBuiltInDialog
	{
		xlDialogPrint = 8
	}
}
