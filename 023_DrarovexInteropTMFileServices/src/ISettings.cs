/*
 * Declares the COM settings object, which can be saved to or loaded from a named file. It also
 * hands out three option groups: penalties, substitutions and translated-text colours. Each getter
 * returns an interface pointer to the native group, and values are read or changed through that
 * group's own properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[TypeLibType((short)4288), Guid("80DD8DC3-B416-11D5-A59F-005056D68745"), ComImport]
	public interface ISettings
	{
		/// <summary>
		/// TypeLibFunc(64) hides Save and Load in the type library, but they stay callable from
		/// managed code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(64), DispId(1)]
		void Save([MarshalAs(UnmanagedType.BStr), In] string FileName);

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(64)]
		void Load([MarshalAs(UnmanagedType.BStr), In] string FileName);

		[DispId(6)]
		ITmOptionsPenalties Penalties
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		ITmOptionsSubstitutions Substitutions
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(8)]
		ITmOptionsTranslatedTextColours TranslatedTextColours
		{
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
