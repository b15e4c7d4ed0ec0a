using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// Find Primary Font for the given locale. Optionally locate a preferred font.
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType((short)4288), Guid("A4CDD860-F12D-4C06-B138-3A8966516F21")]
    public interface IFindFont
    {
        /// <summary>
        /// The locale is passed as a plain Windows LCID integer. SuggestedFontName is an optional
        /// preference, and the chosen name comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FontForLocale([In] int Lcid, [In, MarshalAs(UnmanagedType.BStr)] string SuggestedFontName);
    }
}
