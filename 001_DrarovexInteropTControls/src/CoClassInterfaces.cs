namespace Drarovex.Interop.TControls {
    using System;
    using System.Runtime.InteropServices;

    // Coclass interfaces and events interfaces that the import's *Class declarations and members
    // name and that were missing from it (the usual type-library import shape: a coclass interface
    // carries its default interface's Guid and points at its class).

    [ComImport, Guid("D0D15D32-EA2C-11D3-9483-00C04F68533C"), CoClass(typeof(HtmlListUiClass))]
    public interface HtmlListUi : IHtmlListUi { }

    [ComImport, Guid("D0D15D2C-EA2C-11D3-9483-00C04F68533C"), CoClass(typeof(HtmlListClass))]
    public interface HtmlList : IHtmlList, _IHtmlListEvents_Event { }

    [ComImport, Guid("D0D15D36-EA2C-11D3-9483-00C04F68533C"), CoClass(typeof(HtmlListItemsClass))]
    public interface HtmlListItems : IHtmlListItems { }

    [ComImport, Guid("F89EC002-E2ED-11D3-916B-00C04F685342"), CoClass(typeof(LangComboClass))]
    public interface LangCombo : ILangCombo, _ILangComboEvents_Event { }

    [ComImport, Guid("5C89336F-9D77-4739-8516-9A7C838A2501"), CoClass(typeof(LangFlagClass))]
    public interface LangFlag : ILangFlag { }

    [ComImport, Guid("0BAB5A6D-E384-11D3-916B-00C04F685342"), CoClass(typeof(LanguagesClass))]
    public interface Languages : ILanguages { }

    [ComImport, Guid("3828F1F7-E56C-11D3-916C-00C04F685342"), CoClass(typeof(LcidConverterClass))]
    public interface LcidConverter : ILcidConverter { }

    [ComImport, Guid("453A57C0-1B4E-11D4-948E-00C04F68533C"), CoClass(typeof(LocTextClass))]
    public interface LocText : ILocText { }

    [ComImport, Guid("07745968-1047-11D4-918B-00C04F685342"), CoClass(typeof(ObjectsClass))]
    public interface Objects : IObjects { }

    [ComImport, Guid("07745962-1047-11D4-918B-00C04F685342"), CoClass(typeof(PropPageDialogClass))]
    public interface PropPageDialog : IPropPageDialog { }

    [ComImport, Guid("07745960-1047-11D4-918B-00C04F685342"), CoClass(typeof(PropPagesClass))]
    public interface PropPages : IPropPages { }

    // The import holds neither the default interfaces of the list item and language coclasses nor
    // their Guids; the code only passes these objects on, so they stay opaque.
    public interface HtmlListItem { }

    public interface Language { }

    [ComEventInterface(typeof(_IHtmlListEvents), typeof(_IHtmlListEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _IHtmlListEvents_Event {
        event _IHtmlListEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        event _IHtmlListEvents_OnLClickEventHandler OnLClick;
        event _IHtmlListEvents_OnRClickEventHandler OnRClick;
        event _IHtmlListEvents_OnDblClickEventHandler OnDblClick;
    }

    [ComEventInterface(typeof(_ILangComboEvents), typeof(_ILangComboEvents_EventProvider)), TypeLibType((short) 16), ComVisible(false)]
    public interface _ILangComboEvents_Event {
        event _ILangComboEvents_OnSelectionChangedEventHandler OnSelectionChanged;
    }
}
