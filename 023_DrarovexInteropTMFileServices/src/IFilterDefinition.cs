namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("A44EAC92-3E5C-4EED-B871-2016753D2775")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFilterDefinition
    {
        [DispId(1)]
        string FileTypeName
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        string FileFilterRegularExpression
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(3)]
        string Id
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        string FilePath
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            get;
        }
    }
}
