namespace Drarovex.Interop.XConvert
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Attributes of one segment. DomAttributes is declared before Lang to match the vtable slot
    /// order.
    /// </summary>
    [ComImport, TypeLibType(0x10d0), Guid("4BF78811-9810-11D5-88EF-00B0D0777F8B")]
    public interface ITuvAttributes : IAttributesBase
    {
        /// <summary>
        /// This property has both a setter and a getter. The setter comes first, and that order is
        /// part of the vtable layout.
        /// </summary>
        [DispId(100)]
        NamedNodeMap DomAttributes { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A BSTR in both directions. Here the getter is declared before the setter.
        /// </summary>
        [DispId(1)]
        string Lang { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
