using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// IFilterManager
    /// </summary>

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A"), TypeLibType((short)4304)]
    public interface IFilterManager
    {
        [DispId(2)]
        IFilterDefinitions FilterDefinitions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The getter and setter share DispId 3 and occupy two consecutive vtable slots, getter
        /// first.
        /// </summary>
        [DispId(3)]
        string FilterDefinitionsFilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// TypeLibFunc 0x40 hides this from type-library browsers only. It stays callable from
        /// .NET.
        /// </summary>
        [DispId(6)]
        int LastChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6), TypeLibFunc(0x40)] get; }
        /// <summary>
        /// Restricted and hidden like IFilterDefinitions.Detach. Although its DispId is 1, it sits
        /// fourth in the vtable, after the three properties above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1), TypeLibFunc(0x41)]
        void Detach();
        /// <summary>
        /// The file name goes in as a BSTR, so a null string reaches the COM side as a null BSTR.
        /// The result may hold more than one definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinitions MatchingFilterDefinitions([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// This returns a single definition chosen by the COM side among those that match the file
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFilterDefinition BestMatchingFilterDefinition([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// This is a method, not a property, so each call returns a collection from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFileTypeDefinitions SupportedFileTypes();
    }
}
