using System;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public interface IProjectFile
    {
        IProject Project { get; }
        Guid Guid { get; }
        /// <summary>The file's name without folders.</summary>
        string Filename { get; }
        /// <summary>The file's folder and name inside the project, folders separated by backslashes.</summary>
        string FilenameInProject { get; }
        /// <summary>The file's folder inside the project, ending with a backslash; empty at the top.</summary>
        string PathInProject { get; }
        /// <summary>Where the project keeps the file on this machine.</summary>
        string LocalFilePath { get; }
        long Size { get; }
        FileRole FileRole { get; set; }
        string FileTypeName { get; set; }
        IFileTypeInformation FileTypeInformation { get; set; }
        IProjectPackageCreation CurrentProjectPackage { get; }
        IProjectPackageImport[] ProjectPackageImportOperations { get; }
    }

    public interface ILanguageFile : IProjectFile
    {
        Language Language { get; }
        bool IsSource { get; }
    }

    public interface ILocalizableFile : ILanguageFile
    {
        IFileStatus Status { get; }
        IFileStatus TargetFileStatus { get; set; }
        IFileRevision LatestRevision { get; }
        DateTime DueDate { get; set; }
        IUser CheckedOutTo { get; }
        bool IsCheckedOutToMe { get; }
        bool IsReleasingOwnership { get; }
        void CheckOut();
        /// <summary>Copies the latest version of the file into the folder, under its Filename.</summary>
        void DownloadLatestVersion(string folder);
        DateTime CurrentProjectPackageDueDate { get; set; }
        IFileStatus CurrentProjectPackageTargetFileStatus { get; set; }
        DateTime LastProjectPackageImportedAt { get; }
    }

    public interface ITranslatableFile : ILocalizableFile
    {
        bool IsTTX { get; }
        bool IsITD { get; }
        bool IsTaggedRTF { get; }
        string CurrentFilename { get; }
        IWordCountInformation WordCount { get; }
        ITranslatableFile SourceLanguageFile { get; }
        IAuxiliaryFile[] AuxiliaryFiles { get; }
        /// <summary>For a target file, its source file's bilingual reference file in this language.</summary>
        IBilingualReferenceFile BilingualReferenceFile { get; }
        IBilingualReferenceFile GetBilingualReferenceFile(Language targetLanguage);
        void RemoveBilingualReferenceFile(Language targetLanguage);
        void RemoveFromProject();
    }

    /// <summary>A file a task made for a translatable file, such as a verification report.</summary>
    public interface IAuxiliaryFile : IProjectFile
    {
        void RemoveFromProject();
    }

    public interface IBilingualReferenceFile
    {
        string Filename { get; }
        string LocalFilePath { get; }
        Language TargetLanguage { get; }
        bool IsReviewed { get; set; }
    }

    public interface IFileRevision
    {
        string Filename { get; }
        int RevisionNumber { get; }
        IFileStatus Status { get; set; }
    }

    public interface IFileTypeInformation
    {
        Guid Guid { get; }
        string FileTypeName { get; }
        string FilterName { get; }
        FileFilterType FilterType { get; }
        IFilterSettingsFile FilterDefinition { get; }
        IFilterSettingsFile TagSettings { get; }
    }

    public interface IFilterSettingsFile
    {
        string FileName { get; }
        string LocalFilePath { get; }
    }

    /// <summary>The filter a file type is converted with, and what that filter needs.</summary>
    public class FileFilterType
    {
        public enum Filter
        {
            Word,
            Tagged,
            ITD,
            PlainText,
            NoTags,
            XmlToHtml,
            DocumentInsideInline,
            InlineInsideDocument,
            InlineInsideDocumentCaseSensitive,
            MachineReadableEnglishInsideInline,
            MachineReadableEnglishInsideInlineCaseSensitive,
            WholeFileAsOneInline,
            UserDefinedTagsMiniFilter,
            RTFExporter,
            TagSettings,
            FrameMaker,
            FrameMaker62
        }

        readonly Filter _filter;

        public FileFilterType(Filter filter)
        {
            _filter = filter;
        }

        public Filter FilterType { get { return _filter; } }

        public bool RequiresMsWord { get { return _filter == Filter.Word; } }

        public bool RequiresTagSettings { get { return _filter == Filter.TagSettings; } }

        public bool RequiresFilterDefinition
        {
            get { return _filter == Filter.UserDefinedTagsMiniFilter || _filter == Filter.RTFExporter; }
        }

        public bool RequiresStagger
        {
            get { return _filter == Filter.FrameMaker || _filter == Filter.FrameMaker62; }
        }
    }

    /// <summary>
    /// Role of a file in the project. Translatable and TranslatableDocument name the documents
    /// that are translated; Reference and TranslatableDocumentReference the reference material.
    /// </summary>
    public enum FileRole
    {
        None = 0,
        Translatable = 1,
        TranslatableDocument = 1,
        Localizable = 2,
        Reference = 3,
        TranslatableDocumentReference = 3,
        Source = 4,
        Control = 5,
        Other = 6,
        ProjectFile = 7
    }

    public enum FilePurpose
    {
        Translation,
        Reference
    }

    /// <summary>File extensions and open/save dialog filters of the program's own files.</summary>
    public class FileTypes
    {
        public const string ProjectFileExtension = ".gpr";
        public const string TemplateFileExtension = ".gpt";
        public const string ProjectPackageFileExtension = ".gpp";
        public const string ReturnPackageFileExtension = ".grp";
        public const string TTXFileExtension = ".ttx";

        public const string AllFilesFilter = "All files (*.*)|*.*";
        public const string ProjectFileFilter = "Project files (*" + ProjectFileExtension + ")|*" + ProjectFileExtension;
        public const string TemplateFileFilter = "Project templates (*" + TemplateFileExtension + ")|*" + TemplateFileExtension;
        public const string ProjectPackageFileFilter = "Project packages (*" + ProjectPackageFileExtension + ")|*" + ProjectPackageFileExtension;
        public const string ReturnPackageFileFilter = "Return packages (*" + ReturnPackageFileExtension + ")|*" + ReturnPackageFileExtension;
        public const string TTXFileFilter = "Bilingual files (*.ttx)|*.ttx";
        public const string TMWFileFilter = "Translation memories (*.tmw)|*.tmw";
        public const string BilingualFileMapFileFilter = "Bilingual file maps (*.xml)|*.xml";
        public const string ErrorFilesFilter = "Error reports (*.xml)|*.xml";
    }
}
