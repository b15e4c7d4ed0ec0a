/*
 * Declares the COM interfaces of the tag editor as seen from managed code: a filter manager, a
 * plug-in manager, and the plug-in contracts for message filters, tag editor plug-ins, file-type
 * specific plug-ins and verification plug-ins. Every interface is ComImport, so the runtime lays
 * out its vtable from the members in the order they are declared here; reordering, adding or
 * removing a member shifts later slots and makes calls land on the wrong COM method. The plug-in
 * interfaces use InterfaceType 1, InterfaceIsIUnknown, so they are bound by vtable only and carry
 * no DispIds. Types such as Messages come from the MessageCollection interop namespace imported
 * above.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using Drarovex.Interop.MessageCollection;

namespace Drarovex.Interop.TagEditor
{
/// <summary>
/// Has no InterfaceType attribute, so it is treated as a dual interface; its vtable follows the
/// declaration order here (DispIds 2, 3, 6, 1, 4, 5, 7), not the DispId order, and only late-bound
/// callers use the DispIds.
/// </summary>
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
[global::System.Runtime.InteropServices.GuidAttribute("8F63BC55-04FF-4C15-B542-CD1C2C5AF90A")]
public interface IFilterManager {

  /// <summary>
  /// Read-only; returns the full set of filter definitions as an interface pointer.
  /// </summary>
  [global::System.Runtime.InteropServices.DispIdAttribute(2)]
  IFilterDefinitions FilterDefinitions {

    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    get;
  }

  /// <summary>
  /// The path is passed as a BSTR both ways; the setter only hands the string to the COM object.
  /// </summary>
  [global::System.Runtime.InteropServices.DispIdAttribute(3)]
  string FilterDefinitionsFilePath {

    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    get;

    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    set;
  }
  
  /// <summary>
  /// TypeLibFunc value 64 marks the getter hidden in the type library; it is still callable from
  /// managed code through this interface.
  /// </summary>
  [global::System.Runtime.InteropServices.DispIdAttribute(6)]
  int LastChanged {
    
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    get;
  }
  
  /// <summary>
  /// TypeLibFunc value 65 adds the restricted flag to hidden; it takes no arguments and its slot
  /// sits after LastChanged in the vtable because of declaration order.
  /// </summary>
  [global::System.Runtime.InteropServices.DispIdAttribute(1)]
  [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(65)))]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void Detach();
  
  /// <summary>
  /// Takes a file name and returns a collection of definitions, while BestMatchingFilterDefinition
  /// below takes the same argument and returns a single definition; how matches are chosen and
  /// ranked is done by the COM object.
  /// </summary>
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
  [global::System.Runtime.InteropServices.DispIdAttribute(4)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  IFilterDefinitions MatchingFilterDefinitions([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
  
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
  [global::System.Runtime.InteropServices.DispIdAttribute(5)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  IFilterDefinition BestMatchingFilterDefinition([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
  
  /// <summary>
  /// A method rather than a property, so each call asks the COM object for the file type
  /// definitions again.
  /// </summary>
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
  [global::System.Runtime.InteropServices.DispIdAttribute(7)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  IFileTypeDefinitions SupportedFileTypes();
}

/// <summary>
/// Vtable-only interface with a single method that takes a Messages collection and returns a
/// Messages collection; because it is InterfaceIsIUnknown, the GUID and method order must match the
/// COM definition exactly.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("8B58AFD1-B8FC-11D5-8914-00B0D0777F8B")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(256)))]
public interface IMessageFilterPlugIn {
  
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  Drarovex.Interop.MessageCollection.Messages ApplyFilter([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.MessageCollection.Messages ToFilter);
}

/// <summary>
/// Same members and DispIds as PlugInManagerClass, which implements it; the declaration order here
/// (DispIds 10, 11, 14, 12, 13, 15, 16) sets the vtable slots, so it must not be sorted by DispId.
/// </summary>
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
[global::System.Runtime.InteropServices.GuidAttribute("06C615B5-5295-46C8-A840-F2D7C792E1DE")]
public interface IPluginManager {

  [global::System.Runtime.InteropServices.DispIdAttribute(10)]
  Drarovex.Interop.TagEditor.Plugins RegisteredPlugins { [global::System.Runtime.InteropServices.DispIdAttribute(10)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

  [global::System.Runtime.InteropServices.DispIdAttribute(11)]
  string SettingsFilePath { [global::System.Runtime.InteropServices.DispIdAttribute(11)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.InteropServices.DispIdAttribute(11)] [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

  [global::System.Runtime.InteropServices.DispIdAttribute(14)]
  Garletor.Interop.ConfigurablePlugins.IPluginSettingStore SettingStore { [global::System.Runtime.InteropServices.DispIdAttribute(14)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
  
  [global::System.Runtime.InteropServices.DispIdAttribute(12)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void LoadSettingsFile();
  
  [global::System.Runtime.InteropServices.DispIdAttribute(13)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void SaveSettingsFile();
  
  [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
  [global::System.Runtime.InteropServices.DispIdAttribute(15)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  Drarovex.Interop.TagEditor.PlugIn RegisterDotNetVerificationPlugin([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PluginId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PluginName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string AssemblyName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string TypeName);
  
  [global::System.Runtime.InteropServices.DispIdAttribute(16)]
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void UnregisterPlugin([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.PlugIn PlugIn);
}

/// <summary>
/// Inherits ITagEditorPlugIn but declares OnConnection and OnDisconnection again, because a
/// ComImport interface's vtable is built from its own members only; the two must stay first and in
/// this order so that OnQuerySupportsFileType takes the slot after them.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("8B58AFD0-B8FC-11D5-8914-00B0D0777F8B")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(256)))]
public interface ITagEditorFileTypeSpecificPlugIn : ITagEditorPlugIn {
  
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  bool OnConnection([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.TagEditor.Application TagEditor, [global::System.Runtime.InteropServices.InAttribute()] bool ActivatedByUser);
  
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void OnDisconnection([global::System.Runtime.InteropServices.InAttribute()] bool DeactivatedByUser);
  
  /// <summary>
  /// Receives a teOriginalFileType value and returns a bool to say whether the plug-in takes that
  /// file type.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  bool OnQuerySupportsFileType([global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.teOriginalFileType FileType);
}

/// <summary>
/// Base plug-in contract with two calls, OnConnection receiving the application interface and a
/// flag for user activation, and OnDisconnection receiving a flag for user deactivation.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("D1B31D70-AD2C-11D5-8908-00B0D0777F8B")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(256)))]
public interface ITagEditorPlugIn {
  
  /// <summary>
  /// Returns a bool to the caller; the TagEditor argument is an interface pointer to the running
  /// application.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  bool OnConnection([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.Application TagEditor, [global::System.Runtime.InteropServices.InAttribute()] bool ActivatedByUser);
  
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void OnDisconnection([global::System.Runtime.InteropServices.InAttribute()] bool DeactivatedByUser);
}

/// <summary>
/// Vtable-only verification contract with two calls, CanVerify and then Verify, each taking the
/// Document interface.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("C2A3C340-B6A7-11D5-8911-00B0D0777F8B")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(1)))]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(256)))]
public interface IVerificationPlugIn {
  
  /// <summary>
  /// Returns a bool for the given document and leaves it unchanged as far as this signature goes.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  bool CanVerify([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.Document Document);
  
  /// <summary>
  /// Returns nothing, so any result can only reach the caller through the Document or the Errors
  /// collection it is handed, both passed in as interface pointers.
  /// </summary>
  [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  void Verify([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.Document Document, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.MessageCollection.Messages Errors);
}
}
