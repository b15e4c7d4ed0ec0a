/*
 * Gives .NET code a typed way to call a native COM library that opens a file, writes it out in
 * several formats, and reads and edits DOM-style text nodes. The two classes are COM-imported.
 * Constructing one makes the runtime create the native object from the class GUID, and each extern
 * member is forwarded to that object rather than run in managed code. Progress reports flow the
 * other way: the native object calls its _IDrarovexTagFileEvents source interface, and the runtime
 * passes each call on to any OnProgress delegate a caller has attached. The enums carry integer
 * codes that the native side also uses, so their values, not their names, are what cross the
 * boundary.
 */
namespace Drarovex.Interop.XConvert
{
    /// <summary>
    /// Text node interface laid out as the native side expects. With no InterfaceType attribute the
    /// interface is treated as dual, and its vtable slots follow declaration order. That is why
    /// every inherited node and character-data member is listed again here before the text-only
    /// ones. Moving, removing or inserting a member would shift each later slot, and calls would
    /// land on the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E8897F8E-78D6-4B9C-B864-A2252A70FBA8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4304)))]
    public interface Text : Drarovex.Interop.XConvert.CharacterData
    {
        
        /// <summary>
        /// Late-bound callers reach members by DispId rather than by name, so each number must
        /// match the native type library. The same number is repeated on each accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        System.String nodeName
        {
            // With BStr marshaling, the runtime turns the returned BSTR into a managed string and
            // releases the native copy, so callers get an ordinary string.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        System.String nodeValue
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value only goes in: the managed string is handed over as a BSTR for the duration
            // of the call, and nothing is marshaled back.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The code arrives as a plain int mapped onto domNodeType. A code with no named member
        /// still comes through, as an unnamed enum value, so a switch over it needs a default
        /// branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Drarovex.Interop.XConvert.domNodeType nodeType
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Interface marshaling wraps the returned native pointer in a runtime callable wrapper,
        /// and a null pointer comes back as null. The same holds for each node-returning getter
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Drarovex.Interop.XConvert.Node parentNode
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        Drarovex.Interop.XConvert.NodeList childNodes
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        Drarovex.Interop.XConvert.Node firstChild
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Drarovex.Interop.XConvert.Node lastChild
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Drarovex.Interop.XConvert.Node previousSibling
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        Drarovex.Interop.XConvert.Node nextSibling
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Drarovex.Interop.XConvert.NamedNodeMap attributes
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Drarovex.Interop.XConvert.Document ownerDocument
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// newChild and refChild both go in as COM interface pointers. The result is a wrapper
        /// around whichever pointer the native method returns, which need not be the same wrapper
        /// object that was passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Node insertBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node newChild, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node refChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Node replaceChild([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node newChild, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node oldChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Node removeChild([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node child);
        
        /// <summary>
        /// Uses the same slot layout as insertBefore and replaceChild. Only the DispId and the
        /// argument count tell these methods apart, so keep each one on its own number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Node appendChild([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node newChild);
        
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from this or any other member here is raised as a
        /// managed exception instead of being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool hasChildNodes();
        
        /// <summary>
        /// deep has no MarshalAs, so it crosses in the COM default form for bool, a VARIANT_BOOL.
        /// For example, true is sent as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Node cloneNode([System.Runtime.InteropServices.InAttribute()] bool deep);
        
        /// <summary>
        /// Other goes in as an interface pointer, so the native side can compare node identity
        /// itself. Two different managed wrappers can still refer to one native node.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool isSameNode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.Node Other);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int indexInParent
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// data and the members down to replaceData belong to the character-data part of the
        /// interface. Their large DispIds are the numbers the type library assigns, and they must
        /// be kept exactly as written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        System.String data
        {
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only: the property declares only a getter, so any change in length comes through
        /// data or the edit methods below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        int length
        {
            [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// offset and count cross as plain 32-bit ints, and the piece comes back as a BSTR copied
        /// into a new managed string. Range checks, if any, happen on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.String substringData([System.Runtime.InteropServices.InAttribute()] int offset, [System.Runtime.InteropServices.InAttribute()] int count);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void appendData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string arg);
        
        /// <summary>
        /// offset comes before the string, in the native parameter order. Swapping the parameters
        /// here would still compile for replaceData's neighbours but would no longer match this
        /// slot's signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void insertData([System.Runtime.InteropServices.InAttribute()] int offset, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string arg);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void deleteData([System.Runtime.InteropServices.InAttribute()] int offset, [System.Runtime.InteropServices.InAttribute()] int count);
        
        /// <summary>
        /// Takes offset, count and the replacement string in that order, combining the deleteData
        /// and insertData argument shapes in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809351)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void replaceData([System.Runtime.InteropServices.InAttribute()] int offset, [System.Runtime.InteropServices.InAttribute()] int count, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string arg);
        
        /// <summary>
        /// Getter only, so the markup form of the node can be read from managed code but not
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
        System.String xml
        {
            [System.Runtime.InteropServices.DispIdAttribute(1610874880)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the Text interface, so a caller can keep working on the split-off part without
        /// casting down from a node.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610874881)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Drarovex.Interop.XConvert.Text splitText([System.Runtime.InteropServices.InAttribute()] int offset);
    }
    
    /// <summary>
    /// Creatable COM class: new DrarovexTagFileClass() makes the runtime create the native object
    /// from this GUID, and each extern member is dispatched through the interfaces listed.
    /// ComSourceInterfaces takes a null-separated list of outgoing interface names ended by a
    /// double null, which is why the string ends in two \0 characters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E7EB322F-FC1E-4201-95F0-502F0D0A367D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drarovex.Interop.XConvert._IDrarovexTagFileEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class DrarovexTagFileClass : Drarovex.Interop.XConvert.IDrarovexTagFile, Drarovex.Interop.XConvert.DrarovexTagFile, Drarovex.Interop.XConvert._IDrarovexTagFileEvents_Event
    {
        /// <summary>
        /// Adding a handler hooks it to the native object's outgoing _IDrarovexTagFileEvents calls.
        /// Each native OnProgress call, DispId 1, then reaches every attached handler with the same
        /// int Percent.
        /// </summary>
        public virtual extern event Drarovex.Interop.XConvert._IDrarovexTagFileEvents_OnProgressEventHandler OnProgress;
        
        
        /// <summary>
        /// DtdSettingsFileName and Lcid are marked Optional. A C# caller may leave them off, in
        /// which case the compiler passes null for the string and 0 for Lcid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DtdSettingsFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int Lcid);
        
        /// <summary>
        /// The SaveAs methods look alike at this level, each taking one BSTR path. A call reaching
        /// the wrong DispId would still compile and run, so the numbers 2 to 6 have to match the
        /// type library exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAsDrarovexTagRaw([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAsRtf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAsBif([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAsTarget([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAsSource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Two required strings come first, then six optional ones. In a positional call optional
        /// arguments can be dropped only from the end, so passing PluginInfo alone needs a named
        /// argument.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenWorkbenchRtf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OriginalFiletype, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DtdSettingsFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int SourceLcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int TargetLcid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OriginalFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OriginalEncoding, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PluginInfo);
        
        /// <summary>
        /// FilterDefinition goes in as an interface pointer. The object handed in must therefore be
        /// a COM object, or a managed object that exposes IFilterDefinition to COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenWithFilter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Drarovex.Interop.XConvert.IFilterDefinition FilterDefinition, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] int Lcid);
    }
    
    /// <summary>
    /// Shares the events interface with DrarovexTagFileClass, so progress handlers attach the same
    /// way to both. DispId 1 is not declared on this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CD977602-8696-44E2-AD45-4BA5AAC00FC1")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drarovex.Interop.XConvert._IDrarovexTagFileEvents\0\0")]
    public class DrarovexTagFormatterClass : Drarovex.Interop.XConvert.IDrarovexTagFormatter, Drarovex.Interop.XConvert.DrarovexTagFormatter, Drarovex.Interop.XConvert._IDrarovexTagFileEvents_Event
    {
        /// <summary>
        /// Hooked up the same way as on DrarovexTagFileClass: the delegate type and source
        /// interface string are identical, so one handler method can serve both classes.
        /// </summary>
        public virtual extern event Drarovex.Interop.XConvert._IDrarovexTagFileEvents_OnProgressEventHandler OnProgress;
        
        
        /// <summary>
        /// Has no arguments and no return value, so a failure shows up only as the exception made
        /// from the native HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFormatting();
        
        /// <summary>
        /// SettingsFilePath is Optional. If it is left off in C#, the native method receives a null
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ApplyFormatting([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SettingsFilePath);
        
        /// <summary>
        /// ComAliasName tags the value as an OLE_COLOR. When the high byte is zero, the low three
        /// bytes are red, green and blue in that order, so pure red is 0x000000FF and pure blue is
        /// 0x00FF0000.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ApplyXunitColouring([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] System.UInt32 XunitColour);
    }
    
    /// <summary>
    /// A pure dispatch interface: the native object raises events through IDispatch::Invoke with a
    /// DispId. The DispId 1 on OnProgress, not the method name or its position, is what links a
    /// native call to managed handlers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("B3D9A9AF-F8C7-4C84-B950-16E8110F03BD")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _IDrarovexTagFileEvents
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnProgress([System.Runtime.InteropServices.InAttribute()] int Percent);
    }
    
    /// <summary>
    /// Kept out of COM's view. It exists only to give .NET handlers a signature matching
    /// OnProgress, with Percent passed through as the native side sends it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IDrarovexTagFileEvents_OnProgressEventHandler([System.Runtime.InteropServices.InAttribute()] int Percent);
    
    /// <summary>
    /// Codes 1 to 12 follow the W3C DOM nodeType numbering, for example element 1, text 3 and
    /// document 9. Undefined at 0 and Other at 13 cover everything else, and default(domNodeType)
    /// is domNodeTypeUndefined.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("AE27D613-6FEE-4F13-A0CE-7EF01696817F")]
    public enum domNodeType : int
    {
        
        domNodeTypeUndefined = 0,
        
        domNodeTypeElement = 1,
        
        domNodeTypeAttribute = 2,
        
        /// <summary>
        /// Use this code to detect a node that supports the Text interface's character-data
        /// members, for example before casting a node to Text.
        /// </summary>
        domNodeTypeText = 3,
        
        domNodeTypeCdata = 4,
        
        domNodeTypeEntityReference = 5,
        
        domNodeTypeEntity = 6,
        
        domNodeTypeProcessingInstruction = 7,
        
        domNodeTypeComment = 8,
        
        domNodeTypeDocument = 9,
        
        domNodeTypeDocumentType = 10,
        
        domNodeTypeDocumentFragment = 11,
        
        domNodeTypeNotation = 12,
        
        domNodeTypeOther = 13,
    }
    
    /// <summary>
    /// Undefined sits at -1, so default(tt3State) and a zeroed field read as tt3StateOff rather
    /// than Undefined. Code that must tell "never set" apart from "off" has to assign
    /// tt3StateUndefined explicitly.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E6C1C586-5291-11D4-91B3-00C04F685342")]
    public enum tt3State : int
    {
        
        tt3StateUndefined = -1,
        
        tt3StateOff = 0,
        
        tt3StateOn = 1,
    }
    
    /// <summary>
    /// Zero is Undefined, so a field of this type that was never assigned reads as
    /// ttBodyTypeUndefined.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("183F3109-B1EA-4188-BE33-E8ABB4A47835")]
    public enum ttBodyType : int
    {
        
        ttBodyTypeUndefined = 0,
        
        ttBodyTypeExtracted = 1,
        
        ttBodyTypeRaw = 2,
    }
    
    /// <summary>
    /// Several names share one value, as in ttXML and ttDataTypeXml, which are both 1. ToString and
    /// Enum.GetName on such a value may return either name, Enum.GetValues lists the value once per
    /// name, and a switch cannot have case labels for both names.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("02838A00-98EA-11D5-88F2-00B0D0777F8B")]
    public enum ttDataType : int
    {
        
        ttDataTypeUndefined = 0,
        
        ttDataTypeXml = 1,
        
        ttDataTypeSgml = 2,
        
        ttDataTypeHtml = 3,
        
        ttDataTypeWorkbenchRtf = 4,
        
        ttDataTypeBif = 5,
        
        ttDataTypeStaggerFrameMaker = 6,
        
        ttDataTypeStaggerInterleaf = 7,
        
        ttDataTypeVenturaTaggedText = 8,
        
        ttDataTypeQuarkXPressTaggedText = 9,
        
        ttDataTypePageMakerTaggedText = 10,
        
        ttDataTypePlainText = 11,
        
        ttDataTypeInDesignTaggedText = 12,
        
        /// <summary>
        /// PlugInConverted and Other are 99 and 100, above every other member including the later
        /// run up to 22. Range checks on the lower codes therefore never include them.
        /// </summary>
        ttDataTypePlugInConverted = 99,
        
        ttDataTypeOther = 100,
        
        /// <summary>
        /// The names a newer type library gives, as the generic tag verifier reads them. Where a
        /// name means an older member it has that member's value; the others follow on from 14.
        /// </summary>
        ttXML = 1,
        ttSGML = 2,
        ttHTML = 3,
        /// <summary>
        /// ttSTF is the one alias not matching a low, in-order name: it equals
        /// ttDataTypeStaggerFrameMaker, so comparing the two gives true.
        /// </summary>
        ttSTF = 6,
        ttTTML = 14,
        ttINX = 15,
        ttXLIFF = 16,
        ttXLZ = 17,
        ttSDLPPX = 18,
        ttCSV = 19,
        ttDOC = 20,
        ttRTF = 21,
        ttTXML = 22,
    }
    
    /// <summary>
    /// The codes have gaps, for example 1, 3, 4, 6 and then 7. They must stay as numbered because
    /// the native side sends these integers. A code in a gap, such as 2, can still be held in the
    /// enum but has no name.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E1099BA4-9365-11D5-88E9-00B0D0777F8B")]
    public enum ttNodeType : int
    {
        
        ttNodeTypeUndefined = 0,
        
        ttNodeTypeDrarovexTagElement = 1,
        
        ttNodeTypeFrontMatterElement = 3,
        
        ttNodeTypeBodyElement = 4,
        
        ttNodeTypeUserSettingsElement = 6,
        
        ttNodeTypeToolSettingsElement = 7,
        
        ttNodeTypeRawElement = 9,
        
        ttNodeTypeTuElement = 20,
        
        ttNodeTypeTuvElement = 21,
        
        ttNodeTypeDfElement = 29,
        
        ttNodeTypeUtElement = 31,
        
        ttNodeTypeTextNode = 40,
        
        ttNodeTypeCommentNode = 41,
        
        ttNodeTypeProcessingInstructionNode = 42,
        
        ttNodeTypeCdataSectionNode = 43,
        
        ttNodeTypeEntityReferenceNode = 44,
        
        ttNodeTypeDrarovexTagDocument = 50,
        
        ttNodeTypeOther = 60,
        
        /// <summary>
        /// The highest code here. Zero remains Undefined, so an unassigned ttNodeType field reads
        /// as ttNodeTypeUndefined.
        /// </summary>
        ttNodeTypeCompatibleNode = 70,
    }
    
    /// <summary>
    /// Zero is Undefined here as in the two tag enums below, so an unassigned field of any of these
    /// three types reads as its Undefined member.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E6C1C583-5291-11D4-91B3-00C04F685342")]
    public enum ttTagClass : int
    {
        
        ttTagClassUndefined = 0,
        
        ttTagClassNormal = 1,
        
        ttTagClassComment = 2,
        
        ttTagClassProcInstr = 3,
        
        ttTagClassEntityreference = 4,
        
        ttTagClassPlaceholder = 5,
        
        ttTagClassServerscript = 6,
    }
    
    /// <summary>
    /// A plain code with no flag meaning: values 1 to 3 are distinct choices and are not meant to
    /// be combined with bitwise OR.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E6C1C585-5291-11D4-91B3-00C04F685342")]
    public enum ttTagEdge : int
    {
        
        ttTagEdgeUndefined = 0,
        
        ttTagEdgeRound = 1,
        
        ttTagEdgeAngle = 2,
        
        ttTagEdgeSplit = 3,
    }
    
    /// <summary>
    /// Like ttTagEdge, a single choice from 0 to 3. Any other integer from the native side still
    /// arrives, as an unnamed value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E6C1C584-5291-11D4-91B3-00C04F685342")]
    public enum ttTagStyle : int
    {
        
        ttTagStyleUndefined = 0,
        
        ttTagStyleInternal = 1,
        
        ttTagStyleExternal = 2,
        
        ttTagStyleNonxlatable = 3,
    }
}
