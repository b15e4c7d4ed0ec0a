using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Drarovex.Interop.MessageCollection;
using Drarovex.Translation.Verification.VerificationPlugInInterfaces;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.AutomaticTasks;
using Engine = Drarovex.Interop.TMFileServices;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>What the workflow's own steps share: the files by language, and the task's report.</summary>
    internal abstract class TaskStep : IAutomaticTaskImplementation
    {
        /// <summary>
        /// Volatile, so Execute and the engine's progress callback see a Cancel made from another
        /// thread.
        /// </summary>
        protected volatile bool Cancelled;

        public abstract void Execute(IExecutingAutomaticTask task);

        /// <summary>
        /// Steps stop at their next Cancelled check. Nothing done so far is undone here, whatever
        /// doRollback says.
        /// </summary>
        public virtual void Cancel(bool doRollback)
        {
            Cancelled = true;
        }

        /// <summary>The task's translatable files by language; other files are left alone.</summary>
        protected static Dictionary<Language, List<IExecutingTaskFile>> ByLanguage(IExecutingAutomaticTask task, bool targetsOnly)
        {
            Dictionary<Language, List<IExecutingTaskFile>> groups = new Dictionary<Language, List<IExecutingTaskFile>>();
            foreach (IExecutingTaskFile file in task.Files)
            {
                ITranslatableFile translatable = file.TranslatableFile;
                if (translatable == null || file.ProjectFile.FileRole != FileRole.Translatable || (targetsOnly && translatable.IsSource))
                    continue;
                List<IExecutingTaskFile> files;
                if (!groups.TryGetValue(translatable.Language, out files))
                    groups[translatable.Language] = files = new List<IExecutingTaskFile>();
                files.Add(file);
            }
            return groups;
        }

        protected static ProjectFile Own(IExecutingAutomaticTask task, IExecutingTaskFile file)
        {
            // Maps the task's file to the project's own ProjectFile by guid, to reach Counts and
            // CurrentFilename. The cast assumes the project is this API's Project.
            return ((Project)task.Project).FindFile(file.ProjectFile.Guid);
        }

        /// <summary>A report's root: &lt;task name project&gt; with one &lt;language&gt; element.</summary>
        protected static XmlElement NewReport(IExecutingAutomaticTask task, Language language)
        {
            XmlDocument report = new XmlDocument();
            XmlElement root = XmlUtil.Add(report, "task");
            XmlUtil.Set(root, "name", task.AutomaticTask.TaskTemplate.Name);
            XmlUtil.Set(root, "project", task.Project.Name);
            // Local time, not UTC.
            XmlUtil.Set(root, "createdAt", DateTime.Now);
            XmlElement element = XmlUtil.Add(root, "language");
            XmlUtil.Set(element, "lang", language.IsoCode);
            // Returns the <language> element, not the root. SaveReport reaches the whole document
            // through OwnerDocument.
            return element;
        }

        protected static XmlElement AddFile(XmlElement report, IExecutingTaskFile file)
        {
            XmlElement element = XmlUtil.Add(report, "file");
            XmlUtil.Set(element, "name", file.ProjectFile.FilenameInProject);
            XmlUtil.Set(element, "guid", file.ProjectFile.Guid);
            // The error is read when the file is added, so AddFile must come after the file's work
            // for a failure to show.
            if (file.Failed)
                XmlUtil.Set(element, "error", file.ErrorMessage);
            return element;
        }

        protected static void SaveReport(IExecutingAutomaticTask task, Language language, XmlElement report)
        {
            task.CreateReport(language, task.AutomaticTask.TaskTemplate.Description, report.OwnerDocument.OuterXml);
        }

        protected static void Fail(IEnumerable<IExecutingTaskFile> files, string message)
        {
            foreach (IExecutingTaskFile file in files)
            {
                file.Failed = true;
                file.ErrorMessage = message;
            }
        }
    }

    /// <summary>
    /// A step that hands the files of each language to a task of the TM file-services engine,
    /// set up from the language's translation memory settings through the Initialiser.
    /// </summary>
    internal abstract class FileServicesStep : TaskStep
    {
        const string InitConfigResource = "Garletor.ProjectApi.AutomaticTasks.TMFileServicesInit.xml";

        /// <summary>Runs the engine on the files; a file the engine can't process is failed with its message.</summary>
        protected void Run(IExecutingAutomaticTask task, Engine.FileServicesTask engine, Language language, List<IExecutingTaskFile> files, int filesBefore, int allFiles)
        {
            string settingsXml = task.Project.GetTargetLanguageDefaultSettings(language).TranslationMemorySettingsXml;
            // With no memory settings the engine runs as created, without the Initialiser.
            if (!string.IsNullOrEmpty(settingsXml))
                new Initialiser(Path.GetFileName(typeof(FileServicesStep).Assembly.Location), InitConfigResource, settingsXml).Initialise(engine, task.WorkingFolder);

            // The error callback names a file by path, hence this map. A path listed twice keeps
            // only its last file.
            Dictionary<string, IExecutingTaskFile> byPath = new Dictionary<string, IExecutingTaskFile>();
            foreach (IExecutingTaskFile file in files)
            {
                engine.Documents.Add(file.ProjectFile.LocalFilePath);
                byPath[file.ProjectFile.LocalFilePath] = file;
            }
            engine.OnProgressReport += delegate(string fileName, int activeFileNumber, int filePercentDone, int jobPercentDone, ref bool cancelTask)
            {
                // Integer maths, e.g. filesBefore 2, 4 files, jobPercentDone 50, allFiles 10:
                // 4*50/100 = 2, so 100*(2+2)/10 = 40. allFiles also counts files that ByLanguage
                // skipped, so a run can end below 100.
                task.ReportProgress((byte)(100 * (filesBefore + files.Count * jobPercentDone / 100) / allFiles));
                // Passing Cancelled back lets Cancel stop the engine mid-run.
                cancelTask = Cancelled;
            };
            engine.OnErrorProcessDocument += delegate(string fileName, string message, int errorId, ref bool continueTask)
            {
                IExecutingTaskFile file;
                // An unknown path is ignored, and continueTask keeps the value the engine passed.
                if (byPath.TryGetValue(fileName, out file))
                    Fail(new IExecutingTaskFile[] { file }, message);
            };
            engine.Execute();
        }

        /// <summary>The engine's results for the files, in the order they were given.</summary>
        protected static List<Engine.Document> Results(Engine.FileServicesTask engine)
        {
            List<Engine.Document> documents = new List<Engine.Document>();
            foreach (Engine.Document document in engine.Documents)
                documents.Add(document);
            return documents;
        }

        /// <summary>The language's first translation memory file of the master list, else of the project list.</summary>
        protected static string TranslationMemoryPath(IProject project, Language language)
        {
            // The master list is searched before the project list. Server memories and empty paths
            // are skipped, so null means no local file.
            foreach (ITranslationMemory memory in new ITranslationMemory[] { project.MasterTranslationMemory, project.ProjectTranslationMemory })
            {
                foreach (IPhysicalTranslationMemory physical in memory.GetPhysicalTranslationMemories(language))
                {
                    if (!physical.IsServerTranslationMemory && !string.IsNullOrEmpty(physical.LocalPath))
                        return physical.LocalPath;
                }
            }
            return null;
        }

        protected static string UserId(IExecutingAutomaticTask task)
        {
            ICredentialProvider provider = ((Project)task.Project).OwnServer.Application.CredentialProvider;
            // A null provider or a null id falls back to the Windows user name.
            return (provider == null ? null : provider.GetTranslationMemoryUserId()) ?? Environment.UserName;
        }
    }

    /// <summary>
    /// Counts the words of each file: analysed against the language's translation memory when it
    /// has one (Scan), else by what is translated. The counts go to the files and the report.
    /// </summary>
    internal class ScanStep : FileServicesStep
    {
        protected virtual bool Analyse { get { return true; } }
        protected virtual bool WriteReport(IExecutingAutomaticTask task) { return true; }

        public override void Execute(IExecutingAutomaticTask task)
        {
            Dictionary<Language, List<IExecutingTaskFile>> groups = ByLanguage(task, false);
            // Max(1, …) keeps the progress division from dividing by zero when the task has no
            // files.
            int allFiles = Math.Max(1, task.Files.Length), filesBefore = 0;
            Application application = ((Project)task.Project).OwnServer.Application;
            foreach (KeyValuePair<Language, List<IExecutingTaskFile>> group in groups)
            {
                if (Cancelled)
                    return;
                string memory = Analyse ? TranslationMemoryPath(task.Project, group.Key) : null;
                // A memory path that doesn't exist on disk falls back to a plain word count rather
                // than failing the files.
                bool analyse = memory != null && File.Exists(memory);
                Engine.FileServicesTask engine = analyse ? (Engine.FileServicesTask)new Engine.AnalyseTaskClass() : new Engine.WordCountTaskClass();
                if (analyse)
                    engine.OpenTranslationMemory(memory, UserId(task), Engine.tmaTmAccessMode.tmaTmAccessRead, null, group.Key.Lcid);
                Run(task, engine, group.Key, group.Value, filesBefore, allFiles);
                engine.CloseTranslationMemory();
                // Advanced by the whole group, failed files included, so later groups' progress
                // starts after this one.
                filesBefore += group.Value.Count;

                XmlElement report = NewReport(task, group.Key);
                WordCountInformation total = new WordCountInformation();
                List<Engine.Document> results = Results(engine);
                // results[i] matches group.Value[i] because Run added the documents in list order.
                for (int i = 0; i < group.Value.Count; i++)
                {
                    IExecutingTaskFile file = group.Value[i];
                    XmlElement element = AddFile(report, file);
                    if (file.Failed)
                        continue;
                    ProjectFile own = Own(task, file);
                    SetCounts(own.Counts, results[i], analyse);
                    own.Counts.Save(element);
                    total.Add(own.Counts);
                    application.OnUntranslatedWordCountUpdated(own);
                }
                total.Save(XmlUtil.Add(report, "total"));
                ((Project)task.Project).MarkChanged();
                if (WriteReport(task))
                    SaveReport(task, group.Key, report);
            }
        }

        static void SetCounts(WordCountInformation counts, Engine.Document result, bool analysed)
        {
            if (analysed)
            {
                counts.Repetitions = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyseRepeated).Words;
                counts.MatchesContextTm = 0;
                // Units matched by context (XTranslated) are counted with the 100% matches.
                // Context TM matches are always 0.
                counts.Matches100 = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyseXTranslated).Words
                    + result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyse100PercentMatch).Words;
                counts.MatchesFuzzy1 = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyse95to99PercentMatch).Words;
                counts.MatchesFuzzy2 = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyse85to94PercentMatch).Words;
                counts.MatchesFuzzy3 = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyse75to84PercentMatch).Words;
                counts.MatchesFuzzy4 = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyse50to74PercentMatch).Words;
                counts.NoMatches = result.AnalyseResults(Engine.tmfsAnalyseCategory.tmfsAnalyseNoMatch).Words;
                return;
            }
            counts.Repetitions = 0;
            counts.MatchesContextTm = 0;
            // A unit that holds a translation is translated, whatever its match value.
            counts.NoMatches = result.WordCountResults(Engine.tmfsWordCountCategory.tmfsWordCountUntranslated).Words;
            // E.g. 1000 words in all with 250 untranslated gives Matches100 = 750.
            counts.Matches100 = result.WordCountResults(Engine.tmfsWordCountCategory.tmfsWordCountTotal).Words - counts.NoMatches;
            counts.MatchesFuzzy1 = counts.MatchesFuzzy2 = counts.MatchesFuzzy3 = counts.MatchesFuzzy4 = 0;
        }
    }

    /// <summary>Counts what is translated and what is not; the report is left out when the options say so.</summary>
    internal class CalculateTranslationProgressStep : ScanStep
    {
        /// <summary>
        /// With no analysis, no memory is looked up and the word-count engine is always used.
        /// </summary>
        protected override bool Analyse { get { return false; } }

        protected override bool WriteReport(IExecutingAutomaticTask task)
        {
            ITaskParameter parameter = task.AutomaticTask.GetParameter("TranslationCountOptions");
            TranslationCountOptions options = parameter == null ? null : parameter.Value as TranslationCountOptions;
            // A missing parameter, or a value of another type, means the report is written.
            return options == null || !options.DisableReport;
        }
    }

    /// <summary>Puts the translated units of the target files into the language's translation memory.</summary>
    internal class UpdateTMStep : FileServicesStep
    {
        public override void Execute(IExecutingAutomaticTask task)
        {
            // Target files only: source files never go into the memory.
            Dictionary<Language, List<IExecutingTaskFile>> groups = ByLanguage(task, true);
            int allFiles = Math.Max(1, task.Files.Length), filesBefore = 0;
            foreach (KeyValuePair<Language, List<IExecutingTaskFile>> group in groups)
            {
                if (Cancelled)
                    return;
                XmlElement report = NewReport(task, group.Key);
                string memory = TranslationMemoryPath(task.Project, group.Key);
                if (memory == null)
                {
                    // The language's report is still saved, with no file entries.
                    Fail(group.Value, string.Format("The project has no translation memory for {0}.", group.Key.IsoCode));
                }
                else
                {
                    Engine.UpdateTmTaskClass engine = new Engine.UpdateTmTaskClass();
                    // Opened for writing, unlike the scan's read access.
                    engine.OpenTranslationMemory(memory, UserId(task), Engine.tmaTmAccessMode.tmaTmAccessWrite, null, group.Key.Lcid);
                    Run(task, engine, group.Key, group.Value, filesBefore, allFiles);
                    engine.CloseTranslationMemory();
                    XmlUtil.Set(report, "translationMemory", memory);
                    List<Engine.Document> results = Results(engine);
                    for (int i = 0; i < group.Value.Count; i++)
                    {
                        XmlElement element = AddFile(report, group.Value[i]);
                        XmlUtil.Set(element, "added", results[i].UpdateTmResults(Engine.tmfsUpdateTmCategory.tmfsUpdateTmAdded).Segments);
                        XmlUtil.Set(element, "updated", results[i].UpdateTmResults(Engine.tmfsUpdateTmCategory.tmfsUpdateTmUpdated).Segments);
                    }
                }
                // Counted even when the files failed, so progress still moves past this group.
                filesBefore += group.Value.Count;
                SaveReport(task, group.Key, report);
            }
        }
    }

    /// <summary>
    /// Finalizes the target files: the engine's cleanup converts the bilingual ones back to their
    /// original format (which becomes the file's current name, the one delivered), and they get
    /// the workflow's last automatic status (Finalized).
    /// </summary>
    internal class FinalizeStep : FileServicesStep
    {
        public override void Execute(IExecutingAutomaticTask task)
        {
            // The workflow's last automatic status. With none, files are cleaned up but keep their
            // status.
            IFileStatus finalized = Array.FindLast(task.Project.Workflow.FileStatuses, s => s.IsAutomatic);
            int allFiles = Math.Max(1, task.Files.Length), filesBefore = 0;
            foreach (KeyValuePair<Language, List<IExecutingTaskFile>> group in ByLanguage(task, true))
            {
                if (Cancelled)
                    return;
                XmlElement report = NewReport(task, group.Key);
                List<IExecutingTaskFile> bilingual = new List<IExecutingTaskFile>();
                foreach (IExecutingTaskFile file in group.Value)
                {
                    // A missing file fails. An existing file that isn't TTX skips cleanup but
                    // still gets the status.
                    if (!File.Exists(file.ProjectFile.LocalFilePath))
                        Fail(new IExecutingTaskFile[] { file }, string.Format("The target file {0} is missing.", file.ProjectFile.LocalFilePath));
                    else if (file.TranslatableFile.IsTTX)
                        bilingual.Add(file);
                }
                // Runs even when no file is bilingual; the engine then gets no documents.
                Run(task, new Engine.CleanupTaskClass(), group.Key, bilingual, filesBefore, allFiles);
                filesBefore += group.Value.Count;
                List<ILocalizableFile> done = new List<ILocalizableFile>();
                foreach (IExecutingTaskFile file in group.Value)
                {
                    if (!file.Failed)
                    {
                        if (bilingual.Contains(file))
                            Own(task, file).CurrentFilename = Path.GetFileNameWithoutExtension(file.ProjectFile.LocalFilePath);
                        done.Add(file.TranslatableFile);
                    }
                    // Added after cleanup so that any error from the engine shows in the report.
                    AddFile(report, file);
                }
                if (finalized != null)
                {
                    // Only files that didn't fail get the status.
                    task.Project.SetFileStatus(done.ToArray(), finalized);
                    XmlUtil.Set(report, "status", finalized.Name);
                }
                SaveReport(task, group.Key, report);
            }
        }
    }

    /// <summary>
    /// Runs the verification plug-ins that are installed and enabled for the language on each
    /// file (a bilingual file with its translation in the original format as the target file),
    /// writes their messages to the file's &lt;name&gt;.verificationreport.xml (which the editor
    /// shows; a file without messages gets none) and counts them in the task's report.
    /// </summary>
    internal class VerifyStep : TaskStep
    {
        internal const string ReportSuffix = ".verificationreport.xml";
        const string PluginListSetting = "VerificationPlugins.PluginList";

        /// <summary>The program's .NET verification plug-ins: id and type.</summary>
        static readonly string[][] InstalledPlugins =
        {
            new[] { "{F8554967-6104-4FFD-8DA4-B38BF1B06076}", "Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier.Verifier, Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier" },
            new[] { "{FB5A9718-BE1C-4823-8B0D-28412F3C89BC}", "Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator.Validator, Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator" },
        };

        public override void Execute(IExecutingAutomaticTask task)
        {
            int allFiles = Math.Max(1, task.Files.Length), filesDone = 0;
            foreach (KeyValuePair<Language, List<IExecutingTaskFile>> group in ByLanguage(task, false))
            {
                // Built per language, since the plug-in list comes from that language's settings.
                List<IVerificationPlugIn> plugins = Plugins(task.Project.GetTargetLanguageDefaultSettings(group.Key));
                XmlElement report = NewReport(task, group.Key);
                foreach (IExecutingTaskFile file in group.Value)
                {
                    // A cancel here returns before this language's report is saved.
                    if (Cancelled)
                        return;
                    int count = 0, errors = 0;
                    try
                    {
                        Verify(task, file, plugins, out count, out errors);
                    }
                    catch (Exception ex)
                    {
                        Fail(new IExecutingTaskFile[] { file }, ex.Message);
                    }
                    XmlElement element = AddFile(report, file);
                    XmlUtil.Set(element, "messages", count);
                    XmlUtil.Set(element, "errors", errors);
                    // E.g. the 3rd of 8 files gives 100*3/8 = 37.
                    task.ReportProgress((byte)(100 * ++filesDone / allFiles));
                }
                SaveReport(task, group.Key, report);
            }
        }

        static void Verify(IExecutingAutomaticTask task, IExecutingTaskFile file, List<IVerificationPlugIn> plugins, out int count, out int errors)
        {
            ITranslatableFile translatable = file.TranslatableFile;
            string path = translatable.LocalFilePath;
            string bilingual = translatable.IsTTX ? path : null;
            // For a TTX file the plug-ins check a cleaned copy. Otherwise the file itself is the
            // target and bilingual is null.
            string target = bilingual == null ? path : TargetFile(task, translatable);
            ITranslatableFile sourceFile = translatable.SourceLanguageFile;
            string source = sourceFile == null ? null : sourceFile.LocalFilePath;

            XmlDocument document = new XmlDocument();
            XmlElement root = XmlUtil.Add(document, "VerificationReport");
            XmlUtil.Set(root, "file", translatable.FilenameInProject);
            XmlElement messages = XmlUtil.Add(root, "Messages");
            count = errors = 0;
            foreach (IVerificationPlugIn plugin in plugins)
            {
                // Plug-ins get null for bilingual when the file isn't TTX.
                if (!plugin.IsFileSupported(bilingual, target, source))
                    continue;
                foreach (Message message in plugin.Verify(bilingual, target, source))
                {
                    XmlElement element = XmlUtil.Add(messages, "Message");
                    XmlUtil.SetText(element, "Text", message.Text ?? "");
                    XmlUtil.SetText(element, "Tag", message.Tag ?? "");
                    XmlUtil.SetText(element, "ErrorLevel", message.ErrorLevel.ToString());
                    XmlUtil.SetText(element, "Number", message.Number.ToString());
                    XmlElement location = XmlUtil.Add(element, "Location");
                    XmlUtil.SetText(location, "StartParagraph", message.StartParagraph.ToString());
                    XmlUtil.SetText(location, "StartOffset", message.StartOffset.ToString());
                    XmlUtil.SetText(location, "EndParagraph", message.EndParagraph.ToString());
                    XmlUtil.SetText(location, "EndOffset", message.EndOffset.ToString());
                    XmlUtil.SetText(location, "LocationType", message.LocationType.ToString());
                    XmlUtil.SetText(location, "SegmentReference", message.SegmentReference.ToString());
                    count++;
                    // Every message above information level counts as an error.
                    if (message.ErrorLevel != teErrorLevel.teInformation)
                        errors++;
                }
            }

            // The file's earlier report gives way to this one; a file that passes keeps none.
            foreach (IAuxiliaryFile auxiliary in translatable.AuxiliaryFiles)
            {
                // The suffix is matched without regard to case.
                if (auxiliary.Filename.EndsWith(ReportSuffix, StringComparison.OrdinalIgnoreCase))
                    auxiliary.RemoveFromProject();
            }
            if (count == 0)
                return;
            // Placed under a folder named by the file's guid, e.g.
            // <guid>\a.docx.verificationreport.xml, so files with the same name don't collide.
            string reportPath = Path.Combine(task.WorkingFolder, translatable.Guid + Path.DirectorySeparatorChar.ToString() + translatable.CurrentFilename + ReportSuffix);
            Directory.CreateDirectory(Path.GetDirectoryName(reportPath));
            document.Save(reportPath);
            task.AddAuxiliaryFile(file, reportPath, "VerificationReport");
        }

        /// <summary>
        /// The translation of a bilingual file in its original format, as Finalize writes it: the
        /// engine's cleanup run on a copy in the working folder.
        /// </summary>
        static string TargetFile(IExecutingAutomaticTask task, ITranslatableFile translatable)
        {
            string copy = Path.Combine(task.WorkingFolder, translatable.Guid + Path.DirectorySeparatorChar.ToString() + translatable.CurrentFilename);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            // Overwrites the copy from any earlier run.
            File.Copy(translatable.LocalFilePath, copy, true);
            Engine.CleanupTaskClass engine = new Engine.CleanupTaskClass();
            engine.Documents.Add(copy);
            string error = null;
            // Only the last error message is kept. Any error throws, and Execute then fails the
            // file.
            engine.OnErrorProcessDocument += delegate(string fileName, string message, int errorId, ref bool continueTask) { error = message; };
            engine.Execute();
            if (error != null)
                throw new ProjectApiException(error);
            // The engine's output name: a.docx.ttx gives a.docx.
            return Path.ChangeExtension(copy, null);
        }

        /// <summary>
        /// The installed plug-ins less those the language's plug-in list disables, or, for one the
        /// list does not name, those the editor's global settings switch off.
        /// </summary>
        static List<IVerificationPlugIn> Plugins(ISettingsGroup settings)
        {
            XmlDocument list = new XmlDocument();
            string listXml = settings.GetUserDefinedSettingsXml(PluginListSetting);
            // An empty setting leaves the document without a root, so every plug-in falls to the
            // global settings.
            if (!string.IsNullOrEmpty(listXml))
                list.LoadXml(listXml);
            Drarovex.Interop.TagEditor.Plugins global = new Drarovex.Interop.TagEditor.ApplicationClass().PlugInManager.RegisteredPlugins;
            List<IVerificationPlugIn> plugins = new List<IVerificationPlugIn>();
            foreach (string[] installed in InstalledPlugins)
            {
                XmlElement entry = list.DocumentElement == null ? null : (XmlElement)list.DocumentElement.SelectSingleNode("Plugin[@id='" + installed[0] + "']");
                Drarovex.Interop.TagEditor.IPlugin registered = global[installed[0]];
                // A list entry decides when it exists: only enabled="false", in any case,
                // disables. Without one, a plug-in is skipped only if it is registered and
                // inactive; an unregistered one runs.
                if (entry != null ? string.Equals(entry.GetAttribute("enabled"), "false", StringComparison.OrdinalIgnoreCase) : registered != null && !registered.IsActive)
                    continue;
                // A type that can't be loaded is skipped without an error.
                Type type = Type.GetType(installed[1], false);
                if (type != null)
                    plugins.Add((IVerificationPlugIn)Activator.CreateInstance(type));
            }
            return plugins;
        }
    }
}
