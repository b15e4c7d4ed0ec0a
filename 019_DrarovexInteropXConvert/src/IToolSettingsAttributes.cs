/*
 * Declares the managed view of a hidden COM dual interface for tool-setting attributes: creation
 * date, creation tool, tool version and a custom string, plus the underlying DOM attribute map.
 * Each of these is both readable and writable through the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Drarovex.Interop.XConvert
{
    [Guid("0CDCD39E-5CB7-11D4-91B5-00C04F685342")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IToolSettingsAttributes : IAttributesBase
    {
        /// <summary>
        /// Getter and setter share DispId 100, as a COM property get/put pair does. IDispatch tells
        /// them apart by invoke kind.
        /// </summary>
        [DispId(100)]
        NamedNodeMap DomAttributes {[MethodImpl(MethodImplOptions.InternalCall)][DispId(100)][return: MarshalAs(UnmanagedType.Interface)] get;[MethodImpl(MethodImplOptions.InternalCall)][DispId(100)][param: MarshalAs(UnmanagedType.Interface), In] set;}

        /// <summary>
        /// DateTime crosses COM as an OLE Automation DATE in both directions.
        /// </summary>
        [DispId(1)]
        DateTime CreationDate { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] set;}

        [DispId(2)]
        string CreationTool { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(3)]
        string CreationToolVersion { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param: In, MarshalAs(UnmanagedType.BStr)] set;}

        [DispId(4)]
        string Custom { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][param: In, MarshalAs(UnmanagedType.BStr)] set;}
    }
}
