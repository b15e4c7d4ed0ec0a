/*
 * Custom IUnknown-based COM interface, so calls go through the vtable rather than IDispatch.
 * SetParameters passes four integers in and GetParameters reads four integers back out.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("87C8D4A3-449C-4FEF-A89D-A0BC7701B0CD"), ComImport, TypeLibType((short) 0x100), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRunStatus
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }
}
