/*
 * Runs tag verification over the project's FrameMaker and Interleaf files as an automatic task and
 * builds a single XML report of the results. OnBeforeRun opens the report's root element and
 * writes task, project and customer details. Each supported file then gets a file element with its
 * verification state, message and counts, and a link to the verifier's RTF output when one was
 * attached as an auxiliary file. OnAfterRun closes the root and hands the XML to the task as a
 * report. The writer, its buffer and the report language are shared fields, so the file handlers
 * depend on OnBeforeRun having run first. Word, xConvert and filter-converted files are skipped
 * and leave no entry.
 */
using System;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.ProjectApi.AutomaticTasks.STagVerification
{
#pragma warning disable CC0091 // Use static method
    /// <summary>
    /// Overrides the ConvertBase file-type hooks so that only the two S-Tagger variants are
    /// verified. The XML writer stays open across all files of one run, so every file element ends
    /// up nested inside the single task element.
    /// </summary>
    public class STagVerificationTask : ConvertBase
    {
#region Constants

        /// <summary>
        /// Element names of the report: task is the root, taskInfo holds project and customer, and
        /// each processed file gets one file element.
        /// </summary>
        private const string ELEMENT_NAME_TASK = "task";
        private const string ELEMENT_NAME_FILE = "file";
        private const string ELEMENT_NAME_PROJECT = "project";
        private const string ELEMENT_NAME_TASKINFO = "taskInfo";
        private const string ELEMENT_NAME_CUSTOMER = "customer";

        /// <summary>
        /// Attribute names shared by the task, taskInfo, project, customer and file elements; name
        /// is reused on several of them.
        /// </summary>
        private const string ATTRIBUTE_NAME_NAME = "name";
        private const string ATTRIBUTE_NAME_PATH = "path";
        private const string ATTRIBUTE_NAME_NUMBER = "number";
        private const string ATTRIBUTE_NAME_TASKID = "taskId";
        private const string ATTRIBUTE_NAME_RUNAT = "runAt";
        private const string ATTRIBUTE_NAME_GUID = "guid";
        private const string ATTRIBUTE_NAME_LCID = "lcid";
        private const string ATTRIBUTE_NAME_DUEDATE = "dueDate";
        private const string ATTRIBUTE_NAME_EMAIL = "email";

        /// <summary>
        /// Result attributes that WriteFileResult adds to each file element.
        /// </summary>
        private const string ATTRIBUTE_NAME_STATE = "state";
        private const string ATTRIBUTE_NAME_MESSAGE = "message";
        private const string ATTRIBUTE_NAME_ERRORS = "errors";
        private const string ATTRIBUTE_NAME_WARNINGS = "warnings";
        private const string ATTRIBUTE_NAME_VERIFIERREPORTGUID = "verifierReportGuid";
        private const string ATTRIBUTE_NAME_VERIFIERREPORTFILENAME = "verifierReportFilename";

#endregion


        /// <summary>
        /// Language used for generating the automatic task result.
        /// </summary>
        private Language _reportLanguage;

        /// <summary>
		/// Object used for creating the automatic task result.
		/// </summary>
        protected XmlWriter _xmlReportWriter;

        /// <summary>
		/// Object holding the automatic task result.
		/// </summary>
        protected System.Text.StringBuilder _xmlReport;


        /// <summary>
        /// ShouldUploadFiles is set here, before any hook runs, and nothing else in this class
        /// changes it.
        /// </summary>
        public STagVerificationTask()
        {
            ShouldUploadFiles = false;
        }


        #region ConvertBase data processing

        /// <summary>
        /// Called before running the automatic task.
        /// </summary>
        protected override void OnBeforeRun()
        {
            // The base setup runs first. The writer is then built fresh on each run, so a second
            // run on the same instance starts a new, empty report.
            base.OnBeforeRun();

            // SetReportLanguage treats a language whose Lcid is 0 as not yet chosen, so the first
            // processed file decides the report language.
            _reportLanguage = new Language(0);

            _xmlReport = new System.Text.StringBuilder();
            // XmlTextWriter writes into a StringWriter over _xmlReport, so the report text
            // accumulates in that builder until OnAfterRun reads it.
            _xmlReportWriter = new XmlTextWriter(new System.IO.StringWriter(_xmlReport));

            var taskTemplateName = ExecutingAutomaticTask.AutomaticTask.TaskTemplate.Name;

            // The task element is left open here and closed only in OnAfterRun; every file element
            // is written inside it.
            _xmlReportWriter.WriteStartElement(ELEMENT_NAME_TASK);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_NAME, taskTemplateName);

            _xmlReportWriter.WriteStartElement(ELEMENT_NAME_TASKINFO);

            // DateTime.Now.ToString() gives local time in the current culture's format, so the
            // runAt text varies with the machine's settings.
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_RUNAT, System.DateTime.Now.ToString());

            _xmlReportWriter.WriteStartElement(ELEMENT_NAME_PROJECT);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_NAME, ExecutingAutomaticTask.Project.Name);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_DUEDATE, ExecutingAutomaticTask.Project.DueDate.ToString());
            _xmlReportWriter.WriteEndElement();

            // The customer element is written only when the project has a customer, so readers of
            // the report must accept its absence.
            if (ExecutingAutomaticTask.Project.Customer != null)
            {
                _xmlReportWriter.WriteStartElement(ELEMENT_NAME_CUSTOMER);
                _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_NAME, ExecutingAutomaticTask.Project.Customer.Name);
                _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_EMAIL, ExecutingAutomaticTask.Project.Customer.Email);
                _xmlReportWriter.WriteEndElement();
            }

            // Closes taskInfo so that the file elements that follow become its siblings under task
            // rather than its children.
            _xmlReportWriter.WriteEndElement();
        }

        /// <summary>
        /// Called after running the automatic task.
        /// </summary>
        protected override void OnAfterRun()
        {
            // Closes the task element opened in OnBeforeRun. This must come before _xmlReport is
            // read, or the report string would lack its closing tag.
            _xmlReportWriter.WriteEndElement();

            ExecutingAutomaticTask.CreateReport(_reportLanguage, "", _xmlReport.ToString());

            base.OnAfterRun();
        }

