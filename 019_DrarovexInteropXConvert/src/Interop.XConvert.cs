/*
 * Declares managed definitions of COM dual interfaces for a tree of tagged elements and a
 * DOM-style node model, so .NET code can call a native implementation either through vtable slots
 * or through IDispatch by DISPID. IUtElement links the tag layer to the node layer: DomNode and
 * DomElement hand out the underlying Node and Element, while its other members navigate and edit
 * the tag tree. Node walks the tree through parentNode, siblings and childNodes, returning
 * NodeList and NamedNodeMap collections, and ProcessingInstruction extends Node with target and
 * data. Each interface's member order, Guid and DispIds have to match the server's type library,
 * because every call relies on them.
 */
namespace Drarovex.Interop.XConvert {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the IID the runtime passes to QueryInterface when a COM object is cast to
    /// IUtElement; if the object does not answer for it, the cast throws InvalidCastException. With
    /// no InterfaceType attribute the interface defaults to dual, so early-bound calls go through
    /// vtable slots in declaration order, which here is not DispId order: 1030 to 1033 sit before
    /// 1011, and 100, 1, 2 and 10 come last. Moving or inserting a member shifts every later slot,
    /// so calls would reach a different native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E1099BAD-9365-11D5-88E9-00B0D0777F8B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IUtElement : IElementBase {
        
