/*
 * Declares a COM plug-in contract, called through its IUnknown vtable. The plug-in receives an
 * IApplication object and a user-activation flag on connection, and is notified later when it is
 * disconnected.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;



    [Guid("D1B31D70-AD2C-11D5-8908-00B0D0777F8B")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface ITagEditorPlugIn
    {
        /// <summary>
        /// The vtable slot order follows the declaration order, so OnConnection must stay before
        /// OnDisconnection. By default, the bool values marshal as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnConnection([In, MarshalAs(UnmanagedType.Interface)] IApplication TagEditor, [In] bool ActivatedByUser);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDisconnection([In] bool DeactivatedByUser);
    }
}
