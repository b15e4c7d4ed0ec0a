namespace Drarovex.Interop.TagEditor
{
    using System.Runtime.InteropServices;

    // The events that the add_/remove_ methods stand behind, and the cleanup that Dispose runs.
    internal sealed partial class _IApplicationEvents_EventProvider
    {
        /// <summary>
        /// Each explicit implementation only forwards to the add_ or remove_ method of the same
        /// event name. Those methods keep the sinks in m_aEventSinkHelpers, which is the list
        /// Finalize walks to unadvise them.
        /// </summary>
        event _IApplicationEvents_OnBeforeOpenEventHandler _IApplicationEvents_Event.OnBeforeOpen
        {
            add { add_OnBeforeOpen(value); }
            remove { remove_OnBeforeOpen(value); }
        }

        event _IApplicationEvents_OnBeforeSaveBilingualEventHandler _IApplicationEvents_Event.OnBeforeSaveBilingual
        {
            add { add_OnBeforeSaveBilingual(value); }
            remove { remove_OnBeforeSaveBilingual(value); }
        }

        event _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler _IApplicationEvents_Event.OnBeforeSaveBilingualAs
        {
            add { add_OnBeforeSaveBilingualAs(value); }
            remove { remove_OnBeforeSaveBilingualAs(value); }
        }

        event _IApplicationEvents_OnBeforeSaveTargetAsEventHandler _IApplicationEvents_Event.OnBeforeSaveTargetAs
        {
            add { add_OnBeforeSaveTargetAs(value); }
            remove { remove_OnBeforeSaveTargetAs(value); }
        }

        event _IApplicationEvents_OnBeforeCloseEventHandler _IApplicationEvents_Event.OnBeforeClose
        {
            add { add_OnBeforeClose(value); }
            remove { remove_OnBeforeClose(value); }
        }

        event _IApplicationEvents_OnBeforeQuitEventHandler _IApplicationEvents_Event.OnBeforeQuit
        {
            add { add_OnBeforeQuit(value); }
            remove { remove_OnBeforeQuit(value); }
        }

        event _IApplicationEvents_OnAfterOpenEventHandler _IApplicationEvents_Event.OnAfterOpen
        {
            add { add_OnAfterOpen(value); }
            remove { remove_OnAfterOpen(value); }
        }

        event _IApplicationEvents_OnAfterSaveBilingualEventHandler _IApplicationEvents_Event.OnAfterSaveBilingual
        {
            add { add_OnAfterSaveBilingual(value); }
            remove { remove_OnAfterSaveBilingual(value); }
        }

        event _IApplicationEvents_OnAfterSaveTargetAsEventHandler _IApplicationEvents_Event.OnAfterSaveTargetAs
        {
            add { add_OnAfterSaveTargetAs(value); }
            remove { remove_OnAfterSaveTargetAs(value); }
        }

        event _IApplicationEvents_OnAfterCloseEventHandler _IApplicationEvents_Event.OnAfterClose
        {
            add { add_OnAfterClose(value); }
            remove { remove_OnAfterClose(value); }
        }

        event _IApplicationEvents_OnBeforeOpenFileEventHandler _IApplicationEvents_Event.OnBeforeOpenFile
        {
            add { add_OnBeforeOpenFile(value); }
            remove { remove_OnBeforeOpenFile(value); }
        }

        event _IApplicationEvents_OnCancelOpenEventHandler _IApplicationEvents_Event.OnCancelOpen
        {
            add { add_OnCancelOpen(value); }
            remove { remove_OnCancelOpen(value); }
        }

        event _IApplicationEvents_OnCancelOpenFileEventHandler _IApplicationEvents_Event.OnCancelOpenFile
        {
            add { add_OnCancelOpenFile(value); }
            remove { remove_OnCancelOpenFile(value); }
        }

        event _IApplicationEvents_OnCancelSaveBilingualEventHandler _IApplicationEvents_Event.OnCancelSaveBilingual
        {
            add { add_OnCancelSaveBilingual(value); }
            remove { remove_OnCancelSaveBilingual(value); }
        }

        event _IApplicationEvents_OnCancelSaveTargetAsEventHandler _IApplicationEvents_Event.OnCancelSaveTargetAs
        {
            add { add_OnCancelSaveTargetAs(value); }
            remove { remove_OnCancelSaveTargetAs(value); }
        }

        event _IApplicationEvents_OnCancelCloseEventHandler _IApplicationEvents_Event.OnCancelClose
        {
            add { add_OnCancelClose(value); }
            remove { remove_OnCancelClose(value); }
        }

        event _IApplicationEvents_OnCancelQuitEventHandler _IApplicationEvents_Event.OnCancelQuit
        {
            add { add_OnCancelQuit(value); }
            remove { remove_OnCancelQuit(value); }
        }

        event _IApplicationEvents_OnPreviewSourceEventHandler _IApplicationEvents_Event.OnPreviewSource
        {
            add { add_OnPreviewSource(value); }
            remove { remove_OnPreviewSource(value); }
        }

        event _IApplicationEvents_OnPreviewTargetEventHandler _IApplicationEvents_Event.OnPreviewTarget
        {
            add { add_OnPreviewTarget(value); }
            remove { remove_OnPreviewTarget(value); }
        }

        event _IApplicationEvents_OnQuitEventHandler _IApplicationEvents_Event.OnQuit
        {
            add { add_OnQuit(value); }
            remove { remove_OnQuit(value); }
        }

        event _IApplicationEvents_OnBeforePreviewDualEventHandler _IApplicationEvents_Event.OnBeforePreviewDual
        {
            add { add_OnBeforePreviewDual(value); }
            remove { remove_OnBeforePreviewDual(value); }
        }

        event _IApplicationEvents_OnBeforePreviewSourceEventHandler _IApplicationEvents_Event.OnBeforePreviewSource
        {
            add { add_OnBeforePreviewSource(value); }
            remove { remove_OnBeforePreviewSource(value); }
        }

        event _IApplicationEvents_OnBeforePreviewTargetEventHandler _IApplicationEvents_Event.OnBeforePreviewTarget
        {
            add { add_OnBeforePreviewTarget(value); }
            remove { remove_OnBeforePreviewTarget(value); }
        }

        event _IApplicationEvents_OnCancelPreviewDualEventHandler _IApplicationEvents_Event.OnCancelPreviewDual
        {
            add { add_OnCancelPreviewDual(value); }
            remove { remove_OnCancelPreviewDual(value); }
        }

        event _IApplicationEvents_OnCancelPreviewSourceEventHandler _IApplicationEvents_Event.OnCancelPreviewSource
        {
            add { add_OnCancelPreviewSource(value); }
            remove { remove_OnCancelPreviewSource(value); }
        }

        event _IApplicationEvents_OnCancelPreviewTargetEventHandler _IApplicationEvents_Event.OnCancelPreviewTarget
        {
            add { add_OnCancelPreviewTarget(value); }
            remove { remove_OnCancelPreviewTarget(value); }
        }

        event _IApplicationEvents_OnBeforeHideMessageEventHandler _IApplicationEvents_Event.OnBeforeHideMessage
        {
            add { add_OnBeforeHideMessage(value); }
            remove { remove_OnBeforeHideMessage(value); }
        }

        event _IApplicationEvents_OnAfterHideMessageEventHandler _IApplicationEvents_Event.OnAfterHideMessage
        {
            add { add_OnAfterHideMessage(value); }
            remove { remove_OnAfterHideMessage(value); }
        }

        event _IApplicationEvents_OnCancelHideMessageEventHandler _IApplicationEvents_Event.OnCancelHideMessage
        {
            add { add_OnCancelHideMessage(value); }
            remove { remove_OnCancelHideMessage(value); }
        }

        /// <summary>
        /// Unadvises every sink that is still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            // Cleanup runs under a lock on this object. Any code that edits m_aEventSinkHelpers or
            // m_ConnectionPoint must take the same lock, or the foreach can see the list change
            // while it runs.
            lock (this)
            {
                // After the first complete run m_ConnectionPoint is null, so a repeated call
                // returns here and does nothing.
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                // Each sink is unadvised by the cookie it received when it was advised.
                // m_aEventSinkHelpers must be non-null whenever the connection point is, or the
                // foreach throws.
                foreach (_IApplicationEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    // If an Unadvise call throws, the release and the nulling below are skipped.
                    // The next call then walks the whole list again, including sinks that were
                    // already unadvised.
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // The connection point is released only after every sink is unadvised, because the
                // cookies are valid only on this connection point.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                // Nulling the field after release prevents any later use of the released object
                // and marks cleanup as done for the check above.
                m_ConnectionPoint = null;
                // The sink list is dropped too. Once the connection point is gone, nothing here
                // could unadvise those sinks anyway.
                m_aEventSinkHelpers = null;
            }
        }
    }
}
