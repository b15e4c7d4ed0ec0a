using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Several members are get-only and are changed only through the paired methods, such as
    /// TargetLanguages through AddTargetLanguage and RemoveTargetLanguage.
    /// </summary>
    public interface IProject
    {
        Guid Guid { get; }
        string Name { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Status has no setter; Start, Complete, Archive and Delete are the members that act on
        /// the project's state.
        /// </summary>
        ProjectStatus Status { get; }
        ProjectLocation Location { get; }
        DateTime DueDate { get; set; }
        DateTime CreatedAt { get; }
        IUser CreatedBy { get; }
        DateTime StartedAt { get; }
        DateTime CompletedAt { get; }
        string LocalDataFolder { get; set; }
        bool IsImported { get; }
        bool HasUnsavedChanges { get; }

        IServer Server { get; }
        ICustomer Customer { get; set; }
        Language SourceLanguage { get; set; }
        /// <summary>
        /// The returned array cannot add or remove languages; use AddTargetLanguage and
        /// RemoveTargetLanguage.
        /// </summary>
        Language[] TargetLanguages { get; }
        void AddTargetLanguage(Language language);
        void RemoveTargetLanguage(Language language);
        IFileTypeInformation[] KnownFileTypes { get; }
        IWorkflow Workflow { get; }

        ISettingsGroup DefaultSettings { get; }
        ISettingsGroup[] SettingsGroups { get; }
        ISettingsGroup GetTargetLanguageDefaultSettings(Language language);
        ISettingsGroup CreateNewTargetLanguageDefaultSettings(Language language, string description, ISettingsGroup baseSettings);
        void DeleteSettingsGroup(ISettingsGroup settingsGroup);

        IProjectFile[] GetProjectFiles(Language language);
        IProjectFile GetProjectFile(Guid guid);
        ITranslatableFile[] GetTranslatableFiles(Language language);
        ITranslatableFile GetTranslatableFile(string filenameInProject, Language language);
        ILocalizableFile[] GetLocalizableFiles(Language language);
        ILocalizableFile[] GetLocalizableFilesForProjectPackage();
        ITranslatableFile[] GetTranslatableFilesForCalculateTranslationProgress();
        IProjectFile[] GetReferenceFiles(Language language);
        IWordCountInformation GetWordCount(Language language);
        ITranslatableFile AddTranslatableFile(string localFilePath, string pathInProject);
        IBilingualReferenceFile AddBilingualReferenceFile(string bilingualFilePath, ITranslatableFile sourceFile, Language targetLanguage, bool isReviewed);
        void DeleteFilesAndDependencies(string filenameInProject);
        void SetFileStatus(ILocalizableFile[] files, IFileStatus status);

        ITranslationMemory MasterTranslationMemory { get; }
        ITranslationMemory ReferenceTranslationMemory { get; }
        ITranslationMemory ProjectTranslationMemory { get; }
        ITermbase MasterTermbase { get; set; }
        IDictionary<Language, string> MasterTermbaseIndexes { get; set; }
        /// <summary>
        /// Change the list through AddTermbase and RemoveTermbase, not through this array.
        /// </summary>
        ITermbase[] Termbases { get; }
        void AddTermbase(ITermbase termbase);
        void RemoveTermbase(ITermbase termbase);

        IAutomaticTask[] AutomaticTasks { get; }
        IAutomaticTask CreateNewAutomaticTask(ITaskTemplate taskTemplate, IProjectFile[] files);
        ITask GetTask(TaskId id);

        IProjectPackageCreation CreateProjectPackage(string name, string comment, DateTime dueDate, IFileStatus expectedFileStatus, IProjectFile[] files, string packageFilePath);
        void CreateReturnPackage(ILocalizableFile[] files, string comment, string packageFilePath);

        void CreateNewProjectTemplate(string name, string description, string location);
        /// <summary>Starts the project: it becomes active and its files are scanned by the returned task.</summary>
        IAutomaticTask Start();
        void Complete();
        void Archive();
        void Delete();
        void Save();
    }

    /// <summary>
    /// Project state. Started, Active, InProgress and Current name the same state: the project
    /// runs. NonArchived is the project list's filter value.
    /// </summary>
    public enum ProjectStatus
    {
        /// <summary>
        /// Pending is 0, so an unset ProjectStatus field or a default value reads as Pending.
        /// </summary>
        Pending = 0,
        /// <summary>
        /// Started, Active, InProgress and Current are all 1, so a switch cannot have a separate
        /// case for each, and one of them alone covers all four. ToString on 1 may return any of
        /// these names, so compare values, never names.
        /// </summary>
        Started = 1,
        Active = 1,
        InProgress = 1,
        Current = 1,
        /// <summary>
        /// Each status keeps an explicit number so that new aliases can be added with equal values
        /// without shifting the others.
        /// </summary>
        Completed = 2,
        Cancelled = 3,
        Archived = 4,
        Deleted = 5,
        NonArchived = 6
    }

    public enum ProjectLocation
    {
        /// <summary>
        /// Local is 0 and is the default of an unset ProjectLocation.
        /// </summary>
        Local,
        Remote
    }

    public interface ISettingsGroup
    {
        string Name { get; }
        Language TargetLanguage { get; }
        string TranslationMemorySettingsXml { get; set; }
        string ContextTmSettingsXml { get; set; }
        string StaggerSettingsXml { get; set; }
        string GetUserDefinedSettingsXml(string name);
        void SetUserDefinedSettingsXml(string name, string xml);
        /// <summary>Sets the whole group from a serialized Settings document; an empty string resets it to the defaults.</summary>
        void SetFromXml(string xml);
    }

    public interface IWorkflow
    {
        IFileStatus[] FileStatuses { get; }
        IFileStatus GetFileStatus(Guid guid);
        IFileStatus AddFileStatus(string name, string description, int index, bool isBilingual, bool isReviewed, bool isAutomatic);
        void RemoveFileStatus(IFileStatus status);
        ITaskTemplate GetTaskTemplate(string name);
    }

    public interface IFileStatus
    {
        Guid Guid { get; }
        string Name { get; }
        string Description { get; }
        int Ordinal { get; }
        bool IsAutomatic { get; }
        bool IsBilingual { get; }
        bool IsReviewed { get; }
    }

    public interface IWordCountInformation
    {
        int Total { get; }
        int Untranslated { get; }
        int Repetitions { get; }
        int MatchesContextTm { get; }
        int Matches100 { get; }
        int MatchesFuzzy1 { get; }
        int MatchesFuzzy2 { get; }
        int MatchesFuzzy3 { get; }
        int MatchesFuzzy4 { get; }
        int NoMatches { get; }
    }

    public interface ITranslationMemory
    {
        Language[] TargetLanguages { get; }
        string[] TextFields { get; }
        IAttributeField[] Attributes { get; }
        IPhysicalTranslationMemory[] GetPhysicalTranslationMemories(Language targetLanguage);
        IPhysicalTranslationMemory AddPhysicalTranslationMemory(string translationMemoryFilePath, Language targetLanguage);
        void AddPhysicalTranslationMemory(IPhysicalTranslationMemory translationMemory, int index);
        void RemovePhysicalTranslationMemory(IPhysicalTranslationMemory translationMemory);
    }

    public interface IPhysicalTranslationMemory
    {
        string DisplayName { get; }
        string FullName { get; }
        string DisplayLocation { get; }
        string LocalPath { get; }
        string Container { get; }
        string DatabaseServerName { get; }
        bool IsServerTranslationMemory { get; }
        ITranslationMemoryServer TranslationMemoryServer { get; }
        ITranslationMemory TranslationMemory { get; }
        Language SourceLanguage { get; }
        Language TargetLanguage { get; }
        string[] TextFields { get; }
        IAttributeField[] Attributes { get; }
    }

    public interface IAttributeField
    {
        string Name { get; }
        string[] Values { get; }
    }

    public interface ITermbase
    {
        string Name { get; }
        ITermbaseServer Server { get; }
        ITermbaseIndex[] Indexes { get; }
    }

    public interface ITermbaseIndex
    {
        string Name { get; }
        Language Language { get; }
        bool RoughlyEquals(Language language);
    }
}
