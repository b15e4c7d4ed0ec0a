// Stand-in for a document of the tag editor's COM server (Drarovex.Interop.TagEditor.Document): a
// bilingual file read into memory, with its header values, message view and selection. It saves the
// file as it was read; converting other bilingual formats to TTX and writing target files need the
// native editor's filters and are refused.
using System;
using System.IO;
using System.Xml;
using Drarovex.Interop.MessageCollection;

namespace Drarovex.Interop.TagEditor
{
    internal sealed class BilingualDocument : Document
    {
        private readonly ApplicationClass _application;
        private readonly Documents _parent;
        private readonly byte[] _content;
        private readonly XmlElement _userSettings;
        private readonly bool _isXml;
        private readonly DtdSettingsFile _settingsFile;
        private readonly MessageView _messageView;
        private readonly Selection _selection;

        public BilingualDocument(ApplicationClass application, Documents parent, string fileName)
        {
            _application = application;
            _parent = parent;
            FullName = System.IO.Path.GetFullPath(fileName);
            _content = File.ReadAllBytes(FullName);
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(new MemoryStream(_content));
                _isXml = true;
                _userSettings = xml.GetElementsByTagName("UserSettings")[0] as XmlElement;
            }
            catch (XmlException)
            {
                _isXml = false;
            }

            string settingsPath = HeaderValue("SettingsRelativePath");
            if (!String.IsNullOrEmpty(settingsPath))
            {
                settingsPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(Path, settingsPath));
                if (File.Exists(settingsPath))
                {
                    _settingsFile = application.DtdSettingsFiles.Add(settingsPath);
                }
            }
            _messageView = new DocumentMessageView(this);
            _selection = new DocumentSelection(this);
        }

        private string HeaderValue(string name)
        {
            return (_userSettings != null && _userSettings.HasAttribute(name)) ? _userSettings.GetAttribute(name) : null;
        }

        public Application Application
        {
            get { return _application; }
        }

        public Documents Parent
        {
            get { return _parent; }
        }

        public string FullName { get; private set; }

        public string Name
        {
            get { return System.IO.Path.GetFileName(FullName); }
        }

        public string Path
        {
            get { return System.IO.Path.GetDirectoryName(FullName); }
        }

        public string OriginalFullName
        {
            get { return HeaderValue("SourceDocumentPath"); }
        }

        public string OriginalName
        {
            get { return OriginalFullName == null ? null : System.IO.Path.GetFileName(OriginalFullName); }
        }

        public string OriginalPath
        {
            get { return OriginalFullName == null ? null : System.IO.Path.GetDirectoryName(OriginalFullName); }
        }

        /// <summary>
        /// The header's data type, e.g. "XML", as a teOFT_ value; Unknown when there is none.
        /// </summary>
        public teOriginalFileType OriginalFileType
        {
            get
            {
                teOriginalFileType fileType;
                string dataType = HeaderValue("DataType");
                if (dataType != null && Enum.TryParse("teOFT_" + dataType, true, out fileType))
                {
                    return fileType;
                }
                return teOriginalFileType.teOFT_Unknown;
            }
        }

        public DtdSettingsFile DtdSettingsFile
        {
            get { return _settingsFile; }
        }

        public MessageView MessageView
        {
            get { return _messageView; }
        }

        public Selection Selection
        {
            get { return _selection; }
        }

        public IFilterDefinition FilterDefinition
        {
            get { return null; }
        }

        /// <summary>
        /// Nothing edits the content, so it always matches the file it was read from or saved to.
        /// </summary>
        public bool IsSaved
        {
            get { return true; }
        }

        public bool IsOpenedAsReadOnly
        {
            get { return (File.GetAttributes(FullName) & FileAttributes.ReadOnly) != 0; }
        }

        public void Activate()
        {
            _application.Activate(this);
        }

        public void Close(bool AskToSave)
        {
            _application.Closed(this);
        }

        public void SaveBilingual()
        {
            File.WriteAllBytes(FullName, _content);
        }

        public void SaveBilingualAs(string NewFileName)
        {
            File.WriteAllBytes(NewFileName, _content);
            FullName = System.IO.Path.GetFullPath(NewFileName);
        }

        public void SaveBilingualCopyAs(string FileName)
        {
            File.WriteAllBytes(FileName, _content);
        }

        public void SaveTtxCopyAs(string FileName)
        {
            if (!_isXml)
            {
                throw new NotSupportedException("Converting " + Name + " to TTX needs the tag editor's own filters.");
            }
            File.WriteAllBytes(FileName, _content);
        }

        public void SaveTargetAs(string TargetFileName)
        {
            throw new NotSupportedException("Writing the target file of " + Name + " needs the tag editor's own filters.");
        }

        public void Verify()
        {
            throw new NotSupportedException("Interactive verification needs the tag editor's own checkers.");
        }
    }

    internal sealed class DocumentMessageView : MessageView
    {
        private readonly Document _parent;
        private Messages _messages = new MessagesClass();
        private Messages _visibleMessages;

        public DocumentMessageView(Document parent)
        {
            _parent = parent;
        }

        public Application Application
        {
            get { return _parent.Application; }
        }

        public Document Parent
        {
            get { return _parent; }
        }

        public bool Visible { get; set; }
        public bool FiltersEnabled { get; set; }

        public Messages GetMessages()
        {
            return _messages;
        }

        public void SetMessages(Messages NewMessages)
        {
            _messages = NewMessages;
            _visibleMessages = null;
        }

        /// <summary>
        /// All messages, unless filters are on and a visible set was given.
        /// </summary>
        public Messages GetVisibleMessages()
        {
            return (FiltersEnabled && _visibleMessages != null) ? _visibleMessages : _messages;
        }

        public void SetVisibleMessages(Messages NewMessages)
        {
            _visibleMessages = NewMessages;
        }
    }

    internal sealed class DocumentSelection : Selection
    {
        private readonly Document _parent;

        public DocumentSelection(Document parent)
        {
            _parent = parent;
        }

        public Application Application
        {
            get { return _parent.Application; }
        }

        public Document Parent
        {
            get { return _parent; }
        }

        public int StartParagraph { get; private set; }
        public int StartOffset { get; private set; }
        public int EndParagraph { get; private set; }
        public int EndOffset { get; private set; }

        public bool IsEmpty
        {
            get { return StartParagraph == EndParagraph && StartOffset == EndOffset; }
        }

        public bool IsInverted
        {
            get { return EndParagraph < StartParagraph || (EndParagraph == StartParagraph && EndOffset < StartOffset); }
        }

        public void MoveTo(int StartParagraph, int StartOffset, int EndParagraph, int EndOffset, teLocationType RefersTo)
        {
            this.StartParagraph = StartParagraph;
            this.StartOffset = StartOffset;
            this.EndParagraph = EndParagraph;
            this.EndOffset = EndOffset;
        }

        public void ScrollIntoView()
        {
        }

        public void Collapse(bool ToBeginning)
        {
            if (ToBeginning)
            {
                MoveTo(StartParagraph, StartOffset, StartParagraph, StartOffset, teLocationType.teCharacterLocation);
            }
            else
            {
                MoveTo(EndParagraph, EndOffset, EndParagraph, EndOffset, teLocationType.teCharacterLocation);
            }
        }

        public void Normalise()
        {
            if (IsInverted)
            {
                MoveTo(EndParagraph, EndOffset, StartParagraph, StartOffset, teLocationType.teCharacterLocation);
            }
        }
    }
}
