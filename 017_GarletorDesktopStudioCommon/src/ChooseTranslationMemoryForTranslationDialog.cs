/*
 * Chooses translation memories for translating one target-language file. The static
 * GetDefaultTranslationMemories picks a main and a reference memory from the file's project, and
 * it and ShouldUseServerTms decide together whether server-hosted memories may be used. The dialog
 * instance needs TranslatableFile set to a non-source file before it is shown, because OnLoad
 * reads that file's language and project memories.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public partial class ChooseTranslationMemoryForTranslationDialog : Form
    {
        #region Private class TranslationMemoryItem

        class TranslationMemoryItem
        {
            private IPhysicalTranslationMemory _tm;

            public TranslationMemoryItem(IPhysicalTranslationMemory tm)
            {
                _tm = tm;
            }

            public override string ToString()
            {
                return base.ToString();
            }
        }
        #endregion

        /// <summary>
        /// The main memory is the first master memory, unless it is server-hosted while servers are
        /// unusable; otherwise it is the first project memory. Example: no master memories and
        /// project memories [P] gives mainTm = P. The reference memory is the first reference
        /// memory, or null. Either output can be null when its list is empty.
        /// </summary>
        public static void GetDefaultTranslationMemories(ITranslatableFile translatableFile, out IPhysicalTranslationMemory mainTm, out IPhysicalTranslationMemory referenceTm)
        {
            Language language = translatableFile.Language;

            // Each of the three project memory sets is filtered by the file's language, so only
            // memories for that language are candidates.
            IPhysicalTranslationMemory[] masterTMs = translatableFile.Project.MasterTranslationMemory.GetPhysicalTranslationMemories(language);
            IPhysicalTranslationMemory[] referenceTMs = translatableFile.Project.ReferenceTranslationMemory.GetPhysicalTranslationMemories(language);
            IPhysicalTranslationMemory[] projectTMs = translatableFile.Project.ProjectTranslationMemory.GetPhysicalTranslationMemories(language);

            // Only the first entry of each array counts; an empty array yields null.
            IPhysicalTranslationMemory tm = (masterTMs.Length > 0) ? masterTMs[0] : null;
            IPhysicalTranslationMemory projectTm = (projectTMs.Length > 0) ? projectTMs[0] : null;

            if (tm != null)
            {
                if (tm.IsServerTranslationMemory)
                {
                    if (ShouldUseServerTms(translatableFile))
                    {
                        mainTm = tm;
                    }
                    else
                    {
                        // tm should not be available, use the project TM
                        mainTm = projectTm;
                    }
                }
                else
                {
                    mainTm = tm;
                }
            }
            else
            {
                mainTm = projectTm;
            }

            if (referenceTMs.Length > 0)
            {
                referenceTm = referenceTMs[0];
                // The && short-circuits, so the server check runs only when the reference memory
                // is server-hosted. If the check fails, the result is null and there is no
                // fallback to a project memory.
                if (referenceTm.IsServerTranslationMemory && !ShouldUseServerTms(translatableFile))
                {
                    referenceTm = null;
                }
            }
            else
            {
                referenceTm = null;
            }
        }

        /// <summary>
        /// A project on an IRemoteServer needs an online login. Any other server only needs some
        /// network interface to report as available.
        /// </summary>
        private static bool ShouldUseServerTms(ITranslatableFile translatableFile)
        {
            if (translatableFile.Project.Server is IRemoteServer remoteServer)
            {
                return remoteServer.IsLoggedInOnline;
            }
            else
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
        }

        private ITranslatableFile _translatableFile;

        public ChooseTranslationMemoryForTranslationDialog()
        {
            InitializeComponent();
        }

        public ITranslatableFile TranslatableFile
        {
            get { return _translatableFile; }
            set
            {
                // Null is accepted and clears the file. A source-language file throws, and the
                // stored value stays unchanged.
                if (value != null && value.IsSource)
                {
                    throw new InvalidOperationException(StringResources.ChooseTranslationMemoryForTranslationDialog_OnlyTargetLanguageFilesSupported);
                }
                _translatableFile = value;
            }
        }

        public IPhysicalTranslationMemory SelectedTranslationMemory
        {
            get
            {
                return null;
            }
        }

        public IPhysicalTranslationMemory SelectedReferenceTranslationMemory
        {
            get
            {
                return null;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Dereferences the file directly, so a null TranslatableFile at load time throws here.
            bool isSourceFile = _translatableFile.IsSource;

            Language language = _translatableFile.Language;

            IPhysicalTranslationMemory[] masterTMs = _translatableFile.Project.MasterTranslationMemory.GetPhysicalTranslationMemories(language);
            IPhysicalTranslationMemory[] referenceTMs = _translatableFile.Project.ReferenceTranslationMemory.GetPhysicalTranslationMemories(language);
            IPhysicalTranslationMemory[] projectTMs = _translatableFile.Project.ProjectTranslationMemory.GetPhysicalTranslationMemories(language);

            IPhysicalTranslationMemory tm = (masterTMs.Length > 0) ? masterTMs[0] : null;
            IPhysicalTranslationMemory projectTm = (projectTMs.Length > 0) ? projectTMs[0] : null;
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
        }

        private void _tmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void _referenceTmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // The base handler runs first, then the help topic for choosing a translation memory
            // opens with this form as owner.
            base.OnHelpRequested(hevent);
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_CHOOSING_A_TRANSLATION_MEMORY);
        }
    }
}
