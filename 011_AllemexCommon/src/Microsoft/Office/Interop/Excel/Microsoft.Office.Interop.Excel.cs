/*
 * Adds Font to the Excel namespace as the type that Range.Font returns; its Size is a VARIANT read
 * and written through DispId 104, so callers pass and get object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
	[ComImport]
	[TypeIdentifier]
	[Guid("0002084D-0000-0000-C000-000000000046")]
	[InterfaceType(2)]
	public interface Font
	{
		[DispId(104)]
		object Size
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(104)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(104)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}
}
