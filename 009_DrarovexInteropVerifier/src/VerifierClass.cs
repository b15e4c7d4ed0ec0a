/*
 * Wraps the verifier COM coclass. Constructing it creates the COM object by its Guid, the two
 * verification calls are forwarded to that object, and progress reports come back through the
 * OnProgress event.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;



    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("8292C1AF-97B0-11D5-808E-0008C72528F5")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Drarovex.Interop.Verifier._IVerifierEvents\0\0")]
    public class VerifierClass : IVerifier, Verifier, _IVerifierEvents_Event
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void VerifyBilingual([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void VerifyOriginalTranslation([MarshalAs(UnmanagedType.BStr)] string OriginalFileName, [MarshalAs(UnmanagedType.BStr)] string TranslatedFileName);
        /// <summary>
        /// Adding a handler connects to the COM object's connection point for _IVerifierEvents, and
        /// each handler receives the Percent value the server sends.
        /// </summary>
        public virtual extern event _IVerifierEvents_OnProgressEventHandler OnProgress;
    }
}
