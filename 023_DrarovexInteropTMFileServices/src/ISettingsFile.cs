/*
 * Describes one settings file: its path, descriptive name, root element text, in-use and default
 * flags, its manager, and its root elements collection. Only InUse has a setter; every other
 * property is read-only. Each property is fetched from the native object when read.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	/// <summary>
	/// DefaultMember together with DispId 0 makes Path the value that late-bound callers get when
	/// they read the object itself.
	/// </summary>
	[TypeLibType(4304), DefaultMember("Path")]
	[Guid("8EEE5467-7EC4-11D6-89A5-00B0D0777F8B"), ComImport]
	public interface ISettingsFile
	{
		[DispId(0)]
		string Path
		{
			[DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1)]
		string DescriptiveName
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		string RootElement
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// InUse is the only writable member here. The [In] on the setter means the value flows
		/// only toward the native object.
		/// </summary>
		[DispId(3)]
		bool InUse
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		bool IsDefault
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		IManager Manager
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the IRootElements collection, which is indexed by VARIANT and enumerated through
		/// its own marshaled enumerator.
		/// </summary>
		[DispId(6)]
		IRootElements RootElements
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
