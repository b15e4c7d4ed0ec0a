/*
 * Declares a dual COM interface whose only member copies settings through a by-reference
 * VerificationSettings argument.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("8292C1A3-97B0-11D5-808E-0008C72528F5")]
    [ComImport]
    public interface IVerificationSettings
    {
        /// <summary>
        /// Because pVal is passed by ref, the callee can replace the caller's reference. Late-bound
        /// callers reach this method through DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Clone([MarshalAs(UnmanagedType.Interface)] ref VerificationSettings pVal);
    }
}
