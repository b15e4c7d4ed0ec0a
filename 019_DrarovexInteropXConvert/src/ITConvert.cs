/*
 * Gives .NET code typed access to a COM converter's DOM node interfaces and lets it subscribe to
 * the converter's progress events. CdataSection and Attr are imported interfaces, and the runtime
 * routes each call to the underlying COM object by vtable slot or DispId. The first time a handler
 * is added, the event provider looks up a connection point on the COM object, then advises one
 * sink helper per handler. Each sink helper receives the OnProgress callback from COM and passes
 * it to its stored delegate. Removing a handler unadvises its sink by cookie, and removing the
 * last one releases the connection point, so a later add starts over.
 */
namespace Drarovex.Interop.XConvert {
    
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Receives progress callbacks from COM for exactly one subscribed handler. The provider
    /// creates one sink per add_OnProgress call and passes it to Advise, so COM calls OnProgress on
    /// it directly. ClassInterfaceType.None exposes only the event interface to COM.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IDrarovexTagFileEvents_SinkHelper : _IDrarovexTagFileEvents {
        
        /// <summary>
        /// The handler to call. It is null until add_OnProgress sets it after Advise returns.
        /// remove_OnProgress compares it with Equals to find the sink to detach.
        /// </summary>
        public _IDrarovexTagFileEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        /// <summary>
        /// The cookie returned by IConnectionPoint.Advise. remove_OnProgress passes it to Unadvise
        /// to end this one subscription. It stays zero until Advise has returned.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates sinks. Both
        /// fields start empty, and the provider fills them after advising.
        /// </summary>
        internal _IDrarovexTagFileEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnProgressDelegate = null;
        }
        
        /// <summary>
        /// The null check covers a callback that arrives between Advise and the delegate assignment
        /// in add_OnProgress, while the delegate is still unset. In that case the progress value is
        /// dropped.
        /// </summary>
        public void OnProgress(int progress) {
            if ((this.m_OnProgressDelegate != null)) {
                this.m_OnProgressDelegate(progress);
            }
        }
    }
    
    
    /// <summary>
    /// Imported COM interface for a CDATA section node. A derived imported interface must repeat
    /// its base members first, in vtable order: here the node members, then the text-data members
    /// from data onward, then xml and splitText. Adding, removing or reordering members shifts the
    /// slots and makes calls land on the wrong native method.
    /// </summary>
    [ComImport()]
    [Guid("DD8FF7B6-099E-4FD1-B0DE-6C50BED70FFC")]
    [TypeLibType(4304)]
    public interface CdataSection : Text {
        
        /// <summary>
        /// DispIds must match the COM type library, because late-bound callers dispatch by them.
        /// Renumbering one breaks those calls.
        /// </summary>
        [DispId(1)]
        string nodeName {
            // BStr marshalling turns the returned COM BSTR into a managed string.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write. The getter and setter share one DispId, as a COM property pair does, and the
        /// setter sends the string as a BSTR.
        /// </summary>
        [DispId(2)]
        string nodeValue {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        domNodeType nodeType {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Interface marshalling wraps the returned COM pointer in a runtime-callable wrapper typed
        /// as Node.
        /// </summary>
        [DispId(4)]
        Node parentNode {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        NodeList childNodes {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        Node firstChild {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(7)]
        Node lastChild {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8)]
        Node previousSibling {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        Node nextSibling {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(10)]
        NamedNodeMap attributes {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(11)]
        Document ownerDocument {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Interface marshalling passes both managed node wrappers to COM as interface pointers and
        /// wraps the returned pointer as a Node.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node insertBefore([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In()] [MarshalAs(UnmanagedType.Interface)] Node refChild);
        
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node replaceChild([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In()] [MarshalAs(UnmanagedType.Interface)] Node oldChild);
        
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node removeChild([In()] [MarshalAs(UnmanagedType.Interface)] Node child);
        
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node appendChild([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool hasChildNodes();
        
        /// <summary>
        /// The deep flag is passed straight through to the COM method, which decides how much of
        /// the subtree to copy.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node cloneNode([In()] bool deep);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isSameNode([In()] [MarshalAs(UnmanagedType.Interface)] Node Other);
        
        [DispId(21)]
        int indexInParent {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The first member after the repeated node members. Its getter and setter carry one
        /// DispId, so COM sees them as one property.
        /// </summary>
        [DispId(1610809344)]
        string data {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only, so only a getter is declared in its slot.
        /// </summary>
        [DispId(1610809346)]
        int length {
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Offset and count are passed unchanged to COM, which forms the substring and returns it
        /// as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string substringData([In()] int offset, [In()] int count);
        
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void appendData([In()] [MarshalAs(UnmanagedType.BStr)] string arg);
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void insertData([In()] int offset, [In()] [MarshalAs(UnmanagedType.BStr)] string arg);
        
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void deleteData([In()] int offset, [In()] int count);
        
        /// <summary>
        /// Takes offset, count and the replacement string in that order. The parameter order must
        /// match the native method's signature.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void replaceData([In()] int offset, [In()] int count, [In()] [MarshalAs(UnmanagedType.BStr)] string arg);
        
        /// <summary>
        /// Read-only. It returns the node's XML text as a BSTR.
        /// </summary>
        [DispId(1610874880)]
        string xml {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610874880)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a Text interface rather than CdataSection, matching the declared native return
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610874881)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Text splitText([In()] int offset);
    }
    
    
    /// <summary>
    /// Imported COM interface for an attribute node: the node members repeated in base order, then
    /// name, specified and value. The same slot-order rule as for CdataSection applies.
    /// </summary>
    [ComImport()]
    [Guid("D6DFC189-517F-44CE-8B04-D46CEAC63FC3")]
    [TypeLibType(4304)]
    public interface Attr : Node {
        
        [DispId(1)]
        string nodeName {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        string nodeValue {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        domNodeType nodeType {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        Node parentNode {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        NodeList childNodes {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        Node firstChild {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(7)]
        Node lastChild {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8)]
        Node previousSibling {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        Node nextSibling {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(10)]
        NamedNodeMap attributes {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(11)]
        Document ownerDocument {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node insertBefore([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In()] [MarshalAs(UnmanagedType.Interface)] Node refChild);
        
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node replaceChild([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild, [In()] [MarshalAs(UnmanagedType.Interface)] Node oldChild);
        
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node removeChild([In()] [MarshalAs(UnmanagedType.Interface)] Node child);
        
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node appendChild([In()] [MarshalAs(UnmanagedType.Interface)] Node newChild);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool hasChildNodes();
        
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Node cloneNode([In()] bool deep);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool isSameNode([In()] [MarshalAs(UnmanagedType.Interface)] Node Other);
        
        [DispId(21)]
        int indexInParent {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, so the attribute's name can't be changed through this interface.
        /// </summary>
        [DispId(1610809344)]
        string name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610809345)]
        bool specified {
            [DispId(1610809345)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write. The setter sends the new value to COM as a BSTR.
        /// </summary>
        [DispId(1610809346)]
        string value {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610809346)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    
    
    internal sealed partial class _IDrarovexTagFileEvents_EventProvider : _IDrarovexTagFileEvents_Event, System.IDisposable {
        
        /// <summary>
        /// The COM object passed to the constructor. Init asks it for the connection point of the
        /// progress events.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Every live sink helper in subscription order. It is null before the first add and after
        /// the last remove, and remove_OnProgress uses that null to return at once.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for the progress events. Null means it is not yet looked up or was
        /// released, and add_OnProgress calls Init whenever it sees null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface named by the fixed GUID and starts
        /// an empty sink list. It is called only from add_OnProgress, inside the lock.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Identifies the outgoing event interface that the connection point is looked up by.
            // It must match the interface the COM source fires.
            System.Guid tempEventGuid = new System.Guid(new byte[] {
                        175,
                        169,
                        217,
                        179,
                        199,
                        248,
                        132,
                        76,
                        185,
                        80,
                        22,
                        232,
                        17,
                        15,
                        3,
                        189});
            // This ComTypes method throws when the COM call fails. In that case m_ConnectionPoint
            // stays null and the next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempEventGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // The list is created together with the connection point, so the two are non-null at
            // the same time.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Backs the add accessor of the OnProgress event. Every call advises a new sink, so adding
        /// the same delegate twice makes two subscriptions, and that delegate then runs twice per
        /// progress callback.
        /// </summary>
        public void add_OnProgress(_IDrarovexTagFileEvents_OnProgressEventHandler value) {
            // Locking on the provider instance serializes add and remove, so Init, the list and
            // the connection point change together.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IDrarovexTagFileEvents_SinkHelper sinkHelper = new _IDrarovexTagFileEvents_SinkHelper();
                int tempCookie = 0;
                // Advise runs before the delegate is stored or the sink is listed. If it throws,
                // nothing has been added and nothing needs undoing.
                this.m_ConnectionPoint.Advise(sinkHelper, out tempCookie);
                sinkHelper.m_dwCookie = tempCookie;
                sinkHelper.m_OnProgressDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Backs the remove accessor. It detaches only the first sink whose delegate equals value.
        /// A delegate that was never added, or a call before any add, changes nothing.
        /// </summary>
        public void remove_OnProgress(_IDrarovexTagFileEvents_OnProgressEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read before the loop. The loop breaks right after a removal, so
                    // this count never outruns the shortened list.
                    int eventSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; (index < eventSinkCount); index = (index + 1)) {
                        _IDrarovexTagFileEvents_SinkHelper sinkHelper = ((_IDrarovexTagFileEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate Equals compares the target and method lists, so a separately
                        // created delegate for the same method and object still matches.
                        if ((((sinkHelper.m_OnProgressDelegate != null) 
                                    && sinkHelper.m_OnProgressDelegate.Equals(value)) 
                                    == true)) {
                            // The sink leaves the list before Unadvise. If Unadvise throws, the
                            // list no longer holds it anyway.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // eventSinkCount was read before RemoveAt, so 1 means the sink just
                            // removed was the last one. Example: with one handler the count is 1;
                            // after the removal the connection point is released and both fields
                            // are set to null, so the next add_OnProgress runs Init again.
                            if ((eventSinkCount == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object doesn't implement
        /// IConnectionPointContainer. No connection point is fetched until the first handler is
        /// added.
        /// </summary>
        public _IDrarovexTagFileEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// Runs the Finalize cleanup at once, then tells the garbage collector not to run the
        /// finalizer again for this object.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
