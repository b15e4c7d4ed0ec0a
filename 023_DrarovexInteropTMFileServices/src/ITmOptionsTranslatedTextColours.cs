/*
 * Declares three read-write colour choices: one for source text and two for target text, split
 * into exact and fuzzy matches. Each is held as a tmaTranslatedTextColour value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.TMFileServices
{
	[Guid("9D3FFC37-74FB-4C9E-A3D7-0A1B21E9E0EE"), TypeLibType(4288), ComImport]
	public interface ITmOptionsTranslatedTextColours
	{
		/// <summary>
		/// Enum values cross as their underlying integer, and the setter's [In] passes the value
		/// only toward the native object.
		/// </summary>
		[DispId(1)]
		tmaTranslatedTextColour SourceColour
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		tmaTranslatedTextColour TargetColourExactMatch
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(3)]
		tmaTranslatedTextColour TargetColourFuzzyMatch
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}
	}
}
