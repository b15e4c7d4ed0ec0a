/*
 * Wraps a COM settings coclass identified by its Guid, and forwards Clone to the underlying COM
 * object because Clone has no managed body.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;



    [Guid("8292C1AD-97B0-11D5-808E-0008C72528F5")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class VerificationSettingsClass : IVerificationSettings, VerificationSettings
    {
        /// <summary>
        /// ClassInterfaceType.None means no class interface is generated, so callers go through the
        /// implemented interfaces. DispId 5 must match IVerificationSettings.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([MarshalAs(UnmanagedType.Interface)] ref VerificationSettings pVal);
    }
}
