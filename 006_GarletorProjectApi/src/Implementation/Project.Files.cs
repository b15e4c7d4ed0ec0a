using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    internal partial class Project
    {
        static bool SameName(string a, string b)
        {
            // Both names go through ToProjectPath and are then compared ignoring case, so names
            // that differ only in case count as the same file.
            return string.Equals(PathUtil.ToProjectPath(a), PathUtil.ToProjectPath(b), StringComparison.OrdinalIgnoreCase);
        }

        public IProjectFile[] GetProjectFiles(Language language)
        {
            return _files.FindAll(f => f.Language.Equals(language)).ToArray();
        }

        public IProjectFile GetProjectFile(Guid guid)
        {
            return _files.Find(f => f.Guid == guid);
        }

        public ITranslatableFile[] GetTranslatableFiles(Language language)
        {
            return _files.FindAll(f => f.Language.Equals(language) && f.FileRole == FileRole.Translatable).ToArray();
        }

        public ITranslatableFile GetTranslatableFile(string filenameInProject, Language language)
        {
            return _files.Find(f => f.Language.Equals(language) && f.FileRole == FileRole.Translatable && SameName(f.FilenameInProject, filenameInProject));
        }

        /// <summary>The files delivered per language: translatable and localizable ones.</summary>
        public ILocalizableFile[] GetLocalizableFiles(Language language)
        {
            return _files.FindAll(f => f.Language.Equals(language) && (f.FileRole == FileRole.Translatable || f.FileRole == FileRole.Localizable)).ToArray();
        }

        /// <summary>The target files a package can hold; of an imported project, those that came in a package (lie in its folder).</summary>
        public ILocalizableFile[] GetLocalizableFilesForProjectPackage()
        {
            // Of an imported project, a file listed but absent from the folder did not come in a
            // package and is left out.
            return _files.FindAll(f => !f.IsSource && (f.FileRole == FileRole.Translatable || f.FileRole == FileRole.Localizable) && (!_isImported || File.Exists(f.LocalFilePath))).ToArray();
        }

        public ITranslatableFile[] GetTranslatableFilesForCalculateTranslationProgress()
        {
            return _files.FindAll(f => !f.IsSource && f.FileRole == FileRole.Translatable).ToArray();
        }

        public IProjectFile[] GetReferenceFiles(Language language)
        {
            return _files.FindAll(f => f.Language.Equals(language) && f.FileRole == FileRole.Reference).ToArray();
        }

        public IWordCountInformation GetWordCount(Language language)
        {
            WordCountInformation total = new WordCountInformation();
            foreach (ProjectFile file in _files)
            {
                if (file.Language.Equals(language) && file.FileRole == FileRole.Translatable)
                    total.Add(file.Counts);
            }
            return total;
        }

        /// <summary>
        /// Copies a file into the project's folder (the path in the project, e.g. "Docs\en\") under
        /// the source language, and a copy of it into each target language. A file type the
        /// program knows makes it translatable, any other file localizable.
        /// </summary>
        public ITranslatableFile AddTranslatableFile(string localFilePath, string pathInProject)
        {
            if (!File.Exists(localFilePath))
                throw new FileNotFoundException(string.Format("The file {0} does not exist.", localFilePath), localFilePath);
            string folder = PathUtil.ToProjectPath(pathInProject ?? "");
            // A null or empty path puts the file at the top, as "a.txt"; otherwise it becomes
            // folder + "\" + file name.
            string name = (folder.Length == 0 ? "" : folder + "\\") + Path.GetFileName(localFilePath);
            // Only source files are checked, since every target copy carries the same name.
            if (_files.Exists(f => f.IsSource && SameName(f.FilenameInProject, name)))
                throw new ProjectApiException(string.Format("The project already holds a file {0}.", name));

            FileTypeInformation type = FileTypeInformation.ForFile(name);
            ProjectFile source = new ProjectFile(this, Guid.NewGuid(), _sourceLanguage, name, type != null ? FileRole.Translatable : FileRole.Localizable, Guid.Empty);
            source.SetFileType(type);
            // A new source file starts at the first workflow status, or at Guid.Empty when the
            // workflow has none.
            source.StatusGuid = _workflow.First == null ? Guid.Empty : _workflow.First.Guid;
            // The copy happens before the file joins _files, so a failed copy leaves the list
            // unchanged.
            source.CopyIn(localFilePath);
            _files.Add(source);
            foreach (Language language in _targetLanguages)
                _files.Add(source.CreateTargetFile(language));
            MarkChanged();
            return source;
        }

        public IBilingualReferenceFile AddBilingualReferenceFile(string bilingualFilePath, ITranslatableFile sourceFile, Language targetLanguage, bool isReviewed)
        {
            if (!File.Exists(bilingualFilePath))
                throw new FileNotFoundException(string.Format("The file {0} does not exist.", bilingualFilePath), bilingualFilePath);
            if (!_targetLanguages.Contains(targetLanguage))
                throw new ProjectApiException(string.Format("{0} is not a target language of the project.", targetLanguage));
            ProjectFile file = _files.Find(f => f.Guid == sourceFile.Guid);
            if (file == null)
                throw new ProjectApiException(string.Format("The file {0} is not in the project.", sourceFile.Filename));
            IBilingualReferenceFile reference = file.AddBilingualReferenceFile(bilingualFilePath, targetLanguage, isReviewed);
            MarkChanged();
            return reference;
        }

        /// <summary>Removes the file in every language, with its auxiliary and bilingual reference files.</summary>
        public void DeleteFilesAndDependencies(string filenameInProject)
        {
            // The files are matched by name, which removes the file in every language at once.
            List<ProjectFile> files = _files.FindAll(f => SameName(f.FilenameInProject, filenameInProject));
            if (files.Count == 0)
                throw new ProjectApiException(string.Format("The project holds no file {0}.", filenameInProject));
            // RemoveFile deletes from disk before dropping the file from the list.
            foreach (ProjectFile file in files)
                RemoveFile(file);
            MarkChanged();
        }

        internal void RemoveFile(ProjectFile file)
        {
            file.DeleteFromDisk();
            _files.Remove(file);
            MarkChanged();
        }

        internal List<ProjectFile> FilesNamed(string filenameInProject)
        {
            return _files.FindAll(f => SameName(f.FilenameInProject, filenameInProject));
        }

        internal ProjectFile FindFile(Guid guid)
        {
            return _files.Find(f => f.Guid == guid);
        }

        public void SetFileStatus(ILocalizableFile[] files, IFileStatus status)
        {
            if (_workflow.GetFileStatus(status.Guid) == null)
                throw new ProjectApiException(string.Format("The file status {0} is not in the project's workflow.", status.Name));
            foreach (ILocalizableFile file in files)
            {
                ProjectFile own = FindFile(file.Guid);
                if (own == null)
                    throw new ProjectApiException(string.Format("The file {0} is not in the project.", file.Filename));
                own.StatusGuid = status.Guid;
            }
            MarkChanged();
        }

        internal int FilesWithStatus(IFileStatus status)
        {
            // A file matching on both its status and its target status is counted once.
            return _files.FindAll(f => f.StatusGuid == status.Guid || f.TargetStatusGuid == status.Guid).Count;
        }

        internal IApplication OwnApplication { get { return _server.Application; } }
    }
}
