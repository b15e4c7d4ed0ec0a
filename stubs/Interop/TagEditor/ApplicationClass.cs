// Stand-in for the tag editor's COM server (coclass Drarovex.Interop.TagEditor.ApplicationClass, a
// native program that Mono cannot create). It keeps the open bilingual documents, the tag settings
// files and the verification plug-in manager in this process. Made visible, it shows a window that
// lists the open documents (no editing); closing that window quits it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Drarovex.Interop.TagEditor
{
    public class ApplicationClass : Application
    {
        private readonly DocumentList _documents;
        private readonly TagSettingsFileList _settingsFiles;
        private readonly PluginManager _plugInManager;
        private Document _activeDocument;
        private bool _workbenchConnected;

        public ApplicationClass()
        {
            _documents = new DocumentList(this);
            _settingsFiles = new TagSettingsFileList(this);
            _plugInManager = new PluginManager(this);
            _plugInManager.LoadSettingsFile();
        }

        public string Name
        {
            get { return "TagEditor"; }
        }

        public string Version
        {
            get { return "8.0"; }
        }

        public int Build
        {
            get { return 0; }
        }

        private System.Windows.Forms.Form _window;

        public bool Visible
        {
            get { return _window != null && _window.Visible; }
            set
            {
                if (value && _window == null)
                {
                    _window = new System.Windows.Forms.Form();
                    _window.Text = "Tag editor (stand-in)";
                    System.Windows.Forms.ListBox list = new System.Windows.Forms.ListBox();
                    list.Dock = System.Windows.Forms.DockStyle.Fill;
                    _window.Controls.Add(list);
                    _window.FormClosed += delegate
                    {
                        if (_window != null)
                        {
                            _window = null;
                            Quit();
                        }
                    };
                }
                if (_window == null)
                    return;
                System.Windows.Forms.ListBox documents = (System.Windows.Forms.ListBox)_window.Controls[0];
                documents.Items.Clear();
                foreach (Document document in _documents.ToArray())
                    documents.Items.Add(document.FullName);
                _window.Visible = value;
            }
        }
        public bool UserControl { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public IFilterManager FilterManager { get; set; }

        /// <summary>
        /// The stand-in has no window of its own.
        /// </summary>
        public int hWnd
        {
            get { return 0; }
        }

        public Documents Documents
        {
            get { return _documents; }
        }

        public Document ActiveDocument
        {
            get { return _activeDocument; }
        }

        public DtdSettingsFiles DtdSettingsFiles
        {
            get { return _settingsFiles; }
        }

        public PlugInManager PlugInManager
        {
            get { return _plugInManager; }
        }

        public bool WorkbenchConnected
        {
            get { return _workbenchConnected; }
        }

        public void ConnectToWorkbench()
        {
            _workbenchConnected = true;
        }

        public void SetFocus()
        {
        }

        /// <summary>
        /// Closes its window and every open document without asking, then raises OnQuit.
        /// </summary>
        public void Quit()
        {
            System.Windows.Forms.Form window = _window;
            _window = null;
            if (window != null)
                window.Close();
            foreach (Document document in _documents.ToArray())
            {
                document.Close(false);
            }
            if (OnQuit != null)
            {
                OnQuit();
            }
        }

        public void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4)
        {
            pVal1 = 0;
            pVal2 = 0;
            pVal3 = 0;
            pVal4 = 0;
        }

        public void Response(int pVal1, int pVal2, int pVal3, int pVal4)
        {
        }

        internal void Activate(Document document)
        {
            _activeDocument = document;
        }

        internal void Opened(Document document)
        {
            _activeDocument = document;
            if (OnAfterOpen != null)
            {
                OnAfterOpen(document);
            }
        }

        internal void Closed(Document document)
        {
            _documents.Remove(document);
            if (_activeDocument == document)
            {
                _activeDocument = _documents.Count > 0 ? _documents[_documents.Count - 1] : null;
            }
            if (OnAfterClose != null)
            {
                OnAfterClose(document.FullName);
            }
        }

        internal bool UsesSettingsFile(DtdSettingsFile settingsFile)
        {
            foreach (Document document in _documents)
            {
                if (document.DtdSettingsFile != null
                    && String.Equals(document.DtdSettingsFile.File, settingsFile.File, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        public event _IApplicationEvents_OnBeforeOpenEventHandler OnBeforeOpen;
        public event _IApplicationEvents_OnBeforeSaveBilingualEventHandler OnBeforeSaveBilingual;
        public event _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler OnBeforeSaveBilingualAs;
        public event _IApplicationEvents_OnBeforeSaveTargetAsEventHandler OnBeforeSaveTargetAs;
        public event _IApplicationEvents_OnBeforeCloseEventHandler OnBeforeClose;
        public event _IApplicationEvents_OnBeforeQuitEventHandler OnBeforeQuit;
        public event _IApplicationEvents_OnAfterOpenEventHandler OnAfterOpen;
        public event _IApplicationEvents_OnAfterSaveBilingualEventHandler OnAfterSaveBilingual;
        public event _IApplicationEvents_OnAfterSaveTargetAsEventHandler OnAfterSaveTargetAs;
        public event _IApplicationEvents_OnAfterCloseEventHandler OnAfterClose;
        public event _IApplicationEvents_OnBeforeOpenFileEventHandler OnBeforeOpenFile;
        public event _IApplicationEvents_OnCancelOpenEventHandler OnCancelOpen;
        public event _IApplicationEvents_OnCancelOpenFileEventHandler OnCancelOpenFile;
        public event _IApplicationEvents_OnCancelSaveBilingualEventHandler OnCancelSaveBilingual;
        public event _IApplicationEvents_OnCancelSaveTargetAsEventHandler OnCancelSaveTargetAs;
        public event _IApplicationEvents_OnCancelCloseEventHandler OnCancelClose;
        public event _IApplicationEvents_OnCancelQuitEventHandler OnCancelQuit;
        public event _IApplicationEvents_OnPreviewSourceEventHandler OnPreviewSource;
        public event _IApplicationEvents_OnPreviewTargetEventHandler OnPreviewTarget;
        public event _IApplicationEvents_OnQuitEventHandler OnQuit;
        public event _IApplicationEvents_OnBeforePreviewDualEventHandler OnBeforePreviewDual;
        public event _IApplicationEvents_OnBeforePreviewSourceEventHandler OnBeforePreviewSource;
        public event _IApplicationEvents_OnBeforePreviewTargetEventHandler OnBeforePreviewTarget;
        public event _IApplicationEvents_OnCancelPreviewDualEventHandler OnCancelPreviewDual;
        public event _IApplicationEvents_OnCancelPreviewSourceEventHandler OnCancelPreviewSource;
        public event _IApplicationEvents_OnCancelPreviewTargetEventHandler OnCancelPreviewTarget;
        public event _IApplicationEvents_OnBeforeHideMessageEventHandler OnBeforeHideMessage;
        public event _IApplicationEvents_OnAfterHideMessageEventHandler OnAfterHideMessage;
        public event _IApplicationEvents_OnCancelHideMessageEventHandler OnCancelHideMessage;
    }

    /// <summary>
    /// The open documents; Open reads a bilingual file and makes it the active document.
    /// </summary>
    internal sealed class DocumentList : List<Document>, Documents
    {
        private readonly ApplicationClass _application;

        public DocumentList(ApplicationClass application)
        {
            _application = application;
        }

        public Document Open(string FileName, object Options)
        {
            Document document = new BilingualDocument(_application, this, FileName);
            Add(document);
            _application.Opened(document);
            return document;
        }
    }

    internal sealed class TagSettingsFileList : DtdSettingsFiles
    {
        private readonly ApplicationClass _application;
        private readonly List<DtdSettingsFile> _files = new List<DtdSettingsFile>();

        public TagSettingsFileList(ApplicationClass application)
        {
            _application = application;
        }

        /// <summary>
        /// Index is a 1-based position or a settings file path.
        /// </summary>
        public DtdSettingsFile this[object Index]
        {
            get
            {
                string path = Index as string;
                if (path == null)
                {
                    return _files[Convert.ToInt32(Index) - 1];
                }
                return _files.Find(f => String.Equals(f.File, path, StringComparison.OrdinalIgnoreCase));
            }
        }

        public int Count
        {
            get { return _files.Count; }
        }

        public Application Application
        {
            get { return _application; }
        }

        public IEnumerator GetEnumerator()
        {
            return _files.GetEnumerator();
        }

        public DtdSettingsFile Add(string File)
        {
            DtdSettingsFile settingsFile = this[File];
            if (settingsFile == null)
            {
                settingsFile = new TagSettingsFile(_application, this, File);
                _files.Add(settingsFile);
            }
            return settingsFile;
        }

        public void Remove(DtdSettingsFile Settings)
        {
            _files.Remove(Settings);
        }
    }

    /// <summary>
    /// A tag settings (.ini) file. Its descriptive name is the file name without extension.
    /// </summary>
    internal sealed class TagSettingsFile : DtdSettingsFile
    {
        private readonly ApplicationClass _application;
        private readonly DtdSettingsFiles _parent;

        public TagSettingsFile(ApplicationClass application, DtdSettingsFiles parent, string file)
        {
            _application = application;
            _parent = parent;
            File = file;
        }

        public string File { get; private set; }

        public string DescriptiveName
        {
            get { return System.IO.Path.GetFileNameWithoutExtension(File); }
        }

        public string RootElement
        {
            get { return null; }
        }

        public string ExternalPreviewerCommand
        {
            get { return null; }
        }

        public Application Application
        {
            get { return _application; }
        }

        public DtdSettingsFiles Parent
        {
            get { return _parent; }
        }

        public bool IsInUse
        {
            get { return _application.UsesSettingsFile(this); }
        }
    }
}
