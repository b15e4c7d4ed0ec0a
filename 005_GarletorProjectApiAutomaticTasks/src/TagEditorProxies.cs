/*
 * Implements the TagEditor Document and Application interfaces with minimal objects that carry
 * only a bilingual file name, a settings file and an original file type, so that code expecting a
 * running editor can be given these objects instead. The document returns those three values
 * through FullName, DtdSettingsFile and OriginalFileType. Every other document member returns
 * null, false or true, or does nothing. The application holds one document and returns it as
 * ActiveDocument; its other members return null, false or zero, and its setters discard what they
 * are given. The document must be built first, because the application takes it in its
 * constructor.
 */
using System;
using Drarovex.Interop.TagEditor;

namespace Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier
{
    public class TagEditorDocumentProxy : Document
    {
        #region Document Accessors

        private string _ttxFilename;
        private DtdSettingsFile _settings;
        private teOriginalFileType _originalFileType;
        
        /// <summary>
        /// Stores the three values as given, with no checks, so null arguments pass straight
        /// through to the matching properties.
        /// </summary>
        public TagEditorDocumentProxy(string ttxFilename, DtdSettingsFile settings,
            teOriginalFileType originalFileType)
        {
            _ttxFilename = ttxFilename;
            _settings = settings;
            _originalFileType = originalFileType;
        }
        #endregion Document Accessors

        #region IDocument Members

        public MessageView MessageView
        {
            // Returns null, so any caller that reads messages from the document has to handle a
            // missing message view.
            get { return null; }
        }

        public bool IsOpenedAsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Does nothing; verification of this document is driven from outside through the verifier
        /// plug-in, not by this method.
        /// </summary>
        public void Verify()
        {
        }

        public string OriginalFullName
        {
            get { return null; }
        }

        public IFilterDefinition FilterDefinition
        {
            get { return null; }
        }

        public void SaveTargetAs(string TargetFileName)
        {
        }

        public string Path
        {
            get { return null; }
        }

        public Application Application
        {
            get { return null; }
        }

        public string OriginalPath
        {
            get { return null; }
        }

        public string OriginalName
        {
            get { return null; }
        }

        public void SaveBilingual()
        {
        }

        public string FullName
        {
            // Returns the path exactly as it was passed to the constructor, without normalising
            // it, so relative paths stay relative.
            get { return _ttxFilename; }
        }

        public void Close(bool AskToSave)
        {
        }

        public void SaveBilingualAs(string NewFileName)
        {
        }

        public string Name
        {
            get { return null; }
        }

        public Selection Selection
        {
            get { return null; }
        }

        public void SaveBilingualCopyAs(string FileName)
        {
        }

        public void Activate()
        {
        }

        public DtdSettingsFile DtdSettingsFile
        {
            // Returns the settings object from the constructor. When the settings path could not
            // be resolved, that object's File property is null rather than the object itself being
            // null.
            get { return _settings; }
        }

        public Documents Parent
        {
            get { return null; }
        }

        /// <summary>
        /// Reports true while every save method is empty, so the file on disk named by FullName is
        /// the only content this document represents.
        /// </summary>
        public bool IsSaved
        {
            get { return true; }
        }

        public teOriginalFileType OriginalFileType
        {
            // Holds teOFT_Unknown when the header could not be read or its data type has no
            // mapping.
            get { return _originalFileType; }
        }

        public void SaveTtxCopyAs(string TtxCopyFilename)
        {
        }

        #endregion
    }

    public class TagEditorApplicationProxy : Application
    {
        #region Application Accessors

        /// <summary>
        /// Set once in the constructor and never changed, so ActiveDocument always returns the same
        /// document, or null if null was passed in.
        /// </summary>
        private Document _activeDoc;
        public TagEditorApplicationProxy(Document doc)
        {
            _activeDoc = doc;
        }

        #endregion Application Accessors

        #region IApplication Members

        /// <summary>
        /// The setter discards the value, so reading Top after assigning it still gives 0; Width,
        /// Height and Left behave the same way.
        /// </summary>
        public int Top
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public DtdSettingsFiles DtdSettingsFiles
        {
            get { return null; }
        }

        public int Width
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public void ConnectToWorkbench()
        {
        }

        public void SetFocus()
        {
        }

        public int hWnd
        {
            get { return 0; }
        }