        /// <summary>
        /// Interface marshaling wraps the returned COM pointer in a runtime callable wrapper, so
        /// the same native object can then be driven through Node's members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        Node DomNode {
            // The accessor repeats the property's DispId because IDispatch callers reach a getter
            // by that DISPID with a property-get flag; the two numbers are kept equal on every
            // property in this document.
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// ttNodeType is an enum, so it crosses COM as its underlying integer; the managed enum's
        /// values have to line up with the server's numbering.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        ttNodeType Type {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            get;
        }
        
        /// <summary>
        /// Parent and the other tag-tree members return IDrarovexTagNode wrappers rather than Node,
        /// keeping callers in the tag layer; DomNode is the way down to the DOM-style view.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        IDrarovexTagNode Parent {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Children comes back as one wrapped collection object, not a managed array, so each
        /// access to it is another call into the native server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        IDrarovexTagNodeList Children {
            [System.Runtime.InteropServices.DispIdAttribute(1003)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Document lets code that holds only an element reach the owning tag document.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        IDrarovexTagDocument Document {
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Text is read-only here; each read builds a new managed string from the returned BSTR,
        /// which the marshaler then frees. TagText at DispId 2 is the settable text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        string Text {
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A plain int returned by value needs no MarshalAs; each read is a separate call to the
        /// server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        int SiblingsBefore {
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            get;
        }
        
        /// <summary>
        /// lastChild is declared before firstChild, and that order fixes their vtable slots, so the
        /// two cannot be swapped into first-then-last order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        IDrarovexTagNode lastChild {
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Lowercase names are kept as declared; late-bound callers match this member by DispId
        /// 1008, early-bound callers by its slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        IDrarovexTagNode firstChild {
            [System.Runtime.InteropServices.DispIdAttribute(1008)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// StartParagraph, StartOffset, EndParagraph and EndOffset carry DispIds 1030 to 1033 but
        /// occupy the slots right after firstChild, ahead of RemoveFromParent at 1011; the jump in
        /// numbers says nothing about slot position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1030)]
        int StartParagraph {
            [System.Runtime.InteropServices.DispIdAttribute(1030)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1031)]
        int StartOffset {
            // Like the other three position getters, this returns a by-value int with no
            // marshaling attribute.
            [System.Runtime.InteropServices.DispIdAttribute(1031)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1032)]
        int EndParagraph {
            [System.Runtime.InteropServices.DispIdAttribute(1032)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1033)]
        int EndOffset {
            [System.Runtime.InteropServices.DispIdAttribute(1033)]
            get;
        }
        
        /// <summary>
        /// Void methods still return an HRESULT natively; since PreserveSig is not set, a failing
        /// HRESULT is raised as a managed exception rather than returned, so exceptions are the
        /// only failure signal from this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        void RemoveFromParent();
        
        /// <summary>
        /// The wrapper is passed as a COM interface pointer. A managed object must expose
        /// IDrarovexTagNode through COM for this call to work.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        void WrapWithNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IDrarovexTagNode Wrapper);
        
        /// <summary>
        /// Returns nothing, so any effect has to be observed afterwards by re-reading properties
        /// such as Children or Parent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        void UnwrapChildren();
        
        /// <summary>
        /// With PreserveSig off, the native [out, retval] value becomes the managed return, and
        /// bool on a COM interop method marshals as VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        bool IsAncestorOf([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IDrarovexTagNode PotentialChild);
        
        /// <summary>
        /// The parameter named Type shares its name with the Type property; here it is just the
        /// ttNodeType argument, passed by value as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDrarovexTagNodeList GetNodesByType([System.Runtime.InteropServices.In()] ttNodeType Type);

        /// <summary>
        /// The comparison is made in the server, which receives Other as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        bool IsSameAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IDrarovexTagNode Other);
        
        /// <summary>
        /// DomElement at DispId 100 sits after the tag-tree members in the vtable and returns the
        /// Element interface, a second node-layer view beside DomNode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        Element DomElement {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// attributes here is IUtAttributes, not the NamedNodeMap that Node.attributes returns, so
        /// element attributes and DOM node attributes come through different interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IUtAttributes attributes {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// TagText is the only read-write property of IUtElement; getter and setter share DispId 2
        /// as IDispatch property-get and property-put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string TagText {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The value goes out as an In BStr: the marshaler allocates a BSTR for the call and
            // frees it afterwards, so under COM's in-parameter rule the server must copy it to
            // keep it.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// CharactersToTheLeft is a plain int; the two display strings are marked Optional so a C#
        /// caller may leave them out, and the server returns one IUtElement through Interface
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IUtElement SplitTag([System.Runtime.InteropServices.In()] int CharactersToTheLeft, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string LeftPartDisplayText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string RightPartDisplayText);
    }
    
    /// <summary>
    /// Pairs name-based access with indexed access over Node objects: getNamedItem and
    /// removeNamedItem take a BStr name, setNamedItem takes a Node, and item with length supports
    /// indexed walks. Its DispIds run in sequence from 0x60020000 in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3429A247-54E8-4021-A41D-9FEF117DE0D1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface NamedNodeMap {
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node getNamedItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The argument goes to the server as an interface pointer, so it has to be a COM-visible
        /// Node, such as one obtained from this server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node setNamedItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node arg);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020002)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node removeNamedItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// item takes an int by value; length gives the count that bounds a loop over it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60020003)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node item([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
        int length {
            [System.Runtime.InteropServices.DispIdAttribute(0x60020004)]
            get;
        }
    }
    
    /// <summary>
    /// Core DOM-style node interface that the other interfaces here return or extend. DispIds run 1
    /// to 17 and then 20 and 21, leaving 18 and 19 undeclared; ProcessingInstruction repeats
    /// exactly this sequence.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("35C4DAC0-0BC5-4EA0-98DB-E843BF2F32A0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface Node {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string nodeName {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// nodeValue is read-write, with both accessors on DispId 2, while nodeName has only a
        /// getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string nodeValue {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// domNodeType crosses COM as its underlying integer, like ttNodeType on IUtElement.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        domNodeType nodeType {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// parentNode, firstChild, lastChild and the sibling getters are each a separate call into
        /// the server, so walking a tree crosses the COM boundary once per step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        Node parentNode {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// childNodes returns the NodeList interface declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        NodeList childNodes {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        Node firstChild {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Node lastChild {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        Node previousSibling {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        Node nextSibling {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// attributes returns the NamedNodeMap interface declared above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        NamedNodeMap attributes {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        Document ownerDocument {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// insertBefore, replaceChild, removeChild and appendChild each return a Node; their
        /// arguments go out as interface pointers, so a managed object passed in must be a
        /// COM-visible Node implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node insertBefore([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node refChild);
        
        /// <summary>
        /// The new child comes first and the old child second; swapping them still compiles because
        /// both are Node.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node replaceChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node oldChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node removeChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node child);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node appendChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool hasChildNodes();
        
        /// <summary>
        /// The deep flag is a bool parameter and marshals as VARIANT_BOOL like the bool returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node cloneNode([System.Runtime.InteropServices.In()] bool deep);

        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool isSameNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node Other);
        
        /// <summary>
        /// indexInParent is the last slot of Node; anything added after it also has to be repeated
        /// in ProcessingInstruction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int indexInParent {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }
    }
    
    /// <summary>
    /// Minimal indexed list of Node with item and length. The same DispId numbers appear in
    /// NamedNodeMap for different members, since DispIds only need to be unique within one
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C7C7A55-AC89-41BB-A931-87F07F873C04")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface NodeList {
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020000)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Node item([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
        int length {
            [System.Runtime.InteropServices.DispIdAttribute(0x60020001)]
            get;
        }
    }
    
    /// <summary>
    /// Extends Node, but the CLR builds a ComImport interface's vtable only from members declared
    /// in it, so every Node member is redeclared here with new, in the same order and with the same
    /// DispIds, before target and data. Without the redeclarations target would take Node's first
    /// slot. Any change to Node has to be mirrored here.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6F0EF038-FC0D-4CD9-AC9F-92CF07BF8BEE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface ProcessingInstruction : Node {
        
        /// <summary>
        /// new hides Node's declaration only for the C# compiler; a call through a
        /// ProcessingInstruction reference uses this interface's IID and slot, while a call through
        /// Node uses Node's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new string nodeName {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new string nodeValue {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new domNodeType nodeType {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new Node parentNode {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// As in Node, childNodes follows parentNode here, keeping the slot sequence identical.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new NodeList childNodes {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        new Node firstChild {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        new Node lastChild {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        new Node previousSibling {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        new Node nextSibling {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        new NamedNodeMap attributes {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        new Document ownerDocument {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The four tree-editing methods keep Node's order and argument order, so they line up slot
        /// for slot with Node's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Node insertBefore([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node refChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Node replaceChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node oldChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Node removeChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node child);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Node appendChild([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node newChild);
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        new bool hasChildNodes();
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Node cloneNode([System.Runtime.InteropServices.In()] bool deep);

        /// <summary>
        /// isSameNode keeps DispId 20, matching Node, where 18 and 19 are also skipped.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        new bool isSameNode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Node Other);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        new int indexInParent {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
        }
        
        /// <summary>
        /// target starts a new DispId range at 0x60030000 and has only a getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030000)]
        string target {
            [System.Runtime.InteropServices.DispIdAttribute(0x60030000)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// data is read-write, with getter and setter sharing DispId 0x60030001.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030001)]
        string data {
            [System.Runtime.InteropServices.DispIdAttribute(0x60030001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // As with TagText, the new value is passed as an In BStr that the marshaler frees
            // after the call.
            [System.Runtime.InteropServices.DispIdAttribute(0x60030001)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
