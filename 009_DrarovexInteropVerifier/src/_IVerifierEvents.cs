/*
 * Declares the pure-dispatch event interface that the verifier coclass calls back on, with a
 * single progress notification carrying an integer percentage.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8292C1AE-97B0-11D5-808E-0008C72528F5")]
    [ComImport]
    public interface _IVerifierEvents
    {
        /// <summary>
        /// Callbacks arrive by DispId 1, not by vtable slot, so this id must stay 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnProgress(int Percent);
    }
}
