/*
 * Declares runtime callable wrappers for four COM classes of the tag editor: a message view, a
 * plug-in manager, a plug-in collection and a text selection. Each class is marked ComImport with
 * a GUID, so creating one with new asks COM for the object with that CLSID, and every member is
 * extern InternalCall, so each call is forwarded by the runtime to the COM object rather than run
 * as managed code. ClassInterfaceType.None means no class interface is generated; callers reach
 * the members through the interfaces each class lists. The DispIds given here match those on the
 * matching interfaces, and late-bound IDispatch callers find members by them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Drarovex.Interop.TagEditor
{
  /// <summary>
  /// Wrapper for the message view COM object; it has no managed state, so every property read or
  /// method call is a round trip to the COM object.
  /// </summary>
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("0E7BA9E4-C26E-11D5-8925-00B0D0777F8B")]
  public class MessageViewClass : IMessageView, MessageView {
    /// <summary>
    /// Both getters return COM interface pointers wrapped as managed objects, giving the way back
    /// from the view to the application and to the owning document.
    /// </summary>
    public virtual extern Application Application { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    public virtual extern Document Parent { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Visible and FiltersEnabled are read and written on the COM side, so a set takes effect on
    /// the object itself and not on any managed copy.
    /// </summary>
    public virtual extern bool Visible { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    public virtual extern bool FiltersEnabled { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

    /// <summary>
    /// Returns the view's message collection as an interface from the separate MessageCollection
    /// interop namespace, so callers need that interop assembly as well.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern Drarovex.Interop.MessageCollection.Messages GetMessages();

    /// <summary>
    /// Replaces the view's message collection with the one passed in, which is marshaled as an
    /// interface pointer; how a null argument is handled is decided by the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetMessages([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.MessageCollection.Messages NewMessages);

    /// <summary>
    /// A second get and set pair, DispIds 12 and 13, kept separate from GetMessages and
    /// SetMessages, so reading or writing one pair does not go through the other's members.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern Drarovex.Interop.MessageCollection.Messages GetVisibleMessages();

    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetVisibleMessages([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.MessageCollection.Messages NewMessages);
  }

  /// <summary>
  /// Wrapper for the plug-in manager COM object, which exposes the registered plug-ins, a settings
  /// file path, a setting store and calls to register and unregister plug-ins.
  /// </summary>
  [global::System.Runtime.InteropServices.GuidAttribute("B5268DB0-25C9-408D-8593-52B9C45CCE0E")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  public class PlugInManagerClass : IPluginManager, PlugInManager {
    /// <summary>
    /// Read-only; the returned Plugins collection is itself a COM object, so its contents are read
    /// from the manager when it is enumerated or indexed.
    /// </summary>
    public virtual extern Plugins RegisteredPlugins { [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// The path crosses the boundary as a BSTR in both directions; the setter only stores a string,
    /// and any check on the path is left to the COM object.
    /// </summary>
    public virtual extern string SettingsFilePath { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    /// <summary>
    /// Returns an interface from a different interop namespace, so code using this property needs
    /// that assembly too.
    /// </summary>
    public virtual extern Garletor.Interop.ConfigurablePlugins.IPluginSettingStore SettingStore { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// LoadSettingsFile and SaveSettingsFile take no arguments and return nothing, so a failure
    /// shows up only as a COM exception raised from the call.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void LoadSettingsFile();
    
    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SaveSettingsFile();
    
    /// <summary>
    /// Registers a .NET verification plug-in from four BSTR strings, an id, a display name, an
    /// assembly name and a type name, and returns the new entry as a PlugIn interface that
    /// UnregisterPlugin can later take.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(15)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern Drarovex.Interop.TagEditor.PlugIn RegisterDotNetVerificationPlugin([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PluginId, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string PluginName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string AssemblyName, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string TypeName);
    
    /// <summary>
    /// Takes a PlugIn interface, such as one returned by RegisterDotNetVerificationPlugin, rather
    /// than an id string.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(16)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void UnregisterPlugin([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] Drarovex.Interop.TagEditor.PlugIn PlugIn);
  }

  /// <summary>
  /// Wrapper for the plug-in collection; it also implements IEnumerable, so foreach works over it
  /// through GetEnumerator.
  /// </summary>
  [global::System.Runtime.InteropServices.GuidAttribute("8298458D-FB1F-4762-A9D4-690ACDDCA6CB")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  public class PluginsClass : IPlugins, Plugins, System.Collections.IEnumerable {
    /// <summary>
    /// Indexer with DispId 0, the COM default member; the index is marshaled as a VARIANT, so any
    /// value that fits in one can be passed, and which kinds the collection accepts is up to the
    /// COM object.
    /// </summary>
    public virtual extern IPlugin this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Count is read from the COM object on each access, not cached in the wrapper.
    /// </summary>
    public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    public virtual extern Application Application { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    
    /// <summary>
    /// DispId -4 is the standard COM DISPID_NEWENUM member, and TypeLibFunc value 1 marks it
    /// restricted; the custom marshaler wraps the COM IEnumVARIANT as a managed IEnumerator, so
    /// items arrive as object and need a cast, for example to IPlugin.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
    [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
  }

  /// <summary>
  /// Wrapper for a selection in a document, addressed by paragraph and offset at both ends.
  /// </summary>
  [global::System.Runtime.InteropServices.GuidAttribute("EE673864-A6FE-11D5-8901-00B0D0777F8B")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  public class SelectionClass : ISelection, Selection {
    public virtual extern Application Application { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    public virtual extern Document Parent { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// All four position properties are read-only; the selection is moved only through MoveTo,
    /// Collapse or Normalise.
    /// </summary>
    public virtual extern int StartParagraph { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    public virtual extern int StartOffset { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    public virtual extern int EndParagraph { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    public virtual extern int EndOffset { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    /// <summary>
    /// IsEmpty and IsInverted are flags reported by the COM object; the wrapper does not derive
    /// them from the positions.
    /// </summary>
    public virtual extern bool IsEmpty { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    public virtual extern bool IsInverted { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    
    /// <summary>
    /// Only the start paragraph and offset are required; EndParagraph and EndOffset default to 0
    /// and RefersTo defaults to value 3 of teLocationType, so a call such as MoveTo(2, 5) sends 2,
    /// 5, 0, 0 and 3.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(20)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void MoveTo([global::System.Runtime.InteropServices.In] int StartParagraph, [global::System.Runtime.InteropServices.In] int StartOffset, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int EndParagraph, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int EndOffset, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue((Drarovex.Interop.MessageCollection.teLocationType)3)] Drarovex.Interop.MessageCollection.teLocationType RefersTo);

    /// <summary>
    /// Takes no arguments and acts on the selection's current position.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(21)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void ScrollIntoView();
    
    /// <summary>
    /// ToBeginning defaults to false, so a plain Collapse() passes false to the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(22)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Collapse([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool ToBeginning);
    
    /// <summary>
    /// Takes no arguments and returns nothing; any change it makes is seen only by reading the
    /// position properties again.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(23)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void Normalise();
  }
}
