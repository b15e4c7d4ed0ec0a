/*
 * Declares the penalty options of a settings object: six integer penalties and one flag. Each can
 * be read and written on the native object. No range is checked on the managed side; values pass
 * through as given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[TypeLibType(4288), Guid("87EFE831-B168-47EF-B4EA-A4A833662A9B"), ComImport]
	public interface ITmOptionsPenalties
	{
		/// <summary>
		/// DispIds 1 to 7 identify these properties to late-bound callers. On each setter, [In]
		/// means the value flows only toward the native object.
		/// </summary>
		[DispId(1)]
		int FormattingMismatch
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		int AttributeMismatch
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		int MultipleTranslations
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		int PlaceableMismatch
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		int Alignment
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		int MachineTranslation
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In]
			set;
		}

		/// <summary>
		/// The only bool in this group, and like the others it is set directly on the native
		/// object.
		/// </summary>
		[DispId(7)]
		bool ApplyPlaceablePenaltyOnSourceTagDifference
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}
	}
}
