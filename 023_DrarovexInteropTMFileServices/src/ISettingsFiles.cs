/*
 * Wraps a native collection of settings files that managed code can index, count and enumerate. It
 * also changes the collection: entries are added from a file name and removed by passing back an
 * ISettingsFile object. Calls are bound through the vtable, so the declared order must match the
 * native interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[TypeLibType((short)4304), Guid("8EEE5465-7EC4-11D6-89A5-00B0D0777F8B"), ComImport]
	public interface ISettingsFiles : IEnumerable
	{
		[DispId(0)]
		ISettingsFile this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard enumerator member. The custom marshaler turns the native
		/// IEnumVARIANT into an IEnumerator for foreach.
		/// </summary>
		[TypeLibFunc(1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Returns the ISettingsFile for the added name. When InUse is omitted, false is sent.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISettingsFile Add([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] bool InUse = false);

		/// <summary>
		/// Takes the interface pointer itself rather than a path or an index, so callers pass an
		/// item obtained from this collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Remove([MarshalAs(UnmanagedType.Interface), In] ISettingsFile SettingsFile);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void RemoveFilesNotPresent();
	}
}
