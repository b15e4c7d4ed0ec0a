namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("B5BDF646-0CCD-4715-BB71-DF0B1077BD4D")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterDefinitions : System.Collections.IEnumerable
    {
        /// <summary>
        /// Indexed as a VARIANT, like IFileTypeDefinitions; what index types the server accepts is
        /// decided on its side.
        /// </summary>
        [DispId(0)]
        IFilterDefinition this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(1)]
        int Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [TypeLibFunc((short) 1)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// TypeLibFunc 65 combines hidden (1) and restricted (64), so Detach is kept out of normal
        /// browsing and scripting.
        /// </summary>
        [TypeLibFunc((short) 65)]
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Detach();
    }
}