        public IFilterManager FilterManager
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public bool Visible
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the one document passed to the constructor; Documents returns null, so this is
        /// the only way to reach that document.
        /// </summary>
        public Document ActiveDocument
        {
            get { return _activeDoc; }
        }

        public bool UserControl
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public Documents Documents
        {
            get { return null; }
        }

        public int Build
        {
            get { return 0; }
        }

        public bool WorkbenchConnected
        {
            get { return false; }
        }

        public string Name
        {
            get { return null; }
        }

        public int Height
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public int Left
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public string Version
        {
            get { return null; }
        }

        public void Response(int pVal1, int pVal2, int pVal3, int pVal4)
        {
        }

        public void Quit()
        {
        }

        /// <summary>
        /// C# requires every out parameter to be assigned before the method returns, so all four
        /// are set to zero.
        /// </summary>
        public void Query(out int pVal1, out int pVal2, out int pVal3, out int pVal4)
        {
            pVal1 = 0;
            pVal2 = 0;
            pVal3 = 0;
            pVal4 = 0;
        }

        public PlugInManager PlugInManager
        {
            get { return null; }
        }

        #region _IApplicationEvents_Event Members

        /// <summary>
        /// Field-like events, so adding and removing handlers works through the accessors the
        /// compiler generates; nothing in this class raises them.
        /// </summary>
        public event _IApplicationEvents_OnCancelOpenEventHandler OnCancelOpen;
        public event _IApplicationEvents_OnCancelPreviewTargetEventHandler OnCancelPreviewTarget;
        public event _IApplicationEvents_OnBeforePreviewTargetEventHandler OnBeforePreviewTarget;
        public event _IApplicationEvents_OnBeforeOpenEventHandler OnBeforeOpen;
        public event _IApplicationEvents_OnBeforeSaveBilingualEventHandler OnBeforeSaveBilingual;
        public event _IApplicationEvents_OnCancelPreviewSourceEventHandler OnCancelPreviewSource;
        public event _IApplicationEvents_OnBeforePreviewDualEventHandler OnBeforePreviewDual;
        public event _IApplicationEvents_OnPreviewTargetEventHandler OnPreviewTarget;
        public event _IApplicationEvents_OnAfterOpenEventHandler OnAfterOpen;
        public event _IApplicationEvents_OnCancelSaveTargetAsEventHandler OnCancelSaveTargetAs;
        public event _IApplicationEvents_OnQuitEventHandler OnQuit;
        public event _IApplicationEvents_OnCancelQuitEventHandler OnCancelQuit;
        public event _IApplicationEvents_OnCancelOpenFileEventHandler OnCancelOpenFile;
        public event _IApplicationEvents_OnCancelPreviewDualEventHandler OnCancelPreviewDual;
        public event _IApplicationEvents_OnBeforeQuitEventHandler OnBeforeQuit;
        public event _IApplicationEvents_OnAfterSaveBilingualEventHandler OnAfterSaveBilingual;
        public event _IApplicationEvents_OnCancelSaveBilingualEventHandler OnCancelSaveBilingual;
        public event _IApplicationEvents_OnAfterCloseEventHandler OnAfterClose;
        public event _IApplicationEvents_OnBeforeCloseEventHandler OnBeforeClose;
        public event _IApplicationEvents_OnBeforePreviewSourceEventHandler OnBeforePreviewSource;
        public event _IApplicationEvents_OnBeforeOpenFileEventHandler OnBeforeOpenFile;
        public event _IApplicationEvents_OnPreviewSourceEventHandler OnPreviewSource;
        public event _IApplicationEvents_OnAfterSaveTargetAsEventHandler OnAfterSaveTargetAs;
        public event _IApplicationEvents_OnCancelCloseEventHandler OnCancelClose;
        public event _IApplicationEvents_OnBeforeSaveTargetAsEventHandler OnBeforeSaveTargetAs;
        public event _IApplicationEvents_OnBeforeSaveBilingualAsEventHandler OnBeforeSaveBilingualAs;
        public event _IApplicationEvents_OnAfterHideMessageEventHandler OnAfterHideMessage;
        public event _IApplicationEvents_OnBeforeHideMessageEventHandler OnBeforeHideMessage;
        public event _IApplicationEvents_OnCancelHideMessageEventHandler OnCancelHideMessage;

        #endregion

        #endregion
    }
}
