/*
 * Declares a creatable COM class whose Guid acts as its CLSID, so constructing it asks COM for the
 * object. FontForLocale forwards a 32-bit locale ID and a suggested font name, and returns a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("D82A6070-51A1-499E-89B5-1D798C355316")]
    public class FindFontClass : IFindFont, FindFont
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FontForLocale([MarshalAs(UnmanagedType.I4), In] int Lcid, [In][MarshalAs(UnmanagedType.BStr)] string SuggestedFontName);
    }
}
