/*
 * Declares managed bindings for COM components that work with languages and localized text:
 * converting between LCIDs, ISO abbreviations, language pairs and code pages; holding text per
 * LCID; managing collections of languages, objects and property pages; and a class that adds,
 * selects and removes languages and raises a selection event. Each interface mirrors a dual COM
 * interface. Each ComImport class stands for a COM class identified by its Guid, and the runtime
 * forwards its extern methods to the COM object. Strings cross as BSTRs and object arguments as
 * interface pointers.
 */
namespace Drarovex.Interop.TControls {
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// FDual lets callers bind either through the vtable or by DispId through IDispatch. For a
    /// ComImport interface the vtable follows declaration order, so reordering members or changing
    /// DispIds breaks one path or the other.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("0BAB5A6D-E384-11D3-916B-00C04F685342")]
    [ComImport()]
    public interface ILanguages : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which is what lets foreach run over this collection.
        /// FRestricted marks the member as not meant for macro languages.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        void Clear();
        
        /// <summary>
        /// The Language argument is passed as a COM interface pointer rather than a copy, so the
        /// collection refers to the same object the caller holds.
        /// </summary>
        [DispId(3)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] Language Language);
    }
    
    /// <summary>
    /// Every int Lcid parameter here is a Windows locale identifier passed by value. The methods
    /// convert it to and from ISO abbreviations, primary and sub language enums, and code pages, or
    /// compare two of them.
    /// </summary>
    [Guid("3828F1F7-E56C-11D3-916C-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ILcidConverter {
        
        /// <summary>
        /// The result comes back as a BSTR and the runtime turns it into a managed string.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string IsoAbbreviationFromLcid([In()] int Lcid);
        
        [DispId(2)]
        int LcidFromIsoAbbreviation([In()] [MarshalAs(UnmanagedType.BStr)] string Abbr);
        
        /// <summary>
        /// The mtPrimaryLanguage and mtSubLanguage arguments cross COM as their integer values. The
        /// same enums come back from PrimaryFromLcid and SubFromLcid.
        /// </summary>
        [DispId(3)]
        int LcidFromPrimarySub([In()] mtPrimaryLanguage PrimaryLang, [In()] mtSubLanguage SubLang);
        
        [DispId(4)]
        mtPrimaryLanguage PrimaryFromLcid([In()] int Lcid);
        
        [DispId(5)]
        mtSubLanguage SubFromLcid([In()] int Lcid);
        
        [DispId(6)]
        bool IsValidLcid([In()] int Lcid);
        
        [DispId(7)]
        bool IsValidIsoAbbreviation([In()] [MarshalAs(UnmanagedType.BStr)] string Abbr);
        
        /// <summary>
        /// IsSameLanguage and IsSamePrimaryLanguage both take two LCIDs and return a bool computed
        /// on the COM side.
        /// </summary>
        [DispId(8)]
        bool IsSameLanguage([In()] int Lcid1, [In()] int Lcid2);
        
        [DispId(9)]
        bool IsSamePrimaryLanguage([In()] int Lcid1, [In()] int Lcid2);
        
        [DispId(10)]
        int CodepageFromLcid([In()] int Lcid);
    }
    
    /// <summary>
    /// Stores strings keyed by an LCID and a SubIndex. Add writes them, Text and BestMatchingText
    /// read them, Clone returns a new LocText, and AsXml returns a string form.
    /// </summary>
    [Guid("453A57C0-1B4E-11D4-948E-00C04F68533C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ILocText {
        
        /// <summary>
        /// The = 0 defaults are C# optional parameters. They are compiled into each call site, so a
        /// caller that omits Lcid or SubIndex sends 0, and the COM object decides what 0 means.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Text(
                    [In()] int Lcid = 0, 
                    [In()] int SubIndex = 0);
        
        /// <summary>
        /// Text comes first and Lcid has no default, so a caller must give both. SubIndex defaults
        /// to 0, as in Text.
        /// </summary>
        [DispId(3)]
        void Add(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string Text, 
                    [In()] int Lcid, 
                    [In()] int SubIndex = 0);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string BestMatchingText([In()] int Lcid, [In()] int SubIndex = 0);
        
        /// <summary>
        /// Returns an interface pointer, and the caller receives a runtime callable wrapper around
        /// it.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        LocText Clone();
        
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string AsXml();
    }
    
    /// <summary>
    /// Has the same enumerate, add and clear shape as ILanguages, but its elements are untyped
    /// objects.
    /// </summary>
    [Guid("07745968-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IObjects : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Object is marshaled as IUnknown, so any COM-visible object can be added and the COM side
        /// receives only its IUnknown pointer.
        /// </summary>
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.IUnknown)] object Object);
        
        [DispId(3)]
        void Clear();
    }
    
    [Guid("07745962-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IPropPageDialog {
        
        /// <summary>
        /// Show takes no arguments and returns nothing; any result appears only through the COM
        /// object's own behaviour.
        /// </summary>
        [DispId(1)]
        void Show();
    }
    
    [Guid("07745960-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IPropPages : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Pages are added by a string Id marshaled as a BSTR, not by an object reference.
        /// </summary>
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [DispId(3)]
        void Clear();
    }
    
    /// <summary>
    /// ComSourceInterfaces ties _ILangComboEvents to this class, so subscribing to
    /// OnSelectionChanged connects to the object's COM connection point. ClassInterfaceType.None
    /// means the runtime generates no class interface, so only the listed interfaces are visible.
    /// </summary>
    [Guid("F89EC003-E2ED-11D3-916B-00C04F685342")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces(typeof(_ILangComboEvents))]
    [ComImport()]
    public class LangComboClass : ILangCombo, LangCombo, _ILangComboEvents_Event {
        /// <summary>
        /// The handler runs when the COM object fires the event. Adding or removing it goes through
        /// the _ILangComboEvents_Event interface.
        /// </summary>
        public virtual extern event _ILangComboEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        
        
        [DispId(2)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Takes an LCID and returns a Language as an interface pointer, wrapped by the runtime.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Language AddSystemLanguage([In()] int Lcid);
        
        [DispId(6)]
        public virtual extern bool SelectLanguage([In()] int Lcid);
        
        [DispId(7)]
        public virtual extern void Clear();
        
        /// <summary>
        /// LangSupport crosses COM as its integer value. AddAllSubLanguages is a separate bool
        /// switch.
        /// </summary>
        [DispId(8)]
        public virtual extern void AddAllSystemLanguages([In()] mtLanguageSupport LangSupport, [In()] bool AddAllSubLanguages);
        
        /// <summary>
        /// DisplayName travels as a BSTR and ShowFlag as a bool alongside the LCID. The added entry
        /// comes back as a Language.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Language AddCustomLanguage([In()] int Lcid, [In()] [MarshalAs(UnmanagedType.BStr)] string DisplayName, [In()] bool ShowFlag);
        
        [DispId(11)]
        public virtual extern void AddLanguage([In()] [MarshalAs(UnmanagedType.Interface)] Language Lang);
        
        /// <summary>
        /// Lang is passed as an interface pointer, the same way AddLanguage receives it.
        /// </summary>
        [DispId(13)]
        public virtual extern void RemoveLanguage([MarshalAs(UnmanagedType.Interface)] Language Lang);
    }
    
    [Guid("4C42616D-CFB5-4F1B-83C6-F640F3FC9C1B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LangFlagClass : ILangFlag, LangFlag {
        
        /// <summary>
        /// The int result is a handle typed as OLE_HANDLE in the type library. width and height
        /// come back through out parameters, and Lcid here is a short rather than an int.
        /// </summary>
        [DispId(1)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        public virtual extern int GetLanguageFlag([In()] short Lcid, out short width, out short height);
        
        [DispId(2)]
        public virtual extern void FreeLanguageFlag();
    }
    
    /// <summary>
    /// Unlike the other classes here, its TypeLibType lacks FCanCreate, so the type library does
    /// not mark this COM class as creatable by clients.
    /// </summary>
    [Guid("0BAB5A6E-E384-11D3-916B-00C04F685342")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LanguagesClass : ILanguages, Languages, System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        public virtual extern void Clear();
        
        [DispId(3)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] Language Language);
    }
    
    /// <summary>
    /// Each extern method forwards through ILcidConverter with the same DispIds and marshaling as
    /// the interface, so the two declarations must stay in step.
    /// </summary>
    [Guid("3828F1F8-E56C-11D3-916C-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LcidConverterClass : ILcidConverter, LcidConverter {
        
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string IsoAbbreviationFromLcid([In()] int Lcid);
        
        [DispId(2)]
        public virtual extern int LcidFromIsoAbbreviation([In()] [MarshalAs(UnmanagedType.BStr)] string Abbr);
        
        [DispId(3)]
        public virtual extern int LcidFromPrimarySub([In()] mtPrimaryLanguage PrimaryLang, [In()] mtSubLanguage SubLang);
        
        [DispId(4)]
        public virtual extern mtPrimaryLanguage PrimaryFromLcid([In()] int Lcid);
        
        [DispId(5)]
        public virtual extern mtSubLanguage SubFromLcid([In()] int Lcid);
        
        [DispId(6)]
        public virtual extern bool IsValidLcid([In()] int Lcid);
        
        [DispId(7)]
        public virtual extern bool IsValidIsoAbbreviation([In()] [MarshalAs(UnmanagedType.BStr)] string Abbr);
        
        [DispId(8)]
        public virtual extern bool IsSameLanguage([In()] int Lcid1, [In()] int Lcid2);
        
        [DispId(9)]
        public virtual extern bool IsSamePrimaryLanguage([In()] int Lcid1, [In()] int Lcid2);
        
        [DispId(10)]
        public virtual extern int CodepageFromLcid([In()] int Lcid);
    }
    
    /// <summary>
    /// These defaults repeat those on ILocText. A call through the class uses these values and a
    /// call through the interface uses that declaration's values, so both must agree.
    /// </summary>
    [Guid("453A57C1-1B4E-11D4-948E-00C04F68533C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LocTextClass : ILocText, LocText {
        
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Text(
                    [In()] int Lcid = 0, 
                    [In()] int SubIndex = 0);
        
        [DispId(3)]
        public virtual extern void Add(
                    [In()] [MarshalAs(UnmanagedType.BStr)] string Text, 
                    [In()] int Lcid, 
                    [In()] int SubIndex = 0);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string BestMatchingText([In()] int Lcid, [In()] int SubIndex = 0);
        
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LocText Clone();
        
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AsXml();
    }
    
    /// <summary>
    /// The class implements IEnumerable directly, so foreach works on an ObjectsClass reference
    /// without a cast to IObjects.
    /// </summary>
    [Guid("07745969-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ObjectsClass : IObjects, Objects, System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.IUnknown)] object Object);
        
        [DispId(3)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Show is the only member, reached through IPropPageDialog at DispId 1.
    /// </summary>
    [Guid("07745963-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class PropPageDialogClass : IPropPageDialog, PropPageDialog {
        
        [DispId(1)]
        public virtual extern void Show();
    }
    
    /// <summary>
    /// Enumeration uses the same DISPID_NEWENUM marshaling as the other collections.
    /// </summary>
    [Guid("07745961-1047-11D4-918B-00C04F685342")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class PropPagesClass : IPropPages, PropPages, System.Collections.IEnumerable {
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [DispId(3)]
        public virtual extern void Clear();
    }
    
    
    /// <summary>
    /// The numbers must match what the COM component uses, since enums cross as integers. No member
    /// has the value 0, so default(mtComboType) is not a named member.
    /// </summary>
    [Guid("12B63274-E936-11D3-916E-00C04F685342")]
    public enum mtComboType {
        
        mtComboTypeDropDown = 1,
        
        mtComboTypeList = 2,
    }

}
