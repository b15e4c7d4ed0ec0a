namespace Drarovex.Interop.TControls {
    using System;
    using System.Runtime.InteropServices;
    
    
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D32-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IHtmlListUi {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void Initialize([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object List);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnSelChange();
        
        /// <summary>
        /// The three click methods share one parameter list. Only the dispatch id tells them apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void OnLClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        void OnRClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        void OnDblClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    }
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D33-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class HtmlListUiClass : IHtmlListUi, HtmlListUi {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Initialize([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object List);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void OnSelChange();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void OnLClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void OnRClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void OnDblClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object ClickedElement, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    }
    
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D2C-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IHtmlList {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void Refresh();
    }
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D2D-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Drarovex.Interop.TControls._IHtmlListEvents\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class HtmlListClass : IHtmlList, HtmlList, _IHtmlListEvents_Event {
        public virtual extern event _IHtmlListEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        
        public virtual extern event _IHtmlListEvents_OnLClickEventHandler OnLClick;
        
        public virtual extern event _IHtmlListEvents_OnRClickEventHandler OnRClick;
        
        public virtual extern event _IHtmlListEvents_OnDblClickEventHandler OnDblClick;
        
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Refresh();
    }
    
    /// <summary>
    /// Subscribing to any of these delegates through the event interface makes a separate server
    /// connection per handler.
    /// </summary>
    public delegate void _IHtmlListEvents_OnSelectionChangedEventHandler();
    
    public delegate void _IHtmlListEvents_OnLClickEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    
    public delegate void _IHtmlListEvents_OnRClickEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    
    public delegate void _IHtmlListEvents_OnDblClickEventHandler([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    
    /// <summary>
    /// The dispatch ids here belong to the event interface the list raises, and must match its type
    /// library. They are independent of the ids on IHtmlListUi.
    /// </summary>
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D2E-EA2C-11D3-9483-00C04F68533C")]
    public interface _IHtmlListEvents {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnSelectionChanged();
        
        /// <summary>
        /// Each click event carries the item that was hit, the shift state and screen coordinates,
        /// with the same signature for left, right and double clicks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnLClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnRClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void OnDblClick([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] HtmlListItem ClickedItem, [global::System.Runtime.InteropServices.InAttribute()] int Shift, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY);
    }
    
    /// <summary>
    /// One sink is created per subscribed handler. The server calls it through the event dispatch
    /// ids, and it forwards to whichever single delegate was set on it.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IHtmlListEvents_SinkHelper : _IHtmlListEvents {
        /// <summary>
        /// At most one of these four fields is non-null on a given sink. The provider sets exactly
        /// one per add.
        /// </summary>
        public _IHtmlListEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
        public _IHtmlListEvents_OnLClickEventHandler m_OnLClickDelegate;
        public _IHtmlListEvents_OnRClickEventHandler m_OnRClickDelegate;
        public _IHtmlListEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        /// <summary>
        /// This holds the value returned by Advise. It stays 0 until the provider assigns it, and
        /// Unadvise is later called with it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// This null check lets a sink created for another event ignore selection changes.
        /// </summary>
        public void OnSelectionChanged() {
            if ((this.m_OnSelectionChangedDelegate != null)) {
                this.m_OnSelectionChangedDelegate();
            }
        }
        
        /// <summary>
        /// The clicked item, shift state and screen position are passed through unchanged from the
        /// server.
        /// </summary>
        public void OnLClick(HtmlListItem ClickedItem, int Shift, int ScreenX, int ScreenY) {
            if ((this.m_OnLClickDelegate != null)) {
                this.m_OnLClickDelegate(ClickedItem, Shift, ScreenX, ScreenY);
            }
        }
        
        public void OnRClick(HtmlListItem ClickedItem, int Shift, int ScreenX, int ScreenY) {
            if ((this.m_OnRClickDelegate != null)) {
                this.m_OnRClickDelegate(ClickedItem, Shift, ScreenX, ScreenY);
            }
        }
        
        public void OnDblClick(HtmlListItem ClickedItem, int Shift, int ScreenX, int ScreenY) {
            if ((this.m_OnDblClickDelegate != null)) {
                this.m_OnDblClickDelegate(ClickedItem, Shift, ScreenX, ScreenY);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only the providers in this assembly create sinks.
        /// </summary>
        internal _IHtmlListEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnSelectionChangedDelegate = null;
            this.m_OnLClickDelegate = null;
            this.m_OnRClickDelegate = null;
            this.m_OnDblClickDelegate = null;
        }
    }
    
    internal sealed partial class _IHtmlListEvents_EventProvider : _IHtmlListEvents_Event, IDisposable {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// The connection point is found by the events interface id built from the byte array
        /// below. The sink list is created here, so it exists exactly while a connection point is
        /// held.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC = this.m_ConnectionPointContainer;
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        46,
                        93,
                        209,
                        208,
                        44,
                        234,
                        211,
                        17,
                        148,
                        131,
                        0,
                        192,
                        79,
                        104,
                        83,
                        60});
            // If the container has no connection point for that id, pCP comes back null and the
            // Advise that follows will fail.
            pCPC.FindConnectionPoint(ref tmpGuid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each handler added gets its own sink object and its own Advise cookie, so the server
        /// holds one connection per subscribed delegate, not one per provider.
        /// </summary>
        public void add_OnSelectionChanged(_IHtmlListEvents_OnSelectionChangedEventHandler value) {
            // The lock is the provider itself, so adds and removes for all four events are
            // serialized against each other and against the lazy Init.
            System.Threading.Monitor.Enter(this);
            try {
                // The connection point is looked up only on the first add, and again after the
                // last sink has been removed and the point released.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IHtmlListEvents_SinkHelper sinkHelper = new _IHtmlListEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink is stored. If it throws, nothing is added to the
                // list and the lock is still released by the finally block.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie must be kept on the sink because Unadvise needs exactly this value to
                // detach this one connection.
                sinkHelper.m_dwCookie = cookie;
                // Only one of the four delegate fields is set on this sink. The sink's other
                // handlers stay null and do nothing when the server calls them.
                sinkHelper.m_OnSelectionChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A remove that never matches does nothing, as does one made before any add, while the
        /// list is still null.
        /// </summary>
        public void remove_OnSelectionChanged(_IHtmlListEvents_OnSelectionChangedEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // The count is read before RemoveAt. A value of 1 therefore means the list has
                    // just become empty, not that one sink is left.
                    int cnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        _IHtmlListEvents_SinkHelper sinkHelper = ((_IHtmlListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method, so the caller must pass a
                        // delegate built the same way as the one it added.
                        if ((((sinkHelper.m_OnSelectionChangedDelegate != null) 
                                    && sinkHelper.m_OnSelectionChangedDelegate.Equals(value)) 
                                    == true)) {
                            // The sink is dropped from the list before Unadvise. If Unadvise
                            // throws, the list no longer refers to the connection even though the
                            // server may still hold it.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // When the last sink goes, the connection point is released and both
                            // fields are nulled. The next add then calls Init again and gets a
                            // fresh connection point.
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed. A handler added twice needs
                            // two removes. The break also stops the loop from indexing past the
                            // shortened list.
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
        /// This works like add_OnSelectionChanged: a new sink and cookie per handler, with only the
        /// left-click delegate set.
        /// </summary>
        public void add_OnLClick(_IHtmlListEvents_OnLClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IHtmlListEvents_SinkHelper sinkHelper = new _IHtmlListEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnLClickDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This works like remove_OnSelectionChanged. Only the first sink whose left-click delegate
        /// equals value is detached, and the connection point is released when it was the last
        /// sink.
        /// </summary>
        public void remove_OnLClick(_IHtmlListEvents_OnLClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        _IHtmlListEvents_SinkHelper sinkHelper = ((_IHtmlListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if ((((sinkHelper.m_OnLClickDelegate != null) 
                                    && sinkHelper.m_OnLClickDelegate.Equals(value)) 
                                    == true)) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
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
        /// This works like add_OnSelectionChanged: a new sink and cookie per handler, with only the
        /// right-click delegate set.
        /// </summary>
        public void add_OnRClick(_IHtmlListEvents_OnRClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IHtmlListEvents_SinkHelper sinkHelper = new _IHtmlListEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnRClickDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This works like remove_OnSelectionChanged. It matches on the right-click delegate only,
        /// so a sink added for another event is never removed here.
        /// </summary>
        public void remove_OnRClick(_IHtmlListEvents_OnRClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        _IHtmlListEvents_SinkHelper sinkHelper = ((_IHtmlListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if ((((sinkHelper.m_OnRClickDelegate != null) 
                                    && sinkHelper.m_OnRClickDelegate.Equals(value)) 
                                    == true)) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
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
        /// This works like add_OnSelectionChanged: a new sink and cookie per handler, with only the
        /// double-click delegate set.
        /// </summary>
        public void add_OnDblClick(_IHtmlListEvents_OnDblClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IHtmlListEvents_SinkHelper sinkHelper = new _IHtmlListEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnDblClickDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This works like remove_OnSelectionChanged. It matches on the double-click delegate, and
        /// releases the connection point once the list empties.
        /// </summary>
        public void remove_OnDblClick(_IHtmlListEvents_OnDblClickEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        _IHtmlListEvents_SinkHelper sinkHelper = ((_IHtmlListEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if ((((sinkHelper.m_OnDblClickDelegate != null) 
                                    && sinkHelper.m_OnDblClickDelegate.Equals(value)) 
                                    == true)) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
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
        /// The cast throws InvalidCastException at construction if the object does not implement
        /// IConnectionPointContainer. No connection is made here.
        /// </summary>
        public _IHtmlListEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D36-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IHtmlListItems : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch id -4 is the standard new-enum id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works over the items.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Tag is optional and marshaled as a VARIANT. The new item is returned so the caller can
        /// set it up further.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        HtmlListItem Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string DisplayText, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Tag);
        
        /// <summary>
        /// AddCopy takes an existing item and returns the item the collection adds for it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        HtmlListItem AddCopy([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] HtmlListItem Item);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void Clear();
        
        /// <summary>
        /// Lookup is by the item's Id, not by its position in the list.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        HtmlListItem ItemFromId([global::System.Runtime.InteropServices.InAttribute()] int Id);
    }
    
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.GuidAttribute("D0D15D37-EA2C-11D3-9483-00C04F68533C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class HtmlListItemsClass : IHtmlListItems, HtmlListItems, System.Collections.IEnumerable {
        
        /// <summary>
        /// This must keep the same dispatch id and marshaler as IHtmlListItems.GetEnumerator, or
        /// enumeration through the class would not go through IEnumVARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern HtmlListItem Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string DisplayText, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Tag);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern HtmlListItem AddCopy([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] HtmlListItem Item);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Clear();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern HtmlListItem ItemFromId([global::System.Runtime.InteropServices.InAttribute()] int Id);
    }
    
    [global::System.Runtime.InteropServices.GuidAttribute("F89EC002-E2ED-11D3-916B-00C04F685342")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface ILangCombo {
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void Refresh();
        
        /// <summary>
        /// Languages are identified by LCID. The added Language object is returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Language AddSystemLanguage([global::System.Runtime.InteropServices.InAttribute()] int Lcid);
        
        /// <summary>
        /// This returns a bool the caller can check, rather than throwing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        bool SelectLanguage([global::System.Runtime.InteropServices.InAttribute()] int Lcid);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        void Clear();
        
        /// <summary>
        /// The second flag controls whether sub-languages are added as well as the primary
        /// languages chosen by LangSupport.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        void AddAllSystemLanguages([global::System.Runtime.InteropServices.InAttribute()] mtLanguageSupport LangSupport, [global::System.Runtime.InteropServices.InAttribute()] bool AddAllSubLanguages);
        
        /// <summary>
        /// Unlike AddSystemLanguage, this takes the display name and flag choice from the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        Language AddCustomLanguage([global::System.Runtime.InteropServices.InAttribute()] int Lcid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string DisplayName, [global::System.Runtime.InteropServices.InAttribute()] bool ShowFlag);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        void AddLanguage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Language Lang);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        void RemoveLanguage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Language Lang);
    }

    public delegate void _ILangComboEvents_OnSelectionChangedEventHandler();

    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [global::System.Runtime.InteropServices.GuidAttribute("F89EC004-E2ED-11D3-916B-00C04F685342")]
    public interface _ILangComboEvents {

        /// <summary>
        /// Only selection changes are raised, and they carry no arguments. Handlers must read the
        /// current selection from the combo.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnSelectionChanged();
    }

    /// <summary>
    /// This is one sink per subscribed handler. The cookie stays 0 until the provider assigns the
    /// value Advise returned.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ILangComboEvents_SinkHelper : _ILangComboEvents {

        public _ILangComboEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The delegate is null only until the provider sets it right after Advise. A call in that
        /// gap does nothing.
        /// </summary>
        public void OnSelectionChanged() {
            if ((this.m_OnSelectionChangedDelegate != null)) {
                this.m_OnSelectionChangedDelegate();
            }
        }

        internal _ILangComboEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnSelectionChangedDelegate = null;
        }
    }

    internal sealed partial class _ILangComboEvents_EventProvider : _ILangComboEvents_Event, IDisposable {

        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// This looks up the combo's event connection point by the interface id in the byte array,
        /// and creates the sink list alongside it.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer pCPC = this.m_ConnectionPointContainer;
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        4,
                        192,
                        158,
                        248,
                        237,
                        226,
                        211,
                        17,
                        145,
                        107,
                        0,
                        192,
                        79,
                        104,
                        83,
                        66});
            pCPC.FindConnectionPoint(ref tmpGuid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The provider is the lock. Init runs lazily, and each handler gets its own sink and
        /// Advise cookie. The cookie is stored before the sink joins the list.
        /// </summary>
        public void add_OnSelectionChanged(_ILangComboEvents_OnSelectionChangedEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _ILangComboEvents_SinkHelper sinkHelper = new _ILangComboEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnSelectionChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The count is taken before RemoveAt, so 1 means the list just became empty. The
        /// connection point is then released and both fields are nulled, so a later add re-runs
        /// Init.
        /// </summary>
        public void remove_OnSelectionChanged(_ILangComboEvents_OnSelectionChangedEventHandler value) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cnt); i = (i + 1)) {
                        _ILangComboEvents_SinkHelper sinkHelper = ((_ILangComboEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality requires the same target and method. Only the first
                        // match is removed, so duplicates need one remove each.
                        if ((((sinkHelper.m_OnSelectionChangedDelegate != null)
                                    && sinkHelper.m_OnSelectionChangedDelegate.Equals(value))
                                    == true)) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((cnt == 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast fails with InvalidCastException if the object is not an
        /// IConnectionPointContainer. The lookup of the connection point is deferred to the first
        /// add.
        /// </summary>
        public _ILangComboEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    [global::System.Runtime.InteropServices.GuidAttribute("5C89336F-9D77-4739-8516-9A7C838A2501")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface ILangFlag {

        /// <summary>
        /// Lcid is a short here, while the combo takes an int. The handle is returned as an int
        /// with its pixel size in the out parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_HANDLE")]
        int GetLanguageFlag([global::System.Runtime.InteropServices.InAttribute()] short Lcid, out short width, out short height);

        /// <summary>
        /// This takes no arguments, so it cannot name which flag handle it applies to.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void FreeLanguageFlag();
    }
}
