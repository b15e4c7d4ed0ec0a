/*
 * Declares a COM plug-in contract, called through its IUnknown vtable. A caller first asks whether
 * an IDocument can be checked, then passes that document with a Messages collection to receive the
 * errors found.
 */
namespace Drarovex.Interop.Verifier
{
    using Drarovex.Interop.MessageCollection;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C2A3C340-B6A7-11D5-8911-00B0D0777F8B")]
    [ComImport]
    public interface IVerificationPlugIn
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanVerify([In, MarshalAs(UnmanagedType.Interface)] IDocument Document);
        /// <summary>
        /// A failing HRESULT from the plug-in surfaces here as a .NET exception, not as a return
        /// value. The declaration order must match the server's vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Verify([In, MarshalAs(UnmanagedType.Interface)] IDocument Document, [In, MarshalAs(UnmanagedType.Interface)] Messages Errors);
    }
}
