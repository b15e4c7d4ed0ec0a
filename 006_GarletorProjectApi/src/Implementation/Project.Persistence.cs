using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    internal partial class Project
    {
        /// <summary>Reads a project file; the project's folder is the folder the file is in.</summary>
        internal static Project Load(ServerBase server, string projectFilePath)
        {
            XmlElement root;
            try
            {
                root = XmlUtil.Load(projectFilePath).DocumentElement;
            }
            catch (XmlException ex)
            {
                throw new ProjectApiException(string.Format("The file {0} is not a project file: {1}", projectFilePath, ex.Message), ex);
            }
            // A file is taken as a project only when its root element is "Project" and carries a
            // guid. Other well-formed XML is rejected here instead of loading as an empty project.
            if (root.Name != "Project" || XmlUtil.Get(root, "guid") == null)
                throw new ProjectApiException(string.Format("The file {0} is not a project file.", projectFilePath));

            // The path is made absolute first, so a relative file path still gives a rooted
            // project folder.
            Project project = new Project(server, Path.GetDirectoryName(Path.GetFullPath(projectFilePath)));
            project._guid = XmlUtil.GetGuid(root, "guid");
            project._name = XmlUtil.Get(root, "name");
            project._description = XmlUtil.Get(root, "description") ?? "";
            project._status = (ProjectStatus)XmlUtil.GetInt(root, "status");
            project._statusBeforeArchive = (ProjectStatus)XmlUtil.GetInt(root, "statusBeforeArchive");
            project._dueDate = XmlUtil.GetDate(root, "dueDate");
            project._createdAt = XmlUtil.GetDate(root, "createdAt");
            project._createdBy = XmlUtil.Get(root, "createdBy");
            project._startedAt = XmlUtil.GetDate(root, "startedAt");
            project._completedAt = XmlUtil.GetDate(root, "completedAt");
            project._isImported = XmlUtil.GetBool(root, "imported");
            project._customerGuid = XmlUtil.GetGuid(root, "customer");
            project._sourceLanguage = XmlUtil.GetLanguage(root, "sourceLang");
            foreach (XmlElement element in root.SelectNodes("TargetLanguages/Language"))
                project._targetLanguages.Add(XmlUtil.GetLanguage(element, "lang"));
            project._workflow.Load(root);
            foreach (XmlElement element in root.SelectNodes("Files/File"))
                project._files.Add(ProjectFile.Load(project, element));

            foreach (XmlElement element in root.SelectNodes("Settings/SettingsGroup"))
            {
                string lang = XmlUtil.Get(element, "lang");
                if (lang == null)
                {
                    project._defaultSettings.Load(element);
                }
                else
                {
                    // Only a group without "lang" is the default group. Every other group becomes
                    // a separate group for that target language.
                    SettingsGroup group = new SettingsGroup(project.MarkChanged, "", XmlUtil.GetLanguage(element, "lang"));
                    group.Load(element);
                    project._languageSettings.Add(group);
                }
            }

            XmlElement memories = root["TranslationMemories"];
            // An older file without this element keeps the three memories as the constructor made
            // them.
            if (memories != null)
            {
                project._masterTranslationMemory.Load(memories);
                project._referenceTranslationMemory.Load(memories);
                project._projectTranslationMemory.Load(memories);
            }

            foreach (XmlElement element in root.SelectNodes("Termbases/Termbase"))
            {
                Termbase termbase = new Termbase(server.Application, XmlUtil.Get(element, "name"), XmlUtil.GetGuid(element, "server"));
                // Regular termbases and the master termbase share one list in the file. Only the
                // "master" flag tells them apart, matching SaveTermbase.
                if (XmlUtil.GetBool(element, "master"))
                    project._masterTermbase = termbase;
                else
                    project._termbases.Add(termbase);
            }
            foreach (XmlElement element in root.SelectNodes("Termbases/Index"))
                project._masterTermbaseIndexes[XmlUtil.GetLanguage(element, "lang")] = XmlUtil.Get(element, "name");

            foreach (XmlElement element in root.SelectNodes("Tasks/Task"))
            {
                AutomaticTask task = AutomaticTask.Load(project, element);
                // A task element that AutomaticTask.Load cannot turn into a task is skipped, not
                // treated as an error.
                if (task != null)
                    project._tasks.Add(task);
            }

            // Loading steps may have marked the project as changed, but a project just read from
            // its file matches that file, so the flag is cleared last.
            project._hasUnsavedChanges = false;
            return project;
        }

        XmlDocument ToXml()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = XmlUtil.Add(document, "Project");
            XmlUtil.Set(root, "guid", _guid);
            XmlUtil.Set(root, "name", _name);
            XmlUtil.Set(root, "description", _description);
            XmlUtil.Set(root, "status", (int)_status);
            XmlUtil.Set(root, "statusBeforeArchive", (int)_statusBeforeArchive);
            XmlUtil.Set(root, "dueDate", _dueDate);
            XmlUtil.Set(root, "createdAt", _createdAt);
            XmlUtil.Set(root, "createdBy", _createdBy);
            // MinValue stands for "not started" or "not completed" and is left out of the file.
            if (_startedAt != DateTime.MinValue)
                XmlUtil.Set(root, "startedAt", _startedAt);
            if (_completedAt != DateTime.MinValue)
                XmlUtil.Set(root, "completedAt", _completedAt);
            XmlUtil.Set(root, "imported", _isImported);
            // Guid.Empty means no customer and is not written.
            if (_customerGuid != Guid.Empty)
                XmlUtil.Set(root, "customer", _customerGuid);
            XmlUtil.Set(root, "sourceLang", _sourceLanguage.IsoCode);

            XmlElement targets = XmlUtil.Add(root, "TargetLanguages");
            foreach (Language language in _targetLanguages)
                XmlUtil.Set(XmlUtil.Add(targets, "Language"), "lang", language.IsoCode);

            _workflow.Save(root);

            XmlElement files = XmlUtil.Add(root, "Files");
            foreach (ProjectFile file in _files)
                file.Save(files);

            XmlElement settings = XmlUtil.Add(root, "Settings");
            _defaultSettings.Save(settings);
            foreach (SettingsGroup group in _languageSettings)
                group.Save(settings);

            // This element is always written, even though Load also accepts files without it.
            XmlElement memories = XmlUtil.Add(root, "TranslationMemories");
            _masterTranslationMemory.Save(memories);
            _referenceTranslationMemory.Save(memories);
            _projectTranslationMemory.Save(memories);

            XmlElement termbases = XmlUtil.Add(root, "Termbases");
            List<Termbase> all = new List<Termbase>(_termbases);
            foreach (Termbase termbase in all)
                SaveTermbase(termbases, termbase, false);
            // The master termbase is written after the regular ones and is the only one flagged
            // master.
            if (_masterTermbase != null)
                SaveTermbase(termbases, _masterTermbase, true);
            foreach (KeyValuePair<Language, string> index in _masterTermbaseIndexes)
            {
                XmlElement element = XmlUtil.Add(termbases, "Index");
                XmlUtil.Set(element, "lang", index.Key.IsoCode);
                XmlUtil.Set(element, "name", index.Value);
            }

            XmlElement tasks = XmlUtil.Add(root, "Tasks");
            // Only tasks that have run are written, so a created but unrun task is gone after a
            // reload. AutomaticTasks takes a snapshot under the task lock.
            foreach (AutomaticTask task in AutomaticTasks)
            {
                if (task.HasRun)
                    task.Save(tasks);
            }
            return document;
        }

        static void SaveTermbase(XmlElement parent, Termbase termbase, bool master)
        {
            XmlElement element = XmlUtil.Add(parent, "Termbase");
            XmlUtil.Set(element, "name", termbase.Name);
            XmlUtil.Set(element, "server", termbase.ServerGuid);
            if (master)
                XmlUtil.Set(element, "master", true);
        }
    }
}
