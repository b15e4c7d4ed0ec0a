namespace Drarovex.Interop.Verifier
{
    using System.Runtime.InteropServices;

    // The event that add_OnProgress/remove_OnProgress stand behind, and the cleanup Dispose runs.
    internal sealed partial class _IVerifierEvents_EventProvider
    {
        event _IVerifierEvents_OnProgressEventHandler _IVerifierEvents_Event.OnProgress
        {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        /// <summary>
        /// Unadvises every sink that is still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_IVerifierEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
