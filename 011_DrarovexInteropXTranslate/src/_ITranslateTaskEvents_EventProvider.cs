/*
 * Bridges COM connection-point events to .NET OnProgress delegates. The first add looks up the
 * connection point on the container and creates the helper list. Each add then creates a sink
 * helper, advises it to the connection point, and stores the returned cookie together with the
 * handler. Incoming OnProgress calls on a helper invoke its delegate. Remove finds the first
 * helper holding an equal delegate and unadvises it by cookie. Once the last helper is gone,
 * remove releases the connection point so the next add starts over.
 */
namespace Drarovex.Interop.XTranslate
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ITranslateTaskEvents_SinkHelper : _ITranslateTaskEvents
    {
        /// <summary>
        /// This is the handler forwarded by OnProgress. It stays null until add_OnProgress sets it,
        /// which happens after Advise has already returned.
        /// </summary>
        public _ITranslateTaskEvents_OnProgressEventHandler m_OnProgressDelegate;
        /// <summary>
        /// The cookie returned by Advise, kept so remove_OnProgress can Unadvise exactly this sink.
        /// </summary>
        public int m_dwCookie;

        internal _ITranslateTaskEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProgressDelegate = null;
        }

        public void OnProgress(int Percent)
        {
            // An event arriving between Advise and the delegate assignment finds a null delegate,
            // and this check drops it.
            if (this.m_OnProgressDelegate != null)
            {
                this.m_OnProgressDelegate(Percent);
            }
        }
    }

    internal sealed partial class _ITranslateTaskEvents_EventProvider : _ITranslateTaskEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        public _ITranslateTaskEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object does not support
            // IConnectionPointContainer. Nothing is connected until the first add.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void add_OnProgress(_ITranslateTaskEvents_OnProgressEventHandler handler)
        {
            // Locking on this serializes add and remove, so Init runs only while no connection
            // point is held and the list and connection point change together.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ITranslateTaskEvents_SinkHelper helper = new _ITranslateTaskEvents_SinkHelper();
                int dwCookie = 0;
                // Each handler gets its own sink and cookie, so adding the same delegate twice
                // advises twice and delivers each event twice.
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnProgressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = new Guid(new byte[] { 0x19, 0xa8, 0x3d, 0x60, 0x45, 0xb0, 0xdf, 0x49, 0x92, 0x90, 70, 0xd3, 0xe2, 0x68, 0xba, 0x66 });
            // The Guid built from the byte array is passed as the id of the connection point to
            // find.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // The list is created here and nulled only alongside the connection point, so it is
            // non-null exactly while a connection point is held.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void remove_OnProgress(_ITranslateTaskEvents_OnProgressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, so count <= 1 below means the list has just
                    // become empty. For example, with count 1, index 0 is removed and then the
                    // connection point is released.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            _ITranslateTaskEvents_SinkHelper helper = (_ITranslateTaskEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method. Only the first match
                            // is removed, so a handler added twice needs two removes, and an
                            // unknown handler changes nothing.
                            if ((helper.m_OnProgressDelegate != null) && helper.m_OnProgressDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Releasing and nulling both fields returns the provider to
                                    // its initial state, so a later add calls Init again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Dispose runs the Finalize cleanup directly and then suppresses finalization so that
            // cleanup does not run a second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
