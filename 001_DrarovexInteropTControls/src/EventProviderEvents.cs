namespace Drarovex.Interop.TControls {
    using System.Runtime.InteropServices;

    // The events that the add_/remove_ methods stand behind, and the clean-up that Dispose runs.
    internal sealed partial class _IHtmlListEvents_EventProvider {
        /// <summary>
        /// Each interface event forwards to the add_/remove_ pair, so handlers attached through the
        /// interface share that pair's bookkeeping.
        /// </summary>
        event _IHtmlListEvents_OnSelectionChangedEventHandler _IHtmlListEvents_Event.OnSelectionChanged {
            add { this.add_OnSelectionChanged(value); }
            remove { this.remove_OnSelectionChanged(value); }
        }

        event _IHtmlListEvents_OnLClickEventHandler _IHtmlListEvents_Event.OnLClick {
            add { this.add_OnLClick(value); }
            remove { this.remove_OnLClick(value); }
        }

        event _IHtmlListEvents_OnRClickEventHandler _IHtmlListEvents_Event.OnRClick {
            add { this.add_OnRClick(value); }
            remove { this.remove_OnRClick(value); }
        }

        event _IHtmlListEvents_OnDblClickEventHandler _IHtmlListEvents_Event.OnDblClick {
            add { this.add_OnDblClick(value); }
            remove { this.remove_OnDblClick(value); }
        }

        // Detaches every sink still advised and releases the connection point.
        private void Finalize() {
            lock (this) {
                // A null connection point means clean-up already ran, so a second call returns
                // here and unadvises nothing twice.
                if (this.m_ConnectionPoint == null) {
                    return;
                }
                // Each cookie is unadvised before the connection point is released, because it
                // can't be reached afterwards.
                foreach (_IHtmlListEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                // Both fields are cleared under the same lock, so a concurrent or repeated call
                // finds nothing left to undo.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _ILangComboEvents_EventProvider {
        event _ILangComboEvents_OnSelectionChangedEventHandler _ILangComboEvents_Event.OnSelectionChanged {
            add { this.add_OnSelectionChanged(value); }
            remove { this.remove_OnSelectionChanged(value); }
        }

        // Detaches every sink still advised and releases the connection point.
        private void Finalize() {
            lock (this) {
                // Same guard as above: a second call does nothing.
                if (this.m_ConnectionPoint == null) {
                    return;
                }
                // Same order as above: unadvise every cookie, then release.
                foreach (_ILangComboEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                    this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
