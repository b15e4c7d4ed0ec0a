namespace Drarovex.Interop.XConvert;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface IDrarovexTagFile
/// </summary>
[ComImport]
[TypeLibType((short)4304)]
[Guid("3901FE3A-01AC-4EA9-AB2D-A39BD6669CA9")]
public interface IDrarovexTagFile
{

    /// <summary>
    /// Sub Open
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DtdSettingsFileName, [In, Optional] int Lcid);

    /// <summary>
    /// Sub Save As Drarovex Tag Raw
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsDrarovexTagRaw([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// Sub Save As Rtf
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsRtf([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// Sub Save As Bif
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsBif([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// Sub Save As Target
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsTarget([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// Sub Save As Source
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveAsSource([In, MarshalAs(UnmanagedType.BStr)] string FileName);

    /// <summary>
    /// Sub Open Workbench Rtf
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc((short)0x40)]
    void OpenWorkbenchRtf([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string OriginalFiletype, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DtdSettingsFileName, [In, Optional] int SourceLcid, [In, Optional] int TargetLcid, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OriginalFileName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string OriginalEncoding, [In, Optional, MarshalAs(UnmanagedType.BStr)] string PluginInfo);

    /// <summary>
    /// Sub Open With Filter
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OpenWithFilter([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] IFilterDefinition FilterDefinition, [In, Optional] int Lcid);
}
