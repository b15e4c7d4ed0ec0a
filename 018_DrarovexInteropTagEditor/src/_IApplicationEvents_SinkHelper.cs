/*
 * Routes calls that arrive through the _IApplicationEvents interface to managed delegates. The
 * sealed _IApplicationEvents_SinkHelper implements that interface, and each of its methods
 * forwards its arguments to exactly one public delegate field with a matching signature, doing
 * nothing when that field is null. Methods with an out flag preset it to false before forwarding,
 * so an event with no handler reports false. Because the constructor is internal, only code in the
 * same assembly can create the helper; that code then fills the delegate fields it needs and may
 * store a value in m_dwCookie. The helper keeps no other state.
 */
namespace Drarovex.Interop.TagEditor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means COM clients get no generated class interface, so they reach
    /// the helper only through the methods of _IApplicationEvents. FHidden marks the type as hidden
    /// in the type library, so type browsers do not list it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IApplicationEvents_SinkHelper : _IApplicationEvents
    {
        /// <summary>
        /// There is one public field per event, and each is null until assigned. A field may hold a
        /// multicast delegate, in which case every subscriber runs in order on each call.
        /// </summary>
        public _IApplicationEvents_OnBeforeOpenEventHandler m_OnBeforeOpenDelegate;
        /// <summary>
        /// The Before delegates that take a Document receive it exactly as the caller passed it;
        /// the helper neither inspects nor keeps it.
        /// </summary>
        public _IApplicationEvents_OnBeforeSaveBilingualEventHandler m_OnBeforeSaveBilingualDelegate;
        public _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler m_OnBeforeSaveBilingualAsDelegate;
        public _IApplicationEvents_OnBeforeSaveTargetAsEventHandler m_OnBeforeSaveTargetAsDelegate;
        public _IApplicationEvents_OnBeforeCloseEventHandler m_OnBeforeCloseDelegate;
        public _IApplicationEvents_OnBeforeQuitEventHandler m_OnBeforeQuitDelegate;
        public _IApplicationEvents_OnAfterOpenEventHandler m_OnAfterOpenDelegate;
        public _IApplicationEvents_OnAfterSaveBilingualEventHandler m_OnAfterSaveBilingualDelegate;
        public _IApplicationEvents_OnAfterSaveTargetAsEventHandler m_OnAfterSaveTargetAsDelegate;
        public _IApplicationEvents_OnAfterCloseEventHandler m_OnAfterCloseDelegate;
        public _IApplicationEvents_OnBeforeOpenFileEventHandler m_OnBeforeOpenFileDelegate;
        public _IApplicationEvents_OnCancelOpenEventHandler m_OnCancelOpenDelegate;
        public _IApplicationEvents_OnCancelOpenFileEventHandler m_OnCancelOpenFileDelegate;
        public _IApplicationEvents_OnCancelSaveBilingualEventHandler m_OnCancelSaveBilingualDelegate;
        public _IApplicationEvents_OnCancelSaveTargetAsEventHandler m_OnCancelSaveTargetAsDelegate;
        public _IApplicationEvents_OnCancelCloseEventHandler m_OnCancelCloseDelegate;
        public _IApplicationEvents_OnCancelQuitEventHandler m_OnCancelQuitDelegate;
        public _IApplicationEvents_OnPreviewSourceEventHandler m_OnPreviewSourceDelegate;
        public _IApplicationEvents_OnPreviewTargetEventHandler m_OnPreviewTargetDelegate;
        public _IApplicationEvents_OnQuitEventHandler m_OnQuitDelegate;
        public _IApplicationEvents_OnBeforePreviewDualEventHandler m_OnBeforePreviewDualDelegate;
        public _IApplicationEvents_OnBeforePreviewSourceEventHandler m_OnBeforePreviewSourceDelegate;
        public _IApplicationEvents_OnBeforePreviewTargetEventHandler m_OnBeforePreviewTargetDelegate;
        public _IApplicationEvents_OnCancelPreviewDualEventHandler m_OnCancelPreviewDualDelegate;
        public _IApplicationEvents_OnCancelPreviewSourceEventHandler m_OnCancelPreviewSourceDelegate;
        public _IApplicationEvents_OnCancelPreviewTargetEventHandler m_OnCancelPreviewTargetDelegate;
        public _IApplicationEvents_OnBeforeHideMessageEventHandler m_OnBeforeHideMessageDelegate;
        public _IApplicationEvents_OnAfterHideMessageEventHandler m_OnAfterHideMessageDelegate;
        public _IApplicationEvents_OnCancelHideMessageEventHandler m_OnCancelHideMessageDelegate;

      /// <summary>
      /// Set to zero at construction and never read inside this class; any meaning it has comes
      /// from the code that assigns it.
      /// </summary>
      public int m_dwCookie;

      /// <summary>
      /// The "Before" methods share one pattern. The flag starts as false (not cancelled) and is handed
      /// to the handler as an out argument, which the handler must assign before returning. With no
      /// handler attached, the flag comes back false.
      /// </summary>
      public void OnBeforeOpen(out bool a)
      {
        a = false;
        if (m_OnBeforeOpenDelegate != null)
        {
          // If the delegate holds several handlers, each one receives the same variable. The value
          // the event source sees is therefore whatever the last handler in the invocation list
          // assigned. For example, a handler that sets true followed by one that sets false yields
          // false.
          m_OnBeforeOpenDelegate(out a);
          return;
        }
      }

      public void OnBeforeSaveBilingual(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforeSaveBilingualDelegate != null)
        {
          m_OnBeforeSaveBilingualDelegate(a, out b);
          return;
        }
      }

      public void OnBeforeSaveBilingualAs(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforeSaveBilingualAsDelegate != null)
        {
          m_OnBeforeSaveBilingualAsDelegate(a, out b);
          return;
        }
      }

      public void OnBeforeSaveTargetAs(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforeSaveTargetAsDelegate != null)
        {
          m_OnBeforeSaveTargetAsDelegate(a, out b);
          return;
        }
      }

      public void OnBeforeClose(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforeCloseDelegate != null)
        {
          m_OnBeforeCloseDelegate(a, out b);
          return;
        }
      }

      public void OnBeforeQuit(out bool a)
      {
        a = false;
        if (m_OnBeforeQuitDelegate != null)
        {
          m_OnBeforeQuitDelegate(out a);
          return;
        }
      }

      /// <summary>
      /// The After, Cancel and Preview notifications return nothing, so a missing handler simply
      /// means the call has no effect. Any exception a handler throws propagates out of this method
      /// to whoever raised the event.
      /// </summary>
      public void OnAfterOpen(Document a)
      {
        if (m_OnAfterOpenDelegate != null)
        {
          m_OnAfterOpenDelegate(a);
          return;
        }
      }

      public void OnAfterSaveBilingual(Document a)
      {
        if (m_OnAfterSaveBilingualDelegate != null)
        {
          m_OnAfterSaveBilingualDelegate(a);
          return;
        }
      }

      /// <summary>
      /// The arguments are passed through in their received order, string first and Document
      /// second, which matches this delegate's signature rather than the Document-first order of
      /// most other methods.
      /// </summary>
      public void OnAfterSaveTargetAs(string a, Document b)
      {
        if (m_OnAfterSaveTargetAsDelegate != null)
        {
          m_OnAfterSaveTargetAsDelegate(a, b);
          return;
        }
      }

      /// <summary>
      /// Unlike OnAfterOpen and OnAfterSaveBilingual, this event carries only a string and no
      /// Document.
      /// </summary>
      public void OnAfterClose(string a)
      {
        if (m_OnAfterCloseDelegate != null)
        {
          m_OnAfterCloseDelegate(a);
          return;
        }
      }

      /// <summary>
      /// Follows the same false-by-default pattern as the other Before methods, but receives a
      /// string instead of a Document.
      /// </summary>
      public void OnBeforeOpenFile(string a, out bool b)
      {
        b = false;
        if (m_OnBeforeOpenFileDelegate != null)
        {
          m_OnBeforeOpenFileDelegate(a, out b);
          return;
        }
      }

      /// <summary>
      /// Takes no parameters, like OnCancelQuit and OnQuit, so the handler receives no data and can
      /// only react to the call itself.
      /// </summary>
      public void OnCancelOpen()
      {
        if (m_OnCancelOpenDelegate != null)
        {
          m_OnCancelOpenDelegate();
          return;
        }
      }

      public void OnCancelOpenFile(string a)
      {
        if (m_OnCancelOpenFileDelegate != null)
        {
          m_OnCancelOpenFileDelegate(a);
          return;
        }
      }

      public void OnCancelSaveBilingual(Document a)
      {
        if (m_OnCancelSaveBilingualDelegate != null)
        {
          m_OnCancelSaveBilingualDelegate(a);
          return;
        }
      }

      public void OnCancelSaveTargetAs(Document a)
      {
        if (m_OnCancelSaveTargetAsDelegate != null)
        {
          m_OnCancelSaveTargetAsDelegate(a);
          return;
        }
      }

      public void OnCancelClose(Document a)
      {
        if (m_OnCancelCloseDelegate != null)
        {
          m_OnCancelCloseDelegate(a);
          return;
        }
      }

      public void OnCancelQuit()
      {
        if (m_OnCancelQuitDelegate != null)
        {
          m_OnCancelQuitDelegate();
          return;
        }
      }

      /// <summary>
      /// Here the Document comes first and the string second, the reverse of OnAfterSaveTargetAs;
      /// both values are forwarded unchanged.
      /// </summary>
      public void OnPreviewSource(Document a, string b)
      {
        if (m_OnPreviewSourceDelegate != null)
        {
          m_OnPreviewSourceDelegate(a, b);
          return;
        }
      }

      public void OnPreviewTarget(Document a, string b)
      {
        if (m_OnPreviewTargetDelegate != null)
        {
          m_OnPreviewTargetDelegate(a, b);
          return;
        }
      }

      public void OnQuit()
      {
        if (m_OnQuitDelegate != null)
        {
          m_OnQuitDelegate();
          return;
        }
      }

      /// <summary>
      /// The three preview Before methods are identical apart from the field they consult, and each
      /// defaults its flag to false.
      /// </summary>
      public void OnBeforePreviewDual(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforePreviewDualDelegate != null)
        {
          m_OnBeforePreviewDualDelegate(a, out b);
          return;
        }
      }

      public void OnBeforePreviewSource(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforePreviewSourceDelegate != null)
        {
          m_OnBeforePreviewSourceDelegate(a, out b);
          return;
        }
      }

      public void OnBeforePreviewTarget(Document a, out bool b)
      {
        b = false;
        if (m_OnBeforePreviewTargetDelegate != null)
        {
          m_OnBeforePreviewTargetDelegate(a, out b);
          return;
        }
      }

      public void OnCancelPreviewDual(Document a)
      {
        if (m_OnCancelPreviewDualDelegate != null)
        {
          m_OnCancelPreviewDualDelegate(a);
          return;
        }
      }

      public void OnCancelPreviewSource(Document a)
      {
        if (m_OnCancelPreviewSourceDelegate != null)
        {
          m_OnCancelPreviewSourceDelegate(a);
          return;
        }
      }

      public void OnCancelPreviewTarget(Document a)
      {
        if (m_OnCancelPreviewTargetDelegate != null)
        {
          m_OnCancelPreviewTargetDelegate(a);
          return;
        }
      }

      /// <summary>
      /// This is the only event with three parameters: a MessageView, a Message from the
      /// MessageCollection namespace, and the out flag. The flag is preset to false like the other
      /// Before methods and is then set by the handler if one is attached.
      /// </summary>
      public void OnBeforeHideMessage(MessageView a, Drarovex.Interop.MessageCollection.Message b, out bool c)
      {
        c = false;
        if (m_OnBeforeHideMessageDelegate != null)
        {
          m_OnBeforeHideMessageDelegate(a, b, out c);
          return;
        }
      }

      public void OnAfterHideMessage(MessageView a, Drarovex.Interop.MessageCollection.Message b)
      {
        if (m_OnAfterHideMessageDelegate != null)
        {
          m_OnAfterHideMessageDelegate(a, b);
          return;
        }
      }

      /// <summary>
      /// This is the last of the forwarding methods. Like every non-Before method it returns
      /// nothing, so it has no default value to set.
      /// </summary>
      public void OnCancelHideMessage(MessageView a, Drarovex.Interop.MessageCollection.Message b)
      {
        if (m_OnCancelHideMessageDelegate != null)
        {
          m_OnCancelHideMessageDelegate(a, b);
          return;
        }
      }

        /// <summary>
        /// The constructor is internal, so only this assembly can create a helper. A new instance
        /// forwards nothing until a delegate field is set.
        /// </summary>
        internal _IApplicationEvents_SinkHelper()
        {
            // These assignments restate the defaults the runtime already gives fields (0 and
            // null), so a fresh helper starts with no subscribers and a zero cookie.
            m_dwCookie = 0;
            m_OnBeforeOpenDelegate = null;
            m_OnBeforeSaveBilingualDelegate = null;
            m_OnBeforeSaveBilingualAsDelegate = null;
            m_OnBeforeSaveTargetAsDelegate = null;
            m_OnBeforeCloseDelegate = null;
            m_OnBeforeQuitDelegate = null;
            m_OnAfterOpenDelegate = null;
            m_OnAfterSaveBilingualDelegate = null;
            m_OnAfterSaveTargetAsDelegate = null;
            m_OnAfterCloseDelegate = null;
            m_OnBeforeOpenFileDelegate = null;
            m_OnCancelOpenDelegate = null;
            m_OnCancelOpenFileDelegate = null;
            m_OnCancelSaveBilingualDelegate = null;
            m_OnCancelSaveTargetAsDelegate = null;
            m_OnCancelCloseDelegate = null;
            m_OnCancelQuitDelegate = null;
            m_OnPreviewSourceDelegate = null;
            m_OnPreviewTargetDelegate = null;
            m_OnQuitDelegate = null;
            m_OnBeforePreviewDualDelegate = null;
            m_OnBeforePreviewSourceDelegate = null;
            m_OnBeforePreviewTargetDelegate = null;
            m_OnCancelPreviewDualDelegate = null;
            m_OnCancelPreviewSourceDelegate = null;
            m_OnCancelPreviewTargetDelegate = null;
            m_OnBeforeHideMessageDelegate = null;
            m_OnAfterHideMessageDelegate = null;
            m_OnCancelHideMessageDelegate = null;
        }
    }
}
