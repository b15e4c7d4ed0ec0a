/*
 * Static helpers for project and file due dates, for display formatting of dates and project
 * status, and for reading or changing the Word workflow flag in a project's or server's
 * translation memory settings XML. The due-date checks compare against DateTime.Now at each call,
 * and the project checks count only projects with Current status. The workflow setters deserialize
 * the XML, change one flag, and write the XML back only when the value differs.
 */
using System;
using System.Text;
using Garletor.ProjectApi;
using Garletor.Desktop.Common;
using Garletor.ProjectApi.Settings;
using Garletor.Core.Globalization;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
    /// <summary>
    /// Summary description for ProjectUtil.
    /// </summary>
    public static class ProjectUtil
    {
        /// <summary>
        /// Built once from the culture current when the class is first used; later culture changes
        /// do not affect it.
        /// </summary>
        private static string _dueDateFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern;

        public static bool IsProjectOverdue(IProject project)
        {
            return (project.Status == ProjectStatus.Current && project.DueDate < DateTime.Now);
        }
        public static bool IsProjectDueToday(IProject project)
        {
            DateTime today = DateTime.Now.Date;
            // Compares dates only, so a Current project due at any time today, or on an earlier
            // day, counts as due today.
            return (project.Status == ProjectStatus.Current && project.DueDate.Date <= today);
        }
        public static bool IsProjectDueWithinDays(IProject project, int days)
        {
            // Example: with days = 3 at noon on a Monday, this includes anything due before noon
            // on Thursday, including overdue projects.
            return (project.Status == ProjectStatus.Current && project.DueDate < DateTime.Now.AddDays(days));
        }
        public static bool IsFileDueWithinDays(ILocalizableFile file, int days)
        {
            // A file checked out to the user is judged by its own due date; any other file is
            // judged by its current project package due date. In both cases the project's due date
            // alone can also make the file count as due.
            return (file.IsCheckedOutToMe && (file.DueDate < DateTime.Now.AddDays(days) || file.Project.DueDate < DateTime.Now.AddDays(days)))
                    || (!file.IsCheckedOutToMe && (file.CurrentProjectPackageDueDate < DateTime.Now.AddDays(days) || file.Project.DueDate < DateTime.Now.AddDays(days)));
        }
        public static bool IsFileOverdue(ILocalizableFile file)
        {
            return (file.IsCheckedOutToMe && (file.DueDate < DateTime.Now || file.Project.DueDate < DateTime.Now))
                    || (!file.IsCheckedOutToMe && (file.CurrentProjectPackageDueDate < DateTime.Now || file.Project.DueDate < DateTime.Now));
        }
        public static string FormatDueDate(DateTime dueDate)
        {
            return dueDate.ToString(_dueDateFormat);
        }
        public static string FormatDate(DateTime date)
        {
            return date.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern);
        }
        public static string FormatTime(DateTime date)
        {
            return date.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortTimePattern);
        }
        public static string FormatProjectStatus(ProjectStatus status)
        {
            // The resource key is built from the enum name, for example "ProjectStatus_Current".
            return ResourceHelper.GetString("ProjectStatus_" + status);
        }

        public static bool UseWordWorkflow(IProject project)
        {
            string xml = project.DefaultSettings.TranslationMemorySettingsXml;
            TranslationMemorySettings trSettings = SettingsUtil.DeserializeTranslationMemorySettings(xml);
            return trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow;
        }

        public static void SetUseWordWorkflow(IProject project, bool useWordWorkflow)
        {
            string xml = project.DefaultSettings.TranslationMemorySettingsXml;
            TranslationMemorySettings trSettings = SettingsUtil.DeserializeTranslationMemorySettings(xml);
            // Writing back only on a change leaves the stored XML untouched when the flag already
            // has the requested value.
            if (trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow != useWordWorkflow)
            {
                trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow = useWordWorkflow;
                project.DefaultSettings.TranslationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(trSettings);
            }
        }

        /// <summary>
        /// Same as the project overload, but reads the server's default settings.
        /// </summary>
        public static bool UseWordWorkflow(IServer server)
        {
            string xml = server.DefaultSettings.TranslationMemorySettingsXml;
            TranslationMemorySettings trSettings = SettingsUtil.DeserializeTranslationMemorySettings(xml);
            return trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow;
        }

        public static void SetUseWordWorkflow(IServer server, bool useWordWorkflow)
        {
            string xml = server.DefaultSettings.TranslationMemorySettingsXml;
            TranslationMemorySettings trSettings = SettingsUtil.DeserializeTranslationMemorySettings(xml);
            if (trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow != useWordWorkflow)
            {
                trSettings.TranslationMemoryOptions.Tools.UseWordWorkflow = useWordWorkflow;
                server.DefaultSettings.TranslationMemorySettingsXml = SettingsUtil.SerializeTranslationMemorySettings(trSettings);
            }
        }
    }
}
