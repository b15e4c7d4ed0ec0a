namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("AAA73E69-0BD1-4B3E-B08D-2CD3DF2B616B")]
    [TypeLibType((short) 4304)]
    [ComImport]
    public interface IFileTypeDefinition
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
    }
}
