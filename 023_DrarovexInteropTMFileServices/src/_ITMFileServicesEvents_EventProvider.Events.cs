namespace Drarovex.Interop.TMFileServices
{
    using System.Runtime.InteropServices;

    // The cleanup that Dispose runs.
    internal sealed partial class _ITMFileServicesEvents_EventProvider
    {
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
                foreach (_ITMFileServicesEvents_SinkHelper sink in m_aEventSinkHelpers)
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