#endregion


        #region overrides from ConvertBase to handle the different scenarios

        /// <summary>
        /// Handles files supported by S-Tagger - Framemaker.
        /// </summary>
        /// <param name="executingTaskFile">The file to process.</param>
        protected override void STagFrameFile(IExecutingTaskFile executingTaskFile)
        {
            // Picks the report language before the file is recorded; SetReportLanguage falls back
            // to the project source language when files differ.
            SetReportLanguage(executingTaskFile);

            // Drops verifier reports left by earlier runs before a new one can be attached below.
            RemoveExistingErrorFile(executingTaskFile, System.IO.Path.GetFileName(executingTaskFile.TranslatableFile.LocalFilePath));

            var helper = new STaggerFHelper(ExecutingAutomaticTask.WorkingFolder, ExecutingAutomaticTask.SettingsFolder);

            WriteStartFile(executingTaskFile);

            try
            {
                IAuxiliaryFile verifierReport = null;
                string errorMessage = null;
                int warnings = 0;
                int errors = 0;

                // The returned state decides which counters and message are read from helper.STF;
                // the switch maps each state to the values written to the report.
                var processState = helper.VerifySTags(executingTaskFile);

                switch (processState)
                {
                case STaggerVerifierState.stOK:
                    errorMessage = StringResources.STagVerificationTask_OK;
                    break;

                case STaggerVerifierState.stWarnings:
                    warnings = helper.STF.GetWarnings();
                    errorMessage = string.Format(string.Format(StringResources.STagVerificationTask_Warnings, warnings));

                    // Registers the verifier output as an auxiliary file of type STaggerVerifyRtf,
                    // the type RemoveExistingErrorFile removes on the next run. Its guid and name
                    // are then written by WriteFileResult.
                    verifierReport = AddAuxiliaryFile(executingTaskFile, helper.VerifierFilename, "STaggerVerifyRtf");
                    break;

                case STaggerVerifierState.stErrors:
                    warnings = helper.STF.GetWarnings();
                    errors = helper.STF.GetErrors();
                    // Errors go first and warnings second into the resource format; with 3 errors
                    // and 5 warnings the arguments are 3, then 5.
                    errorMessage = string.Format(string.Format(StringResources.STagVerificationTask_ErrorsAndWarnings, errors, warnings));

                    verifierReport = AddAuxiliaryFile(executingTaskFile, helper.VerifierFilename, "STaggerVerifyRtf");
                    break;

                // No verifier report is attached in this case, and errors is set to 1 rather than
                // read from the helper.
                case STaggerVerifierState.stStagsError:
                    errors = 1;
                    errorMessage = StringResources.STagVerificationTask_ErrorsAndWarningsButNoReportCreated;
                    break;

                // The message comes from the helper instead of the string resources. A state not
                // listed in this switch leaves the message null and both counts at 0.
                case STaggerVerifierState.stError:
                    errors = 1;
                    errorMessage = helper.STF.GetErrorMessage();
                    break;
                }

                // Adds the result as attributes of the file element opened by WriteStartFile. This
                // works only because no child content has been written into that element yet.
                WriteFileResult(processState, errorMessage, warnings, errors, verifierReport);
            }
            finally
            {
                // The helper is released even when VerifySTags throws; in that case the exception
                // leaves the method before WriteEndFile runs.
                helper.Release();
            }

            // Closes the file element only after a result has been written into it.
            WriteEndFile();
        }

        /// <summary>
        /// Handles files supported by S-Tagger - Interleaf.
        /// </summary>
        /// <param name="executingTaskFile">The file to process.</param>
        /// <param name="isDoc"></param>
        protected override void STagInterleafFile(IExecutingTaskFile executingTaskFile, bool isDoc)
        {
            // Same flow as STagFrameFile, but using the Interleaf helper, whose VerifySTags also
            // takes isDoc.
            SetReportLanguage(executingTaskFile);

            var helper = new STaggerIHelper(ExecutingAutomaticTask.WorkingFolder, ExecutingAutomaticTask.SettingsFolder);

            RemoveExistingErrorFile(executingTaskFile, System.IO.Path.GetFileName(executingTaskFile.TranslatableFile.LocalFilePath));

            WriteStartFile(executingTaskFile);

            try
            {
                IAuxiliaryFile verifierReport = null;
                string errorMessage = null;
                int warnings = 0;
                int errors = 0;

                // isDoc is passed to the helper unchanged; counts and messages then come from
                // helper.STI.
                var processState = helper.VerifySTags(executingTaskFile, isDoc);

                switch (processState)
                {
                case STaggerVerifierState.stOK:
                    errorMessage = StringResources.STagVerificationTask_OK;
                    break;

                case STaggerVerifierState.stWarnings:
                    warnings = helper.STI.GetWarnings();
                    errorMessage = string.Format(string.Format(StringResources.STagVerificationTask_Warnings, helper.STI.GetWarnings()));

                    verifierReport = AddAuxiliaryFile(executingTaskFile, helper.VerifierFilename, "STaggerVerifyRtf");
                    break;

                case STaggerVerifierState.stErrors:
                    warnings = helper.STI.GetWarnings();
                    errors = helper.STI.GetErrors();
                    errorMessage = string.Format(string.Format(StringResources.STagVerificationTask_ErrorsAndWarnings, helper.STI.GetErrors(), helper.STI.GetWarnings()));

                    verifierReport = AddAuxiliaryFile(executingTaskFile, helper.VerifierFilename, "STaggerVerifyRtf");
                    break;

                case STaggerVerifierState.stStagsError:
                    errors = 1;
                    errorMessage = StringResources.STagVerificationTask_ErrorsAndWarningsButNoReportCreated;
                    break;

                case STaggerVerifierState.stError:
                    errors = 1;
                    errorMessage = helper.STI.GetErrorMessage();
                    break;
                }

                WriteFileResult(processState, errorMessage, warnings, errors, verifierReport);
            }
            finally
            {
                helper.Release();
            }

            WriteEndFile();
        }

        /// <summary>
        /// Handles Word document files.
        /// </summary>
        protected override void WordDocFile(IExecutingTaskFile executingTaskFile)
        {
            // ignore - not supported
        }

        /// <summary>
        /// Handles files supportd by xConvert of type XConvertibleFile.
        /// </summary>
        protected override void XConvertibleFile(IExecutingTaskFile executingTaskFile)
        {
            // ignore - not supported
        }

        /// <summary>
        /// Handles files converted with a filter.
        /// </summary>
        protected override void XConvertWithFilter(IExecutingTaskFile executingTaskFile)
        {
            // ignore - not supported
        }

        #endregion

        #region Auxiliray routines for processing files

        /// <summary>
        /// Chooses one language for the whole report: the first file's language, kept while later
        /// files match it, otherwise the project source language. Example: files with Lcid 1031,
        /// 1031, 1036 give 1031, 1031, then the source language. After the switch, each later file
        /// either matches or triggers the same assignment, so the value stays the source language.
        /// </summary>
        private void SetReportLanguage(IExecutingTaskFile executingTaskFile)
        {
            var fileLanguage = executingTaskFile.TranslatableFile.Language;
            if (_reportLanguage.Lcid == 0)
            {
                _reportLanguage = fileLanguage;
            }
            else if (_reportLanguage.Equals(fileLanguage) == false)
            {
                _reportLanguage = ExecutingAutomaticTask.Project.SourceLanguage;
            }
        }

        /// <summary>
        /// Removes every auxiliary file of type STaggerVerifyRtf attached to the translatable file,
        /// so reports from earlier runs do not pile up beside the new one.
        /// </summary>
        private void RemoveExistingErrorFile(IExecutingTaskFile executingTaskFile, string projectFilename)
        {
            foreach (var auxFile in executingTaskFile.TranslatableFile.AuxiliaryFiles)
            {
                if (auxFile.FileTypeName == "STaggerVerifyRtf")
                {
                    auxFile.RemoveFromProject();
                }
            }
        }

        /// <summary>
        /// Opens a file element and leaves it open. WriteFileResult must follow before any child
        /// content, since attributes can be added only while the start tag is open, and
        /// WriteEndFile closes it.
        /// </summary>
        private void WriteStartFile(IExecutingTaskFile executingTaskFile)
        {
            var filename = executingTaskFile.TranslatableFile.CurrentFilename;

            _xmlReportWriter.WriteStartElement(ELEMENT_NAME_FILE);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_NAME, filename);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_PATH, executingTaskFile.ProjectFile.LocalFilePath);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_GUID, executingTaskFile.ProjectFile.Guid.ToString());
            // The lcid attribute records the file's own language, which can differ from the single
            // report language chosen by SetReportLanguage.
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_LCID, executingTaskFile.TranslatableFile.Language.Lcid.ToString());
        }

        /// <summary>
        /// The state is written by its enum name, for example stWarnings, and the counts as decimal
        /// text; an OK file is written with errors and warnings of 0.
        /// </summary>
        private void WriteFileResult(STaggerVerifierState state, string message, int warnings, int errors, IAuxiliaryFile verifierReport)
        {
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_STATE, state.ToString());
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_MESSAGE, message);
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_ERRORS, errors.ToString());
            _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_WARNINGS, warnings.ToString());

            // Only the stWarnings and stErrors branches create a verifier report, so files in
            // other states get no report attributes.
            if (verifierReport != null)
            {
                _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_VERIFIERREPORTGUID, verifierReport.Guid.ToString());
                _xmlReportWriter.WriteAttributeString(ATTRIBUTE_NAME_VERIFIERREPORTFILENAME, verifierReport.FilenameInProject);
            }
        }

        /// <summary>
        /// Closes the most recently opened element, which must be the file element from
        /// WriteStartFile for the report nesting to hold.
        /// </summary>
        private void WriteEndFile()
        {
            _xmlReportWriter.WriteEndElement();
        }
#endregion
    }
}
#pragma warning restore  CC0091// Use static method
