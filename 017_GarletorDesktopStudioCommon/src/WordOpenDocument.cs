/*
 * Wraps an open Word document as an IOpenDocument tied to a project file. Document members are
 * reached through late-bound reflection calls on the COM object, while the constructor subscribes
 * to the Close event through the interop event interface. When Word closes the document, the
 * handler removes this wrapper from OpenFileManager and passes tagged RTF translatable files to
 * DocumentController. Dispose releases the COM object and drops the references.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Drarovex.Interop.WinWord;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// OpenDocument handles opening and closing documents
    /// for live updates, including setting up the event 
    /// handler to take care of all document closure.
    /// </summary>
    public class WordOpenDocument : IOpenDocument, IDisposable
    {
        private IProjectFile _projectFile;
        private object _wordDocument;
        private delegate void CloseEventHandler();
        private Drarovex.Interop.WinWord.DocumentEvents_Event _docEvents;
        /// <summary>
        /// Kept in a field so the same delegate instance stays referenced for as long as it is
        /// attached to the document's Close event.
        /// </summary>
        private Drarovex.Interop.WinWord.DocumentEvents_CloseEventHandler _closeHandler;

        /// <summary>
        /// Binds the opened Word document to its project file and listens for its closing.
        /// </summary>
        public WordOpenDocument(IProjectFile projectFile, object wordDocument)
        {
            _projectFile = projectFile;
            _wordDocument = wordDocument;
            // The handler must exist before AttachEvents subscribes it.
            _closeHandler = new Drarovex.Interop.WinWord.DocumentEvents_CloseEventHandler(Document_Close);
            AttachEvents();
        }

        public IProjectFile ProjectFile 
        {
            get
            {
                return _projectFile;
            }
        }

        public void Activate()
        {
            // The application is fetched first. The document is activated, then Word itself, so
            // the document's window comes to the front.
            object app = _wordDocument.GetType().InvokeMember("Application", BindingFlags.Public | BindingFlags.GetProperty, null, _wordDocument, null);
            _wordDocument.GetType().InvokeMember("Activate", BindingFlags.Public | BindingFlags.InvokeMethod, null, _wordDocument, null);
            app.GetType().InvokeMember("Activate", BindingFlags.Public | BindingFlags.InvokeMethod, null, app, null);
        }

        public bool IsOpen
        {
            get
            {
                try
                {
                    // Probes the document by activating it, so checking IsOpen also brings it
                    // forward; any failure is read as closed.
                    _wordDocument.GetType().InvokeMember("Activate", BindingFlags.Public | BindingFlags.InvokeMethod, null, _wordDocument, null);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool ShouldSave
        {
            get
            {
                try
                {
                    // Word reports Saved as true when there are no unsaved changes, so the result
                    // is its inverse; an error gives false.
                    return !(bool)_wordDocument.GetType().InvokeMember("Saved", BindingFlags.Public | BindingFlags.GetProperty, null, _wordDocument, null);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public void ConnectToWorkbench()
        {
        }

        public void CloseDocumentIfLocked()
        {
        }

        /// <summary>
        /// Errors from Close are swallowed, and the caller gets no sign that they failed.
        /// </summary>
        public void Close()
        {
            try
            {
                _wordDocument.GetType().InvokeMember("Close", BindingFlags.Public | BindingFlags.InvokeMethod, null, _wordDocument, null);
            }
            catch (Exception)
            {
            }
        }

        public void Save()
        {
            try
            {
                _wordDocument.GetType().InvokeMember("Save", BindingFlags.Public | BindingFlags.InvokeMethod, null, _wordDocument, null);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping its original stack trace.
                throw;
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            if (_wordDocument != null)
            {
                // Calls ReleaseComObject until the runtime callable wrapper's reference count
                // reaches zero; an object that is not a COM object skips the loop.
                while (Marshal.IsComObject(_wordDocument) && Marshal.ReleaseComObject(_wordDocument) > 0)
                {
                }
            }
            _wordDocument = null;
            _docEvents = null;
        }

        #endregion

        private void AttachEvents()
        {
            // Casting the document to the interop event interface is what lets the handler attach
            // to Word's document events.
            _docEvents = (Drarovex.Interop.WinWord.DocumentEvents_Event)_wordDocument;
            _docEvents.Close += _closeHandler;
        }

        public void Document_Close()
        {
            Logging.DefaultLog.Info("Document_Close handler.");
            // Removes this wrapper from open-document tracking first, so the file is no longer
            // treated as open.
            OpenFileManager.GetInstance().DiscardOpenDocument(this);
            ITranslatableFile tf = _projectFile as ITranslatableFile;
            // Only translatable files in tagged RTF format are scheduled; any other file simply
            // stops being tracked.
            if (tf != null && tf.IsTaggedRTF)
            {
                DocumentController.Instance.ScheduleClosedDocument(tf);
            }
        }
    }
}
