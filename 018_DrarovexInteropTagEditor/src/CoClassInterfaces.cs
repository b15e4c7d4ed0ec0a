namespace Drarovex.Interop.TagEditor
{
    using System;
    using System.Runtime.InteropServices;

    // The coclass interfaces, the document collection and the events interface that the import's
    // declarations name and that were missing from it (the usual type-library import shape). Each
    // coclass interface carries the IID of its default interface.
    [ComImport, Guid("5288A7A3-EC18-4B39-870F-FAED386E85A4"), CoClass(typeof(ApplicationClass))]
    public interface Application : IApplication, _IApplicationEvents_Event { }

    /// <summary>
    /// Because of CoClass, new Document() creates DocumentClass and casts it to this interface. The
    /// GUID must stay equal to IDocument's IID.
    /// </summary>
    [ComImport, Guid("073EA2C8-B40D-11D4-87CB-00B0D0777F8B"), CoClass(typeof(DocumentClass))]
    public interface Document : IDocument { }

    /// <summary>
    /// Documents, DtdSettingsFile and PlugIn have no CoClass, so they cannot be created with new.
    /// They are reached through other objects, such as Application.Documents.
    /// </summary>
    [ComImport, Guid("D6900B1A-531A-4091-97D5-92C13C585D68")]
    public interface Documents : IDocuments { }

    [ComImport, Guid("073EA2CE-B40D-11D4-87CB-00B0D0777F8B")]
    public interface DtdSettingsFile : IDtdSettingsFile { }

    [ComImport, Guid("073EA2D0-B40D-11D4-87CB-00B0D0777F8B"), CoClass(typeof(DtdSettingsFilesClass))]
    public interface DtdSettingsFiles : IDtdSettingsFiles { }

    [ComImport, Guid("0E7BA9E3-C26E-11D5-8925-00B0D0777F8B"), CoClass(typeof(MessageViewClass))]
    public interface MessageView : IMessageView { }

    [ComImport, Guid("EE673863-A6FE-11D5-8901-00B0D0777F8B"), CoClass(typeof(SelectionClass))]
    public interface Selection : ISelection { }

    [ComImport, Guid("06C615B5-5295-46C8-A840-F2D7C792E1DE"), CoClass(typeof(PlugInManagerClass))]
    public interface PlugInManager : IPluginManager { }

    [ComImport, Guid("04FF5438-1972-40C7-93B5-1FF97A639C82"), CoClass(typeof(PluginsClass))]
    public interface Plugins : IPlugins { }

    [ComImport, Guid("C24784DD-03ED-46C5-B7FA-8F749CDF61B9")]
    public interface PlugIn : IPlugin { }

    /// <summary>
    /// The base interface is in another namespace, but this GUID must still be the IID of that
    /// default interface.
    /// </summary>
    [ComImport, Guid("B1EBD620-738B-4652-860A-305A780761FD"), CoClass(typeof(FilterInformationClass))]
    public interface FilterInformation : Garletor.Interop.ConfigurablePlugins.IFilterInformation { }

    /// <summary>
    /// The open documents. Open loads a bilingual file and makes it the active document.
    /// </summary>
    [ComImport, Guid("D6900B1A-531A-4091-97D5-92C13C585D68"), TypeLibType((short) 0x10d0)]
    public interface IDocuments
    {
        /// <summary>
        /// Late-bound callers use DispId 20. FileName goes as a BSTR. Options goes as a VARIANT and
        /// may be left out.
        /// </summary>
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options);
    }

    /// <summary>
    /// ComEventInterface makes the runtime use _IApplicationEvents_EventProvider to serve these
    /// events against the _IApplicationEvents source interface. ComVisible(false) keeps this
    /// managed-only shape out of anything exported to COM.
    /// </summary>
    [ComEventInterface(typeof(_IApplicationEvents), typeof(_IApplicationEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _IApplicationEvents_Event
    {
        /// <summary>
        /// Every event here needs a matching add_ and remove_ pair in the provider, because its
        /// explicit implementations forward to them by name.
        /// </summary>
        event _IApplicationEvents_OnBeforeOpenEventHandler OnBeforeOpen;
        event _IApplicationEvents_OnBeforeSaveBilingualEventHandler OnBeforeSaveBilingual;
        event _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler OnBeforeSaveBilingualAs;
        event _IApplicationEvents_OnBeforeSaveTargetAsEventHandler OnBeforeSaveTargetAs;
        event _IApplicationEvents_OnBeforeCloseEventHandler OnBeforeClose;
        event _IApplicationEvents_OnBeforeQuitEventHandler OnBeforeQuit;
        event _IApplicationEvents_OnAfterOpenEventHandler OnAfterOpen;
        event _IApplicationEvents_OnAfterSaveBilingualEventHandler OnAfterSaveBilingual;
        event _IApplicationEvents_OnAfterSaveTargetAsEventHandler OnAfterSaveTargetAs;
        event _IApplicationEvents_OnAfterCloseEventHandler OnAfterClose;
        event _IApplicationEvents_OnBeforeOpenFileEventHandler OnBeforeOpenFile;
        event _IApplicationEvents_OnCancelOpenEventHandler OnCancelOpen;
        event _IApplicationEvents_OnCancelOpenFileEventHandler OnCancelOpenFile;
        event _IApplicationEvents_OnCancelSaveBilingualEventHandler OnCancelSaveBilingual;
        event _IApplicationEvents_OnCancelSaveTargetAsEventHandler OnCancelSaveTargetAs;
        event _IApplicationEvents_OnCancelCloseEventHandler OnCancelClose;
        event _IApplicationEvents_OnCancelQuitEventHandler OnCancelQuit;
        event _IApplicationEvents_OnPreviewSourceEventHandler OnPreviewSource;
        event _IApplicationEvents_OnPreviewTargetEventHandler OnPreviewTarget;
        event _IApplicationEvents_OnQuitEventHandler OnQuit;
        event _IApplicationEvents_OnBeforePreviewDualEventHandler OnBeforePreviewDual;
        event _IApplicationEvents_OnBeforePreviewSourceEventHandler OnBeforePreviewSource;
        event _IApplicationEvents_OnBeforePreviewTargetEventHandler OnBeforePreviewTarget;
        event _IApplicationEvents_OnCancelPreviewDualEventHandler OnCancelPreviewDual;
        event _IApplicationEvents_OnCancelPreviewSourceEventHandler OnCancelPreviewSource;
        event _IApplicationEvents_OnCancelPreviewTargetEventHandler OnCancelPreviewTarget;
        event _IApplicationEvents_OnBeforeHideMessageEventHandler OnBeforeHideMessage;
        event _IApplicationEvents_OnAfterHideMessageEventHandler OnAfterHideMessage;
        event _IApplicationEvents_OnCancelHideMessageEventHandler OnCancelHideMessage;
    }
}
