/*
 * Declares a dual COM interface that checks either one bilingual file or a pair of original and
 * translated files, each given by file name.
 */
namespace Drarovex.Interop.Verifier
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    [Guid("8292C1A7-97B0-11D5-808E-0008C72528F5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IVerifier
    {
        /// <summary>
        /// File names travel as BSTR strings. Late-bound callers select these two methods by
        /// DispIds 5 and 6, so those numbers must match the COM server.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VerifyBilingual([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VerifyOriginalTranslation([MarshalAs(UnmanagedType.BStr)] string OriginalFileName, [MarshalAs(UnmanagedType.BStr)] string TranslatedFileName);
    }
}
