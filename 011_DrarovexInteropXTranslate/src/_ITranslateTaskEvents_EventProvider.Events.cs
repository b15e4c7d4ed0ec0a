namespace Drarovex.Interop.XTranslate
{
    // The event that add_OnProgress/remove_OnProgress stand behind, and the clean-up that Dispose runs.
    internal sealed partial class _ITranslateTaskEvents_EventProvider
    {
        event _ITranslateTaskEvents_OnProgressEventHandler _ITranslateTaskEvents_Event.OnProgress
        {
            add { this.add_OnProgress(value); }
            remove { this.remove_OnProgress(value); }
        }

        // Detaches every sink still advised and releases the connection point.
        private void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_ITranslateTaskEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
