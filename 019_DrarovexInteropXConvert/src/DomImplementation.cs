/*
 * Declares a COM dual interface with a single InternalCall method that queries feature support,
 * passing both strings as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("554CD60B-8A3F-4CCE-A5F6-01FBDE86B274")]
    public interface DomImplementation
    {
        /// <summary>
        /// A failed HRESULT from the server surfaces as an exception, not as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
        bool hasFeature([In] [MarshalAs(UnmanagedType.BStr)] string feature, [In] [MarshalAs(UnmanagedType.BStr)] string version);
    }
}
