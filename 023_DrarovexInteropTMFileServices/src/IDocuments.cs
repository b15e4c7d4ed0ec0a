namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The DispIds 3 to 5 and -4 here are the slots DocumentsClass binds to; changing one breaks
    /// late-bound callers.
    /// </summary>
    [TypeLibType((short) 4304)]
    [Guid("B713FB63-BD49-11D5-A5A3-00B0D0237803")]
    [ComImport]
    public interface IDocuments : System.Collections.IEnumerable
    {
        /// <summary>
        /// new hides IEnumerable.GetEnumerator so the COM enumerator is marshalled through the
        /// EnumeratorToEnumVariant marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Document Add([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] Document pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
    }
}
