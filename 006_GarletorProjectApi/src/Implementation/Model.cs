using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>The project's file statuses, in their order.</summary>
    internal class Workflow : IWorkflow
    {
        readonly Project _project;
        readonly List<FileStatus> _statuses = new List<FileStatus>();

        public Workflow(Project project)
        {
            _project = project;
        }

        /// <summary>A new project starts with these statuses; the automatic ones are set by the tasks.</summary>
        internal void AddDefaults()
        {
            _statuses.Add(new FileStatus(Guid.NewGuid(), "New", "The file was added to the project.", false, false, true));
            _statuses.Add(new FileStatus(Guid.NewGuid(), "In translation", "The file is being translated.", true, false, false));
            _statuses.Add(new FileStatus(Guid.NewGuid(), "Translated", "The file is translated.", true, false, false));
            _statuses.Add(new FileStatus(Guid.NewGuid(), "Reviewed", "The translation is reviewed.", true, true, false));
            _statuses.Add(new FileStatus(Guid.NewGuid(), "Finalized", "The target file is finalized.", false, false, true));
            Renumber();
        }

        public IFileStatus[] FileStatuses { get { return _statuses.ToArray(); } }

        /// <summary>
        /// Null when the workflow has no statuses.
        /// </summary>
        internal FileStatus First { get { return _statuses.Count > 0 ? _statuses[0] : null; } }

        public IFileStatus GetFileStatus(Guid guid)
        {
            return _statuses.Find(s => s.Guid == guid);
        }

        public IFileStatus AddFileStatus(string name, string description, int index, bool isBilingual, bool isReviewed, bool isAutomatic)
        {
            if (string.IsNullOrEmpty(name))
                throw new ProjectApiException("A file status needs a name.");
            // Names are unique ignoring case, so "Reviewed" and "reviewed" clash.
            if (_statuses.Exists(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new ProjectApiException(string.Format("The file status {0} already exists.", name));
            FileStatus status = new FileStatus(Guid.NewGuid(), name, description, isBilingual, isReviewed, isAutomatic);
            // The index is clamped into range: with 5 statuses, -3 inserts at 0 and 99 appends at
            // 5.
            _statuses.Insert(Math.Max(0, Math.Min(index, _statuses.Count)), status);
            Renumber();
            _project.MarkChanged();
            return status;
        }

        public void RemoveFileStatus(IFileStatus status)
        {
            // A status cannot be removed while any file has it. Removal is by Guid, so an unknown
            // status removes nothing but still marks the project changed.
            if (_project.FilesWithStatus(status) > 0)
                throw new ProjectApiException(string.Format("The file status {0} is in use.", status.Name));
            _statuses.RemoveAll(s => s.Guid == status.Guid);
            Renumber();
            _project.MarkChanged();
        }

        public ITaskTemplate GetTaskTemplate(string name)
        {
            return TaskTemplates.Find(name);
        }

        void Renumber()
        {
            for (int i = 0; i < _statuses.Count; i++)
                _statuses[i].Ordinal = i;
        }

        internal void Load(XmlElement parent)
        {
            // Only FileStatus children of a Workflow child are read. Their file order sets the
            // Ordinal, because the ordinal itself is never stored.
            foreach (XmlElement element in parent.SelectNodes("Workflow/FileStatus"))
            {
                _statuses.Add(new FileStatus(XmlUtil.GetGuid(element, "guid"), XmlUtil.Get(element, "name"), XmlUtil.Get(element, "description"),
                    XmlUtil.GetBool(element, "bilingual"), XmlUtil.GetBool(element, "reviewed"), XmlUtil.GetBool(element, "automatic")));
            }
            Renumber();
        }

        internal void Save(XmlElement parent)
        {
            XmlElement workflow = XmlUtil.Add(parent, "Workflow");
            // No ordinal is written; the element order carries it.
            foreach (FileStatus status in _statuses)
            {
                XmlElement element = XmlUtil.Add(workflow, "FileStatus");
                XmlUtil.Set(element, "guid", status.Guid);
                XmlUtil.Set(element, "name", status.Name);
                XmlUtil.Set(element, "description", status.Description);
                XmlUtil.Set(element, "bilingual", status.IsBilingual);
                XmlUtil.Set(element, "reviewed", status.IsReviewed);
                XmlUtil.Set(element, "automatic", status.IsAutomatic);
            }
        }
    }

    internal class FileStatus : IFileStatus
    {
        public FileStatus(Guid guid, string name, string description, bool isBilingual, bool isReviewed, bool isAutomatic)
        {
            Guid = guid;
            Name = name;
            // A null description is stored as an empty string.
            Description = description ?? "";
            IsBilingual = isBilingual;
            IsReviewed = isReviewed;
            IsAutomatic = isAutomatic;
        }

        public Guid Guid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Ordinal { get; internal set; }
        public bool IsAutomatic { get; private set; }
        public bool IsBilingual { get; private set; }
        public bool IsReviewed { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    internal class WordCountInformation : IWordCountInformation
    {
        /// <summary>
        /// Untranslated leaves out Repetitions, MatchesContextTm and Matches100. For example, 10
        /// repetitions, 20 exact, 5 fuzzy1 and 15 no-match give Total 50 and Untranslated 20.
        /// </summary>
        public int Repetitions, MatchesContextTm, Matches100, MatchesFuzzy1, MatchesFuzzy2, MatchesFuzzy3, MatchesFuzzy4, NoMatches;

        int IWordCountInformation.Repetitions { get { return Repetitions; } }
        int IWordCountInformation.MatchesContextTm { get { return MatchesContextTm; } }
        int IWordCountInformation.Matches100 { get { return Matches100; } }
        int IWordCountInformation.MatchesFuzzy1 { get { return MatchesFuzzy1; } }
        int IWordCountInformation.MatchesFuzzy2 { get { return MatchesFuzzy2; } }
        int IWordCountInformation.MatchesFuzzy3 { get { return MatchesFuzzy3; } }
        int IWordCountInformation.MatchesFuzzy4 { get { return MatchesFuzzy4; } }
        int IWordCountInformation.NoMatches { get { return NoMatches; } }

        public int Total
        {
            get { return Repetitions + MatchesContextTm + Matches100 + MatchesFuzzy1 + MatchesFuzzy2 + MatchesFuzzy3 + MatchesFuzzy4 + NoMatches; }
        }

        /// <summary>Every word that still needs a translation: all but the exact and context matches.</summary>
        public int Untranslated
        {
            get { return MatchesFuzzy1 + MatchesFuzzy2 + MatchesFuzzy3 + MatchesFuzzy4 + NoMatches; }
        }

        public void Add(WordCountInformation other)
        {
            Repetitions += other.Repetitions;
            MatchesContextTm += other.MatchesContextTm;
            Matches100 += other.Matches100;
            MatchesFuzzy1 += other.MatchesFuzzy1;
            MatchesFuzzy2 += other.MatchesFuzzy2;
            MatchesFuzzy3 += other.MatchesFuzzy3;
            MatchesFuzzy4 += other.MatchesFuzzy4;
            NoMatches += other.NoMatches;
        }

        /// <summary>
        /// Names, Values and Load all go by position and must keep the same order; a new count has
        /// to be added to all three.
        /// </summary>
        static readonly string[] Names = { "repetitions", "contextTm", "matches100", "fuzzy1", "fuzzy2", "fuzzy3", "fuzzy4", "noMatches" };

        int[] Values
        {
            get { return new int[] { Repetitions, MatchesContextTm, Matches100, MatchesFuzzy1, MatchesFuzzy2, MatchesFuzzy3, MatchesFuzzy4, NoMatches }; }
        }

        internal void Load(XmlElement element)
        {
            // A missing element leaves the counts as they were: zero for a new object.
            if (element == null)
                return;
            Repetitions = XmlUtil.GetInt(element, Names[0]);
            MatchesContextTm = XmlUtil.GetInt(element, Names[1]);
            Matches100 = XmlUtil.GetInt(element, Names[2]);
            MatchesFuzzy1 = XmlUtil.GetInt(element, Names[3]);
            MatchesFuzzy2 = XmlUtil.GetInt(element, Names[4]);
            MatchesFuzzy3 = XmlUtil.GetInt(element, Names[5]);
            MatchesFuzzy4 = XmlUtil.GetInt(element, Names[6]);
            NoMatches = XmlUtil.GetInt(element, Names[7]);
        }

        internal void Save(XmlElement parent)
        {
            XmlElement element = XmlUtil.Add(parent, "WordCount");
            int[] values = Values;
            for (int i = 0; i < Names.Length; i++)
                XmlUtil.Set(element, Names[i], values[i]);
        }
    }

    /// <summary>One of the project's translation memory lists (master, reference, project), per target language.</summary>
    internal class TranslationMemory : ITranslationMemory
    {
        readonly Project _project;
        readonly string _kind;
        readonly List<PhysicalTranslationMemory> _memories = new List<PhysicalTranslationMemory>();

        public TranslationMemory(Project project, string kind)
        {
            _project = project;
            _kind = kind;
        }

        internal IEnumerable<PhysicalTranslationMemory> All { get { return _memories; } }

        /// <summary>
        /// The languages are distinct and in order of first appearance.
        /// </summary>
        public Language[] TargetLanguages
        {
            get
            {
                List<Language> languages = new List<Language>();
                foreach (PhysicalTranslationMemory memory in _memories)
                {
                    if (!languages.Contains(memory.TargetLanguage))
                        languages.Add(memory.TargetLanguage);
                }
                return languages.ToArray();
            }
        }

        public string[] TextFields
        {
            get
            {
                List<string> fields = new List<string>();
                foreach (PhysicalTranslationMemory memory in _memories)
                    foreach (string textField in memory.TextFields)
                        if (!fields.Contains(textField))
                            fields.Add(textField);
                return fields.ToArray();
            }
        }

        public IAttributeField[] Attributes
        {
            get
            {
                List<IAttributeField> fields = new List<IAttributeField>();
                foreach (PhysicalTranslationMemory memory in _memories)
                    foreach (IAttributeField attribute in memory.Attributes)
                        if (!fields.Exists(f => f.Name == attribute.Name))
                            fields.Add(attribute);
                return fields.ToArray();
            }
        }

        public IPhysicalTranslationMemory[] GetPhysicalTranslationMemories(Language targetLanguage)
        {
            return _memories.FindAll(m => m.TargetLanguage.Equals(targetLanguage)).ToArray();
        }

        public IPhysicalTranslationMemory AddPhysicalTranslationMemory(string translationMemoryFilePath, Language targetLanguage)
        {
            if (!File.Exists(translationMemoryFilePath))
                throw new FileNotFoundException(string.Format("The translation memory {0} does not exist.", translationMemoryFilePath), translationMemoryFilePath);
            // IsSource = false marks the target language as the one that failed.
            if (!_project.HasTargetLanguage(targetLanguage))
                throw new InvalidTranslationMemoryLanguageException(string.Format("{0} is not a target language of the project.", targetLanguage)) { IsSource = false };
            PhysicalTranslationMemory memory = new PhysicalTranslationMemory(this, translationMemoryFilePath, _project.SourceLanguage, targetLanguage);
            _memories.Add(memory);
            _project.MarkChanged();
            return memory;
        }

        /// <summary>Places a memory at an index among those of its target language.</summary>
        public void AddPhysicalTranslationMemory(IPhysicalTranslationMemory translationMemory, int index)
        {
            // A new object is built from the given memory's path and language; the object passed
            // in is not stored.
            PhysicalTranslationMemory memory = new PhysicalTranslationMemory(this, translationMemory.LocalPath, _project.SourceLanguage, translationMemory.TargetLanguage);
            IPhysicalTranslationMemory[] sameLanguage = GetPhysicalTranslationMemories(memory.TargetLanguage);
            // The index counts only memories of the same target language. With [A-de, B-fr, C-de],
            // inserting D-de at 1 goes before C, giving [A, B, D, C]. An index of 2 or more, or a
            // language with no memories yet, appends at the very end. A negative index inserts
            // before the first memory of that language.
            int position = index >= sameLanguage.Length ? _memories.Count : _memories.IndexOf((PhysicalTranslationMemory)sameLanguage[Math.Max(0, index)]);
            _memories.Insert(position, memory);
            _project.MarkChanged();
        }

        public void RemovePhysicalTranslationMemory(IPhysicalTranslationMemory translationMemory)
        {
            // A memory matches if it is the same instance, or has the same path (compared as in
            // SamePath) and the same target language. Only the first match is removed.
            int index = _memories.FindIndex(m => m == translationMemory
                || (PathUtil.SamePath(m.LocalPath, translationMemory.LocalPath) && m.TargetLanguage.Equals(translationMemory.TargetLanguage)));
            if (index >= 0)
            {
                _memories.RemoveAt(index);
                _project.MarkChanged();
            }
        }

        internal void RemoveLanguage(Language language)
        {
            _memories.RemoveAll(m => m.TargetLanguage.Equals(language));
        }

        internal void Load(XmlElement parent)
        {
            // All three lists share one parent and are told apart by the kind attribute. The
            // source language comes from the project, not from the file.
            foreach (XmlElement element in parent.SelectNodes("TranslationMemory[@kind='" + _kind + "']"))
                _memories.Add(new PhysicalTranslationMemory(this, XmlUtil.Get(element, "path"), _project.SourceLanguage, XmlUtil.GetLanguage(element, "lang")));
        }

        internal void Save(XmlElement parent)
        {
            foreach (PhysicalTranslationMemory memory in _memories)
            {
                XmlElement element = XmlUtil.Add(parent, "TranslationMemory");
                XmlUtil.Set(element, "kind", _kind);
                XmlUtil.Set(element, "path", memory.LocalPath);
                // The target language is stored by its ISO code.
                XmlUtil.Set(element, "lang", memory.TargetLanguage.IsoCode);
            }
        }
    }

    /// <summary>A translation memory file on this machine.</summary>
    internal class PhysicalTranslationMemory : IPhysicalTranslationMemory
    {
        readonly TranslationMemory _translationMemory;

        public PhysicalTranslationMemory(TranslationMemory translationMemory, string localPath, Language sourceLanguage, Language targetLanguage)
        {
            _translationMemory = translationMemory;
            LocalPath = localPath;
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
        }

        public string LocalPath { get; internal set; }
        public Language SourceLanguage { get; private set; }
        public Language TargetLanguage { get; private set; }
        public string DisplayName { get { return Path.GetFileNameWithoutExtension(LocalPath); } }
        public string FullName { get { return LocalPath; } }
        public string DisplayLocation { get { return Path.GetDirectoryName(LocalPath); } }
        public string Container { get { return Path.GetDirectoryName(LocalPath); } }
        public string DatabaseServerName { get { return ""; } }
        public bool IsServerTranslationMemory { get { return false; } }
        public ITranslationMemoryServer TranslationMemoryServer { get { return null; } }
        public ITranslationMemory TranslationMemory { get { return _translationMemory; } }
        /// <summary>A memory file defines no text fields or attributes of its own.</summary>
        public string[] TextFields { get { return new string[0]; } }
        public IAttributeField[] Attributes { get { return new IAttributeField[0]; } }
    }

    /// <summary>A termbase of a termbase server, as the project refers to it.</summary>
    internal class Termbase : ITermbase
    {
        readonly Application _application;
        readonly Guid _serverGuid;

        public Termbase(Application application, string name, Guid serverGuid)
        {
            _application = application;
            Name = name;
            _serverGuid = serverGuid;
        }

        public string Name { get; private set; }
        public Guid ServerGuid { get { return _serverGuid; } }
        /// <summary>
        /// The server is looked up by Guid on every call, so this is null once that server is
        /// removed from the application.
        /// </summary>
        public ITermbaseServer Server { get { return _application.FindTermbaseServer(_serverGuid); } }
        public ITermbaseIndex[] Indexes { get { return new ITermbaseIndex[0]; } }

        public static Guid GetServerGuid(ITermbase termbase)
        {
            Termbase own = termbase as Termbase;
            if (own != null)
                return own.ServerGuid;
            // For other implementations the Guid comes from Server, and is Guid.Empty when there
            // is none.
            return termbase.Server == null ? Guid.Empty : termbase.Server.Guid;
        }

        public bool SameAs(ITermbase other)
        {
            // Names are compared case-sensitively; the server must also match by Guid.
            return other != null && other.Name == Name && GetServerGuid(other) == _serverGuid;
        }
    }

    /// <summary>The file types the program knows, with the filter each is converted with.</summary>
    internal class FileTypeInformation : IFileTypeInformation
    {
        /// <summary>
        /// Extensions are lowercase with a leading dot, matched against the lowercased extension of
        /// the file.
        /// </summary>
        readonly string[] _extensions;

        FileTypeInformation(string guid, string name, string filterName, FileFilterType.Filter filter, params string[] extensions)
        {
            Guid = new Guid(guid);
            FileTypeName = name;
            FilterName = filterName;
            FilterType = new FileFilterType(filter);
            _extensions = extensions;
        }

        public Guid Guid { get; private set; }
        public string FileTypeName { get; private set; }
        public string FilterName { get; private set; }
        public FileFilterType FilterType { get; private set; }
        public IFilterSettingsFile FilterDefinition { get { return null; } }
        public IFilterSettingsFile TagSettings { get { return null; } }

        public override string ToString()
        {
            return FileTypeName;
        }

        /// <summary>
        /// Find looks types up by these Guids, so each one must stay unique in the table.
        /// </summary>
        public static readonly FileTypeInformation[] All =
        {
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0001", "WordDocument", "Microsoft Word", FileFilterType.Filter.Word, ".doc", ".dot"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0002", "Word2007Document", "Microsoft Word 2007", FileFilterType.Filter.Word, ".docx", ".docm"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0003", "Rtf", "Rich Text Format", FileFilterType.Filter.Word, ".rtf"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0004", "Html", "HTML", FileFilterType.Filter.Tagged, ".htm", ".html"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0005", "Sgml", "SGML", FileFilterType.Filter.Tagged, ".sgm", ".sgml"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0006", "Xml", "XML", FileFilterType.Filter.XmlToHtml, ".xml"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0007", "Text", "Plain text", FileFilterType.Filter.PlainText, ".txt"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0008", "DrarovexTagRaw", "Bilingual tagged file", FileFilterType.Filter.Tagged, ".ttx"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c0009", "InDesignNative", "InDesign", FileFilterType.Filter.ITD, ".itd"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c000a", "FrameMakerExport", "FrameMaker", FileFilterType.Filter.FrameMaker, ".mif"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c000b", "Resource", "Resource script", FileFilterType.Filter.NoTags, ".rc"),
            new FileTypeInformation("6a1b1f4e-0c57-4c6e-9a51-0a7f3a1c000c", "Csv", "Comma separated values", FileFilterType.Filter.PlainText, ".csv"),
        };

        /// <summary>The file type for a file name's extension, or null when none fits.</summary>
        public static FileTypeInformation ForFile(string filename)
        {
            // "Report.DOCX" gives ".docx" and so Word2007Document. A file with no extension gives
            // "", which matches nothing and returns null. The first type in table order wins.
            string extension = Path.GetExtension(filename).ToLowerInvariant();
            foreach (FileTypeInformation type in All)
            {
                if (Array.IndexOf(type._extensions, extension) >= 0)
                    return type;
            }
            return null;
        }

        public static FileTypeInformation Find(Guid guid)
        {
            return Array.Find(All, t => t.Guid == guid);
        }
    }
}
