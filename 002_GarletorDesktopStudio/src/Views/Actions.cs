/*
 * Static helpers for project and file commands, mostly in pairs: a "Can..." check that decides
 * whether a command is offered, and a method that runs it. The checks look at project status,
 * whether the project was imported, licensed features, and the file's role and format. The Is...
 * helpers at the end sort files into non-source TTX, tagged RTF or ITD files, and most file checks
 * reuse them. The actions either ask for confirmation and then change the project (directly or
 * through ServerManager), or open a dialog or wizard owned by AppUtil.MainForm and dispose it
 * afterwards. Some wizards are shown only after their CheckFiles call returns true.
 */
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.Common.Files;
using Garletor.Desktop.Studio.Common.Packages;
using Garletor.Desktop.Studio.Common.Verification;
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.Desktop.Studio.Views
{
    public class Actions
    {
        #region Project actions

        public static bool CanCompleteProject(IProject project)
        {
            return (project.Status == ProjectStatus.Active);
        }

        /// <summary>
        /// Answering No returns false and leaves the project untouched. Yes calls project.Complete,
        /// then ServerManager.UpdateProjects, in that order, and returns true.
        /// </summary>
        public static bool CompleteProject(IProject project)
        {
            if (MessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentUICulture, StringResources.ProjectsView_ConfirmProjectCompletion, project.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            project.Complete();
            ServerManager.UpdateProjects();

            return true;
        }

        /// <summary>
        /// Archiving is offered for every project, whatever its status.
        /// </summary>
        public static bool CanArchiveProject(IProject project)
        {
            return true;
        }

        /// <summary>
        /// Follows the same confirm-then-act pattern as CompleteProject, but
        /// ServerManager.ArchiveProject does the work and the box is owned by AppUtil.MainForm.
        /// </summary>
        public static bool ArchiveProject(IProject project)
        {
            if (MessageBox.Show(AppUtil.MainForm, string.Format(System.Globalization.CultureInfo.CurrentUICulture, StringResources.ProjectsView_ConfirmProjectArchive, project.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            ServerManager.ArchiveProject(project);

            return true;
        }

        /// <summary>
        /// The project must be active and must not be an imported package whose known file types
        /// are all ITD.
        /// </summary>
        public static bool CanFinalizeProject(IProject project)
        {
            return ((project.Status == ProjectStatus.Active) && (!IsItdOnlyPackageProject(project)));
        }

        /// <summary>
        /// The wizard's dialog result is not inspected; the method returns once the wizard closes
        /// and has been disposed.
        /// </summary>
        public static void FinalizeProject(IProject project)
        {
            using (FinalizeProjectWizard dialog = new FinalizeProjectWizard())
            {
                dialog.Project = project;

                dialog.ShowDialog(AppUtil.MainForm);
            }
        }

        /// <summary>
        /// The checks run in order: the Analyse feature must be licensed, the Freelance version is
        /// refused, and only then does the project status decide, so an inactive project can pass
        /// the first two checks and still get false.
        /// </summary>
        public static bool CanCreateProjectPackage(IProject project)
        {
            if (!Licensing.HasFeature(LicensedFeature.Analyse))
            {
                return false;
            }

            // File Package features are not supported in Freelance
            if (Licensing.IsFreelanceVersion)
            {
                return false;
            }

            return (project.Status == ProjectStatus.Active);
        }

        /// <summary>
        /// Repeats the Freelance check, so calling this without CanCreateProjectPackage still does
        /// nothing in Freelance. A project that is not imported also needs
        /// AcquireSynergyClientLicense(false) to return true, or nothing happens; imported projects
        /// skip the license call.
        /// </summary>
        public static void CreateProjectPackage(IProject project)
        {
            // File Package features are not supported in Freelance
            if (Licensing.IsFreelanceVersion)
            {
                return;
            }

            // trying to package files is a network activity so we need to synergy license to do it
            if (project.IsImported || Licensing.AcquireSynergyClientLicense(false))
            {
                using (CreateProjectPackageWizard wizard = new CreateProjectPackageWizard())
                {
                    wizard.Mode = Garletor.Desktop.Studio.Common.Packages.CreateProjectPackageWizardMode.Project;
                    wizard.Project = project;

                    // When CheckFiles returns false, the wizard is disposed without being shown.
                    if (wizard.CheckFiles())
                    {
                        wizard.ShowDialog(AppUtil.MainForm);
                    }
                }
            }
        }

        public static bool CanCreateReturnPackage(IProject project)
        {
            // Return packages need a project that is both active and imported.
            return ((project.Status == ProjectStatus.Active) && project.IsImported);
        }

        public static void CreateReturnPackage(IProject project)
        {
            using (CreateReturnPackageWizard dialog = new CreateReturnPackageWizard())
            {
                dialog.Mode = CreateReturnPackageWizardMode.Project;
                dialog.Project = project;

                if (dialog.CheckFiles())
                {
                    dialog.ShowDialog(AppUtil.MainForm);
                }
            }
        }

        public static bool CanCalculateTranslationProgress(IProject project)
        {
            return (project.Status == ProjectStatus.Active);
        }

        public static void CalculateTranslationProgress(IProject project)
        {
            using(CalculateTranslationProgressWizard wizard = new CalculateTranslationProgressWizard())
            {
                wizard.Project = project;
                // This mode enum comes from Garletor.Desktop.Studio.Common, a different namespace
                // from the Common.Packages one used by CreateProjectPackage.
                wizard.Mode = Garletor.Desktop.Studio.Common.CreateProjectPackageWizardMode.Project;
                wizard.CreateReport = true;

                if (wizard.CheckFiles())
                {
                    wizard.ShowDialog(AppUtil.MainForm);
                }
            }
        }

        #endregion

        #region File actions

        public static bool CanVerifyFiles(IProject project)
        {
            return ((project.Status == ProjectStatus.Active) && (!IsItdOnlyPackageProject(project)));
        }

        /// <summary>
        /// Collects non-source TTX files from every target language; tagged RTF and ITD files are
        /// left out even though CanVerifyFile accepts ITD.
        /// </summary>
        public static void VerifyFiles(IProject project, VerifyFilesDialogMode mode)
        {
            using (VerifyFilesDialog dialog = new VerifyFilesDialog())
            {
                dialog.Mode = mode;

                List<ITranslatableFile> files = new List<ITranslatableFile>();
                foreach (Language targetLanguage in project.TargetLanguages)
                {
                    foreach (ITranslatableFile file in project.GetTranslatableFiles(targetLanguage))
                    {
                        if (IsTranslatableBilingualTTX(file))
                        {
                            files.Add(file);
                        }
                    }
                }

                if (files.Count == 0)
                {
                    // If no file qualifies, a message naming the project is shown instead of the
                    // dialog. The return inside the using block still disposes the dialog.
                    MessageHelper.ShowInformation(AppUtil.MainForm, string.Format(StringResources.VerifyFiles_NoFilesToVerify, project.Name));
                    return;
                }

                dialog.Files = files.ToArray();

                dialog.ShowDialog(AppUtil.MainForm);
            }
        }

        public static void ShowVerificationPlugins()
        {
            using (VerificationPluginOptionsDialog dialog = new VerificationPluginOptionsDialog())
            {
                // Unlike the other dialogs in this class, this one is shown without
                // AppUtil.MainForm as owner.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// On interface types, == compares references, so false is returned only when connected, a
        /// current project exists and it is this very object. When disconnected the check always
        /// returns true.
        /// </summary>
        public static bool CanSetAsCurrentProject(IProject project)
        {
            // if it is already the current project, this option should be disabled
            // since the command doesn't do anything
            if (ServerManager.IsConnected && ServerManager.HasCurrentProject && ServerManager.CurrentProject == project)
            {
                return false;
            }
            return true;
        }

        public static void SetAsCurrentProject(IProject project)
        {
            // When not connected the call does nothing, and the current project stays as it was.
            if (ServerManager.IsConnected)
            {
                // this method is a public interface as far as API consumers are concerned
                // so we cannot throw an exception when the value is "wrong" and can't be
                // set - all we can do it to set "CurrentProject" if it can be set and
                // otherwise it remains exactly what it currently is.
                ServerManager.CurrentProject = project;
            }
        }

        /// <summary>
        /// Opening, opening with and exploring are offered for any file, so these checks return
        /// true without looking at it.
        /// </summary>
        public static bool CanOpenFile(IProjectFile file)
        {
            return true;
        }

        public static bool CanOpenFileForTranslation(IProjectFile file)
        {
            // A non-source TTX or tagged RTF file qualifies, as does a non-source ITD file.
            return (IsTranslatableBilingual(file) || IsTranslatableItd(file));
        }

        public static bool CanOpenFileWith(IProjectFile file)
        {
            return true;
        }

        public static bool CanExploreFolder(IProjectFile file)
        {
            return true;
        }
        

        /// <summary>
        /// Applies the same licensing checks as the project overload, then decides by role. Other
        /// and ProjectFile are refused. Translatable documents and their references are refused
        /// when they are source files. Every other role is allowed.
        /// </summary>
        public static bool CanCreateProjectPackage(IProjectFile file)
        {
            if (!Licensing.HasFeature(LicensedFeature.Analyse))
            {
                return false;
            }

            // File Package features are not supported in Freelance
            if (Licensing.IsFreelanceVersion)
            {
                return false;
            }

            switch (file.FileRole)
            {
                case FileRole.Other:
                case FileRole.ProjectFile:
                    return false;

                case FileRole.TranslatableDocument:
                case FileRole.TranslatableDocumentReference:
                    // The direct cast relies on files with these two roles implementing
                    // ILocalizableFile.
                    if(((ILocalizableFile)file).IsSource)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        public static bool CanCreateReturnPackage(IProjectFile file)
        {
            ILocalizableFile localizableFile = file as ILocalizableFile;
            // The as cast yields null for files that are not ILocalizableFile, so those are
            // refused together with source files.
            if (localizableFile == null || localizableFile.IsSource)
            {
                return false;
            }

            // only allow creation of return packages from imported projects
            if (!file.Project.IsImported)
            {
                return false;
            }

            return true;
        }

        public static bool CanChangeStatus(IProjectFile file)
        {
            // Status changes are offered only for localizable files that are not source files.
            ILocalizableFile localizableFile = file as ILocalizableFile;
            if (localizableFile == null || localizableFile.IsSource)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike CanOpenFileForTranslation, tagged RTF files do not qualify here; only TTX or ITD
        /// files do.
        /// </summary>
        public static bool CanVerifyFile(IProjectFile file)
        {
            return (IsTranslatableBilingualTTX(file) || IsTranslatableItd(file));
        }

        public static bool CanVerifySTags(IProjectFile file)
        {
            if (!IsTranslatableBilingual(file))
            {
                return false;
            }

            // The cast cannot fail here, because IsTranslatableBilingual returned true only for an
            // ITranslatableFile.
            return ((ITranslatableFile)file).FileTypeInformation.FilterType.RequiresStagger;
        }

        public static bool CanUpdateTM(IProjectFile file)
        {
            return (IsTranslatableBilingual(file));
        }

        public static bool CanFinalizeFile(IProjectFile file)
        {
            return (IsTranslatableBilingual(file));
        }

        #endregion

        /// <summary>
        /// Returns true only for a non-null, non-source ITranslatableFile that is TTX or tagged
        /// RTF. A null file or any other IProjectFile gives false, because the as cast yields null.
        /// </summary>
        public static bool IsTranslatableBilingual(IProjectFile file)
        {
            ITranslatableFile translatableFile = file as ITranslatableFile;
            if ((translatableFile == null) || (translatableFile.IsSource) || (!translatableFile.IsTTX && !translatableFile.IsTaggedRTF))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is the TTX-only form of IsTranslatableBilingual, with the same null and source
        /// rules.
        /// </summary>
        public static bool IsTranslatableBilingualTTX(IProjectFile file)
        {
            ITranslatableFile translatableFile = file as ITranslatableFile;
            if ((translatableFile == null) || (translatableFile.IsSource) || (!translatableFile.IsTTX))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This has the same shape as the TTX check, but it accepts only ITD files.
        /// </summary>
        public static bool IsTranslatableItd(IProjectFile file)
        {
            ITranslatableFile translatableFile = file as ITranslatableFile;
            if ((translatableFile == null) || (translatableFile.IsSource) || (!translatableFile.IsITD))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A project that is not imported is never ITD-only. For an imported project, a single
        /// known file type whose filter is not ITD returns false. An imported project with no known
        /// file types returns true, because the loop never runs.
        /// </summary>
        public static bool IsItdOnlyPackageProject(IProject project)
        {
            if (!project.IsImported)
            {
                return false;
            }

            foreach (IFileTypeInformation knownFileType in project.KnownFileTypes)
            {
                if (knownFileType.FilterType.FilterType != FileFilterType.Filter.ITD)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
