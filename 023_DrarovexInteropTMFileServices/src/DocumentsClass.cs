namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Coclass for the documents collection; ClassInterface 0 means no class interface is
    /// generated, so every call goes through IDocuments and the member order and DispIds here must
    /// match that interface exactly.
    /// </summary>
    [ClassInterface((short) 0)]
    [Guid("B713FB64-BD49-11D5-A5A3-00B0D0237803")]
    [ComImport]
    public class DocumentsClass : IDocuments, Documents, System.Collections.IEnumerable
    {
        /// <summary>
        /// TypeLibFunc 1 hides the enumerator from type browsers; it is still the member that
        /// foreach calls.
        /// </summary>
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Document Add([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Interface)] Document pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();
    }
}
