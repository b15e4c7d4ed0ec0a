namespace Drarovex.Interop.XConvert;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Interface IDrarovexTagFormatter
/// </summary>
[ComImport]
[TypeLibType((short)4304)]
[Guid("AB2AB41F-94EA-413A-BFC5-3F4A2E0FEFE2")]
public interface IDrarovexTagFormatter
{

    /// <summary>
    /// Sub Remove Formatting
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveFormatting();

    /// <summary>
    /// Sub Apply Formatting
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ApplyFormatting([In, Optional, MarshalAs(UnmanagedType.BStr)] string SettingsFilePath);

    /// <summary>
    /// Sub Apply Xunit Colouring
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ApplyXunitColouring([In, ComAliasName("stdole.OLE_COLOR")] uint XunitColour);
}
