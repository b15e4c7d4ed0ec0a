/*
 * Declares substitution options for a settings object. Four switches cover dates, times, numbers
 * and measurements. Alongside them sit the date and time patterns, the number separators and a
 * measurement system. Each property is read and written directly on the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[Guid("83FD46A9-816C-4969-B827-1689917F6276"), TypeLibType(4288), ComImport]
	public interface ITmOptionsSubstitutions
	{
		/// <summary>
		/// The four Do switches are independent bools, and setting one does not change the others
		/// on the managed side.
		/// </summary>
		[DispId(1)]
		bool DoDates
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		bool DoTimes
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		bool DoNumbers
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		bool DoMeasurements
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Pattern strings are marshaled as BSTRs in both directions, and a setter copies the
		/// managed string into a new BSTR for the call.
		/// </summary>
		[DispId(5)]
		string ShortDatePattern
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string LongDatePattern
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(7)]
		string TimePattern
		{
			[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// tmaMeasurementSystem crosses the boundary as its underlying integer value.
		/// </summary>
		[DispId(8)]
		tmaMeasurementSystem MeasurementSystem
		{
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			[param: In]
			set;
		}

		/// <summary>
		/// The separators are strings rather than chars, so no length is enforced here.
		/// </summary>
		[DispId(9)]
		string DecimalSeparator
		{
			[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(10)]
		string GroupSeparator
		{
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
