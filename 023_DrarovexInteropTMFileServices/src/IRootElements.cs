/*
 * Declares the COM collection of IRootElement items, which managed code can index, count and walk
 * with foreach. Calls go through the native object's vtable, so member order and DispIds must
 * match its type library.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[Guid("90826566-D3B3-42FF-97C0-232AA9D65FAF"), TypeLibType(4288), ComImport]
	public interface IRootElements : IEnumerable
	{
		/// <summary>
		/// DispId 0 makes this the collection's default member. The index is sent as a VARIANT, so
		/// the native collection decides which index types it accepts.
		/// </summary>
		[DispId(0)]
		IRootElement this[[MarshalAs(UnmanagedType.Struct), In] object Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enum member. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, which is why this redeclares the inherited GetEnumerator
		/// with new.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(1), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
